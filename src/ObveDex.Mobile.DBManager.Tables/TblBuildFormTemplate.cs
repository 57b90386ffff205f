namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table BuildFormTemplate: build form template.
    /// </summary>
    internal class TblBuildFormTemplate : ColumnTable<TblBuildFormTemplate>
    {
        public TblBuildFormTemplate()
            : base("BuildFormTemplate", "TemplateID", true, "XSectionsID I, Name S, Number I")
        {
        }
    }
}
