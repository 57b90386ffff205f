namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TemplatePnt: point of a build form template.
    /// </summary>
    internal class TblTemplatePnt : ColumnTable<TblTemplatePnt>
    {
        public TblTemplatePnt()
            : base("TemplatePnt", "TemplatePntID", true, "TemplateID I, CPCode S, Width D, Slope D, LocationType I")
        {
        }
    }
}
