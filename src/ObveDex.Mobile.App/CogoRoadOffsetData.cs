/*
 * Carries the inputs and the result of an offset calculation from a road centre position. These
 * are the centre position, distances such as height, centre-line length, vertical distance, slope
 * and centre height, and the computed offset coordinate. Clear resets each value to empty.
 * LogRoadOffset writes them as one SETOUT record to the data center's log for the current station.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class CogoRoadOffsetData : BaseCalcAsBuiltData
    {
        private StationSetup m_StationSetup = null;

        private SurveyCoordinate m_RoadOffsetCoord = new SurveyCoordinate(0, 0, 0);
        /// <summary>
        /// Starts as a new RoadPosition, but Clear replaces it with null.
        /// </summary>
        private RoadPosition m_CenterPosition = new RoadPosition();
        private Distance m_Height;
        private Distance m_CLLength;
        private Distance m_VerticalDistance;
        private Distance m_Slope;
        private Distance m_CenterHeight;

        public CogoRoadOffsetData() : base() { }

        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }


        public SurveyCoordinate RoadOffsetCoord
        {
            get { return m_RoadOffsetCoord; }
            set { m_RoadOffsetCoord = value; }
        }

        public RoadPosition CenterPosition
        {
            get { return m_CenterPosition; }
            set { m_CenterPosition = value; }
        }

        public Distance Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public Distance CLLength
        {
            get { return m_CLLength; }
            set { m_CLLength = value; }
        }

        public Distance VerticalDistance
        {
            get { return m_VerticalDistance; }
            set { m_VerticalDistance = value; }
        }

        public Distance Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        public Distance CenterHeight
        {
            get { return m_CenterHeight; }
            set { m_CenterHeight = value; }
        }

        public void Clear()
        {
            RoadOffsetCoord.Empty();
            // After Clear, a new position must be assigned before LogRoadOffset runs, because that
            // method reads CenterPosition's members without a null check.
            CenterPosition = null;
            Height = Distance.DataEmpty;
            CLLength = Distance.DataEmpty;
            VerticalDistance = Distance.DataEmpty;
            Slope = Distance.DataEmpty;
            CenterHeight = Distance.DataEmpty;
        }
        internal void LogRoadOffset()
        {
            // DataCenter is cast to BaseDataCenter to reach its log writer and current station, so
            // any other type makes the cast throw InvalidCastException.
            var log = new LogRecord(((BaseDataCenter)DataCenter).LogWriter, ((BaseDataCenter)DataCenter).CurrentStation);
            log.LogStart(TagNo.SETOUT);
            log.LogOutValue(AtrNo.CENTER_NAME, CenterPosition.Name);
            log.LogOutValue(AtrNo.CENTER_COORD_N, CenterPosition.CenterCoord.N);
            log.LogOutValue(AtrNo.CENTER_COORD_E, CenterPosition.CenterCoord.E);
            // The height comes from the centre coordinate when it has one, otherwise from
            // CenterHeight. If both are empty, no height attribute is written. For example, an
            // empty Z with CenterHeight 12.3 logs 12.3.
            if (CenterPosition.CenterCoord.Z != Distance.DataEmpty)
            {
                log.LogOutValue(AtrNo.CENTER_COORD_H, CenterPosition.CenterCoord.Z);
            }
            else
            {
                if(CenterHeight != Distance.DataEmpty)
                {
                    log.LogOutValue(AtrNo.CENTER_COORD_H, CenterHeight);
                }
            }
            
            // CLLength is always written, whereas vertical distance and slope are skipped when
            // empty.
            log.LogOutValue(AtrNo.CL_LENGYH, CLLength);
            if (VerticalDistance != Distance.DataEmpty) log.LogOutValue(AtrNo.VERTICAL_DISTANCE, VerticalDistance);
            if (Slope != Distance.DataEmpty) log.LogOutValue(AtrNo.SLOPE1, Slope);
            // Every attribute is written between LogStart and LogEnd, which open and close the one
            // record.
            log.LogOutCoordC1(RoadOffsetCoord, true);
            log.LogEnd();
        }
    }
}
