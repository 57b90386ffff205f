namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table StationRefPnt: reference point of a station.
    /// </summary>
    internal class TblStationRefPnt : ColumnTable<TblStationRefPnt>
    {
        public TblStationRefPnt()
            : base("StationRefPnt", "StationRefPntID", true, "StationID I, CoordID I")
        {
        }
    }
}
