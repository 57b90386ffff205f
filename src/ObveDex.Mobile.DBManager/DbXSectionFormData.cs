namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;

    /// <summary>
    /// A cross-section of a road with its build forms of one cross-section type: the forms that the
    /// cross-sections between two of them are made up from (see XSectionBuilder.MakeupXSection).
    /// </summary>
    public class DbXSectionFormData
    {
        /// <summary>Attribute bit of the cross-sections made at a sub-pitch (RoadStakeout).</summary>
        private const int AttributeSubPitch = 4;

        private DbXSectionFormData(DbXSection xSection, List<DbBuildForm> buildForms)
        {
            XSection = xSection;
            BuildForms = buildForms;
        }

        public DbXSection XSection { get; private set; }

        /// <summary>The build forms of the cross-section type.</summary>
        public List<DbBuildForm> BuildForms { get; private set; }

        /// <summary>
        /// The cross-sections of the set that have build forms of the type, by cumulative distance.
        /// </summary>
        /// <param name="withoutSubPitch">true leaves out the cross-sections made at a sub-pitch</param>
        public static List<DbXSectionFormData> GetList(DBConnection dbConnection, int xSectionsID, int xSectTypeID, bool withoutSubPitch)
        {
            List<DbXSectionFormData> list = new List<DbXSectionFormData>();
            foreach (DbXSection xSection in DbXSection.GetXSectionListFromDB(dbConnection, xSectionsID))
            {
                if (withoutSubPitch && (xSection.Attributes & AttributeSubPitch) != 0)
                {
                    continue;
                }
                List<DbBuildForm> buildForms = DbBuildForm.GetBuildFormListFromDB(dbConnection, xSection.XSectionID).FindAll(bf => bf.XSectTypeID == xSectTypeID);
                if (buildForms.Count > 0)
                {
                    list.Add(new DbXSectionFormData(xSection, buildForms));
                }
            }
            return list;
        }
    }
}
