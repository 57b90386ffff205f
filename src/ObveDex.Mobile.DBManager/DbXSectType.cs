/*
 * Wraps one XSectType row, whose set key and name are properties that read and write the row. The
 * type lists the cross-section types of a set and adds a new one through the table class.
 */
namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A cross-section type of a road (row of XSectType).</summary>
    public class DbXSectType
    {
        public DbXSectType()
            : this(new TblXSectType())
        {
        }

        internal DbXSectType(TblXSectType row)
        {
            Row = row;
        }

        internal TblXSectType Row { get; private set; }

        public int XSectTypeID { get { return Row.ID; } }

        public int XSectionsID { get { return DbRow.Int(Row["XSectionsID"]); } set { Row["XSectionsID"] = value; } }

        public string Name { get { return DbRow.Str(Row["Name"]); } set { Row["Name"] = value; } }

        /// <summary>The cross-section types of a cross-section set.</summary>
        public static List<DbXSectType> GetAllXSectTypeFromDB(DBConnection dbConnection, int xSectionsID)
        {
            // No sort is applied, so the order is the one the table search returns, and a null
            // result becomes an empty list.
            return (TblXSectType.SearchDB(dbConnection, "XSectionsID = @ID", xSectionsID) ?? new List<TblXSectType>()).ConvertAll(row => new DbXSectType(row));
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            // The row goes in a one-element list because the table's AddToDB takes a batch of
            // rows.
            return TblXSectType.AddToDB(dbConnection, new List<TblXSectType> { Row });
        }
    }
}
