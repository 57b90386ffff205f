namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A build form (構成) of a cross-section: the composed points of one template (row of BuildForm).</summary>
    public class DbBuildForm
    {
        /// <summary>Attribute bit of the build forms of a changed cross-section (XSectChg).</summary>
        private const int AttributeXSectChg = 1 << 3;

        public DbBuildForm()
            : this(new TblBuildForm())
        {
        }

        internal DbBuildForm(TblBuildForm row)
        {
            Row = row;
        }

        internal TblBuildForm Row { get; private set; }

        public int BuildFormID { get { return Row.ID; } }

        public int XSectionID { get { return DbRow.Int(Row["XSectionID"]); } set { Row["XSectionID"] = value; } }

        public int TemplateID { get { return DbRow.Int(Row["TemplateID"]); } set { Row["TemplateID"] = value; } }

        public int XSectTypeID { get { return DbRow.Int(Row["XSectTypeID"]); } set { Row["XSectTypeID"] = value; } }

        public string Name { get { return DbRow.Str(Row["Name"]); } set { Row["Name"] = value; } }

        /// <summary>Attribute bits.</summary>
        public int Attributes { get { return DbRow.Int(Row["Attributes"]); } set { Row["Attributes"] = value; } }

        /// <summary>Sets the template (and TemplateID) the build form follows.</summary>
        public DbBuildFormTemplate Template
        {
            get
            {
                var row = new TblBuildFormTemplate();
                row["TemplateID"] = TemplateID;
                return new DbBuildFormTemplate(row);
            }
            set { TemplateID = value.TemplateID; }
        }

        /// <summary>Orders build forms by their template.</summary>
        public static System.Comparison<DbBuildForm> CompareTemplateID = (x, y) => x.TemplateID.CompareTo(y.TemplateID);

        /// <summary>Whether the build form belongs to the changed cross-section (XSectChg).</summary>
        public bool CheckAttributesXSectChg(DBConnection dbConnection)
        {
            return (Attributes & AttributeXSectChg) != 0;
        }

        /// <summary>The build forms of a cross-section, in key order.</summary>
        public static List<DbBuildForm> GetBuildFormListFromDB(DBConnection dbConnection, int xSectionID)
        {
            return (TblBuildForm.SearchDB(dbConnection, "XSectionID = @ID", xSectionID) ?? new List<TblBuildForm>()).ConvertAll(row => new DbBuildForm(row));
        }

        /// <summary>The build form of the key; null when none.</summary>
        public static DbBuildForm SearchDB(DBConnection dbConnection, int buildFormID)
        {
            TblBuildForm row = TblBuildForm.ReadFromDB(dbConnection, buildFormID);
            return row == null ? null : new DbBuildForm(row);
        }

        /// <summary>Deletes the composed points of the build form, and the build form itself when includeSelf.</summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int buildFormID, bool includeSelf)
        {
            foreach (DbComposedPnt point in DbComposedPnt.GetComposedPntListFromDB(dbConnection, buildFormID))
            {
                DbComposedPnt.DeleteRelatedDataFromDB(dbConnection, point.ComposedPntID, true);
            }
            if (includeSelf)
            {
                TblBuildForm.DeleteFromDB(dbConnection, buildFormID);
            }
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblBuildForm.AddToDB(dbConnection, new List<TblBuildForm> { Row });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return Row.UpdateToDB(dbConnection);
        }
    }
}
