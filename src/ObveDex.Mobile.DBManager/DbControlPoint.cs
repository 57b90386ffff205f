namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A control point: a coordinate with its class (row of ControlPoint).</summary>
    public class DbControlPoint : DbCoordBase
    {
        /// <summary>Class (grade) of the control point.</summary>
        public string ClassName { get; set; }

        public static List<DbControlPoint> GetListFromDB(DBConnection dbConnection)
        {
            return FromRows<DbControlPoint, TblControlPoint>(dbConnection, TblControlPoint.SearchDB(dbConnection), (item, row) => item.ClassName = DbRow.Str(row["ClassName"]));
        }

        /// <summary>The control point of the coordinate; null when none.</summary>
        public static DbControlPoint SearchDB(DBConnection dbConnection, int coordID)
        {
            return SqlTool.GetListHead(FromRows<DbControlPoint, TblControlPoint>(dbConnection, TblControlPoint.SearchDB(dbConnection, "CoordID = @ID", coordID), (item, row) => item.ClassName = DbRow.Str(row["ClassName"])));
        }

        /// <summary>Writes the coordinate and the control point as new rows.</summary>
        public bool AddToDB(DBConnection dbConnection)
        {
            return AddCoordinateToDB(dbConnection) && TblControlPoint.AddToDB(dbConnection, new List<TblControlPoint> { ToRow() });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return UpdateCoordinateToDB(dbConnection) && ToRow().UpdateToDB(dbConnection);
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            TblControlPoint.DeleteFromDB(dbConnection, CoordID);
            return DeleteCoordinateFromDB(dbConnection);
        }

        private TblControlPoint ToRow()
        {
            var row = new TblControlPoint();
            row["CoordID"] = CoordID;
            row["ClassName"] = ClassName;
            return row;
        }
    }
}
