/*
 * Wraps the shared DevelopmentCadControl in a designer Component so forms can reach it through
 * their container. Each component built with a container picks up the current shared instance.
 * SetNewInstance replaces that instance globally, and SetupRoadData and ClearLayer act on
 * whichever instance this component holds.
 */
namespace ObveDex.Mobile.App
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// DevelopmentCadControl用にシングルトンパターンで実装したクラスのインスタンス生成クラス
    /// </summary>
    public class DevelopmentCadComponent : Component
    {
        private DevelopmentCadControl m_CadControl = null;
        private IContainer components;

        private DevelopmentCadComponent()
        {
            InitializeComponent();
        }

        public DevelopmentCadComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            // Passing false keeps the existing shared control, so every component created this way
            // points at the same object.
            m_CadControl = DevelopmentCadStaticInstance.GetInstance(false);
        }
        /// <summary>
        /// 道路設計データを配置
        /// </summary>
        /// <param name="instance"></param>
        public void SetupRoadData(DataCenter instance)
        {
            try
            {
                // The wait cursor is restored in finally even when SetupData throws, and any such
                // exception is discarded.
                Cursor.Current = Cursors.WaitCursor;
                m_CadControl.SetupData( instance );
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
       }
        /// <summary>
        /// 新規インスタンス生成
        /// </summary>
        public void SetNewInstance()
        {
            // Components that fetched the control earlier keep the old object.
            m_CadControl = DevelopmentCadStaticInstance.GetInstance(true);
        }
        public DevelopmentCadControl DevelopmentCadControl
        {
            get
            {
                return m_CadControl;
            }
        }
        /// <summary>
        /// レイヤを消去
        /// </summary>
        public void ClearLayer()
        {
            m_CadControl.DeleteLayer_Development();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
