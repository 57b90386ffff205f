/*
 * Defines the BSRawData table, one of those DBConnection.Create builds.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table BSRawData: backsight observation.
    /// </summary>
    internal class TblBSRawData : ColumnTable<TblBSRawData>
    {
        /// <summary>
        /// StationID and CoordID match the key columns of Station and Coordinate.
        /// </summary>
        public TblBSRawData()
            : base("BSRawData", "BSRawDataID", true, "StationID I, CoordID I, HA D, VA D, SD D, HT D, MsrDate T")
        {
        }
    }
}
