/*
 * Recycle-bin dialog that lists TypeInit.Recycle entries and lets the user restore selected ones
 * to the PC or CE side, or delete them permanently. It relies on BaseRemoteJobForm helpers.
 * AddList fills the list, RecycleModule moves or deletes, and CheckOverWrite compares against a
 * target list. The PC and CE list views come from the calling form and serve only as targets for
 * the overwrite check. After each action the recycle list is reloaded so it matches the stored
 * state. The CE restore item is enabled only while a connection is reported. Each handler catches
 * exceptions and shows them through ExceptionMessage instead of letting them escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.SQLite3.RemoteData;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DataOperation;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.SharedData;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 共通ジョブフォルダ間の送受信フォーム
    /// </summary>
    sealed partial class RemoteJobRecycleForm : BaseRemoteJobForm
    {
        #region フィールド

        // 呼び出した側から参照する設定(微妙に違うので同じものを複数用意する)
        RemoteData m_data;
        /// <summary>
        /// The caller's PC-side list, used as the comparison target before restoring to PC.
        /// </summary>
        BaseListView m_ListViewPC;
        /// <summary>
        /// The caller's CE-side list, used as the comparison target before restoring to CE.
        /// </summary>
        BaseListView m_ListViewCE;

        #endregion

        #region イベント(フォーム)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private RemoteJobRecycleForm()
        {
            // フォーム初期化
            InitializeComponent();

            // リストをマルチセレクト可能にする
            listView.MultiSelect = true;

            // This constructor leaves m_data and both list fields unset. Only the public
            // constructor supplies them.
            return;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteJobRecycleForm(RemoteData data, BaseListView listViewPC, BaseListView listViewCE)
        {
            // フォーム初期化
            InitializeComponent();

            // リストをマルチセレクト可能にする
            listView.MultiSelect = true;

            // Kept as references, so the overwrite check sees the caller's lists as they are at
            // click time.
            m_ListViewCE = listViewCE;
            m_ListViewPC = listViewPC;

            // m_data is needed for NivoSuspendCheck before a CE restore.
            m_data = data;

            return;
        }

        /// <summary>
        /// 画面のLoadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lorm_Load(object sender, EventArgs e)
        {
            // Any failure while building the list is shown in a message, and the form still opens.
            try
            {
                // カラム追加
                this.AddColumn(this.listView);
                // Adds a remarks column, 360 pixels wide, after the base columns added by
                // AddColumn.
                this.listView.AddColumns("備考", 360, HorizontalAlignment.Left);

                // リスト初期化
                this.AddList(TypeInit.Recycle, TypeExt, this.listView);

                // 日付ソートする
                ListViewItemComparer.ComparerMode[] subMode = new ListViewItemComparer.ComparerMode[]{
                    ListViewItemComparer.ComparerMode.String,
                    ListViewItemComparer.ComparerMode.DateTime,
                    ListViewItemComparer.ComparerMode.String
                };
                // Sorts on column 1 in ascending order. The mode array gives DateTime as its
                // second entry, so dates are compared as dates rather than as text.
                this.listView.SetListViewItemSorter(1, SortOrder.Ascending, subMode);



                // ゴミ箱画像を設置
                pictureBox.Image = Properties.Resources.Recycle.ToBitmap();
            }
            catch (Exception eEx)
            {
                // Load errors are reported, not rethrown, so a partly filled list may remain.
                ExceptionMessage.Show(eEx);
            }
        }

        /// <summary>
        /// キー押下のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Escape closes the form. Other keys pass through untouched.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
            return;
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Close_Click(object sender, EventArgs e)
        {
            try
            {
                // Close can raise FormClosing handlers, so it is guarded like the other handlers.
                Close();
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }

        #endregion

        #region イベント(リストビュー)

        /// <summary>
        /// リスト上でのキー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The cast assumes the handler is attached only to a ListView, as it is for
                // listView.
                ListView listView = (ListView)sender;

                // デリートキーなら削除する
                if (e.KeyCode == Keys.Delete)
                {
                    // フォーカスがないとここで返す
                    if (listView.FocusedItem == null) { return; }

                    // Goes through the same path as the menu item, including the Yes/No
                    // confirmation.
                    this.menuItem_RecycleDelete_Click(sender, e);
                }
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }

        /// <summary>
        /// リスト上でのキー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl-Aだったら全選択する
                if (e.KeyCode == Keys.A && e.Control)
                {
                    // Ctrl+A selects every item. This works because the constructors turn on
                    // MultiSelect, overriding the designer's false.
                    foreach (ListViewItem wItem in this.listView.Items)
                    {
                        wItem.Selected = true;
                    }
                }
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }

        /// <summary>
        /// リストビュー上でクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Runs on every mouse down, so the menu matches the selection at the moment of the
                // click.
                RemoteData.SetContextMenu(this.listView, this.contextMenuStrip1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region イベント(メニューアイテム)

        /// <summary>
        /// PCに戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_RecycleToPC_Click(object sender, EventArgs e)
        {
            try
            {
                // データチェック
                if (!this.CheckOverWrite(this.listView, this.m_ListViewPC)) { return; }

                // Runs only after CheckOverWrite approves against the PC list. The recycle list is
                // then reloaded to drop restored items.
                this.RecycleModule(TypeInit.PC, TypeExt, this.listView);

                // Recycleを再描画
                this.AddList(TypeInit.Recycle, TypeExt, this.listView);
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }

        /// <summary>
        /// CEに戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_RecycleToCE_Click(object sender, EventArgs e)
        {
            try
            {
                //サスペンド対策
                this.m_data.NivoSuspendCheck();

                // データチェック
                if (!this.CheckOverWrite(this.listView, this.m_ListViewCE)) { return; }
                
                // The suspend check runs before the overwrite check, so on that platform the
                // warning can appear even if the restore is then declined.
                this.RecycleModule(TypeInit.CE, TypeExt, this.listView);

                // Recycleを再描画
                this.AddList(TypeInit.Recycle, TypeExt, this.listView);
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }

        /// <summary>
        /// ごみ箱削除(デリートキー削除)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_RecycleDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer deletes. Any other answer leaves the list unchanged.
                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_ClearRecycleBox, MessageBoxIcon.Question))
                {
                    // 削除処理
                    this.RecycleModule(TypeInit.Recycle, TypeExt, this.listView);

                    // 再描画
                    this.AddList(TypeInit.Recycle, TypeExt, this.listView);
                }
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }
        #endregion

        /// <summary>
        /// コントロール制御の上書き
        /// </summary>
        /// <param name="value"></param>
        protected override void OnSetControlEnabled(RemoteControl.ConnectionEventType value)
        {
            try
            {
                // 親処理を呼び出し
                base.OnSetControlEnabled(value);

                // Every event type other than Connected counts as disconnected and disables
                // restoring to CE.
                bool conn = (value == RemoteControl.ConnectionEventType.Connected);

                // CEに戻すはタブレットにつながってないとだめ
                this.toolStripMenuItem_ToCE.Enabled = conn;
            }
            catch (Exception eEx)
            {
                ExceptionMessage.Show(eEx);
            }
        }
    }
}
