/*
 * Defines the XMeasurePnts table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XMeasurePnts: cross-section measurement.
    /// </summary>
    internal class TblXMeasurePnts : ColumnTable<TblXMeasurePnts>
    {
        /// <summary>
        /// XMeasurePnt and XMeasureTapeOffset rows carry its key in XMeasurePntsID.
        /// </summary>
        public TblXMeasurePnts()
            : base("XMeasurePnts", "XMeasurePntsID", true, "XSectionID I, MsrDate T")
        {
        }
    }
}
