/*
 * Defines the XRadialMeasurePnts table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table XRadialMeasurePnts: radial cross-section measurement.
    /// </summary>
    internal class TblXRadialMeasurePnts : ColumnTable<TblXRadialMeasurePnts>
    {
        /// <summary>
        /// XRadialMeasurePnt and XRadialMeasurePole rows carry its key in XRadialMeasurePntsID.
        /// </summary>
        public TblXRadialMeasurePnts()
            : base("XRadialMeasurePnts", "XRadialMeasurePntsID", true, "XSectionID I, MsrDate T")
        {
        }
    }
}
