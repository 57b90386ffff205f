namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table PI: intersection point (IP) of a centre line.
    /// </summary>
    internal class TblPI : ColumnTable<TblPI>
    {
        public TblPI()
            : base("PI", "PIID", true, "HorizontalID I, CoordID I, R D, A1 D, A2 D")
        {
        }
    }
}
