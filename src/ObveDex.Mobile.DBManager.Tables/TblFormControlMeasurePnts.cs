/*
 * Defines the FormControlMeasurePnts table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table FormControlMeasurePnts: form-control measurement.
    /// </summary>
    internal class TblFormControlMeasurePnts : ColumnTable<TblFormControlMeasurePnts>
    {
        /// <summary>
        /// FormControlMeasurePnt rows carry its key in FormControlMeasurePntsID.
        /// </summary>
        public TblFormControlMeasurePnts()
            : base("FormControlMeasurePnts", "FormControlMeasurePntsID", true, "XSectionID I, MsrDate T")
        {
        }
    }
}
