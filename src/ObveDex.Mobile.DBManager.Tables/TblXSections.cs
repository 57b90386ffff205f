namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XSections: set of cross-sections of a road.
    /// </summary>
    internal class TblXSections : ColumnTable<TblXSections>
    {
        public TblXSections()
            : base("XSections", "XSectionsID", true, "HorizontalID I, VerticalID I, Name S")
        {
        }
    }
}
