/*
 * Lets the user pick a point from a control-job coordinate list and records it into the current
 * survey as a transferred coordinate. OnPageLoad loads the coordinates into ListCoord, and
 * OnAddAllList rebuilds ListAll from them, filtered by the point-type flags of the sort settings,
 * then sorts it and marks entries that are already recorded. On OK, the selected ListAll entry
 * passes through CheckData and CompareCoordinate, which can stop the flow or rename the point.
 * AddToRecord then writes the point and stores the inserted record in SurveyCoordinate before
 * ButtonOK_Click is raised, so subscribers read the recorded coordinate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 基準点選択フォーム
    /// </summary>
    public sealed class ListSelectControlForm : BaseListForm
    {
        /// <summary>
        /// Designer container; it stays null unless designer code creates components, and Dispose
        /// releases it only when it is set.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Coordinates loaded from the control job. It starts as an empty list, so if OnAddAllList
        /// runs before OnPageLoad, ListAll comes out empty instead of hitting a null reference.
        /// </summary>
        List<DbCoordinate> m_ListCoord = new List<DbCoordinate>();

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ListSelectControlForm()
        {
            // Builds only the designer layout: no DataCenter is passed to the base, and neither
            // InitListView nor SearchPointType is run.
            InitializeComponent();
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">データセンター</param>
        public ListSelectControlForm(DataCenter instance)
            : base(instance) 
        {
            try
            {
                InitializeComponent();

                // The list view is prepared before the search type is set. A failure in either
                // step is shown as a message and not rethrown, so callers still receive an
                // instance.
                InitListView();
                SearchPointType = CoordSelectModule.Type.AllPointControl;
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 基準点
        /// </summary>
        private List <DbCoordinate> ListCoord
        {
            get { return m_ListCoord; }
            set { m_ListCoord = value; }
        }

        #endregion

        #region イベント

        /// <summary>
        /// OK
        /// </summary>
        public event EventHandler ButtonOK_Click;
        /// <summary>
        /// キャンセル
        /// </summary>
        public event EventHandler ButtonCancel_Click;

        /// <summary>
        /// OK
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays null unless the list has a valid selection, and that null decides between
                // recording and the "select data" warning below. With 3 entries, an index of -1
                // (nothing selected) or 3 leaves it null.
                CoordinateAllList pointData = null;
                // リスト選択位置
                int selectedIndex = virtualListView.GetSelectedIndex();
                // リスト選択位置が有効かどうか判定
                if ((0 <= selectedIndex && selectedIndex < ListAll.Count))
                {
                    // リストから設定
                    pointData = ListAll[selectedIndex];
                }
                // リストを選択されていた場合
                if (pointData != null)
                {
                    // 記録済みのデータかどうかを確認する
                    if( !CheckData( pointData.CoordBase ) )
                    {
                        // Returning here keeps the form open with nothing recorded and no OK event
                        // raised. This happens when the same-name point has identical coordinates,
                        // or when the user declines or cancels the rename.
                        return;
                    }   // 既に記録されているデータの場合

                    // サーベイに記録する
                    AddToRecord( pointData.CoordBase );

                    // OKイベントを実行
                    if (ButtonOK_Click != null)
                    {
                        // Raised only after AddToRecord, so a handler such as the one in
                        // ListSelectForm can copy this form's SurveyCoordinate, which now holds
                        // the inserted record.
                        ButtonOK_Click(sender, e);
                    }
                    // ShowFlag selects the closing path: CloseOK for the OK result, otherwise a
                    // plain Close.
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
        /// 座標を記録済みかをチェックし、記録可能かどうかを確認する
        /// </summary>
        /// <param name="data">チェックする座標情報</param>
        /// <returns></returns>
        private bool CheckData(DbCoordBase data)
        {
            // サーベイに入力された同名点がないか、検索を行う
            List<SurveyCoordinate> list = CoordinateControl.SearchCoordinateByNameAndType(DataCenter.DBConnection , data.PointCtrl.PointName, 0, DataCenter.Horizontal.HorizontalID);
            // 存在しない場合は、チェック成功
            if (list == null || list.Count == 0)
            {
                // No same-name coordinate of type 0 exists in the current horizontal system, so
                // the point can be recorded unchanged. Type 0 is also the type that AddToRecord
                // writes.
                return true;
            }
            else
            {
                // 存在している場合は、内容の比較を行う
                return CompareCoordinate(data, list);
            }
        }

        /// <summary>
        /// 座標を比較し、その情報を上書きし記録してよいかどうかを確認する
        /// </summary>
        /// <param name="data">新規記録の座標情報</param>
        /// <param name="list">既に記録されている座標情報</param>
        /// <returns>座標が同じ場合と上書きをしないことを選択した場合は、記録不可を返す。
        /// 異なる座標情報の場合で、ポイント名の修正を行い、新規で記録を行う場合は記録可能を返す。</returns>
        private bool CompareCoordinate( DbCoordBase data , List<SurveyCoordinate> list)
        {
            // 既に記録されている座標情報が複数ある場合でも、最初の情報に対してのみ行う
            foreach (SurveyCoordinate old in list)
            {
                // 新規で記録する座標情報を作成する
                SurveyCoordinate newData = CoordinateControl.ConvertToSurveyCoordinate(data);

                // 新規で記録する座標情報が記録済みの情報と同じかどうか確認する
                if (RoundCalc.Equals2D(newData.Coordinate, old.Coordinate))
                {
                    // 座標も同じ場合
                    ObveDex.Mobile.UIParts.MesBox.Show(Resources.MessageConfirmSameCoordinate, MessageBoxIcon.Warning);

                    // Every branch of the loop body returns, so only the first existing record is
                    // ever compared. A matching 2D position under RoundCalc.Equals2D means the
                    // point is already recorded, and recording is refused after the warning.
                    return false;
                }
                else
                {
                    // 座標が異なる場合
                    // ポイント名を変更して、新規で記録を行うかどうかを確認する
                    if (DialogResult.Yes == MesBox.Show(Resources.MessageFailRecordSameName, MessageBoxIcon.Question))
                    {
                        // The edit form starts from the converted new coordinate, so the user can
                        // give the point a different name.
                        using (InputEditPTCoordinateForm frm = new InputEditPTCoordinateForm(this.DataCenter , newData))
                        {
                            // This handler checks the edited name against the database again and
                            // sets BlockClose, which keeps the edit form open while the new name
                            // is still taken.
                            frm.ButtonOK_Click += editPTCoordForm_ButtonOK_Click;
                            if (DialogResult.OK == frm.ShowDialog())
                            {
                                // ポイント名称を変更したので、今回の点名を変更する
                                data.PointCtrl.PointName = frm.CoordinateList[0].PointName;

                                // The new name was written into data.PointCtrl.PointName just
                                // above. Because data is the selected list entry's CoordBase,
                                // AddToRecord records the new name, and the in-memory list entry
                                // keeps it as well.
                                return true;
                            }
                        }
                    }

                    // Reached when the user answers anything other than Yes to renaming, or leaves
                    // the edit form without OK; nothing is recorded.
                    return false;
                }
            }

            // Reached only for an empty list, which CheckData never passes here; the result
            // refuses recording.
            return false;
        }

        /// <summary>
        /// 選択した座標をサーベイに記録する
        /// </summary>
        /// <param name="data">記録するための座標情報</param>
        private void AddToRecord( DbCoordBase data)
        {
            // 座標情報をSurveyCoordinateに変更して、記録を行う
            SurveyCoordinate coord = new SurveyCoordinate();
            // Builds a new SurveyCoordinate from the selected control-point data.
            coord.Coordinate = data.CoordValue;
            coord.PointName = data.PointCtrl.PointName;
            // A null feature code is stored as an empty string.
            coord.PointCode = data.PointCtrl.FCode == null ? string.Empty : data.PointCtrl.FCode;
            coord.Type = 0;
            // Type 0 matches the type that CheckData searches for same-name points, so a later
            // pick with this name finds this record.
            coord.DataSource = SurveyCoordinate.DataSourceT.TRANSFER;

            // 記録
            DbCoordinate insertdata = CoordinateControl.AddToDB_Coordinate(this.DataCenter, coord);
            // The inserted row is converted back and kept in SurveyCoordinate, which is the value
            // that ButtonOK_Click subscribers read. The log call below uses the coord built before
            // the insert.
            this.SurveyCoordinate= CoordinateControl.ConvertToSurveyCoordinate(insertdata);

            // 記録成功　メッセージ
            MesBoxTimerForm.ShowRecordedMessage();

            //ログ
            BaseInputCoordinateForm.CoordinateLog(DataCenter, coord, string.Empty);
        }

        /// <summary>
        /// 名称変更フォームOKボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void editPTCoordForm_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // sender is the edit form, because in this code the handler is attached only to
                // InputEditPTCoordinateForm in CompareCoordinate.
                InputEditPTCoordinateForm form = (InputEditPTCoordinateForm)sender;
                // 名称変更を行った座標情報
                SurveyCoordinate coordinate = form.CoordinateList[0];
                
                // 変更後の名称を使い、記録済みデータがないか確認する
                List<SurveyCoordinate> list = CoordinateControl.SearchCoordinateByNameAndType(DataCenter.DBConnection , coordinate.PointName, coordinate.Type, DataCenter.Horizontal.HorizontalID);

                // Renaming to a name that already exists in the horizontal system returns a
                // non-empty list, so BlockClose becomes true and the edit form stays open with a
                // warning. A name that is not taken clears BlockClose.
                if (list == null || list.Count == 0)
                {
                    // 同じ名前のデータは存在していないので、閉じる
                    form.BlockClose = false;
                }
                else
                {
                    // 同じ名前のデータが存在しているので、存在可能かどうか再検討する
                    form.BlockClose = true;
                    ObveDex.Mobile.UIParts.MesBox.Show(Resources.MessageFailRecordSameName, MessageBoxIcon.Warning);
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
                    // Subscribers are notified before the form closes.
                    ButtonCancel_Click(sender, e);
                }
                // 閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 表示順設定
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">イベント</param>
        void Event_SortSettings_Click(object sender, EventArgs e)
        {
            try
            {
                this.MoveTotheSortPrmPage(this);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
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

                // 基準点情報作成
                Cursor.Current = Cursors.WaitCursor;

                // The coordinates are reloaded on every page load, replacing the previous list.
                // Clearing the selection stops an old index from pointing into the new data.
                ListCoord = CoordinateControl.GetCoordinateListFromControlJob(this.DataCenter);
                virtualListView.SelectedIndexClear();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error dialog so the message does not appear under
                // the wait cursor; finally resets it again in every case.
                Cursor.Current = Cursors.Default;
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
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
                // Passes null as the coordinate, whereas ListSelectForm passes its own
                // SurveyCoordinate.
                ListViewSetItem(null);
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リスト作成
        /// </summary>
        /// <param name="coord">選択済み座標系</param>
        /// <param name="sortItem">リスト情報</param>
        protected override void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem )
        {
            try
            {
                // クリア
                ListAll.Clear();

                // リスト作成
                foreach (DbCoordinate data in ListCoord)
                {
                    // Each flag is tested on its own, so a coordinate whose PointType carries
                    // several of the Control, Station, Back and Fore bits appears once per
                    // matching enabled flag. For example, a point flagged both Control and Station
                    // is listed twice when UseCC and UseSS are both on.
                    if (sortItem.UseCC)
                    {
                        // 対象ISをリストに追加
                        AddAllList(data, (int)PointStateDef.Control);
                    }
                    if (sortItem.UseSS)
                    {
                        // 対象BSをリストに追加
                        AddAllList(data, (int)PointStateDef.Station);
                    }
                    // The UDF pass adds points whose PointType equals Default exactly, a case the
                    // bit tests handle differently.
                    if (sortItem.UseUDF)
                    {
                        // 対象その他をリストに追加
                        AddAllListUDF(data);
                    }
                    if (sortItem.UseBM)
                    {
                        // 対象BMをリストに追加
                        AddAllList(data, (int)PointStateDef.Back);
                    }
                    if (sortItem.UseCP)
                    {
                        // 対象CPをリストに追加
                        AddAllList(data, (int)PointStateDef.Fore);
                    }
                }
                // リスト並び替え
                Sort(ListAll, sortItem);

                // The already-recorded check runs only when the point-name column or the code is
                // in use; otherwise ListAll is left unmarked.
                if (sortItem.UsePointName || sortItem.UseCode)    // 列1使用時かコード使用時
                {
                    // 既に記録されているデータか確認してフラッグを入れる
                    CheckUseData(ListAll, sortItem);
                }
            }
            catch (Exception ex)
            {
                // 例外エラー
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標リスト作成IS その他
        /// </summary>
        /// <param name="data">座標系</param>
        /// <param name="pointTypeT">種別</param>
        void AddAllList(DbCoordinate data, int pointTypeT)
        {
            // Masks PointType with the requested bit and adds the point when the masked result
            // differs from Default.
            if ((data.PointType & pointTypeT) != (int)PointStateDef.Default)
            {
                //　座標リスト作成
                AddAllList(data);
            }
        }

        /// <summary>
        /// 座標リスト作成 その他
        /// </summary>
        /// <param name="data">座標系</param>
        void AddAllListUDF(DbCoordinate data)
        {
            // Exact comparison, not a bit test, so a point with any type bit set is skipped here.
            if (data.PointType == (int)PointStateDef.Default)
            {
                //　座標リスト作成
                AddAllList(data);
            }
        }

        /// <summary>
        /// ListAllに追加する
        /// </summary>
        /// <param name="data">作成対象データ</param>
        void AddAllList(DbCoordinate data)
        {
            // 座標情報作成
            CoordinateAllList all = new CoordinateAllList();

            // PointType and PointTypeT both receive data's PointType, because CoordBase is data
            // itself.
            all.CoordBase = data;
            all.PointType = all.CoordBase.PointType;
            all.PointTypeT = data.PointType;
            // リストに追加
            ListAll.Add(all);
        }
        #endregion

        #region リスト選択フォーム イベント

        /// <summary>
        /// ボタン選択
        /// </summary>
        void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // OK
            Event_ButtonOK_Click(sender, e);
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
        #endregion

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base form handles the rest of the
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSelectControlForm));
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // button_First
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_SortSettings_Click);
            // ListSelectControlForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "toolcoord_list_all";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
            this.Name = "ListSelectControlForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
