namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table CrossPnt: crossing point of a cross-section.
    /// </summary>
    internal class TblCrossPnt : ColumnTable<TblCrossPnt>
    {
        public TblCrossPnt()
            : base("CrossPnt", "CrossPntID", true, "XSectionID I, CoordID I, CumulativeDist D")
        {
        }
    }
}
