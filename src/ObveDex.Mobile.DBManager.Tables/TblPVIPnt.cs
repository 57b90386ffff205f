namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table PVIPnt: vertical intersection point of a profile.
    /// </summary>
    internal class TblPVIPnt : ColumnTable<TblPVIPnt>
    {
        public TblPVIPnt()
            : base("PVIPnt", "PVIPntID", true, "VerticalID I, CumulativeDist D, Height D, VCL D")
        {
        }
    }
}
