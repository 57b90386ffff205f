namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ExistingMeasurePnts: measurement of an existing cross-section.
    /// </summary>
    internal class TblExistingMeasurePnts : ColumnTable<TblExistingMeasurePnts>
    {
        public TblExistingMeasurePnts()
            : base("ExistingMeasurePnts", "ExistingMeasurePntsID", true, "XSectionID I, MsrDate T")
        {
        }
    }
}
