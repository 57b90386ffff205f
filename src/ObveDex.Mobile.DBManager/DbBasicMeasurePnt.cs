namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A point measured from a station in the basic survey (row of BasicMeasurePnt).</summary>
    public class DbBasicMeasurePnt
    {
        internal DbBasicMeasurePnt(TblBasicMeasurePnt row)
        {
            Row = row;
        }

        internal TblBasicMeasurePnt Row { get; private set; }

        public int BasicMeasurePntID => Row.ID;

        public int StationID => DbRow.Int(Row["StationID"]);

        public int CoordID => DbRow.Int(Row["CoordID"]);

        public int TSRawID => DbRow.Int(Row["TSRawID"]);

        /// <summary>The points measured from the station, in key order.</summary>
        public static List<DbBasicMeasurePnt> SearchDbByStationID(DBConnection dbConnection, int stationID)
        {
            return (TblBasicMeasurePnt.SearchDB(dbConnection, SqlHelper.MakeID("StationID", stationID)) ?? new List<TblBasicMeasurePnt>()).ConvertAll(row => new DbBasicMeasurePnt(row));
        }
    }
}
