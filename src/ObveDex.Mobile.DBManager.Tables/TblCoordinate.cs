namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Coordinate: coordinate of a point.
    /// </summary>
    internal class TblCoordinate : ColumnTable<TblCoordinate>
    {
        public TblCoordinate()
            : base("Coordinate", "CoordID", true, "PointID I, PointType I, N D, E D, Z D, Remark S")
        {
        }
    }
}
