namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ElementPnt: element point of a centre line.
    /// </summary>
    internal class TblElementPnt : ColumnTable<TblElementPnt>
    {
        public TblElementPnt()
            : base("ElementPnt", "ElementPntID", true, "HorizontalID I, CoordID I, CumulativeDist D, PointType I")
        {
        }
    }
}
