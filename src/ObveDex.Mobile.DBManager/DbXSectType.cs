namespace ObveDex.Mobile.DBManager
{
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

        public int XSectTypeID => Row.ID;

        public int XSectionsID { get => DbRow.Int(Row["XSectionsID"]); set => Row["XSectionsID"] = value; }

        public string Name { get => DbRow.Str(Row["Name"]); set => Row["Name"] = value; }
    }
}
