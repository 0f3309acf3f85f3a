// Stand-in for the host's ChromatixFramework assembly: the module, model and view bases that the
// host drives, and the types that their calls take. The ISP simulator is not rebuilt: its calls
// log what they were handed.
using System.Windows.Controls;
using ChromatixCommon;

namespace ChromatixFramework
{
    /// <summary>
    /// The calls that the host makes on a module.
    /// </summary>
    public interface IChromatixModule
    {
        void Init();

        ChromatixView OnGetView(int index);

        void OnSessionSaved(ISessionService service);

        bool CalibrateRegion(Parameter region, XMLValue calibrationData, IProgress progress);
    }

    /// <summary>
    /// Base of an ISP block module: keeps the name and model that Setup is handed, and what the
    /// host sets.
    /// </summary>
    public abstract class ISPBlockModule : IChromatixModule
    {
        #region "Member data"
        protected ChromatixModel m_model;
        private ISPSimulator m_simulator = new ISPSimulator();
        #endregion

        #region "Properties"
        public string ModuleName { get; private set; }

        public ChromatixModel Model
        {
            get { return m_model; }
        }

        public int InputBpp { get; set; }

        public int OutputBpp { get; set; }

        public Parameter ModuleParameter { get; set; }

        public ChromatixService Service { get; set; }

        public int CallbackMask { get; set; }

        public ISPSimulator Simulator
        {
            get { return m_simulator; }
        }
        #endregion

        #region "Public functions"
        public virtual void Init()
        {
        }

        public virtual ChromatixView OnGetView(int index)
        {
            return null;
        }

        public virtual void OnSessionSaved(ISessionService service)
        {
        }

        public virtual bool CalibrateRegion(Parameter region, XMLValue calibrationData, IProgress progress)
        {
            return false;
        }

        public void SetupAndRunSimulation(ChromatixImage image, Parameter region, bool show, IProgress progress)
        {
            StatusManager.Log("Simulation of " + ModuleName + ", region ID = " + ISPSimulator.RegionID(region) + ", image = " + image.FileName);
        }

        public int GetMajorVersion()
        {
            return GetType().Assembly.GetName().Version.Major;
        }

        public int GetMinorVersion()
        {
            return GetType().Assembly.GetName().Version.Minor;
        }

        public int GetPatchVersion()
        {
            return GetType().Assembly.GetName().Version.Build;
        }
        #endregion

        protected void Setup(ModuleType type, string moduleName, string[] chromatixNames, ISPBlockID blockID,
                             ISPBlockFunction function, ImageDataFormat inputFormat, ImageDataFormat outputFormat,
                             bool option1, bool option2, bool option3, ChromatixModel model, ViewInfo[] views, string title)
        {
            ModuleName = moduleName;
            m_model = model;
            m_model.Module = this;
        }
    }

    /// <summary>
    /// The host's ISP simulator, which is not rebuilt: each call logs what it was handed.
    /// </summary>
    public class ISPSimulator
    {
        public void InitTriggers(ISPBlockModule module, Parameter trigger)
        {
            StatusManager.Log("Simulator triggers of " + module.ModuleName + ", region ID = " + RegionID(trigger));
        }

        public void InitModule(ISPBlockModule module)
        {
            StatusManager.Log("Simulator module " + module.ModuleName);
        }

        internal static string RegionID(Parameter region)
        {
            return region != null ? region.ID.ToString() : "none";
        }
    }

    /// <summary>
    /// A module's data; the host starts it with Init.
    /// </summary>
    public class ChromatixModel
    {
        public ISPBlockModule Module { get; set; }

        public void Init()
        {
            OnCreate();
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }

    /// <summary>
    /// A module's view; the host sets Model, Module and Service before OnCreate.
    /// </summary>
    public class ChromatixView : UserControl
    {
        public ChromatixModel Model { get; set; }

        public ISPBlockModule Module { get; set; }

        public ChromatixService Service { get; set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnCreateRestorePoint(IValueStore createPoint)
        {
        }

        public virtual void OnLoadRestorePoint(IValueStore loadPoint)
        {
        }

        public virtual void OnSessionChanged(ISessionService session)
        {
        }
    }

    /// <summary>
    /// What the host shows of a view.
    /// </summary>
    public class ViewInfo
    {
        public ViewInfo(string name, string title, ViewType type, object icon, bool visible, bool floating, string group, bool primary)
        {
        }
    }

    /// <summary>
    /// Calibration data handed to CalibrateRegion.
    /// </summary>
    public class XMLValue
    {
    }

    /// <summary>
    /// Where a long task reports its progress.
    /// </summary>
    public interface IProgress
    {
        void UpdateProgress(string message, IProgressMessageType type);
    }

    public enum IProgressMessageType { Error }

    public enum ViewType { CoreView }

    public enum ModuleType { Sensor }

    public enum ISPBlockID { BayerGammaLNS }

    public enum ISPBlockFunction { BayerGamma }

    public enum ImageDataFormat { Unknown, Bayer10 }

    public enum ImageFileFormat { RAW }

    public enum ImageType { Bayer }
}
