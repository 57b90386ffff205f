namespace ObveDex.Mobile.DBManager
{
    /// <summary>The set of cross-sections of a road.</summary>
    public class DbXSections
    {
        public int XSectionsID { get; set; }

        public int HorizontalID { get; set; }

        public string Name { get; set; }
    }
}
