namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XRadialMeasurePole: pole of a radial cross-section measurement.
    /// </summary>
    internal class TblXRadialMeasurePole : ColumnTable<TblXRadialMeasurePole>
    {
        public TblXRadialMeasurePole()
            : base("XRadialMeasurePole", "XRadialMeasurePoleID", true, "XRadialMeasurePntsID I, CoordID I, PoleHeight D")
        {
        }
    }
}
