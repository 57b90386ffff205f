namespace ObveDex.Mobile.DBManager
{
    using System;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>An instrument station (row of Station).</summary>
    public class DbStation
    {
        internal DbStation(TblStation row)
        {
            Row = row;
        }

        internal TblStation Row { get; private set; }

        /// <summary>Horizontal angle given to the backsight.</summary>
        public Angle BSInputAngle { get { return Row["BSInputAngle"] == null ? Angle.DataEmpty : new Angle(Convert.ToDouble(Row["BSInputAngle"])); } }

        /// <summary>The station of the key; null when none.</summary>
        public static DbStation SearchDB(DBConnection dbConnection, int stationID)
        {
            TblStation row = TblStation.ReadFromDB(dbConnection, stationID);
            return row == null ? null : new DbStation(row);
        }
    }
}
