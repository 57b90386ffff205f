namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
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

        /// <summary>Pitch of the numbered stations.</summary>
        public Distance IntervalMain { get; set; } = DefaultValueRoad.Pitch;

        /// <summary>Sub pitch (SubPitch table), DataEmpty when none.</summary>
        public Distance IntervalSub { get; set; } = Distance.DataEmpty;

        /// <summary>Direction of the centre line at its start, DataEmpty when not known.</summary>
        public Angle TangentAngle { get; set; } = Angle.DataEmpty;

        /// <summary>Whether the cumulative distance lies on this centre line (ends included).</summary>
        public bool IsOnCenterLine(Distance cumulativeDist)
        {
            return CumulativeDist <= cumulativeDist && cumulativeDist <= CumulativeDist + Length;
        }

        /// <summary>The centre line of the key; null when none.</summary>
        public static DbHorizontal SearchDB(DBConnection dbConnection, int horizontalID)
        {
            TblHorizontal row = TblHorizontal.ReadFromDB(dbConnection, horizontalID);
            if (row == null)
            {
                return null;
            }
            DbHorizontal horizontal = new DbHorizontal();
            horizontal.HorizontalID = row.ID;
            horizontal.Name = DbRow.Str(row["Name"]);
            horizontal.Method = (HorizontalMethod)DbRow.Int(row["Method"]);
            horizontal.CumulativeDist = DbRow.Dist(row["CumulativeDist"]);
            horizontal.Length = DbRow.Dist(row["Length"]);
            horizontal.IntervalSub = SubPitch(dbConnection, row.ID);
            return horizontal;
        }

        private static Distance SubPitch(DBConnection dbConnection, int horizontalID)
        {
            List<TblSubPitch> rows = TblSubPitch.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID);
            return (rows == null || rows.Count == 0) ? Distance.DataEmpty : DbRow.Dist(rows[0]["Pitch"]);
        }
    }
}
