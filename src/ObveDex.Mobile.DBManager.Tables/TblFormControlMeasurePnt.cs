namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table FormControlMeasurePnt: point measured for form control.
    /// </summary>
    internal class TblFormControlMeasurePnt : ColumnTable<TblFormControlMeasurePnt>
    {
        public TblFormControlMeasurePnt()
            : base("FormControlMeasurePnt", "FormControlMeasurePntID", true, "FormControlMeasurePntsID I, TargetPointID I, TSRawID I, dN D, dE D, dZ D")
        {
        }
    }
}
