namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table IntermediatePnt: intermediate point of a centre line.
    /// </summary>
    internal class TblIntermediatePnt : ColumnTable<TblIntermediatePnt>
    {
        public TblIntermediatePnt()
            : base("IntermediatePnt", "IntermediatePntID", true, "HorizontalID I, CoordID I, CumulativeDist D")
        {
        }
    }
}
