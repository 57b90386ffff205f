/*
 * Holds one selected point as a survey coordinate together with its CAD icon entity and CAD point
 * entity.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    // 点選択は、座標やポイントをもってることでひとくくり
    class SelectData
    {
        #region プロパティ

        // 座標
        private SurveyCoordinate m_Coord = new SurveyCoordinate();
        public SurveyCoordinate SurveyCoordinate
        {
            set
            {
                // The setter stores new SurveyCoordinate(value) instead of the passed reference.
                // The getter returns the stored instance itself, so changes made through it reach
                // the field.
                m_Coord = new SurveyCoordinate(value);
            }
            get
            {
                return m_Coord;
            }
        }

        // アイコンジオメトリ
        private CadIconEntity m_CadIconEntity;
        public CadIconEntity CadIconEntity
        {
            set { m_CadIconEntity = value; }
            get { return m_CadIconEntity; }
        }

        // ポイント
        private CadPointEntity m_CadPointEntity;
        public CadPointEntity CadPointEntity
        {
            set { m_CadPointEntity = value; }
            get { return m_CadPointEntity; }
        }
        #endregion
    }
}
