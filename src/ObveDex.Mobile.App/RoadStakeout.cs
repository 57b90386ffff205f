using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// road function stakeout class
    /// </summary>
    public class RoadStakeout
    {
        /// <summary>
        /// DataCenter instance
        /// </summary>
        private DataCenter m_Instance;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="dc">DataCenter instance</param>
        public RoadStakeout(DataCenter dc)
        {
            m_Instance = dc;
        }

        /// <summary>
        /// create subpitch cross-section
        /// </summary>
        /// <param name="startCumulativeDist">start cumulative distance</param>
        /// <param name="endCumulativeDist">end cumulative distance</param>
        /// <param name="pitch">pitch</param>
        /// <param name="xSection">cross section</param>
        public void CreateXSectionSubPitch(Distance startCumulativeDist,
            Distance endCumulativeDist,
            Distance pitch,
            List<XSection> xSection)
        {
            try
            {
                // Steps from start to end inclusive by pitch, so a pitch of zero or less never
                // ends the loop. Example: start 100, end 140, pitch 20 visits 100, 120 and 140.
                for (Distance dist = startCumulativeDist; dist <= endCumulativeDist; dist = dist + pitch)
                {
                    bool bFound = false;
                    // A station that already has a cross section with an exactly equal cumulative
                    // distance is skipped, so existing sections are never rebuilt or duplicated.
                    foreach (XSection xsec in xSection)
                    {
                        if (xsec.CumulativDist == dist)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        // Attribute value 4 is the bit DeleteXSectionSubPitch later tests and
                        // clears to recognise sections created here.
                        XSectionBuilderEx.MakeupXSection(m_Instance, dist, 4, 0); //Make normal cross-section and calculate all
                    }
                }
            }
            catch
            {
                // Any failure is rethrown as a single DCException, and sections made before the
                // failure stay, since no transaction wraps this loop.
                throw new DCException(DCException.IDType.CreateXSecSubPitch);
            }
        }

        /// <summary>
        /// delete subpitch cross-section
        /// </summary>
        /// <param name="startCumulativeDist">start cumulative distance</param>
        /// <param name="endCumulativeDist">end cumulative distance</param>
        public void DeleteXSectionSubPitch(Distance startCumulativeDist, Distance endCumulativeDist)
        {
            try
            {
                // All deletions and rebuilds below share one transaction, so a failure part way
                // rolls the whole range back.
                m_Instance.DBConnection.BeginTransaction();

                List<DbXSectionFormData> xSecFormDatas;
                int xSectTypeID = 0;
                // With no cross section type, type ID 0 is used for the form data lookup.
                if (m_Instance.XSectType.DbXSectTypeList.Count > 0)
                    xSectTypeID = m_Instance.XSectType.DbXSectTypeList[0].XSectTypeID;
                xSecFormDatas = DbXSectionFormData.GetList(m_Instance.DBConnection,
                    XSectionControl.GetXSectionsID(m_Instance), xSectTypeID, true);

                foreach (DbXSection dbXSec in XSectionControl.GetDbXSectionList(m_Instance))
                {
                    // Only sections inside the range, ends included, that carry attribute bit 4
                    // are handled; other sections in the range are left alone.
                    if ((dbXSec.CumulativeDist >= startCumulativeDist) &&
                        (dbXSec.CumulativeDist <= endCumulativeDist) &&
                        ((dbXSec.Attributes & 4) != 0))
                    {
                        // make cross-section normally
                        DeleteXSectionSubPitch(dbXSec, xSecFormDatas);
                    }
                }

                m_Instance.DBConnection.CommitTransaction();
            }
            catch
            {
                m_Instance.DBConnection.RollBackTransaction();
                throw new DCException(DCException.IDType.DeleteXSecSubPitch);
            }
        }


        /// <summary>
        /// delete subpitch cross-section
        /// </summary>
        /// <param name="xSection">cross section</param>
        /// <param name="xSecFormDatas">cross section-building form correspondence information list</param>
        private void DeleteXSectionSubPitch(DbXSection xSection, List<DbXSectionFormData> xSecFormDatas)
        {
            List<DbBuildForm> buildFormList;

            buildFormList = DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection, xSection.XSectionID);
            // Check dependency from building form
            if ((buildFormList != null) && (buildFormList.Count > 0))
            {
                foreach (DbBuildForm buildForm in buildFormList)
                {
                    // A building form with none of its low three attribute bits set may be removed
                    // unless the section itself has stakeout data.
                    if ((buildForm.Attributes & 7) == 0)
                    {
                        int attr = 3;
                        // Attribute bits 1 and 2 mark a section that holds stakeout records, which
                        // must survive, so it is rebuilt as a normal section instead.
                        if ((xSection.Attributes & attr) != 0)
                        {
                            // In case of cross-section of recorded stakeout point or stakeout,
                            // make normally cross-section
                            XSectionBuilder.MakeupXSection(m_Instance, xSecFormDatas, xSection.CumulativeDist, 0, 4);
                        }
                        else
                        {
                            // Delete building form
                            DbBuildForm.DeleteRelatedDataFromDB(m_Instance.DBConnection, buildForm.BuildFormID, true);
                        }
                    }
                    else
                    {
                        // Since there is a possibility that building has recorded surface design points,
                        // making normally cross-section not to delete
                        XSectionBuilder.MakeupXSection(m_Instance, xSecFormDatas, xSection.CumulativeDist, 0, 4);
                    }
                    // Clearing bit 4 stops the section from being treated as a sub-pitch section
                    // again; this runs once per building form.
                    xSection.Attributes &= ~4;
                    xSection.UpdateToDB(m_Instance.DBConnection);
                }
            }
            // Check dependency from building form
            buildFormList = DbBuildForm.GetBuildFormListFromDB(m_Instance.DBConnection, xSection.XSectionID);
            // Delete the cross section in case there is no dependency from the building form
            if ((buildFormList == null) || (buildFormList.Count == 0))
                xSection.DeleteFromDB(m_Instance.DBConnection);
        }

        /// <summary>
        /// create stakeout information
        /// </summary>
        /// <param name="cp">ComposedPoint</param>
        public void CreateSOInfo(ComposedPoint cp)
        {
            // Creates a record only when none exists for the point, so repeated calls never add
            // duplicates.
            if (DbSoItemInfo.SearchDB(m_Instance.DBConnection, cp.ComposedPntID) == null)
            {
                DbSoItemInfo soInfo = new DbSoItemInfo();
                soInfo.Checked = true;
                soInfo.ComposedPntID = cp.ComposedPntID;
                soInfo.Measured = false;
                // A null SO_ID means the point has not been staked out yet; the coordinate getters
                // return nothing until it is set.
                soInfo.SO_ID = null;
                soInfo.AddToDB(m_Instance.DBConnection);
            }
        }


        /// <summary>
        /// delete the stakeout information
        /// </summary>
        /// <param name="info">RoadSOInfo</param>
        public void DeleteSOInfo(RoadSOInfo info)
        {
            info.DeleteFromDB(m_Instance);
        }

        /// <summary>
        /// set the stakeout information
        /// </summary>
        /// <param name="info">RoadSOInfo</param>
        public void UpdataSOInfo(RoadSOInfo info)
        {
            info.UpdateToDB(m_Instance);
        }

        /// <summary>
        /// create stakeout information
        /// </summary>
        /// <param name="xsecList">cross section list</param>
        public void CreateSOInfo(List<XSection> xsecList)
        {
            CreateSOInfo(m_Instance, xsecList);
        }

        /// <summary>
        /// create stakeout information
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="xSections">Cross section list</param>
        private static void CreateSOInfo(DataCenter instance, List<XSection> xSections)
        {
            // A null or empty list does nothing.
            if ((xSections == null) || (xSections.Count == 0))
                return;

            foreach (XSection xsec in xSections)
            {
                // Cross sections without composed points are skipped.
                if (xsec.ComposedPoints != null)
                {
                    foreach (ComposedPoint cp in xsec.ComposedPoints)
                    {
                        if (DbSoItemInfo.SearchDB(instance.DBConnection, cp.ComposedPntID) == null)
                        {
                            DbSoItemInfo soInfo = new DbSoItemInfo();
                            soInfo.Checked = true;
                            soInfo.ComposedPntID = cp.ComposedPntID;
                            soInfo.Measured = false;
                            soInfo.SO_ID = null;
                            soInfo.AddToDB(instance.DBConnection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get the stakeout information
        /// </summary>
        /// <param name="composedPnt">Composed point</param>
        public RoadSOInfo GetRoadSOInfo(ComposedPoint composedPnt)
        {
            return GetRoadSOInfo(m_Instance, composedPnt);
        }

        /// <summary>
        /// get the stakeout information
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="composedPnt">Composed point</param>
        private static RoadSOInfo GetRoadSOInfo(DataCenter instance, ComposedPoint composedPnt)
        {
            DbSoItemInfo soInfo = DbSoItemInfo.SearchDB(instance.DBConnection, composedPnt.ComposedPntID);
            if (soInfo != null)
            {
                return new RoadSOInfo(soInfo);
            }
            // Null when the point has no stakeout record; CreateSOInfo makes one.
            return null;
        }

        /// <summary>
        /// set the stakeout information
        /// </summary>
        /// <param name="soInfo">Stakeout information</param>
        public void SetRoadSOInfo(RoadSOInfo soInfo)
        {
            SetRoadSOInfo(m_Instance, soInfo);
        }

        /// <summary>
        /// set the stakeout information
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="soInfo">Stakeout information</param>
        private static void SetRoadSOInfo(DataCenter instance, RoadSOInfo soInfo)
        {
            soInfo.UpdateToDB(instance);
        }

        /// <summary>
        /// acquire stakeout coordinate
        /// </summary>
        /// <param name="soInfo">Stakeout information</param>
        /// <returns>Stakeout coordinate</returns>
        public SurveyCoordinate GetRoadSOCoordinate(RoadSOInfo soInfo)
        {
            return GetRoadSOCoordinate(m_Instance, soInfo);
        }

        /// <summary>
        /// acquire road function stakeout coordinate
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="soInfo">Stakeout information</param>
        /// <returns>Stakeout coordinate</returns>
        private static SurveyCoordinate GetRoadSOCoordinate(DataCenter instance, RoadSOInfo soInfo)
        {
            SurveyCoordinate soCoord = null;
            // Returns null when the point was never staked out, the stakeout row is missing, or
            // its measurement has no coordinate.
            if (soInfo.SO_ID != null)
            {
                //acquire stakeout point
                DbStakeOut dbStkOut = DbStakeOut.SearchDB(instance.DBConnection, soInfo.SO_ID.Value);
                if (dbStkOut != null)
                {
                    //acquire measurement data
                    DbTSRawData dbTSRawData = DbTSRawData.SearchDB(instance.DBConnection, dbStkOut.TSRawID.Value);
                    if (dbTSRawData.CoordID != null)
                    {
                        // get the coordinate converted from DbCoordinate
                        soCoord = CoordinateControl.ConvertToSurveyCoordinate(DbCoordinate.SearchDB(instance.DBConnection,
                            (int)dbTSRawData.CoordID));
                        // The time stamp comes from the measurement date of the raw data, not from
                        // the coordinate row.
                        soCoord.TimeStamp = dbTSRawData.MsrDate;
                    }
                }
            }

            return soCoord;
        }


        /// <summary>
        /// acquire road stakeout coordinate
        /// </summary>
        /// <param name="soInfo">Stakeout information</param>
        /// <param name="coord">Stakeout coordinate</param>
        /// <param name="tsRawData">TSRawData</param>
        /// <returns>true - alreadt exported,false - not exported yet</returns>

        public bool GetRoadSOCoordAndTSRawData(RoadSOInfo soInfo, ref SurveyCoordinate coord, ref TSRawData tsRawData)
        {
            return GetRoadSOCoordAndTSRawData(m_Instance, soInfo, ref coord, ref tsRawData);
        }

        /// <summary>
        /// acquire road stakeout coordinate
        /// </summary>
        /// <param name="instance">DataCenter</param>
        /// <param name="soInfo">Stakeout information</param>
        /// <param name="soCoord">road stakeout coordinate</param>
        /// <param name="tsRawData">TSRawData</param>
        /// <returns>true - alreadt exported,false - not exported</returns>
        private static bool GetRoadSOCoordAndTSRawData(DataCenter instance, RoadSOInfo soInfo,
            ref SurveyCoordinate soCoord, ref TSRawData tsRawData)
        {
            // True only when both outputs were filled; on false, soCoord and tsRawData keep
            // whatever the caller passed in.
            bool bExportCode = false;
            if (soInfo.SO_ID != null)
            {
                //acquire stakeout point
                DbStakeOut dbStkOut = DbStakeOut.SearchDB(instance.DBConnection, soInfo.SO_ID.Value);
                if (dbStkOut != null)
                {
                    //acquire measurement data
                    DbTSRawData dbTSRawData = DbTSRawData.SearchDB(instance.DBConnection, dbStkOut.TSRawID.Value);
                    if (dbTSRawData.CoordID != null)
                    {
                        // get the coordinate converted from DbCoordinate
                        DbCoordinate dbCoord = DbCoordinate.SearchDB(instance.DBConnection, (int)dbTSRawData.CoordID);
                        soCoord = CoordinateControl.ConvertToSurveyCoordinate(dbCoord);
                        soCoord.TimeStamp = dbTSRawData.MsrDate;
                        //get the TSRawData converted
                        tsRawData = RawDataControl.ConvertToDc(instance, dbTSRawData);
                        bExportCode = true;
                    }
                }
            }

            return bExportCode;
        }
    }
}
