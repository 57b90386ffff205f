namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table FormCtrlTargetPnt: point of a form-control target.
    /// </summary>
    internal class TblFormCtrlTargetPnt : ColumnTable<TblFormCtrlTargetPnt>
    {
        public TblFormCtrlTargetPnt()
            : base("FormCtrlTargetPnt", "FormCtrlTargetPntID", true, "FormCtrlTargetID I, BuildFormID I, ComposedPntID I")
        {
        }
    }
}
