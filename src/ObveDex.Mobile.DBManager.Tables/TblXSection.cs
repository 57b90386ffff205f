/*
 * Defines the XSection table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XSection: cross-section.
    /// </summary>
    internal class TblXSection : ColumnTable<TblXSection>
    {
        /// <summary>
        /// Many tables, among them BuildForm and CrossPnt, carry its key in XSectionID.
        /// </summary>
        public TblXSection()
            : base("XSection", "XSectionID", true, "XSectionsID I, CumulativeDist D, XSectionName S, XSectionName2 S, ControlSect B, XSectChg B, Attributes I")
        {
        }
    }
}
