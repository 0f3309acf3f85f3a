/*
 * Per-region record holding the trigger parameter being edited, an optional loaded image, a data
 * window, and the ID and index used to match the record with the module's trigger regions. Only
 * the index and ID are written to and read from a session; the image, parameter and window are
 * not. SetCurrentTriggerParameter keeps a non-null parameter and ignores its other arguments.
 */
using ChromatixCommon;
using System.Windows;
using ChromatixFramework;


namespace BayerGamma
{
    public class RegionData
    {
        #region "Member Data"
        protected ChromatixImage m_Image;
        protected ParameterBase m_ParameterBase;
        protected Parameter m_RegionParameter;
        /// <summary>
        /// Key for BayerGammaData lookups and for matching the current entry when saving; it is 0
        /// until assigned.
        /// </summary>
        protected uint m_ID;

        /// <summary>
        /// Trigger index of the region, refreshed from the region's TriggerIndex by
        /// SyncModuleDataToParameter.
        /// </summary>
        private int m_RegionIdx;

        /// <summary>
        /// Window the view opens to show this region's parameters, kept so the view can reuse it
        /// while it stays open.
        /// </summary>
        protected Window m_DataWindow;
        #endregion

        #region " Constructors "
        public RegionData()
        {
            m_Image = null;

            m_ParameterBase = null;

            m_DataWindow = null;

            m_ID = 0;
            m_RegionIdx = 0;
         }

        ~RegionData()
        {
            m_DataWindow = null;
        }
        #endregion

        #region " Save/load session data"
        /// <summary>
        /// setName is the entry's list position, so values are stored per position rather than per
        /// ID.
        /// </summary>
        public void SaveSession(IValueStore session, string moduleName, string setName)
        {
            session.SetValue<int>(null, null, moduleName, setName, "m_RegionIdx", m_RegionIdx);
            session.SetValue<uint>(null, null, moduleName, setName, "m_ID", m_ID);
        }

        public void RestoreSession(IValueStore session, string moduleName, string setName)
        {
            // The current values act as defaults, so a missing key leaves the field unchanged.
            m_RegionIdx = session.GetValue<int>(null, null, moduleName, setName, "m_RegionIdx", m_RegionIdx);
            m_ID = session.GetValue<uint>(null, null, moduleName, setName, "m_ID", m_ID);
        }

        public void PrintDebugInfo()
        {
            StatusManager.Log("BayerGamma, PrintDebugInfo.");
            string sDebug = string.Format("{0} = {1}, {2} = {3}", "m_RegionIdx", m_RegionIdx, "m_ID", m_ID);
            StatusManager.Log(sDebug);
            StatusManager.Log(sDebug);
        }

        public void SetCurrentTriggerParameter(Parameter p, Parameter reserve, int major, int minor, int nPatch)
        {
            if (p != null)
            {
                m_RegionParameter = p;
            }
        }
        #endregion

        #region "Properties"
        public ChromatixImage Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }
        public ParameterBase ParameterBase
        {
            get { return m_ParameterBase; }
            set { m_ParameterBase = value; }
        }
        public Parameter RegionParameter
        {
            get { return m_RegionParameter; }
            set { m_RegionParameter = value; }
        }
        public uint ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public int RegionIdx
        {
            get { return m_RegionIdx; }
            set { m_RegionIdx = value; }
        }
        public Window DataWindow
        {
            get { return m_DataWindow; }
            set { m_DataWindow = value; }
        }
        #endregion
    }
}
