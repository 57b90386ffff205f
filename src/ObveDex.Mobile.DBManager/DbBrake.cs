namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.Common;

    /// <summary>A break of the station numbering of a centre line.</summary>
    public class DbBrake
    {
        public int BrakeID { get; set; }

        public Distance CumulativeDist { get; set; }

        public string BeforStationNO { get; set; }

        public Distance BeforAddDist { get; set; }

        public string AfterStationNO { get; set; }

        public Distance AfterAddDist { get; set; }
    }
}
