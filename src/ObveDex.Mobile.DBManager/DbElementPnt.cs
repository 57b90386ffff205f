namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>An element point of a centre line (its cumulative distance) (row of ElementPnt on a coordinate).</summary>
    public class DbElementPnt : DbCoordBase
    {
        /// <summary>Cumulative distance on the centre line.</summary>
        public Common.Distance _CumulativeDist { get; set; }

        /// <summary>The element point on the coordinate; null when none.</summary>
        public static DbElementPnt SearchDB(DBConnection dbConnection, int coordID)
        {
            return SqlTool.GetListHead(FromRows<DbElementPnt, TblElementPnt>(dbConnection, TblElementPnt.SearchDB(dbConnection, "CoordID = @ID", coordID), (item, row) => item._CumulativeDist = DbRow.Dist(row["CumulativeDist"])));
        }

        /// <summary>The rows of a centre line, in key order.</summary>
        public static List<DbElementPnt> GetElementPntListFromDB(DBConnection dbConnection, int horizontalID)
        {
            return FromRows<DbElementPnt, TblElementPnt>(dbConnection, TblElementPnt.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID), (item, row) => item._CumulativeDist = DbRow.Dist(row["CumulativeDist"]));
        }
    }
}
