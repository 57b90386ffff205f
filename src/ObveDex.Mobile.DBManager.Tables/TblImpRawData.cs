namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ImpRawData: imported raw observation.
    /// </summary>
    internal class TblImpRawData : ColumnTable<TblImpRawData>
    {
        public TblImpRawData()
            : base("ImpRawData", "ImpRawDataID", true, "StationID I, PointName S, HA D, VA D, SD D, HT D")
        {
        }
    }
}
