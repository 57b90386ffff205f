namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XMeasurePnt: point of a cross-section measurement.
    /// </summary>
    internal class TblXMeasurePnt : ColumnTable<TblXMeasurePnt>
    {
        public TblXMeasurePnt()
            : base("XMeasurePnt", "XMeasurePntID", true, "XMeasurePntsID I, TSRawID I, CLOffset D, H D")
        {
        }
    }
}
