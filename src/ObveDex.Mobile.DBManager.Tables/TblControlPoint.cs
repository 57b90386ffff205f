namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table ControlPoint: control point (of a coordinate).
    /// </summary>
    internal class TblControlPoint : ColumnTable<TblControlPoint>
    {
        public TblControlPoint()
            : base("ControlPoint", "CoordID", false, "ClassName S")
        {
        }
    }
}
