namespace ObveDex.Mobile.DBManager
{
    using System;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A total-station observation (row of TSRawData).</summary>
    public class DbTSRawData
    {
        internal DbTSRawData(TblTSRawData row)
        {
            Row = row;
        }

        internal TblTSRawData Row { get; private set; }

        public int TSRawID { get { return Row.ID; } }

        /// <summary>The coordinate measured, null when none.</summary>
        public int? CoordID { get { return Row["CoordID"] == null ? (int?)null : DbRow.Int(Row["CoordID"]); } }

        /// <summary>When it was measured.</summary>
        public DateTime MsrDate { get { return Row["MsrDate"] == null ? DateTime.MinValue : Convert.ToDateTime(Row["MsrDate"]); } }

        /// <summary>The observation of the key; null when none.</summary>
        public static DbTSRawData SearchDB(DBConnection dbConnection, int tsRawID)
        {
            TblTSRawData row = TblTSRawData.ReadFromDB(dbConnection, tsRawID);
            return row == null ? null : new DbTSRawData(row);
        }
    }
}
