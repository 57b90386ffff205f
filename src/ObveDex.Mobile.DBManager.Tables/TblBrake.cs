namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Brake: station-number break of a centre line.
    /// </summary>
    internal class TblBrake : ColumnTable<TblBrake>
    {
        public TblBrake()
            : base("Brake", "BrakeID", true, "HorizontalID I, CumulativeDist D, BeforStationNO I, BeforAddDist D, AfterStationNO I, AfterAddDist D")
        {
        }
    }
}
