namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table SoCoordItemInfo: coordinate item of a stakeout.
    /// </summary>
    internal class TblSoCoordItemInfo : ColumnTable<TblSoCoordItemInfo>
    {
        public TblSoCoordItemInfo()
            : base("SoCoordItemInfo", "SoCoordItemInfoID", true, "SO_ID I, CoordID I, Checked B, Measured B")
        {
        }
    }
}
