/*
 * Holds a selected element's icon entity, point entity and survey coordinate.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.Cad;

    /// <summary>
    /// 選択した要素情報を保持する
    /// </summary>
    internal class SelectData
    {
        #region フィールド
        private CadIconEntity m_CadIconEntity;
        private CadPointEntity m_CadPointEntity;

        /// <summary>
        /// Starts as a new coordinate, and the setter always builds a new one, so the getter never
        /// returns null.
        /// </summary>
        private SurveyCoordinate m_Coord = new SurveyCoordinate();

        #endregion
        /// <summary>
        /// 要素情報を格納する
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get
            {
                return this.m_Coord;
            }
            set
            {
                // Stores a new object built from value rather than the caller's reference. The
                // getter hands out the stored object itself, so changes made through it alter this
                // selection.
                this.m_Coord = new SurveyCoordinate(value);
            }
        }
        /// <summary>
        /// CadIconEntityを格納する
        /// </summary>
        public CadIconEntity CadIconEntity
        {
            get
            {
                return this.m_CadIconEntity;
            }
            set
            {
                this.m_CadIconEntity = value;
            }
        }
        /// <summary>
        /// CadPointEntityを格納する
        /// </summary>
        public CadPointEntity CadPointEntity
        {
            get
            {
                return this.m_CadPointEntity;
            }
            set
            {
                this.m_CadPointEntity = value;
            }
        }
    }
}
