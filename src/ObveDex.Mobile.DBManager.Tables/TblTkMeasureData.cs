/*
 * Defines the TkMeasureData table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TkMeasureData: traverse observation.
    /// </summary>
    internal class TblTkMeasureData : ColumnTable<TblTkMeasureData>
    {
        /// <summary>
        /// Each row points to a TkDirectionPoint row through TkDirectionPointID, and also stores
        /// SetNo and Face.
        /// </summary>
        public TblTkMeasureData()
            : base("TkMeasureData", "TkMeasureDataID", true, "TkDirectionPointID I, SetNo I, Face I, HA D, VA D, SD D")
        {
        }
    }
}
