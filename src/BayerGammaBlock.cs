/*
 * Registers the BayerGamma module with the framework and ties it to its model and its single view.
 * The constructor passes the chromatix names, bit depths, view description and a new
 * BayerGammaModel into Setup. Init then prepares the model, hands every trigger region of the
 * module parameter to the model's data, restores the saved session, and only after that calls
 * base.Init. Session saving goes to the model's data, and OnGetView builds the view.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ChromatixFramework;
using ChromatixCommon;

namespace BayerGamma
{
    public class BayerGammaBlock : ISPBlockModule
    {
        #region "Public functions"
        public BayerGammaBlock()
        {
            string[] chromatixNames = { "bayergamma10_bps", "bayergamma10_tfe" };
            InputBpp = 12;
            OutputBpp = 12;
            ViewInfo[] views = { new ViewInfo("BayerGamma", "BayerGamma", ViewType.CoreView,
                                            null, true, false, "BayerGamma", true) };
            Setup(ModuleType.Sensor, "BayerGamma", chromatixNames, ISPBlockID.BayerGammaLNS, ISPBlockFunction.BayerGamma,
                    ImageDataFormat.Unknown, ImageDataFormat.Unknown, false, false, true, new BayerGammaModel(), views, "BayerGamma");
        }

        ~BayerGammaBlock()
        { 
        }

        public override void Init()
        {
            BayerGammaModel model = Model as BayerGammaModel;
            model.Init();

            Parameter p = ModuleParameter;
            if (p != null)
            {
                // Synchronize region triggers to Setup internal array with number of elements
                Parameter[] regionList = p.TriggerRegions;
                // Each region goes through the model, which finds or creates the RegionData whose
                // ID matches the region and makes it current.
                foreach (Parameter region in regionList)
                    model.SetCurrentTriggerParameter(region);
            }

            // RestoreSession clears the region list and rebuilds it from the values stored under
            // this module name.
            if (model != null && model.Data != null)
                model.Data.RestoreSession(Service.ChromatixMain.Project, ModuleName);
            base.Init();
        }

        public override void OnSessionSaved(ISessionService service)
        {
            (Model as BayerGammaModel).Data.SaveSession(service, ModuleName);
        }

        public override bool CalibrateRegion(Parameter region, XMLValue calibrationData, IProgress progress)
        {
            // bSuccess is not set to true anywhere in this body, so callers get false. An
            // exception is reported through progress rather than rethrown.
            bool bSuccess = false;
            try
            {
                BayerGammaModel model = m_model as BayerGammaModel;
            }
            catch (Exception e)
            {
                progress.UpdateProgress("Exception: " + e.Message, IProgressMessageType.Error);
            }
            return bSuccess;
        }
        #endregion

        #region "Overrides"
        public override ChromatixView OnGetView(int index)
        {
            BayerGammaView view = null;

            // Only index 0 yields a view, which matches the single ViewInfo given to Setup; any
            // other index returns null.
            if (index == 0)
            {
                view = new BayerGammaView();
                CallbackMask = 0x00000023;
            }
            return view;
        }
        #endregion
    }
}
