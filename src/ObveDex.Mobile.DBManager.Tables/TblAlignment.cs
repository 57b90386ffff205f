namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Alignment: alignment (a stretch of a road plan).
    /// </summary>
    internal class TblAlignment : ColumnTable<TblAlignment>
    {
        public TblAlignment()
            : base("Alignment", "AlignmentID", true, "HorizontalID I, Name S, StartDist D, EndDist D")
        {
        }
    }
}
