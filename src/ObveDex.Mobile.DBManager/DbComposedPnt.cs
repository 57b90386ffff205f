namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>A composed point of a build form: its code, CL offset and height (row of ComposedPnt).</summary>
    public class DbComposedPnt
    {
        public DbComposedPnt()
            : this(new TblComposedPnt())
        {
        }

        internal DbComposedPnt(TblComposedPnt row)
        {
            Row = row;
        }

        internal TblComposedPnt Row { get; private set; }

        public int ComposedPntID { get { return Row.ID; } }

        public int BuildFormID { get { return DbRow.Int(Row["BuildFormID"]); } set { Row["BuildFormID"] = value; } }

        public string CPCode { get { return DbRow.Str(Row["CPCode"]); } set { Row["CPCode"] = value; } }

        /// <summary>Offset from the centre line (right is positive).</summary>
        public Distance CLOffset { get { return DbRow.Dist(Row["CLOffset"]); } set { Row["CLOffset"] = DbRow.Value(value); } }

        /// <summary>Height.</summary>
        public Distance H { get { return DbRow.Dist(Row["H"]); } set { Row["H"] = DbRow.Value(value); } }

        public LocationType LocationType { get { return (LocationType)DbRow.Int(Row["LocationType"]); } set { Row["LocationType"] = (int)value; } }

        /// <summary>A point of form control.</summary>
        public bool Controled { get { return DbRow.Bool(Row["Controled"]); } set { Row["Controled"] = value; } }

        /// <summary>The composed points of a build form, in key order.</summary>
        public static List<DbComposedPnt> GetComposedPntListFromDB(DBConnection dbConnection, int buildFormID)
        {
            return (TblComposedPnt.SearchDB(dbConnection, "BuildFormID = @ID", buildFormID) ?? new List<TblComposedPnt>()).ConvertAll(row => new DbComposedPnt(row));
        }

        /// <summary>Deletes the form-control target points on the composed point, and the point itself when includeSelf.</summary>
        public static void DeleteRelatedDataFromDB(DBConnection dbConnection, int composedPntID, bool includeSelf)
        {
            TblFormCtrlTargetPnt.DeleteFromDB(dbConnection, "ComposedPntID = @ID", composedPntID);
            if (includeSelf)
            {
                TblComposedPnt.DeleteFromDB(dbConnection, composedPntID);
            }
        }

        public bool AddToDB(DBConnection dbConnection)
        {
            return TblComposedPnt.AddToDB(dbConnection, new List<TblComposedPnt> { Row });
        }

        public bool UpdateToDB(DBConnection dbConnection)
        {
            return Row.UpdateToDB(dbConnection);
        }
    }
}
