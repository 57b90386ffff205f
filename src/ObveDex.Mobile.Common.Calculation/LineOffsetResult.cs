/*
 * Holds two coordinates and three distances, and starts each of them at the Distance.DataEmpty
 * marker until they are assigned.
 */
namespace ObveDex.Mobile.Common.Calculation
{
    public class LineOffsetResult
    {
        public LineOffsetResult()
        {
            Clear();
        }

        /// <summary>
        /// Every property is reset to the empty marker, so an unset value reads as that marker
        /// instead of null or zero.
        /// </summary>
        private void Clear()
        {
            // Distance.DataEmpty is cast to double for each of the three coordinate arguments.
            CoordCalc = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
            CoordPt = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty);
            OffsetLength = Distance.DataEmpty;
            OffsetWidth = Distance.DataEmpty;
            OffsetHeight = Distance.DataEmpty;
        }

        public Coordinate CoordCalc { set; get; }

        public Coordinate CoordPt { set; get; }

        public Distance OffsetLength { set; get; }

        public Distance OffsetWidth { set; get; }

        public Distance OffsetHeight { set; get; }
    }
}
