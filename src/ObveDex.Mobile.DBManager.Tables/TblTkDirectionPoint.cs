namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TkDirectionPoint: direction point of a traverse (sets of angles) station.
    /// </summary>
    internal class TblTkDirectionPoint : ColumnTable<TblTkDirectionPoint>
    {
        public TblTkDirectionPoint()
            : base("TkDirectionPoint", "TkDirectionPointID", true, "TkStationID I, CoordID I, PointName S")
        {
        }
    }
}
