// Stand-in for the host's ParameterControls assembly: a plain list of the parameters it is given.
using System.Windows.Controls;

namespace ChromatixCommon
{
    /// <summary>
    /// Lists each parameter's ID and trigger index.
    /// </summary>
    public class ParameterTreeDataGrid : UserControl
    {
        private Parameter[] m_parameters;
        private ListBox m_list = new ListBox();

        public ParameterTreeDataGrid()
        {
            Content = m_list;
        }

        public Parameter[] Parameters
        {
            get { return m_parameters; }
            set
            {
                m_parameters = value;
                m_list.Items.Clear();
                foreach (Parameter p in m_parameters)
                {
                    m_list.Items.Add(p != null ? "ID " + p.ID + ", trigger index " + p.TriggerIndex : "(no parameter)");
                }
            }
        }
    }
}
