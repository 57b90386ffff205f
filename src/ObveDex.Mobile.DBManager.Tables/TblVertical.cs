namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Vertical: vertical profile.
    /// </summary>
    internal class TblVertical : ColumnTable<TblVertical>
    {
        public TblVertical()
            : base("Vertical", "VerticalID", true, "HorizontalID I, Name S")
        {
        }
    }
}
