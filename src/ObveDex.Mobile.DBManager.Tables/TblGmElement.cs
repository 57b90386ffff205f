namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table GmElement: geometric element of a centre line.
    /// </summary>
    internal class TblGmElement : ColumnTable<TblGmElement>
    {
        public TblGmElement()
            : base("GmElement", "GmElementID", true, "HorizontalID I, LineType I, StartPntID I, EndPntID I, CumulativeDist D, Length D, Direction D, R1 D, R2 D, A D")
        {
        }
    }
}
