/*
 * Connects the module to its BayerGammaData and keeps that data aligned with the module's trigger
 * regions. Version numbers and the reserve parameter are read from the owning Module and passed to
 * the data whenever a region is made current. ReMapModuleDataID matches entries by trigger index
 * and copies in each region's ID. SyncModuleDataToParameter matches by ID, refreshes each entry's
 * index, then drops entries whose ID no longer appears among the regions. In both, regions that
 * have no entry get one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using ChromatixFramework;
using System.Windows;
using ChromatixCommon;

namespace BayerGamma
{
    public class BayerGammaModel : ChromatixModel
    {
        #region "Member data"
        protected BayerGammaData m_data;
        #endregion

        #region "Public functions"
        public BayerGammaModel()
        {
            m_data = new BayerGammaData();
        }

        ~BayerGammaModel()
        {
        }

        public override void OnDestroy() { Cleanup(); }
        public void Cleanup() 
        {
            m_data = null; 
        }

        public override void OnCreate()
        {
        }

        public UInt16 Major
        {
            get { return (UInt16)Module.GetMajorVersion(); }
        }

        public UInt16 Minor
        {
            get { return (UInt16)Module.GetMinorVersion(); }
        }
        public UInt16 Patch
        {
            get { return (UInt16)Module.GetPatchVersion(); }
        }

        /// <summary>
        /// Does nothing when p is null or the module has no core parameter, so no entry is created
        /// in that case.
        /// </summary>
        public void SetCurrentTriggerParameter(Parameter p)
        {
            if ((p != null) && (TriggerParameterRoot != null))
            {
                Data.SetCurrentTriggerParameter(p, TriggerParameterRoot.ReserveParameter, Major, Minor, Patch);
            }
        }

        public Parameter TriggerParameterRoot
        {
            get
            {
                return Module.ModuleParameter.CoreParameter;
            }
        }
        /// <summary>
        /// Recreates the data after Cleanup has cleared it, so this getter never returns null,
        /// though a recreated object starts empty.
        /// </summary>
        public BayerGammaData Data
        {
            get
            {
                if (m_data == null)
                    m_data = new BayerGammaData();

                return m_data;
            }
            set { m_data = value; }
        }

        /// <summary>
        /// Runs after a session restore, when stored IDs may differ from the current parameter IDs
        /// but trigger indexes still line up.
        /// </summary>
        public void ReMapModuleDataID()
        {
            Parameter[] regionList = Module.ModuleParameter.TriggerRegions;
            RegionData rD = null;

            foreach (Parameter r in regionList)
            {
                rD = Data.GetRegionData((uint)r.TriggerIndex);

                if (rD != null)
                {
                    //Replace with current ID from the latest ModuleParameter
                    rD.ID = r.ID;
                }
                else
                {
                    SetCurrentTriggerParameter(r);
                }
            }
        }

        public void SyncModuleDataToParameter()
        {
            Parameter[] regionList = Module.ModuleParameter.TriggerRegions;
            RegionData rD = null;

            foreach (Parameter r in regionList)
            {
                rD = Data.GetRegionData(r);

                if (rD != null)
                {
                    rD.RegionIdx = r.TriggerIndex;
                }
                else
                {
                    SetCurrentTriggerParameter(r);
                }
            }

            // Remove element if any region deleted,
            int i = Data.RegionDataList.Count - 1;
            List<RegionData> RegionDataList = Data.RegionDataList;
            // The loop runs backwards so RemoveAt does not shift entries that have not been
            // checked yet. Example: with entries for IDs 5, 7 and 9 and regions with IDs 5 and 9,
            // only the entry for 7 is removed.
            for (; i >= 0; i--)
            {
                bool bExists = Array.Exists(regionList, element => element.ID == RegionDataList[i].ID);
                if (bExists == false)
                {
                    RegionDataList.RemoveAt(i);
                }
            }
            StatusManager.Log("Ended SyncModuleDataToParameter.");
            Data.DebugRegionDataList();
        }
        #endregion
    }
}
