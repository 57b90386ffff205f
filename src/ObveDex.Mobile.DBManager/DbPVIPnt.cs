namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.Common;

    /// <summary>A vertical intersection point of a profile.</summary>
    public class DbPVIPnt
    {
        public int PVIPntID { get; set; }

        public Distance CumulativeDist { get; set; }

        public Distance Height { get; set; }

        /// <summary>Length of the vertical curve.</summary>
        public Distance VCL { get; set; }
    }
}
