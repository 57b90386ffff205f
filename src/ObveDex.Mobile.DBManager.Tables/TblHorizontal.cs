namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Horizontal: centre line (horizontal alignment).
    /// </summary>
    internal class TblHorizontal : ColumnTable<TblHorizontal>
    {
        public TblHorizontal()
            : base("Horizontal", "HorizontalID", true, "Name S, Method I, CumulativeDist D, Length D")
        {
        }
    }
}
