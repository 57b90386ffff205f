using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Coordinate Stakeout class
    /// </summary>
    public class CoordStakeout
    {
        private DataCenter m_Instance;

        /// <summary>
        /// constructor
        /// </summary> 
        /// <param name="dc">DataCenter</param>
        public CoordStakeout(DataCenter dc)
        {
            m_Instance = dc;
        }

        /// <summary>
        /// create SOInfo
        /// </summary>
        /// <param name="coordID">CoordID</param>
        /// <returns>SOInfo</returns>
        public CoordSOInfo CreateSOInfo(int coordID)
        {
            return CoordSOInfo.CreateSOInfo(m_Instance, coordID);
        }

        /// <summary>
        /// create SOInfo
        /// </summary>
        /// <param name="coord">coordinate</param>
        /// <returns>SOInfo</returns>
        public CoordSOInfo CreateSOInfo(DbCoordBase coord)
        {
            return CoordSOInfo.CreateSOInfo(m_Instance, coord.CoordID);
        }

        /// <summary>
        /// delete SOInfo
        /// </summary>
        /// <param name="info">CoordSOInfo</param>
        public void DeleteSOInfo(CoordSOInfo info)
        {
            CoordSOInfo.DeleteFromDB(m_Instance, info);
        }

        /// <summary>
        /// update SOInfo
        /// </summary>
        /// <param name="info">CoordSOInfo</param>
        public void EditSOInfo(CoordSOInfo info)
        {
            CoordSOInfo.UpdateToDB(m_Instance, info);
        }

        /// <summary>
        /// create SOInfo list
        /// </summary>
        /// <returns>Coordinate SOInfo list</returns>          
        public List<CoordSOInfo> GetCoordSOInfoList()
        {
            return CoordinateControl.GetCoordSOInfoList(m_Instance);
        }

        /// <summary>
        /// get coordinate of SOInfo
        /// </summary>
        /// <param name="info">CoordSOInfo</param>
        /// <returns>SurveyCoordinate</returns>
        public SurveyCoordinate GetCoordSOCoordinate(CoordSOInfo info)
        {
            return CoordinateControl.GetSOCoordinate(m_Instance, info);
        }

        /// <summary>
        /// get coordSOInfo using coordinate
        /// </summary>
        /// <param name="coordinate">SurveyCoordinate</param>
        /// <returns>CoordSOInfo</returns>
        public CoordSOInfo GetCoordSOInfo(SurveyCoordinate coordinate)
        {
            return CoordinateControl.GetCoordSOInfo(m_Instance, coordinate);
        }

        /// <summary>
        /// update SOInfo using coordinate
        /// </summary>
        /// <param name="soInfo">CoordSOInfo</param>
        public void SetCoordSOInfo(CoordSOInfo soInfo)
        {
            CoordinateControl.SetCoordSOInfo(m_Instance, soInfo);
        }

        /// <summary>
        /// acquire stakeout coordinate
        /// </summary>
        /// <param name="soInfo">CoordSOInfo</param>
        /// <param name="coord">SurveyCoordinate</param>
        /// <param name="tsRawData">TSRawData</param>
        /// <returns>true - alreadt exported,false - not exported</returns>
        public bool GetCoordSOCoordAndTSRawData(CoordSOInfo soInfo, ref SurveyCoordinate coord, ref TSRawData tsRawData)
        {
            bool expCode = false;
            if (soInfo.SO_ID != null)
            {
                // coord is assigned as soon as SO_ID is set, even when the method then returns
                // false.
                coord = GetCoordSOCoordinate(soInfo);

                DbStakeOut dbStkOut = DbStakeOut.SearchDB(m_Instance.DBConnection, soInfo.SO_ID.Value);
                if (dbStkOut != null)
                {
                    DbTSRawData dbTSRawData = DbTSRawData.SearchDB(m_Instance.DBConnection, dbStkOut.TSRawID.Value);
                    if (dbTSRawData.CoordID != null)
                    {
                        DbCoordinate dbCoord = DbCoordinate.SearchDB(m_Instance.DBConnection, dbTSRawData.CoordID.Value);
                        // This coordinate is built, time stamped and handed back in coord.
                        SurveyCoordinate stkoutCoord = CoordinateControl.ConvertToSurveyCoordinate(dbCoord);
                        stkoutCoord.TimeStamp = dbTSRawData.MsrDate;
                        coord = stkoutCoord;
                        tsRawData = RawDataControl.ConvertToDc(m_Instance, dbTSRawData);

                        // True only when the measurement has a coordinate and tsRawData was
                        // filled.
                        expCode = true;
                    }
                }
            }

            return expCode;
        }
    }
}
