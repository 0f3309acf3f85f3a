/*
 * Holds per-region state for the module as a list of RegionData entries, plus a reference to the
 * current one. Entries are keyed by the trigger region's ID. SetCurrentTriggerParameter finds or
 * creates the entry for a parameter and makes it current, and lookups can also go by region index.
 * SaveSession writes the count, each entry under its list position, and the position of the
 * current entry; RestoreSession reads them back in the same layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ChromatixCommon;
using ChromatixFramework;

namespace BayerGamma
{
    public class BayerGammaData : INotifyPropertyChanged
    {
        #region "Member Data"
        /// <summary>
        /// The current entry. It starts as a standalone RegionData that is never added to
        /// m_RegionDataList, with ID 0, until a region is selected or restored.
        /// </summary>
        protected RegionData m_RegionData;
        protected List<RegionData> m_RegionDataList;
        #endregion

        #region "Constructor/Destructor"
        public BayerGammaData()
        {
            m_RegionData = new RegionData();
            m_RegionDataList = new List<RegionData>();
        }

        ~BayerGammaData()
        {
            for (int i = 0; i < m_RegionDataList.Count; i++)
            {
                m_RegionDataList[i] = null;
            }
            m_RegionDataList = null;
        }
        #endregion

        #region " Event and Event Handlers "
        // Implement INotifyPropertyChanged interface
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // instance, even if the last subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region "Public functions"
        /// <summary>
        /// reserve and the version numbers are passed unchanged to the entry. A null p leaves the
        /// current entry as it is.
        /// </summary>
        public void SetCurrentTriggerParameter(Parameter p, Parameter reserve, int nMajor, int nMinor, int nPatch)
        {
            if (p != null)
            {
                RegionData regionData = GetRegionData(p);
                if (regionData == null)
                {
                    regionData = CreateRegionData(p);
                    if (regionData == null)
                    {
                        return;
                    }
                }

                m_RegionData = regionData;
                m_RegionData.SetCurrentTriggerParameter(p, reserve, nMajor, nMinor, nPatch);
            }
        }

        /// <summary>
        /// Returns the existing entry with p.ID if there is one; otherwise it appends a new entry
        /// with p's ID and trigger index. Either way the result also becomes the current entry, so
        /// calling this only to look something up still changes the selection.
        /// </summary>
        public RegionData CreateRegionData(Parameter p)
        {
            m_RegionData = GetRegionData(p);
            if (m_RegionData == null)
            {
                m_RegionData = new RegionData();
                m_RegionData.ID = p.ID;
                m_RegionData.RegionIdx = p.TriggerIndex;
                m_RegionDataList.Add(m_RegionData);
                StatusManager.Log("Created new region: " + m_RegionData.RegionIdx.ToString() + ", ID = " + m_RegionData.ID.ToString());
            }
            return m_RegionData;
        }

        /// <summary>
        /// Linear search by ID that returns the first match. It returns null when nothing matches
        /// or the list is null, and logs each hit with its debug info.
        /// </summary>
        public RegionData GetRegionData(Parameter p)
        {
            if (m_RegionDataList != null)
            {
                foreach (RegionData rD in m_RegionDataList)
                {
                    if (rD.ID == p.ID)
                    {
                        StatusManager.Log("GetRegionData, Found: regionData = " + rD.RegionIdx.ToString() + " , ID = " + rD.ID.ToString());
                        rD.PrintDebugInfo();
                        return rD;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The same search keyed on region index. ReMapModuleDataID uses it to find entries whose
        /// stored IDs may no longer match the parameters.
        /// </summary>
        public RegionData GetRegionData(uint RegionIdx)
        {
            if (m_RegionDataList != null)
            {
                foreach (RegionData rD in m_RegionDataList)
                {
                    if (rD.RegionIdx == RegionIdx)
                    {
                        StatusManager.Log("GetRegionData, Found: regionData = " + rD.RegionIdx.ToString() + " , ID = " + rD.ID.ToString());
                        rD.PrintDebugInfo();
                        return rD;
                    }
                }
            }

            return null;
        }
        #endregion

        #region "Properties"
        public RegionData RegionData
        {
            get { return m_RegionData; }
            set { m_RegionData = value; }
        }

        public List<RegionData> RegionDataList
        {
            get { return m_RegionDataList; }
        }
        #endregion

        #region "Save and Load session"
        /// <summary>
        /// Values are keyed by moduleName plus a set name. The count and current position go under
        /// BayerGammaData, and each entry goes under its list index as a string. Example: three
        /// entries with the second one current store RegionCount 3, sets "0" to "2", and CurrentIdx
        /// 1. If several entries share the current ID, the last one wins; with no match, CurrentIdx
        /// stays -1.
        /// </summary>
        public void SaveSession(IValueStore session, string moduleName)
        {
            int nCurrIdx = -1;
            session.SetValue<int>(null, null, moduleName, "BayerGammaData", "RegionCount", m_RegionDataList.Count);

            for (int i = 0; i < m_RegionDataList.Count; i++)
            {
                m_RegionDataList[i].SaveSession(session, moduleName, i.ToString());

                // Not found nCurrIdx, search if m_RegionData exists in RegionDataList
                if (m_RegionData != null && 
                    m_RegionData.ID == m_RegionDataList[i].ID)
                {
                    nCurrIdx = i;
                }

            }
            session.SetValue<int>(null, null, moduleName, "BayerGammaData", "CurrentIdx", nCurrIdx);
            DebugRegionDataList();
        }

        /// <summary>
        /// The list is cleared before reading, so entries created earlier are replaced by the
        /// stored ones. Missing keys fall back to the defaults passed in: a count of 0 gives an
        /// empty list. A CurrentIdx of -1, or one outside 0..count-1, leaves m_RegionData pointing
        /// at whatever it held before.
        /// </summary>
        public void RestoreSession(IValueStore session, string moduleName)
        {
            int nCurrIdx = -1;
            int nCount = 0;

            nCount = session.GetValue<int>(null, null, moduleName, "BayerGammaData", "RegionCount", nCount);
            m_RegionDataList.Clear();
            for (int i = 0; i < nCount; i++)
            {
                RegionData regionData = new RegionData();
                m_RegionDataList.Add(regionData);
                regionData.RestoreSession(session, moduleName, i.ToString());
            }

            nCurrIdx = session.GetValue<int>(null, null, moduleName, "BayerGammaData", "CurrentIdx", nCurrIdx);
            if (nCurrIdx >= 0 && nCurrIdx < nCount)
            {
                m_RegionData = m_RegionDataList[nCurrIdx];
            }
            DebugRegionDataList();
        }

        public void DebugRegionDataList()
        {
            StatusManager.Log("RegionDataList summary.\r\n");
            if (m_RegionDataList != null)
            {
                StatusManager.Log("RegionDataList, count = " + m_RegionDataList.Count.ToString());
                foreach (RegionData rD in m_RegionDataList)
                {
                    rD.PrintDebugInfo();
                }
            }
        }
        #endregion
    }
}
