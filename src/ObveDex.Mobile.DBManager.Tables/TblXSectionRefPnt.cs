namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XSectionRefPnt: reference point of a cross-section.
    /// </summary>
    internal class TblXSectionRefPnt : ColumnTable<TblXSectionRefPnt>
    {
        public TblXSectionRefPnt()
            : base("XSectionRefPnt", "XSectionRefPntID", true, "XSectionID I, CoordID I")
        {
        }
    }
}
