namespace ObveDex.Mobile.DBManager
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A centre line (horizontal alignment) of a road.</summary>
    public class DbHorizontal
    {
        public int HorizontalID { get; set; }

        public string Name { get; set; }

        /// <summary>Cumulative distance at its start.</summary>
        public Distance CumulativeDist { get; set; }

        public Distance Length { get; set; }

        /// <summary>How the centre line is given.</summary>
        public HorizontalMethod Method { get; set; }

        /// <summary>The centre line of the key; null when none.</summary>
        public static DbHorizontal SearchDB(DBConnection dbConnection, int horizontalID)
        {
            TblHorizontal row = TblHorizontal.ReadFromDB(dbConnection, horizontalID);
            if (row == null)
            {
                return null;
            }
            return new DbHorizontal
            {
                HorizontalID = row.ID,
                Name = DbRow.Str(row["Name"]),
                Method = (HorizontalMethod)DbRow.Int(row["Method"]),
                CumulativeDist = DbRow.Dist(row["CumulativeDist"]),
                Length = DbRow.Dist(row["Length"]),
            };
        }
    }
}
