namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A stakeout result (row of StakeOut).</summary>
    public class DbStakeOut
    {
        internal DbStakeOut(TblStakeOut row)
        {
            Row = row;
        }

        internal TblStakeOut Row { get; private set; }

        /// <summary>The observation of the stakeout, null when none.</summary>
        public int? TSRawID { get { return Row["TSRawID"] == null ? (int?)null : DbRow.Int(Row["TSRawID"]); } }

        /// <summary>The stakeout of the key; null when none.</summary>
        public static DbStakeOut SearchDB(DBConnection dbConnection, int soID)
        {
            TblStakeOut row = TblStakeOut.ReadFromDB(dbConnection, soID);
            return row == null ? null : new DbStakeOut(row);
        }
    }
}
