namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ExistingComposedPnt: composed point of an existing build form.
    /// </summary>
    internal class TblExistingComposedPnt : ColumnTable<TblExistingComposedPnt>
    {
        public TblExistingComposedPnt()
            : base("ExistingComposedPnt", "ExistingComposedPntID", true, "ExistingBuildFormID I, CPCode S, CLOffset D, H D")
        {
        }
    }
}
