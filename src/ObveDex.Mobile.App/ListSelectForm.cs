/*
 * Lists coordinates so the user can pick one, and hands the choice back through SurveyCoordinate.
 * On OK, the selected entry is copied into the existing SurveyCoordinate object, ButtonOK_Click is
 * raised, and the form closes. Two other paths feed the list. The control-job button opens a
 * ListSelectControlForm, created and added once, whose OK records a point and forces it into this
 * list. The new button opens a manual entry dialog and forces its first coordinate into the list.
 * OnPageLoad sets the help topic and the button states from SearchPointType and the DataCenter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// リスト選択フォーム
    /// </summary>
    public sealed class ListSelectForm : BaseListForm
    {
        /// <summary>
        /// Alias of button_Third, set by SetButtonInstance; enabled only when a control job path is
        /// present.
        /// </summary>
        private BaseButton button_Control;
        /// <summary>
        /// Alias of button_First; hidden for search types that do not allow creating a point.
        /// </summary>
        private BaseButton button_New;
        private IContainer components = null;
        /// <summary>
        /// Created on the first control-job click and reused afterwards, so its OK handler is
        /// attached only once.
        /// </summary>
        private ListSelectControlForm m_ListSelectControl;

        #region private関数

        /// <summary>
        /// ボタンのインスタンス作成
        /// </summary>
        private void SetButtonInstance()
        {
            // The aliases are assigned after InitializeComponent has configured the base buttons,
            // and OnPageLoad uses them.
            button_Control = this.button_Third;
            button_New = this.button_First;
        }

        /// <summary>
        /// ボタン選択
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // OK
            Evnet_ButtonEnt_Click(sender, e);
        }

        /// <summary>
        /// ボタン選択　キャンセル
        /// </summary>
        void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // 帰還
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// リスト表示順
        /// </summary>
        void button_SortSettings_Click(object sender, EventArgs e)
        {
            // リスト表示順
            Event_SortSettings_Click(sender, e);
        }

        /// <summary>
        /// 既知点リスト
        /// </summary>
        void button_ControlJob_Click(object sender, EventArgs e)
        {
            // コントロールファイル
            Event_ButtonControlJob_Click(sender, e);
        }

        /// <summary>
        /// 新規作成
        /// </summary>
        void button_New_Click(object sender, System.EventArgs e)
        {
            // 新規作成
            Event_ButtonNew_Click(sender, e);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSelectForm));
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // button_First
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_New_Click);
            // button_Third
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_ControlJob_Click);
            // button_Fourth
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_SortSettings_Click);
            // ListSelectForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ListSelectForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListSelectForm()
        {
            // Designer-only path: no DataCenter, list view or button aliases are set up.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListSelectForm(DataCenter instance)
            : base(instance)
        {
            InitializeComponent();

            // The list view is set up first, then the aliases, so OnPageLoad finds both ready.
            InitListView();
            SetButtonInstance();
        }

        #endregion

        #region イベント

        /// <summary>
        /// OK
        /// </summary>
        internal event EventHandler ButtonOK_Click;
        /// <summary>
        /// キャンセル
        /// </summary>
        internal event EventHandler ButtonCancel_Click;

        #endregion

        #region オーバーライド

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Search types not listed keep the current HelpContents.
                switch (SearchPointType)
                {
                    case CoordSelectModule.Type.AllPoint:
                    case CoordSelectModule.Type.AllPointControl:
                    case CoordSelectModule.Type.OfficePrint:
                    case CoordSelectModule.Type.StakeoutList:
                        HelpContents = "toolcoord_list_all";
                        break;
                    case CoordSelectModule.Type.CenterPoint:
                        HelpContents = "toolcoord_list_center";
                        break;
                    case CoordSelectModule.Type.ExceptionRoadPoint:
                        HelpContents = "toolcoord_list_exproad";
                        break;
                }
                // 既知点リスト
                button_Control.Enabled = !String.IsNullOrEmpty(DataCenter.ControlJobPath);
                // The control-job button depends on a non-empty ControlJobPath in DataCenter,
                // while the new button depends only on the search type.
                this.button_New.Visible = GetButtonNewVisible(SearchPointType);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 新規ボタン表示可否
        /// </summary>
        /// <param name="searchPointType"></param>
        /// <returns></returns>
        private static bool GetButtonNewVisible(CoordSelectModule.Type searchPointType)
        {
            switch (searchPointType)
            {
                // CenterPoint and ControlAndBMPoint return false and hide the new button; any
                // other type, including AllPoint, shows it.
                case CoordSelectModule.Type.CenterPoint: //ボード点選択 設定・検索位置情報
                case CoordSelectModule.Type.ControlAndBMPoint: //管理用座標選択 BM追加
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// アクティベート
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // Refreshes the list on each activation with the current SurveyCoordinate, where
                // ListSelectControlForm passes null.
                ListViewSetItem(SurveyCoordinate);

            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region Evnet

        /// <summary>
        /// OK
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Evnet_ButtonEnt_Click(object sender, EventArgs e)
        {
            try
            {
                // A null result means nothing is selected; the warning below is shown and the form
                // stays open.
                CoordData data = GetCoordDataListSelected();
                if (data != null)
                {
                    // The selection is copied into the existing SurveyCoordinate object rather
                    // than assigned as a new reference.
                    this.SurveyCoordinate.Copy(data.SurveyCoordinate);

                    // OKイベントを実行
                    if (ButtonOK_Click != null)
                    {
                        // Subscribers run before the form closes and can read SurveyCoordinate.
                        ButtonOK_Click(sender, e);
                    }
                    // ShowFlag chooses CloseOK over a plain Close, as in ListSelectControlForm.
                    if (ShowFlag)
                    {
                        // OK終了
                        CloseOK();
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    // 選択データなし
                    ObveDex.Mobile.UIParts.MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 帰還
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelイベントを実行
                if (ButtonCancel_Click != null)
                {
                    // Cancel subscribers are notified first; SurveyCoordinate is left as it was.
                    ButtonCancel_Click(sender, e);
                }
                // 閉じる
                Close();
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リスト設定本表示順
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Event_SortSettings_Click(object sender, EventArgs e)
        {
            try
            {
                MoveTotheSortPrmPage(this);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 既知点リスト
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Event_ButtonControlJob_Click(object sender, EventArgs e)
        {
            try
            {
                // 既知点リストの場合
                if (m_ListSelectControl == null)
                {
                    // Only the child's OK event is subscribed, so its cancel does not reach this
                    // form.
                    m_ListSelectControl = new ListSelectControlForm(this.DataCenter);
                    m_ListSelectControl.ButtonOK_Click += new EventHandler(controlForm_ButtonOK_Click);
                    // Add registers the page once; later clicks only move to it.
                    Add(m_ListSelectControl);
                }
                // 既知点リスト表示
                this.MoveToThePage(m_ListSelectControl);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 既知点リストOKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void controlForm_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The child stores the inserted record in its SurveyCoordinate before raising OK.
                // Copying here picks up the recorded point, and ListViewSetItemForce then shows it
                // in this list.
                this.SurveyCoordinate.Copy(m_ListSelectControl.SurveyCoordinate);
                ListViewSetItemForce(this.SurveyCoordinate);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// 新規作成（手入力）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Event_ButtonNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual entry dialog is modal and is disposed when the using block ends.
                using (InputManualCoordinateForm frm = new InputManualCoordinateForm(this.DataCenter,false))
                {
                    frm.ShowDialog();
                    // When the dialog yields no coordinate the list is left untouched; otherwise
                    // only the first entered coordinate is shown.
                    if (frm.CoordinateList.Count > 0)
                    {
                        ListViewSetItemForce(frm.CoordinateList[0]);
                    }
                }
            }
            catch (Exception ex) 
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
