namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table SoItemInfo: composed-point item of a stakeout.
    /// </summary>
    internal class TblSoItemInfo : ColumnTable<TblSoItemInfo>
    {
        public TblSoItemInfo()
            : base("SoItemInfo", "SoItemInfoID", true, "SO_ID I, ComposedPntID I, Checked B, Measured B")
        {
        }
    }
}
