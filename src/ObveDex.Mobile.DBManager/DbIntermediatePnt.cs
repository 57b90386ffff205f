namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>An intermediate point of a centre line (row of IntermediatePnt on a coordinate).</summary>
    public class DbIntermediatePnt : DbCoordBase
    {
        /// <summary>Cumulative distance on the centre line.</summary>
        public Common.Distance CumulativeDist { get; set; }

        /// <summary>The rows of a centre line, in key order.</summary>
        public static List<DbIntermediatePnt> GetListFromDB(DBConnection dbConnection, int horizontalID)
        {
            return FromRows<DbIntermediatePnt, TblIntermediatePnt>(dbConnection, TblIntermediatePnt.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID), (item, row) => item.CumulativeDist = DbRow.Dist(row["CumulativeDist"]));
        }
    }
}
