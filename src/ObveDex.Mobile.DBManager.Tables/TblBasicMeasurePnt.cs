namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table BasicMeasurePnt: point measured in a basic survey.
    /// </summary>
    internal class TblBasicMeasurePnt : ColumnTable<TblBasicMeasurePnt>
    {
        public TblBasicMeasurePnt()
            : base("BasicMeasurePnt", "BasicMeasurePntID", true, "StationID I, CoordID I, TSRawID I")
        {
        }
    }
}
