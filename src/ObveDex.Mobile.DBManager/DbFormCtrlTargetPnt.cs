/*
 * Wraps one FormCtrlTargetPnt row, which links a form-control target, a build form and a composed
 * point through typed properties. Loaded items wrap the searched row objects directly. AddToDB
 * passes the wrapped row as a one-element batch, and DeleteFromDB passes its key.
 */
namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A composed point of a build form that a form-control target uses (row of FormCtrlTargetPnt).</summary>
    public class DbFormCtrlTargetPnt
    {
        public DbFormCtrlTargetPnt()
            : this(new TblFormCtrlTargetPnt())
        {
        }

        internal DbFormCtrlTargetPnt(TblFormCtrlTargetPnt row)
        {
            Row = row;
        }

        internal TblFormCtrlTargetPnt Row { get; private set; }

        public int FormCtrlTargetPntID { get { return Row.ID; } }

        /// <summary>
        /// The setters write into the wrapped row object, which AddToDB then passes to the table
        /// class.
        /// </summary>
        public int FormCtrlTargetID { get { return DbRow.Int(Row["FormCtrlTargetID"]); } set { Row["FormCtrlTargetID"] = value; } }

        public int BuildFormID { get { return DbRow.Int(Row["BuildFormID"]); } set { Row["BuildFormID"] = value; } }

        public int ComposedPntID { get { return DbRow.Int(Row["ComposedPntID"]); } set { Row["ComposedPntID"] = value; } }

        /// <summary>The target points of a build form, in key order.</summary>
        public static List<DbFormCtrlTargetPnt> GetFormCtrlTargetPntListBuildFormIDFromDB(DBConnection dbConnection, int buildFormID)
        {
            // A null search result gives an empty list instead of null.
            return (TblFormCtrlTargetPnt.SearchDB(dbConnection, "BuildFormID = @ID", buildFormID) ?? new List<TblFormCtrlTargetPnt>()).ConvertAll(row => new DbFormCtrlTargetPnt(row));
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblFormCtrlTargetPnt.AddToDB(dbConnection, new List<TblFormCtrlTargetPnt> { Row });
        }

        public bool DeleteFromDB(DBConnection dbConnection)
        {
            return TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, FormCtrlTargetPntID);
        }
    }
}
