namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.Common;

    /// <summary>A break of the station numbering of a centre line.</summary>
    public class DbBrake
    {
        public Distance CumulativeDist { get; set; }

        public int BeforStationNO { get; set; }

        public Distance BeforAddDist { get; set; }

        public int AfterStationNO { get; set; }

        public Distance AfterAddDist { get; set; }
    }
}
