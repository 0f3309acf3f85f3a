// Stand-in for the host's ChromatixFramework assembly (namespace ChromatixCommon): parameters,
// value stores and the status log, with only the members that the module calls.
using System;
using System.Collections.Generic;

namespace ChromatixCommon
{
    /// <summary>
    /// A tuning parameter. A core parameter holds the trigger regions, each at its TriggerIndex;
    /// a module parameter lists the regions of its core parameter.
    /// </summary>
    public class Parameter
    {
        #region "Member data"
        private List<Parameter> m_regions = new List<Parameter>();
        private uint m_nextRegionID = 1;
        #endregion

        #region "Events"
        public delegate void ArrayCountChangedEventHandler(object sender, Parameter parameter, int index, bool add);

        public event ArrayCountChangedEventHandler ArrayCountChanged;
        #endregion

        #region "Properties"
        public uint ID { get; private set; }

        public int TriggerIndex { get; private set; }

        public Parameter CoreParameter { get; set; }

        public Parameter ReserveParameter { get; set; }

        public Parameter[] TriggerRegions
        {
            get { return CoreParameter != null ? CoreParameter.TriggerRegions : m_regions.ToArray(); }
        }
        #endregion

        #region "Public functions"
        /// <summary>
        /// Appends a region with an ID that no region of this parameter has had.
        /// </summary>
        public void AddTriggerRegion()
        {
            Parameter region = new Parameter();
            region.ID = m_nextRegionID++;
            region.TriggerIndex = m_regions.Count;
            m_regions.Add(region);
            OnArrayCountChanged(region, region.TriggerIndex, true);
        }

        /// <summary>
        /// Removes the last region, so the others keep their positions.
        /// </summary>
        public void RemoveTriggerRegion()
        {
            if (m_regions.Count > 0)
            {
                int index = m_regions.Count - 1;
                Parameter region = m_regions[index];
                m_regions.RemoveAt(index);
                OnArrayCountChanged(region, index, false);
            }
        }
        #endregion

        private void OnArrayCountChanged(Parameter region, int index, bool add)
        {
            ArrayCountChangedEventHandler handler = ArrayCountChanged;
            if (handler != null)
            {
                handler(this, region, index, add);
            }
        }
    }

    /// <summary>
    /// Values kept by module, set and key.
    /// </summary>
    public interface IValueStore
    {
        void SetValue<T>(object owner, object context, string moduleName, string setName, string key, T value);

        T GetValue<T>(object owner, object context, string moduleName, string setName, string key, T defaultValue);
    }

    /// <summary>
    /// The host's status log; here each line goes to the console.
    /// </summary>
    public static class StatusManager
    {
        public static void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
