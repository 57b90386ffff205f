namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>The set of cross-sections of a road.</summary>
    public class DbXSections
    {
        public int XSectionsID { get; set; }

        public int HorizontalID { get; set; }

        public string Name { get; set; }

        /// <summary>The centre line the set belongs to (its HorizontalID).</summary>
        public int AlignmentID { get { return HorizontalID; } set { HorizontalID = value; } }

        /// <summary>The vertical alignment used with the set, 0 when none.</summary>
        public int VerticalID { get; set; }

        /// <summary>The cross-section sets of a centre line.</summary>
        public static List<DbXSections> GetXSectionsListFromDB(DBConnection dbConnection, int horizontalID)
        {
            return (TblXSections.SearchDB(dbConnection, "HorizontalID = @ID", horizontalID) ?? new List<TblXSections>()).ConvertAll(row =>
            {
                DbXSections xSections = new DbXSections();
                xSections.XSectionsID = row.ID;
                xSections.HorizontalID = DbRow.Int(row["HorizontalID"]);
                xSections.VerticalID = DbRow.Int(row["VerticalID"]);
                xSections.Name = DbRow.Str(row["Name"]);
                return xSections;
            });
        }

        /// <summary>Adds the set; XSectionsID becomes its key.</summary>
        public bool AddToDB(DBConnection dbConnection)
        {
            var row = new TblXSections();
            row["HorizontalID"] = HorizontalID;
            row["VerticalID"] = VerticalID;
            row["Name"] = Name;
            bool added = TblXSections.AddToDB(dbConnection, new List<TblXSections> { row });
            XSectionsID = row.ID;
            return added;
        }
    }
}
