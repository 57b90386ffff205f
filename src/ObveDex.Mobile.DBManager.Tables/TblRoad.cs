/*
 * Defines the Road table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table Road: road.
    /// </summary>
    internal class TblRoad : ColumnTable<TblRoad>
    {
        /// <summary>
        /// Ties a Horizontal, a Vertical and an XSections row together by their IDs.
        /// </summary>
        public TblRoad()
            : base("Road", "RoadID", true, "HorizontalID I, VerticalID I, XSectionsID I, Name S")
        {
        }
    }
}
