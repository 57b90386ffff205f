namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>The reference point that gives a cross-section its direction (row of XSectionRefPnt on a coordinate).</summary>
    public class DbXSectionRefPnt : DbCoordBase
    {
        /// <summary>The reference point of the key with its coordinate; null when none.</summary>
        public static DbXSectionRefPnt SearchDB(DBConnection dbConnection, int xSectionRefPntID)
        {
            TblXSectionRefPnt row = TblXSectionRefPnt.ReadFromDB(dbConnection, xSectionRefPntID);
            var item = new DbXSectionRefPnt();
            if (row == null || !item.ReadCoordinate(dbConnection, DbRow.Int(row["CoordID"])))
            {
                return null;
            }
            return item;
        }
    }
}
