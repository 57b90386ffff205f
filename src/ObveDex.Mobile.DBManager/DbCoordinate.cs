namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A coordinate of the job that is not a control point, bench mark or road point.</summary>
    public class DbCoordinate : DbCoordBase
    {
        /// <summary>Coordinates no other table claims (bench marks, control points, road points).</summary>
        private const string OwnCondition = "CoordID NOT IN (SELECT CoordID FROM BenchMark) AND CoordID NOT IN (SELECT CoordID FROM ControlPoint)"
            + " AND CoordID NOT IN (SELECT CoordID FROM ElementPnt) AND CoordID NOT IN (SELECT CoordID FROM IntermediatePnt) AND CoordID NOT IN (SELECT CoordID FROM PI)";

        public static List<DbCoordinate> GetListFromDB(DBConnection dbConnection)
        {
            var list = new List<DbCoordinate>();
            foreach (TblCoordinate row in TblCoordinate.SearchDB(dbConnection, OwnCondition) ?? new List<TblCoordinate>())
            {
                var item = new DbCoordinate();
                item.SetCoordinate(dbConnection, row);
                list.Add(item);
            }
            return list;
        }

        /// <summary>The coordinate of the key; null when none.</summary>
        public static DbCoordinate SearchDB(DBConnection dbConnection, int coordID)
        {
            var item = new DbCoordinate();
            return item.ReadCoordinate(dbConnection, coordID) ? item : null;
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return AddCoordinateToDB(dbConnection);
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return UpdateCoordinateToDB(dbConnection);
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            return DeleteCoordinateFromDB(dbConnection);
        }
    }
}
