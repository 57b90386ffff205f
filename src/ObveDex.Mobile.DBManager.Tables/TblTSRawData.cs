/*
 * Defines the TSRawData table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TSRawData: total-station observation.
    /// </summary>
    internal class TblTSRawData : ColumnTable<TblTSRawData>
    {
        /// <summary>
        /// Its key is TSRawID, the column that StakeOut and other measurement tables carry.
        /// </summary>
        public TblTSRawData()
            : base("TSRawData", "TSRawID", true, "StationID I, CoordID I, HA D, VA D, SD D, HT D, MsrDate T")
        {
        }
    }
}
