namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A bench mark: a coordinate with its class (row of BenchMark).</summary>
    public class DbBenchMark : DbCoordBase
    {
        /// <summary>Class (grade) of the bench mark.</summary>
        public string ClassName { get; set; }

        public static List<DbBenchMark> GetListFromDB(DBConnection dbConnection)
        {
            return FromRows<DbBenchMark, TblBenchMark>(dbConnection, TblBenchMark.SearchDB(dbConnection), (item, row) => item.ClassName = DbRow.Str(row["ClassName"]));
        }

        /// <summary>The bench mark of the coordinate; null when none.</summary>
        public static DbBenchMark SearchDB(DBConnection dbConnection, int coordID)
        {
            return SqlTool.GetListHead(FromRows<DbBenchMark, TblBenchMark>(dbConnection, TblBenchMark.SearchDB(dbConnection, "CoordID = @ID", coordID), (item, row) => item.ClassName = DbRow.Str(row["ClassName"])));
        }

        /// <summary>Writes the coordinate and the bench mark as new rows.</summary>
        public bool AddToDB(DBConnection dbConnection)
        {
            return AddCoordinateToDB(dbConnection) && TblBenchMark.AddToDB(dbConnection, new List<TblBenchMark> { ToRow() });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return UpdateCoordinateToDB(dbConnection) && ToRow().UpdateToDB(dbConnection);
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            TblBenchMark.DeleteFromDB(dbConnection, CoordID);
            return DeleteCoordinateFromDB(dbConnection);
        }

        private TblBenchMark ToRow()
        {
            var row = new TblBenchMark();
            row["CoordID"] = CoordID;
            row["ClassName"] = ClassName;
            return row;
        }
    }
}
