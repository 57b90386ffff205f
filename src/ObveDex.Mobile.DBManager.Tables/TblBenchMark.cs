namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table BenchMark: bench mark (of a coordinate).
    /// </summary>
    internal class TblBenchMark : ColumnTable<TblBenchMark>
    {
        public TblBenchMark()
            : base("BenchMark", "CoordID", false, "ClassName S")
        {
        }
    }
}
