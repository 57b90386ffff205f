/*
 * Wraps the road CAD control so a form can hold it as a component: the control comes from the
 * shared RoadCadStaticInstance, and setup, clearing and the cross-section lists are passed through
 * to it. After SetupRoadData finishes, the static RoadDataSetuped handler is invoked.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路CADコンポーネントクラス
    /// </summary>
    public class RoadCadComponent : Component
    {
        #region フィールド
        /// <summary>
        /// Normally the shared control from RoadCadStaticInstance, so components created with a
        /// container all draw on the same control until SetNewInstance replaces it in one of them.
        /// </summary>
        private RoadCadControl m_CadControl;
        private CadControl.Rotation m_CurrentRotation;
        /// <summary>
        /// Static, so assigning RoadDataSetuped on any component replaces the handler for every
        /// component.
        /// </summary>
        private static EventHandler m_RoadDataSetuped;
        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティ

        /// <summary>
        /// 横断面図リスト
        /// </summary>
        public List<XSectionData> XSectionDataAll
        {
            get
            {
                return m_CadControl.XSectionDataAll;
            }
        }

        /// <summary>
        /// 横断面図リスト
        /// </summary>
        public List<XSectionData> XSectionDataCtrl
        {
            get
            {
                return m_CadControl.XSectionDataCtrl;
            }
        }

        /// <summary>
        /// 道路CADコントロール
        /// </summary>
        public RoadCadControl RoadCadControl
        {
            get
            {
                return m_CadControl;
            }
        }
        /// <summary>
        /// CAD回転角
        /// </summary>
        public CadControl.Rotation CurrentRotation
        {
            get
            {
                return m_CurrentRotation;
            }
            set
            {
                m_CurrentRotation = value;
            }
        }

        /// <summary>
        /// 道路データ設定完了時のデリゲートを取得及び設定します．
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public EventHandler RoadDataSetuped
        {
            get
            {
                return m_RoadDataSetuped;
            }
            set
            {
                m_RoadDataSetuped = value;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// RoadCADの内部で使用するデフォルトコンストラクタ。
        /// </summary>
        private RoadCadComponent()
        {
            // This constructor leaves m_CadControl unset, so the pass-through members need the
            // container constructor.
            InitializeComponent();
        }

        /// <summary>
        /// ユーザーが使用するデフォルトコンストラクタ。
        /// </summary>
        /// <param name="container">コンポーネントコンテナ</param>
        /// <remarks>
        /// コンポーネントは必ずデフォルトコンストラクタを使用すること。
        /// </remarks>
        public RoadCadComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            m_CadControl = RoadCadStaticInstance .GetInstance(false);
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        ///道路データセットアップを行う
        /// </summary>
        public void SetupRoadData(DataCenter instance)
        {
            try
            {
                // The wait cursor is shown during setup and restored in finally on every path.
                Cursor.Current = Cursors.WaitCursor;
                //道路データセットアップを行う
                m_CadControl.SetupRoadData(instance);
                if (RoadDataSetuped != null)
                {
                    RoadDataSetuped(this, EventArgs.Empty);
                    return;
                }
                return;
            }
            catch
            {
                // An exception from the setup or the handler ends the call here without being
                // rethrown.
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 道路データクリア処理を行う
        /// </summary>
        /// <param name="instance">DataCenter</param>
        public void ClearRoadData(DataCenter instance)
        {
            m_CadControl.ClearRoadData(instance);
        }
        /// <summary>
        /// インスタンスの入け替え
        /// </summary>
        public void SetNewInstance()
        {
            // GetInstance(true) makes a fresh shared control; components created afterwards
            // receive it, while other existing components keep the one they already hold.
            m_CadControl = RoadCadStaticInstance.GetInstance(true);
        }
        #endregion

        #region コンポーネント デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
