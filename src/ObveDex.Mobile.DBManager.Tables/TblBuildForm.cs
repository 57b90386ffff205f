namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table BuildForm: build form of a cross-section.
    /// </summary>
    internal class TblBuildForm : ColumnTable<TblBuildForm>
    {
        public TblBuildForm()
            : base("BuildForm", "BuildFormID", true, "XSectionID I, TemplateID I, XSectTypeID I, Name S, Attributes I")
        {
        }
    }
}
