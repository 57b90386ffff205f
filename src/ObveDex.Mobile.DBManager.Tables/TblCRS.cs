namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table CRS: coordinate reference system.
    /// </summary>
    internal class TblCRS : ColumnTable<TblCRS>
    {
        public TblCRS()
            : base("CRS", "CRSID", true, "Name S, Zone I, Parameters S")
        {
        }
    }
}
