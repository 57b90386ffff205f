/*
 * Defines the XSectType table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XSectType: cross-section type.
    /// </summary>
    internal class TblXSectType : ColumnTable<TblXSectType>
    {
        /// <summary>
        /// BuildForm rows carry its key in XSectTypeID.
        /// </summary>
        public TblXSectType()
            : base("XSectType", "XSectTypeID", true, "XSectionsID I, Name S, Type I")
        {
        }
    }
}
