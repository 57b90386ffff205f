namespace ObveDex.Mobile.DBManager
{
    using System;
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A cross-section of a road at a cumulative distance (row of XSection).</summary>
    public class DbXSection
    {
        /// <summary>Two cumulative distances closer than this are the same cross-section (m).</summary>
        private const double SameDistance = 0.0005;

        public DbXSection()
            : this(new TblXSection())
        {
        }

        internal DbXSection(TblXSection row)
        {
            Row = row;
        }

        internal TblXSection Row { get; private set; }

        public int XSectionID { get { return Row.ID; } }

        public int XSectionsID { get { return DbRow.Int(Row["XSectionsID"]); } set { Row["XSectionsID"] = value; } }

        public Distance CumulativeDist { get { return DbRow.Dist(Row["CumulativeDist"]); } set { Row["CumulativeDist"] = DbRow.Value(value); } }

        public string XSectionName { get { return DbRow.Str(Row["XSectionName"]); } set { Row["XSectionName"] = value; } }

        /// <summary>Name of the changed cross-section (XSectChg).</summary>
        public string XSectionName2 { get { return DbRow.Str(Row["XSectionName2"]); } set { Row["XSectionName2"] = value; } }

        /// <summary>A cross-section of form control.</summary>
        public bool ControlSect { get { return DbRow.Bool(Row["ControlSect"]); } set { Row["ControlSect"] = value; } }

        /// <summary>The cross-section is changed (its build forms hold the changed form too).</summary>
        public bool XSectChg { get { return DbRow.Bool(Row["XSectChg"]); } set { Row["XSectChg"] = value; } }

        /// <summary>Attribute bits.</summary>
        public int Attributes { get { return DbRow.Int(Row["Attributes"]); } set { Row["Attributes"] = value; } }

        /// <summary>The cross-sections of a set, by cumulative distance.</summary>
        public static List<DbXSection> GetXSectionListFromDB(DBConnection dbConnection, int xSectionsID)
        {
            List<DbXSection> list = (TblXSection.SearchDB(dbConnection, "XSectionsID = @ID", xSectionsID) ?? new List<TblXSection>()).ConvertAll(row => new DbXSection(row));
            list.Sort((x, y) => ((double)x.CumulativeDist).CompareTo(y.CumulativeDist));
            return list;
        }

        /// <summary>The cross-section of the set at the cumulative distance; null when none.</summary>
        public static DbXSection SearchDbByCumulativeDist(DBConnection dbConnection, int xSectionsID, Distance cumulativeDist)
        {
            return GetXSectionListFromDB(dbConnection, xSectionsID).Find(x => Math.Abs(x.CumulativeDist - cumulativeDist) < SameDistance);
        }

        /// <summary>Deletes the build forms of the cross-section, and the cross-section itself when includeSelf.</summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int xSectionID, bool includeSelf)
        {
            foreach (DbBuildForm buildForm in DbBuildForm.GetBuildFormListFromDB(dbConnection, xSectionID))
            {
                DbBuildForm.DeleteRelatedDataFromDB(dbConnection, buildForm.BuildFormID, true);
            }
            if (includeSelf)
            {
                TblXSection.DeleteFromDB(dbConnection, xSectionID);
            }
        }

        /// <summary>Reads the cross-section of the key into this one; false when there is none.</summary>
        public bool ReadFromDB(DBConnection dbConnection, int xSectionID)
        {
            TblXSection row = TblXSection.ReadFromDB(dbConnection, xSectionID);
            if (row == null)
            {
                return false;
            }
            Row = row;
            return true;
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblXSection.AddToDB(dbConnection, new List<TblXSection> { Row });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return Row.UpdateToDB(dbConnection);
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            return TblXSection.DeleteFromDB(dbConnection, XSectionID);
        }
    }
}
