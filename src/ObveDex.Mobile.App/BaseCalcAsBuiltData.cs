/*
 * Shared state for the section setting screens: the data center, the BP and EP coordinates, their
 * cumulative distances and a first-display flag. The page manager, the section form and the
 * calculation module all read and write one instance, so a change made on one screen is seen by
 * the others. Coordinates start as empty SurveyCoordinate objects and distances as
 * Distance.DataEmpty until something assigns them.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// As盛文章設定共有クラス
    /// </summary>
    public class BaseCalcAsBuiltData
    {
        /// <summary>
        /// データセンタ
        /// </summary>
        private DataCenter m_DataCenter = null;

        /// <summary>
        /// 座標
        /// </summary>
        private SurveyCoordinate m_CoordBP = new SurveyCoordinate();

        /// <summary>
        /// 座標
        /// </summary>
        private SurveyCoordinate m_CoordEP = new SurveyCoordinate();

        /// <summary>
        /// 開始点の累距
        /// </summary>
        private Distance m_CumulativeBP = Distance.DataEmpty;

        /// <summary>
        /// 終点の累距
        /// </summary>
        private Distance m_CumulativeEP = Distance.DataEmpty;

        /// <summary>
        /// Defaults to false; the section form fills BP/EP from the whole road at load while this
        /// is true and clears it on OK.
        /// </summary>
        private bool m_OpenAsFirst;

        /// <summary>
        /// データセンタ 
        /// </summary>
        public DataCenter DataCenter
        {
            // Plain field-backed properties with no checks; null is accepted.
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }

        /// <summary>
        /// 開始点の座標 
        /// </summary>
        public SurveyCoordinate CoordBP
        {
            // The setter replaces the reference, so a caller that kept the old object still holds
            // the earlier coordinate.
            get { return m_CoordBP; }
            set { m_CoordBP = value; }
        }

        /// <summary>
        /// 終点の座標 
        /// </summary>
        public SurveyCoordinate CoordEP
        {
            get { return m_CoordEP; }
            set { m_CoordEP = value; }
        }

        /// <summary>
        /// 開始から終点までの距離(字の意味は「累距」)
        /// </summary>
        public Distance CumulativeBP
        {
            // Remains Distance.DataEmpty until a successful road calculation copies a value in.
            get { return m_CumulativeBP; }
            set { m_CumulativeBP = value; }
        }

        /// <summary>
        /// 開始から終点までの距離(字の意味は「累距」)
        /// </summary>
        public Distance CumulativeEP
        {
            get { return m_CumulativeEP; }
            set { m_CumulativeEP = value; }
        }

        /// <summary>
        /// 按分設定画面の初回表示の場合はTrue
        /// </summary>
        public bool OpenAsFirst
        {
            // Read on every page load; only OK turns it off, so Cancel leaves it as it was.
            get { return m_OpenAsFirst; }
            set { m_OpenAsFirst = value; }
        }
    }
}
