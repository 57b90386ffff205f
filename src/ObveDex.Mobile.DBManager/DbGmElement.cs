namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A geometric element of a centre line: a straight line, arc or clothoid between two element points.</summary>
    public class DbGmElement
    {
        public LineElementType LineType { get; set; }

        /// <summary>CoordID of the element point it starts at.</summary>
        public int StartPntID { get; set; }

        /// <summary>CoordID of the element point it ends at.</summary>
        public int EndPntID { get; set; }

        public Distance CumulativeDist { get; set; }

        public Distance Length { get; set; }

        public DirectionType Direction { get; set; }

        /// <summary>Radius at the start.</summary>
        public Distance R1 { get; set; }

        /// <summary>Radius at the end.</summary>
        public Distance R2 { get; set; }

        /// <summary>Clothoid parameter.</summary>
        public Distance A { get; set; }

        /// <summary>Orders elements by their cumulative distance.</summary>
        public static System.Comparison<DbGmElement> CompareByCumulativeDist = (x, y) => ((double)x.CumulativeDist).CompareTo(y.CumulativeDist);

        /// <summary>The elements of a centre line, in key order.</summary>
        public static List<DbGmElement> GetGmElementListFromDB(DBConnection dbConnection, int horizontalID)
        {
            var list = new List<DbGmElement>();
            foreach (TblGmElement row in TblGmElement.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID) ?? new List<TblGmElement>())
            {
                DbGmElement element = new DbGmElement();
                element.LineType = (LineElementType)DbRow.Int(row["LineType"]);
                element.StartPntID = DbRow.Int(row["StartPntID"]);
                element.EndPntID = DbRow.Int(row["EndPntID"]);
                element.CumulativeDist = DbRow.Dist(row["CumulativeDist"]);
                element.Length = DbRow.Dist(row["Length"]);
                element.Direction = (DirectionType)DbRow.Int(row["Direction"]);
                element.R1 = DbRow.Dist(row["R1"]);
                element.R2 = DbRow.Dist(row["R2"]);
                element.A = DbRow.Dist(row["A"]);
                list.Add(element);
            }
            return list;
        }
    }
}
