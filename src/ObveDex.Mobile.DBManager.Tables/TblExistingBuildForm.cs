namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ExistingBuildForm: build form of an existing cross-section.
    /// </summary>
    internal class TblExistingBuildForm : ColumnTable<TblExistingBuildForm>
    {
        public TblExistingBuildForm()
            : base("ExistingBuildForm", "ExistingBuildFormID", true, "XSectionID I, TemplateID I, Name S, Attributes I")
        {
        }
    }
}
