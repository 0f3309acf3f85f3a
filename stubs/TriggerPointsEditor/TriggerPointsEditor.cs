// Stand-in for the host's TriggerPointsEditor assembly: a plain trigger editor with a button for
// each trigger region of its root, and buttons to add a region and remove the last one.
using System.Windows.Controls;

namespace ChromatixCommon
{
    /// <summary>
    /// Edits the trigger regions of a root parameter; a region's button raises ButtonClicked.
    /// </summary>
    public class TriggerPointsEditor : UserControl
    {
        #region "Member data"
        private Parameter m_parameter;
        private StackPanel m_panel = new StackPanel();
        #endregion

        public delegate void ParameterEventHandler(object sender, Parameter p);

        public event ParameterEventHandler ButtonClicked;

        public TriggerPointsEditor()
        {
            Content = m_panel;
        }

        #region "Properties"
        public bool IsTuningMode { get; set; }

        public Parameter Parameter
        {
            get { return m_parameter; }
            set
            {
                if (m_parameter != null)
                {
                    m_parameter.ArrayCountChanged -= Parameter_ArrayCountChanged;
                }
                m_parameter = value;
                if (m_parameter != null)
                {
                    m_parameter.ArrayCountChanged += Parameter_ArrayCountChanged;
                }
                Refresh();
            }
        }
        #endregion

        private void Parameter_ArrayCountChanged(object sender, Parameter parameter, int index, bool add)
        {
            Refresh();
        }

        private void Refresh()
        {
            m_panel.Children.Clear();
            if (m_parameter == null)
            {
                return;
            }

            foreach (Parameter region in m_parameter.TriggerRegions)
            {
                Parameter clicked = region;
                AddButton("Region " + region.TriggerIndex + " (ID " + region.ID + ")", delegate
                {
                    ParameterEventHandler handler = ButtonClicked;
                    if (handler != null)
                    {
                        handler(this, clicked);
                    }
                });
            }
            AddButton("Add region", delegate { m_parameter.AddTriggerRegion(); });
            AddButton("Remove last region", delegate { m_parameter.RemoveTriggerRegion(); });
        }

        private void AddButton(string text, System.Windows.RoutedEventHandler click)
        {
            Button button = new Button();
            button.Content = text;
            button.Margin = new System.Windows.Thickness(2);
            button.Click += click;
            m_panel.Children.Add(button);
        }
    }
}
