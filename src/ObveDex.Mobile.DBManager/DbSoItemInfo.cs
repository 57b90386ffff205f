namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>The stakeout item of a composed point of a road cross-section (row of SoItemInfo).</summary>
    public class DbSoItemInfo
    {
        public DbSoItemInfo()
            : this(new TblSoItemInfo())
        {
        }

        internal DbSoItemInfo(TblSoItemInfo row)
        {
            Row = row;
        }

        internal TblSoItemInfo Row { get; private set; }

        /// <summary>The stakeout record of the point, null while it is not staked out.</summary>
        public int? SO_ID { get { return Row["SO_ID"] == null ? (int?)null : DbRow.Int(Row["SO_ID"]); } set { Row["SO_ID"] = value; } }

        public int ComposedPntID { get { return DbRow.Int(Row["ComposedPntID"]); } set { Row["ComposedPntID"] = value; } }

        /// <summary>The point is chosen for stakeout.</summary>
        public bool Checked { get { return DbRow.Bool(Row["Checked"]); } set { Row["Checked"] = value; } }

        /// <summary>The point has been measured.</summary>
        public bool Measured { get { return DbRow.Bool(Row["Measured"]); } set { Row["Measured"] = value; } }

        /// <summary>The stakeout item of the composed point; null when none.</summary>
        public static DbSoItemInfo SearchDB(DBConnection dbConnection, int composedPntID)
        {
            List<TblSoItemInfo> rows = TblSoItemInfo.SearchDB(dbConnection, "ComposedPntID = @ID", composedPntID);
            return rows == null || rows.Count == 0 ? null : new DbSoItemInfo(rows[0]);
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblSoItemInfo.AddToDB(dbConnection, new List<TblSoItemInfo> { Row });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return Row.UpdateToDB(dbConnection);
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            return TblSoItemInfo.DeleteFromDB(dbConnection, Row.ID);
        }
    }
}
