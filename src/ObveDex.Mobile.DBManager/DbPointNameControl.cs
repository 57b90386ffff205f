namespace ObveDex.Mobile.DBManager
{
    /// <summary>Name and code of a point (row of PointNameControl).</summary>
    public class DbPointNameControl
    {
        public int PointID { get; set; }

        public string PointName { get; set; }

        public string FCode { get; set; }
    }
}
