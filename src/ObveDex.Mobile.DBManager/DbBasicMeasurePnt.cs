namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A point measured from a station in the basic survey (row of BasicMeasurePnt).</summary>
    public class DbBasicMeasurePnt
    {
        /// <summary>The points measured from the station, in key order.</summary>
        public static List<DbBasicMeasurePnt> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            return (TblBasicMeasurePnt.SearchDB(dbConnection, "StationID = @ID", stationID) ?? new List<TblBasicMeasurePnt>()).ConvertAll(row => new DbBasicMeasurePnt());
        }
    }
}
