/*
 * Wraps one FormCtrlTarget row, whose three foreign keys are read and written as typed properties.
 * Loaded targets wrap the searched row objects directly, and a new target starts from an empty
 * row. AddToDB and DeleteFromDB hand that same row, or its key, to the table class.
 */
namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A form-control target between two composed points (row of FormCtrlTarget).</summary>
    public class DbFormCtrlTarget
    {
        public DbFormCtrlTarget()
            : this(new TblFormCtrlTarget())
        {
        }

        internal DbFormCtrlTarget(TblFormCtrlTarget row)
        {
            Row = row;
        }

        internal TblFormCtrlTarget Row { get; private set; }

        public int FormCtrlTargetID { get { return Row.ID; } }

        public int XSectionsID { get { return DbRow.Int(Row["XSectionsID"]); } set { Row["XSectionsID"] = value; } }

        public int ComposedPntID1 { get { return DbRow.Int(Row["ComposedPntID1"]); } set { Row["ComposedPntID1"] = value; } }

        public int ComposedPntID2 { get { return DbRow.Int(Row["ComposedPntID2"]); } set { Row["ComposedPntID2"] = value; } }

        /// <summary>The targets on the composed points of a build form, in key order.</summary>
        public static List<DbFormCtrlTarget> GetFormCtrlTargetListFromDB(DBConnection dbConnection, int buildFormID)
        {
            string points = "(SELECT ComposedPntID FROM ComposedPnt WHERE BuildFormID = @ID)";
            // The subquery appears twice, so a target matches when either of its composed points
            // belongs to the build form, and both uses share the one @ID parameter.
            string condition = string.Format("ComposedPntID1 IN {0} OR ComposedPntID2 IN {0}", points);
            // A null search result becomes an empty list, so callers never have to test for null.
            return (TblFormCtrlTarget.SearchDB(dbConnection, condition, buildFormID) ?? new List<TblFormCtrlTarget>()).ConvertAll(row => new DbFormCtrlTarget(row));
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblFormCtrlTarget.AddToDB(dbConnection, new List<TblFormCtrlTarget> { Row });
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            return TblFormCtrlTarget.DeleteFromDB(dbConnection, FormCtrlTargetID);
        }
    }
}
