namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XRadialMeasurePnt: point of a radial cross-section measurement.
    /// </summary>
    internal class TblXRadialMeasurePnt : ColumnTable<TblXRadialMeasurePnt>
    {
        public TblXRadialMeasurePnt()
            : base("XRadialMeasurePnt", "XRadialMeasurePntID", true, "XRadialMeasurePntsID I, TSRawID I, CLOffset D, H D")
        {
        }
    }
}
