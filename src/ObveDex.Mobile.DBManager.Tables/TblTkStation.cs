namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TkStation: traverse station.
    /// </summary>
    internal class TblTkStation : ColumnTable<TblTkStation>
    {
        public TblTkStation()
            : base("TkStation", "TkStationID", true, "CoordID I, IH D, MsrDate T")
        {
        }
    }
}
