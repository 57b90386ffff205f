namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XMeasureTapeOffset: tape offset of a cross-section measurement.
    /// </summary>
    internal class TblXMeasureTapeOffset : ColumnTable<TblXMeasureTapeOffset>
    {
        public TblXMeasureTapeOffset()
            : base("XMeasureTapeOffset", "XMeasureTapeOffsetID", true, "XMeasurePntsID I, Offset D, dH D")
        {
        }
    }
}
