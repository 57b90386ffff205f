namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ComposedPnt: composed point of a build form.
    /// </summary>
    internal class TblComposedPnt : ColumnTable<TblComposedPnt>
    {
        public TblComposedPnt()
            : base("ComposedPnt", "ComposedPntID", true, "BuildFormID I, CPCode S, CLOffset D, H D, LocationType I, Controled B")
        {
        }
    }
}
