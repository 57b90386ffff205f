namespace ObveDex.Mobile.DBManager
{
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>
    /// Base of the rows that stand on a coordinate of the job (coordinates, control points, bench
    /// marks, element points...): the Coordinate row and the name of its point.
    /// </summary>
    public class DbCoordBase
    {
        /// <summary>Key of the Coordinate row.</summary>
        public int CoordID { get; set; }

        /// <summary>Point type bits (PointTypeT).</summary>
        public int PointType { get; set; }

        /// <summary>N, E, Z of the point.</summary>
        public Coordinate CoordValue { get; set; } = new Coordinate();

        /// <summary>Name and code of the point.</summary>
        public DbPointNameControl PointCtrl { get; set; } = new DbPointNameControl();

        /// <summary>Note of the point.</summary>
        public string Remark { get; set; }

        /// <summary>
        /// What deleting such a row must also reach: the row's own key, the point it refers to
        /// and the point's type.
        /// </summary>
        public class DeleteParams
        {
            public DeleteParams(int trackTableKeyValue, int refKeyValue, int refKeyType)
            {
            }
        }

        /// <summary>Reads the coordinate (and its point name) of the key; false when there is none.</summary>
        internal bool ReadCoordinate(DBConnection dbConnection, int coordID)
        {
            TblCoordinate row = TblCoordinate.ReadFromDB(dbConnection, coordID);
            if (row == null)
            {
                return false;
            }
            SetCoordinate(dbConnection, row);
            return true;
        }

        internal void SetCoordinate(DBConnection dbConnection, TblCoordinate row)
        {
            CoordID = row.ID;
            PointType = DbRow.Int(row["PointType"]);
            CoordValue = new Coordinate(DbRow.Dist(row["N"]), DbRow.Dist(row["E"]), DbRow.Dist(row["Z"]));
            Remark = DbRow.Str(row["Remark"]);
            TblPointNameControl point = TblPointNameControl.ReadFromDB(dbConnection, DbRow.Int(row["PointID"]));
            PointCtrl = new DbPointNameControl();
            if (point != null)
            {
                PointCtrl.PointID = point.PointID;
                PointCtrl.PointName = point.PointName;
                PointCtrl.FCode = point.FCode;
            }
        }

        /// <summary>Writes the point name and the coordinate as new rows; CoordID gets the new key.</summary>
        internal bool AddCoordinateToDB(DBConnection dbConnection)
        {
            var point = new TblPointNameControl();
            point.PointName = PointCtrl.PointName;
            point.FCode = PointCtrl.FCode;
            point.AddToDB(dbConnection);
            PointCtrl.PointID = point.PointID;

            TblCoordinate row = ToRow();
            bool added = TblCoordinate.AddToDB(dbConnection, new List<TblCoordinate> { row });
            CoordID = row.ID;
            return added;
        }

        /// <summary>Writes the point name and the coordinate over their rows.</summary>
        internal bool UpdateCoordinateToDB(DBConnection dbConnection)
        {
            TblPointNameControl point = TblPointNameControl.ReadFromDB(dbConnection, PointCtrl.PointID);
            if (point != null)
            {
                point.PointName = PointCtrl.PointName;
                point.FCode = PointCtrl.FCode;
                point.UpdateToDB(dbConnection);
            }
            return ToRow().UpdateToDB(dbConnection);
        }

        /// <summary>Deletes the coordinate and its point name.</summary>
        internal bool DeleteCoordinateFromDB(DBConnection dbConnection)
        {
            TblPointNameControl.DeleteFromDB(dbConnection, PointCtrl.PointID);
            return TblCoordinate.DeleteFromDB(dbConnection, CoordID);
        }

        private TblCoordinate ToRow()
        {
            var row = new TblCoordinate();
            row["CoordID"] = CoordID;
            row["PointID"] = PointCtrl.PointID;
            row["PointType"] = PointType;
            row["N"] = DbRow.Value(CoordValue.N);
            row["E"] = DbRow.Value(CoordValue.E);
            row["Z"] = DbRow.Value(CoordValue.Z);
            row["Remark"] = Remark;
            return row;
        }

        /// <summary>The coordinates of the rows of a table keyed or referring by CoordID.</summary>
        internal static List<T> FromRows<T, TRow>(DBConnection dbConnection, List<TRow> rows, System.Action<T, TRow> setup)
            where T : DbCoordBase, new()
            where TRow : ColumnTable<TRow>, new()
        {
            var list = new List<T>();
            foreach (TRow row in rows ?? new List<TRow>())
            {
                var item = new T();
                if (item.ReadCoordinate(dbConnection, DbRow.Int(row["CoordID"])))
                {
                    setup?.Invoke(item, row);
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
