namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XSecCoordMeasurePnt: cross-section point measured by coordinate.
    /// </summary>
    internal class TblXSecCoordMeasurePnt : ColumnTable<TblXSecCoordMeasurePnt>
    {
        public TblXSecCoordMeasurePnt()
            : base("XSecCoordMeasurePnt", "XSecCoordMeasurePntID", true, "XSectionID I, CoordID I, CLOffset D, H D")
        {
        }
    }
}
