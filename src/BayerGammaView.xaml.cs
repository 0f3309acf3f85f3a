/*
 * WPF view that lets the user pick a trigger region, edit its parameters and run a simulation on a
 * loaded raw image. OnCreate points the trigger editor at the model's core parameter and
 * subscribes to its button clicks and to region count changes; OnDestroy removes those handlers. A
 * click makes the clicked region current, shows the right-hand panel, binds the grids and
 * reinitialises the simulator. Adding or removing regions resyncs the model data and hides the
 * panel again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ChromatixFramework;
using System.Reflection;
using ChromatixCommon;

namespace BayerGamma
{
    /// <summary>
    /// Interaction logic for ISPModuleView.xaml
    /// </summary>
    public partial class BayerGammaView : ChromatixView
    {
        /// <summary>
        /// Set in OnCreate. The click handlers and BindingControls dereference it, so they rely on
        /// OnCreate having run first.
        /// </summary>
        private BayerGammaModel m_model;

        #region "Constructors"
        public BayerGammaView()
        {
            InitializeComponent();
        }

        ~BayerGammaView()
        {
        }
        #endregion

        #region " Overrides "

        public override void OnCreate()
        {
            m_model = Model as BayerGammaModel;

            if (m_model.TriggerParameterRoot != null)
            {
                // Set a trigger parameter - mandatory
                TriggerPointsEditor.Parameter = m_model.TriggerParameterRoot;
                // This puts the triggerEditor in tuning mode
                TriggerPointsEditor.IsTuningMode = true;

                // Removing the handler before adding it keeps a repeated OnCreate from attaching
                // it twice, which would run each click twice.
                TriggerPointsEditor.ButtonClicked -= new TriggerPointsEditor.ParameterEventHandler(TriggerPointsEditor_ButtonClicked);
                TriggerPointsEditor.ButtonClicked += new TriggerPointsEditor.ParameterEventHandler(TriggerPointsEditor_ButtonClicked);

                m_model.TriggerParameterRoot.ArrayCountChanged -= new Parameter.ArrayCountChangedEventHandler(TriggerParameterRoot_ArrayCountChanged);
                m_model.TriggerParameterRoot.ArrayCountChanged += new Parameter.ArrayCountChangedEventHandler(TriggerParameterRoot_ArrayCountChanged);
            }

            Load();
        }

        public override void OnDestroy()
        {
            if (TriggerPointsEditor != null)
            {
                TriggerPointsEditor.ButtonClicked -= TriggerPointsEditor_ButtonClicked;
                TriggerPointsEditor.Parameter = null;
            }
            if (m_model != null && m_model.TriggerParameterRoot != null)
            {
                m_model.TriggerParameterRoot.ArrayCountChanged -= TriggerParameterRoot_ArrayCountChanged;
            }
            base.OnDestroy();
        }

        #endregion

        public override void OnCreateRestorePoint(IValueStore createPoint)
        {
            (Model as BayerGammaModel).Data.SaveSession(createPoint, Module.ModuleName);
        }

        /// <summary>
        /// Invoke runs the panel change on the UI thread and waits for it to finish before this
        /// method returns.
        /// </summary>
        public override void OnLoadRestorePoint(IValueStore loadPoint)
        {
            (Model as BayerGammaModel).Data.RestoreSession(loadPoint, Module.ModuleName);
            (Model as BayerGammaModel).ReMapModuleDataID();

            // Bogus TriggerPointsEditor will contain a different set of parameters,
            // the edit region might not contain any of those parameters.
            // We need to either update the Editor or close it till the user selects a proper Trigger Variable.
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    GridLength hideRightPanel = new GridLength(0);
                    Column2.Width = hideRightPanel;
                }
            ));
        }

        public void ReFreshUI()
        {
        }

        #region "Private functions"
        /// <summary>
        /// Setting Column2 to width 0 hides the editor until a region is clicked again. The remap
        /// then creates entries for any regions that lack one.
        /// </summary>
        private void Load()
        {
            // Hide editor panel
            GridLength hideRightPanel = new GridLength(0);
            Column2.Width = hideRightPanel;

            (Model as BayerGammaModel).ReMapModuleDataID();
        }

        private void TriggerPointsEditor_ButtonClicked(object sender, Parameter p)
        {
            if (p != null)
            {
                // Show the editor panel
                GridLength restore = GridLength.Auto;
                Column2.Width = restore;

                // The region must be current before BindingControls reads
                // Data.RegionData.RegionParameter, so this call comes first.
                m_model.SetCurrentTriggerParameter(p);
                BindingControls();

                // Update UI with new element
                this.ReFreshUI();

                // The simulator gets the block and the clicked region, so its triggers are set
                // before the module is initialised.
                BayerGammaBlock blck = Module as BayerGammaBlock;
                Module.Simulator.InitTriggers(blck, p);
                Module.Simulator.InitModule(blck);
            }
        }

        /// <summary>
        /// DataContext is the whole data object, while the tree grid shows only the current
        /// region's parameter.
        /// </summary>
        public void BindingControls()
        {
            DataContext = m_model.Data;
            DataTreeGrid.Parameters = new Parameter[] { m_model.Data.RegionData.RegionParameter };
        }

        /// <summary>
        /// The model resync runs on the calling thread; only Load, which changes Column2, is
        /// marshalled onto the UI thread.
        /// </summary>
        private void TriggerParameterRoot_ArrayCountChanged(object sender, Parameter parameter, int index, bool add)
        {
            (Model as BayerGammaModel).SyncModuleDataToParameter();
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Load();
            }
            ));
        }
        #endregion

        public override void OnSessionChanged(ISessionService session)
        {
        }

        #region "Callbacks"
        private void buttonLoadImage_Click(object sender, RoutedEventArgs e)
        {
            // The image is loaded for the current region and stored on that region, so each region
            // keeps its own image. A null result leaves the previous image in place.
            ChromatixImage imgFile = Service.ISP.loadImage(Module, ImageFileFormat.RAW, ImageType.Bayer, m_model.Data.RegionData.RegionParameter, true, false, true, ImageDataFormat.Bayer10);
            if (imgFile != null)
            {
                m_model.Data.RegionData.Image = imgFile;
            }
        }

        private void buttonSimulate_Click(object sender, RoutedEventArgs e)
        {
            // A simulation needs an image on the current region; without one, the user is asked to
            // load it.
            if (m_model.Data.RegionData.Image == null)
            {
                MessageBox.Show("Load image for simulation");
            }
            else
            {
                BayerGammaBlock blck = m_model.Module as BayerGammaBlock;
                blck.SetupAndRunSimulation(m_model.Data.RegionData.Image, m_model.Data.RegionData.RegionParameter, true, null);
            }
        }

        private void buttonRegionData_Click(object sender, RoutedEventArgs e)
        {
            // Starts as true, so a missing window is handled the same way as a closed one.
            bool isDisposed = true;

            if (m_model.Data.RegionData.DataWindow != null)
            {
                // Window has no public disposed flag, so reflection reads the non-public
                // IsDisposed property. A closed WPF window cannot be shown again and must be
                // replaced.
                PropertyInfo propInfo = typeof(Window).GetProperty("IsDisposed", BindingFlags.NonPublic | BindingFlags.Instance);
                isDisposed = (bool)propInfo.GetValue(m_model.Data.RegionData.DataWindow);
            }

            // A window that is still open is left alone, so repeated clicks do not open
            // duplicates.
            if (m_model.Data.RegionData.DataWindow == null || isDisposed)
            {
                // Create new window to show data items
                Window cbWindow = new Window();
                m_model.Data.RegionData.DataWindow = cbWindow;

                ParameterTreeDataGrid paramTreeDataGrid = new ParameterTreeDataGrid();

                // To see the actual parameter, set this paramter.
                paramTreeDataGrid.Parameters = new Parameter[] { m_model.Data.RegionData.RegionParameter };

                cbWindow.Content = paramTreeDataGrid;
                cbWindow.Width = 300;
                cbWindow.Height = 600;

                cbWindow.Show();
            }
        }
        #endregion
    }
}
