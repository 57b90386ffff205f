namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table StakeOut: stakeout result.
    /// </summary>
    internal class TblStakeOut : ColumnTable<TblStakeOut>
    {
        public TblStakeOut()
            : base("StakeOut", "SO_ID", true, "TSRawID I, CoordID I, dN D, dE D, dZ D")
        {
        }
    }
}
