/*
 * Defines the Station table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Station: instrument station.
    /// </summary>
    internal class TblStation : ColumnTable<TblStation>
    {
        /// <summary>
        /// CoordID and BSCoordID both match the Coordinate key column.
        /// </summary>
        public TblStation()
            : base("Station", "StationID", true, "CoordID I, IH D, BSCoordID I, BSInputAngle D, MsrDate T")
        {
        }
    }
}
