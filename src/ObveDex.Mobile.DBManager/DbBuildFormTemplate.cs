namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A template (型板) the build forms of a road follow (row of BuildFormTemplate).</summary>
    public class DbBuildFormTemplate
    {
        public DbBuildFormTemplate()
            : this(new TblBuildFormTemplate())
        {
        }

        internal DbBuildFormTemplate(TblBuildFormTemplate row)
        {
            Row = row;
        }

        /// <summary>
        /// The properties read and write this row directly. Changes reach the database only through
        /// AddToDB.
        /// </summary>
        internal TblBuildFormTemplate Row { get; private set; }

        public int TemplateID { get { return Row.ID; } }

        public int XSectionsID { get { return DbRow.Int(Row["XSectionsID"]); } set { Row["XSectionsID"] = value; } }

        public string Name { get { return DbRow.Str(Row["Name"]); } set { Row["Name"] = value; } }

        public int Number { get { return DbRow.Int(Row["Number"]); } set { Row["Number"] = value; } }

        /// <summary>The template of the key; null when none.</summary>
        public static DbBuildFormTemplate SearchDB(DBConnection dbConnection, int templateID)
        {
            // A missing key gives null, not a blank template, so callers must check before use.
            TblBuildFormTemplate row = TblBuildFormTemplate.ReadFromDB(dbConnection, templateID);
            return row == null ? null : new DbBuildFormTemplate(row);
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            // The template is added as a one-row batch.
            return TblBuildFormTemplate.AddToDB(dbConnection, new List<TblBuildFormTemplate> { Row });
        }
    }
}
