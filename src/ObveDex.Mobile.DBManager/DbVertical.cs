namespace ObveDex.Mobile.DBManager
{
    /// <summary>A vertical profile of a road.</summary>
    public class DbVertical
    {
        public int VerticalID { get; set; }

        public string Name { get; set; }
    }
}
