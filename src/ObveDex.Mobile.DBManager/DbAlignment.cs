namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>An alignment (a centre line entry of the road list; row of Alignment).</summary>
    public class DbAlignment
    {
        internal DbAlignment(TblAlignment row)
        {
            Row = row;
        }

        internal TblAlignment Row { get; private set; }

        public int AlignmentID { get { return Row.ID; } }

        public int HorizontalID { get { return DbRow.Int(Row["HorizontalID"]); } }

        public string Name { get { return DbRow.Str(Row["Name"]); } }

        /// <summary>Every alignment of the job, in key order.</summary>
        public static List<DbAlignment> GetAlignmentListFromDB(DBConnection dbConnection)
        {
            return (TblAlignment.SearchDB(dbConnection) ?? new List<TblAlignment>()).ConvertAll(row => new DbAlignment(row));
        }
    }
}
