namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ExistingMeasurePnt: point measured on an existing cross-section.
    /// </summary>
    internal class TblExistingMeasurePnt : ColumnTable<TblExistingMeasurePnt>
    {
        public TblExistingMeasurePnt()
            : base("ExistingMeasurePnt", "ExistingMeasurePntID", true, "ExistingMeasurePntsID I, TSRawID I, CLOffset D, H D")
        {
        }
    }
}
