namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>An intersection point (IP) of a centre line (row of PI on a coordinate).</summary>
    public class DbPI : DbCoordBase
    {
        /// <summary>The rows of a centre line, in key order.</summary>
        public static List<DbPI> GetListFromDB(DBConnection dbConnection, int horizontalID)
        {
            return FromRows<DbPI, TblPI>(dbConnection, TblPI.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID), null);
        }
    }
}
