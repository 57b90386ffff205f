/*
 * Pairs a list of job files in a PC folder with the device-side list held by the base form, and
 * copies, backs up, renames and deletes files between and within them. Load fills only the PC list
 * for the current TypeExt, shows the PC path, sorts the list and highlights the open job. The
 * arrow buttons and menu items check the selection, call m_data.NivoSuspendCheck, confirm
 * overwrites, copy through the base-class helpers and then reload the destination list. TypeExt is
 * shared state: the combo box handler writes it and every AddList call reads it.
 * OnSetControlEnabled turns the transfer and backup controls on or off as the connection state
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 器械同期
    /// </summary>
    internal sealed class RemoteJobSyncForm : BaseRemoteJobFormCE
    {
        #region メンバー

        /// <summary>
        /// Set by the constructor. Used for NivoSuspendCheck before copies and device backups, and
        /// passed to the recycle and restore dialogs.
        /// </summary>
        private RemoteData m_data;

        #endregion

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteJobSyncForm(RemoteData data)
        {
            // InitializeComponent must run first, because the lines below use controls that it
            // creates.
            InitializeComponent();

            // 一括コピー有効
            toolStripMenuItem_CopyToPC.Visible = true;
            this.listViewPC.MultiSelect = true;

            // The base-class DataCenter is taken from the passed data before Load runs.
            this.DataCenter = data.DataCenter;
            this.m_data = data;
        }

        /// <summary>
        /// ロード
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // Each handler in this form catches every exception and shows it through
            // ExceptionMessage. A failure part way through therefore leaves the form open with
            // whatever was set up up to that point.
            try
            {
                this.AddColumn(this.listViewPC);

                // Only the PC list is filled at load. The device list is reloaded here after
                // transfers, the recycle and restore dialogs, and type changes made while
                // connected.
                this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);

                this.label_PathPC.Text = this.FullPathPC;

                // ボタン画像
                this.button_ToCE.Image = AppResources.LoadIcon(IconType.ArrowRight).ToBitmap();
                this.button_ToPC.Image = AppResources.LoadIcon(IconType.ArrowLeft).ToBitmap();

                this.button_FolderPC.Image = Properties.Resources.FolderVga.ToBitmap();

                // ソート
                this.listViewPC.SetListViewItemSorter_StringDate(1, SortOrder.Ascending);

                // 現在の作業データ選択
                this.SelectCurrentJob();

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 現在の作業データ選択
        /// </summary>
        private void SelectCurrentJob()
        {
            // Returns early when no job is open. Without this check, Path.Combine with an empty
            // name gives back the folder itself, and the test below would compare against
            // "<folder>.moj".
            if (JobInfoPrmIO.JobName.Length == 0) return;

            // Builds the path the open job would have in the shown PC folder. For example, folder
            // C:\Jobs and JobName Site1 give C:\Jobs\Site1.moj.
            string jobfilepath = Path.Combine(this.FullPathPC, JobInfoPrmIO.JobName) + ".moj";
            jobfilepath = jobfilepath.ToUpper();

            // Both sides are upper-cased, so the match ignores case. A job with the same name that
            // is open from a different folder is not highlighted.
            if (JobInfoPrmIO.JobFullPath.ToUpper() == jobfilepath)
            {
                for (int i = 0; i < this.listViewPC.Items.Count; i++)
                {
                    // Items are matched by their text against the bare job name, without the
                    // extension. The loop stops at the first match.
                    if (this.listViewPC.Items[i].Text == JobInfoPrmIO.JobName)
                    {
                        // The row index is passed to ScrollToSelectedItems, and Select then gives
                        // the list the focus.
                        this.listViewPC.ScrollToSelectedItems(i);
                        this.listViewPC.Select();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// クローズ
        /// </summary>
        private void form_Closing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// フォームキー UP
        /// </summary>
        private void form_Keyup(object sender, KeyEventArgs e)
        {
            try
            {
                // ESCキー
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region 転送

        /// <summary>
        /// 転送
        /// </summary>
        private void button_PCtoCE_Click(object sender, EventArgs e)
        {
            try
            {
                // With no PC item selected, nothing else runs, including the suspend check.
                if (CheckSelected(this.listViewPC) == false) return;

                // The suspend check runs before the overwrite question, so it still happens when
                // the user then declines to overwrite.
                this.m_data.NivoSuspendCheck();

                // The copy and the reload run only when CheckOverWrite returns true.
                if (this.CheckOverWrite(this.listViewPC, this.listViewCE))
                {
                    this.CopyModule(TypeInit.PC, this.TypeExt, this.listViewPC, this.listViewCE);
                    // Only the destination list is reloaded after the copy.
                    this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 転送
        /// </summary>
        private void button_CEtoPC_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the PC-to-device handler with source and destination swapped. The steps
                // keep the same order: selection check, suspend check, overwrite check, copy, and
                // reload of the PC list.
                if (this.CheckSelected(this.listViewCE))
                {
                    this.m_data.NivoSuspendCheck();

                    if (this.CheckOverWrite(this.listViewCE, this.listViewPC))
                    {
                        this.CopyModule(TypeInit.CE, this.TypeExt, this.listViewCE, this.listViewPC);

                        this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ゴミ箱表示
        /// </summary>
        private void button_Recycle_Click(object sender, EventArgs e)
        {
            try
            {
                // 画面表示
                using (RemoteJobRecycleForm form = new RemoteJobRecycleForm(this.m_data, this.listViewPC, this.listViewCE))
                {
                    // The dialog gets the current TypeExt, so it works on the same file type as
                    // this form.
                    form.TypeExt = this.TypeExt;
                    form.StartPosition = FormStartPosition.CenterParent;
                    // ShowDialog blocks. Both lists are reloaded once it closes, whatever the
                    // dialog result, because the dialog was given both lists.
                    form.ShowDialog(this);

                    this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);
                    this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region PC側操作

        /// <summary>
        /// PC側フォルダ選択
        /// </summary>
        private void button_FolderPC_Click(object sender, EventArgs e)
        {
            try
            {
                // The label and the PC list change only when FolderSelectPC returns true.
                // Otherwise the previous folder stays shown.
                if (this.FolderSelectPC())
                {
                    this.label_PathPC.Text = this.FullPathPC;
                    this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ジョブ復元
        /// </summary>
        private void button_Restore_Click(object sender, EventArgs e)
        {
            try
            {
                // 画面表示
                using (RemoteJobRestoreForm form = new RemoteJobRestoreForm(this.m_data))
                {
                    // The restore dialog is opened in device mode.
                    form.TypeMode = TypeInit.CE;
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.ShowDialog(this);
                }

                // Both path labels and both lists are reread after the dialog closes, whatever its
                // result.
                this.label_Path.Text = this.FullPathCE;
                this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);

                this.label_PathPC.Text = this.FullPathPC;
                this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// バックアップ(PC)
        /// </summary>
        private void button_Backup_Click(object sender, EventArgs e)
        {
            try
            {
                this.m_data.NivoSuspendCheck();

                // 全て選択
                foreach (ListViewItem item in this.listViewCE.Items)
                {
                    // Every device item is selected before listViewCE is passed to
                    // BackupRestoreModule. This replaces any selection the user had made on the
                    // device side.
                    item.Selected = true;
                }
                this.listViewCE.Select();

                // 日付フォルダ作成
                this.PathBackup = System.DateTime.Now.ToString(ConstTimeFormat_ToReal);
                // PathBackup is the current time formatted with ConstTimeFormat_ToReal. A second
                // backup that formats to the same value reuses the existing folder rather than
                // failing.
                if (!System.IO.Directory.Exists(this.FullPathBackup))
                {
                    System.IO.Directory.CreateDirectory(this.FullPathBackup); 
                }

                // No second list is passed for a device-to-PC backup.
                this.BackupRestoreModule(TypeInit.BackupCEtoPC, this.TypeExt, this.listViewCE, null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region タイプ

        /// <summary>
        /// ファイルタイプ
        /// </summary>
        private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // TypeExt is updated first, because both AddList calls below read it.
                this.GetSelectedIndexType();

                this.AddList(TypeInit.PC, this.TypeExt, this.listViewPC);

                // When not connected, the device list is not reloaded and keeps the entries of the
                // previously chosen type.
                if (this.remoteControl.ConnectionState == ActiveSyncConnection.AcConnectionState.Connected)
                    this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// タイプ設定
        /// </summary>
        private void SetSelectedIndexType()
        {
            // Maps TypeExt back to a combo index, with None, MOJ and LOG all sharing index 0.
            // Setting a different index raises SelectedIndexChanged, which reads the index back;
            // index 0 is read as MOJ, so LOG comes back as MOJ. Values with no case leave the
            // selection unchanged.
            switch (this.TypeExt)
            {
                default:
                    break;

                case _TypeExt.None:
                case _TypeExt.MOJ:
                case _TypeExt.LOG:
                    this.comboBox_Type.SelectedIndex = 0;
                    break;

                case _TypeExt.XML:
                    this.comboBox_Type.SelectedIndex = 1;
                    break;

                case _TypeExt.APA:
                    this.comboBox_Type.SelectedIndex = 2;
                    break;

                case _TypeExt.XYZ:
                    this.comboBox_Type.SelectedIndex = 3;
                    break;

                case _TypeExt.SIM:
                    this.comboBox_Type.SelectedIndex = 4;
                    break;

                case _TypeExt.CSV:
                    this.comboBox_Type.SelectedIndex = 5;
                    break;
            }
        }

        /// <summary>
        /// タイプ取得
        /// </summary>
        private void GetSelectedIndexType()
        {
            // Index 0 and any unlisted index, including -1 when nothing is selected, fall back to
            // MOJ. Indexes 1 to 5 follow the order of the combo items.
            switch (this.comboBox_Type.SelectedIndex)
            {
                default:
                case 0:
                    this.TypeExt = _TypeExt.MOJ;
                    break;

                case 1:
                    this.TypeExt = _TypeExt.XML;
                    break;

                case 2:
                    this.TypeExt = _TypeExt.APA;
                    break;

                case 3:
                    this.TypeExt = _TypeExt.XYZ;
                    break;

                case 4:
                    this.TypeExt = _TypeExt.SIM;
                    break;

                case 5:
                    this.TypeExt = _TypeExt.CSV;
                    break;
            }
        }

        #endregion
        #region コンテキスト
        /// <summary>
        /// 編集
        /// </summary>
        private void toolStripMenuItem_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a label edit on the first selected PC item. With nothing selected, the
                // indexer throws ArgumentOutOfRangeException, which the catch shows.
                this.listViewPC.SelectedItems[0].BeginEdit();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // DeleteModule runs only when the user answers Yes.
                if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteJobFile, MessageBoxIcon.Question))
                {
                    this.DeleteModule(TypeInit.PC, this.TypeExt, this.listViewPC);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// PC側バックアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_BackupPC_Click(object sender, EventArgs e)
        {
            try
            {
                // Backs up the PC list within the PC. Unlike the device backup, this path runs no
                // suspend check and sets no dated PathBackup folder.
                this.BackupRestoreModule(TypeInit.BackupPCtoPC, this.TypeExt, this.listViewPC, null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region リストビュー

        /// <summary>
        /// ビフォアラベル
        /// </summary>
        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // Always works on listViewPC, which is the only control wired to this handler.
                Edit_BeforeLabelEdit(this.listViewPC, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アフターラベル
        /// </summary>
        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // The rename is attempted only when Edit_AfterLabelEdit accepts the edit. If
                // EditModule fails, a warning is shown and CancelEdit puts the old label back.
                if (Edit_AfterLabelEdit(sender, e))
                {
                    if (this.EditModule(TypeInit.PC, this.TypeExt, this.listViewPC, e.Label) == false)
                    {
                        MesBox.Show(Properties.Resources.WarMes_FailedFunc, MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キーアップ
        /// </summary>
        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                Edit_KeyUp(sender, e, TypeInit.PC);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ctrl-A
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl-A
                if (e.KeyCode == Keys.A && e.Control)
                {
                    // Ctrl+A is handled on KeyDown and selects every PC item. Select-all is not
                    // handled for the device list here.
                    foreach (ListViewItem item in this.listViewPC.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 選択変更
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The Edit item is enabled for zero or one selected item, and disabled for two or
                // more, because editing works on a single label.
                this.toolStripMenuItem_EditPC.Enabled = this.listViewPC.SelectedItems.Count <= 1;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 右クリックメニュー
        /// </summary>
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The context menu is set up on every mouse down, whichever button is pressed.
                RemoteData.SetContextMenu(this.listViewPC, this.contextMenuStripPC);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region ベース処理

        /// <summary>
        /// 複数ファイルCOPY（CE->PC）
        /// </summary>
        protected override void OnToolStripMenuItemCopy()
        {
            try
            {
                // Runs the base step, then the suspend check, then the device-to-PC handler. That
                // handler checks the selection and calls NivoSuspendCheck a second time before
                // copying.
                base.OnToolStripMenuItemCopy();

                this.m_data.NivoSuspendCheck();

                this.button_CEtoPC_Click(this, System.EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// バックアップ（CE->PC）
        /// </summary>
        protected override void OnToolStripMenuItemBackup()
        {
            try
            {
                base.OnToolStripMenuItemBackup();

                this.m_data.NivoSuspendCheck();

                // Unlike the backup button, this path does not select all device items and does
                // not create a dated PathBackup folder; both are left as they are.
                this.BackupRestoreModule(TypeInit.BackupCEtoPC, this.TypeExt, this.listViewCE, null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コントロールの活性制御
        /// </summary>
        protected override void OnSetControlEnabled(RemoteControl.ConnectionEventType input)
        {
            try
            {
                // Only a Connected event enables the controls. Any other event type disables the
                // PC-to-device menu item, both arrow buttons and the backup button.
                base.OnSetControlEnabled(input);

                bool b = (input == RemoteControl.ConnectionEventType.Connected);

                this.toolStripMenuItem_ToCE.Enabled = b;
                this.button_ToCE.Enabled = b;
                this.button_ToPC.Enabled = b;
                this.button_Backup.Enabled = b;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox_PC;
        private System.Windows.Forms.Button button_Recycle;
        private System.Windows.Forms.Button button_ToCE;
        private BaseListView listViewPC;
        private System.Windows.Forms.Button button_ToPC;
        private System.Windows.Forms.Label label_PathPC;
        private System.Windows.Forms.Button button_FolderPC;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ToCE;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditPC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DelPC;
        private System.Windows.Forms.Button button_Restore;
        private System.Windows.Forms.Button button_Backup;
        private System.Windows.Forms.ComboBox comboBox_Type;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BackupPC;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the base-class device-side controls on the right half of the form and the PC-side
        /// controls on the left. The type combo box is created hidden, so its selection changes
        /// only through code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox_PC = new System.Windows.Forms.PictureBox();
            this.button_Recycle = new System.Windows.Forms.Button();
            this.button_ToCE = new System.Windows.Forms.Button();
            this.listViewPC = new BaseListView(this.components);
            this.contextMenuStripPC = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_ToCE = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_EditPC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DelPC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BackupPC = new System.Windows.Forms.ToolStripMenuItem();
            this.button_ToPC = new System.Windows.Forms.Button();
            this.label_PathPC = new System.Windows.Forms.Label();
            this.button_FolderPC = new System.Windows.Forms.Button();
            this.button_Restore = new System.Windows.Forms.Button();
            this.button_Backup = new System.Windows.Forms.Button();
            this.comboBox_Type = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PC)).BeginInit();
            this.contextMenuStripPC.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(472, 6);
            // 
            // label_Path
            // 
            this.label_Path.Location = new System.Drawing.Point(470, 56);
            this.label_Path.Text = "\\My Documents\\LANDRiV";
            // 
            // button_Folder
            // 
            this.button_Folder.Image = Properties.Resources.Folder;
            this.button_Folder.Location = new System.Drawing.Point(824, 43);
            this.button_Folder.Size = new System.Drawing.Size(32, 32);
            // 
            // label_CESize
            // 
            this.label_CESize.Location = new System.Drawing.Point(472, 544);
            this.label_CESize.Text = "";
            // 
            // progressBar_CESize
            // 
            this.progressBar_CESize.Location = new System.Drawing.Point(474, 518);
            // 
            // listViewCE
            // 
            this.listViewCE.Location = new System.Drawing.Point(472, 94);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(682, 535);
            // 
            // pictureBox_PC
            // 
            this.pictureBox_PC.Image = Properties.Resources.Computer;
            this.pictureBox_PC.Location = new System.Drawing.Point(12, 6);
            this.pictureBox_PC.Name = "pictureBox_PC";
            this.pictureBox_PC.Size = new System.Drawing.Size(48, 48);
            this.pictureBox_PC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_PC.TabIndex = 45;
            this.pictureBox_PC.TabStop = false;
            // 
            // button_Recycle
            // 
            this.button_Recycle.Location = new System.Drawing.Point(12, 523);
            this.button_Recycle.Name = "button_Recycle";
            this.button_Recycle.Size = new System.Drawing.Size(76, 26);
            this.button_Recycle.TabIndex = 46;
            this.button_Recycle.Text = "ゴミ箱";
            this.button_Recycle.UseVisualStyleBackColor = true;
            this.button_Recycle.Click += new System.EventHandler(this.button_Recycle_Click);
            // 
            // button_ToCE
            // 
            this.button_ToCE.Location = new System.Drawing.Point(418, 187);
            this.button_ToCE.Name = "button_ToCE";
            this.button_ToCE.Size = new System.Drawing.Size(48, 48);
            this.button_ToCE.TabIndex = 43;
            this.button_ToCE.Text = "→";
            this.button_ToCE.UseVisualStyleBackColor = true;
            this.button_ToCE.Click += new System.EventHandler(this.button_PCtoCE_Click);
            // 
            // listViewPC
            // 
            this.listViewPC.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.listViewPC.GridLines = true;
            this.listViewPC.LabelEdit = true;
            this.listViewPC.Location = new System.Drawing.Point(12, 97);
            this.listViewPC.MaxSelect = 0;
            this.listViewPC.Name = "listViewPC";
            this.listViewPC.SelectMode = false;
            this.listViewPC.Size = new System.Drawing.Size(400, 420);
            this.listViewPC.TabIndex = 42;
            this.listViewPC.UseCompatibleStateImageBehavior = false;
            this.listViewPC.View = System.Windows.Forms.View.Details;
            this.listViewPC.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listViewPC.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
            this.listViewPC.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listViewPC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            this.listViewPC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
            this.listViewPC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            // 
            // contextMenuStripPC
            // 
            this.contextMenuStripPC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ToCE,
            this.toolStripMenuItem_EditPC,
            this.toolStripMenuItem_DelPC,
            this.toolStripMenuItem_BackupPC});
            this.contextMenuStripPC.Name = "contextMenuStripPC";
            this.contextMenuStripPC.Size = new System.Drawing.Size(153, 114);
            // 
            // toolStripMenuItem_ToCE
            // 
            this.toolStripMenuItem_ToCE.Name = "toolStripMenuItem_ToCE";
            this.toolStripMenuItem_ToCE.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_ToCE.Text = "器械へ送る";
            this.toolStripMenuItem_ToCE.Click += new System.EventHandler(this.button_PCtoCE_Click);
            // 
            // toolStripMenuItem_EditPC
            // 
            this.toolStripMenuItem_EditPC.Name = "toolStripMenuItem_EditPC";
            this.toolStripMenuItem_EditPC.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_EditPC.Text = "編集";
            this.toolStripMenuItem_EditPC.Click += new System.EventHandler(this.toolStripMenuItem_Edit_Click);
            // 
            // toolStripMenuItem_DelPC
            // 
            this.toolStripMenuItem_DelPC.Name = "toolStripMenuItem_DelPC";
            this.toolStripMenuItem_DelPC.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_DelPC.Text = "削除";
            this.toolStripMenuItem_DelPC.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
            // 
            // toolStripMenuItem_BackupPC
            // 
            this.toolStripMenuItem_BackupPC.Name = "toolStripMenuItem_BackupPC";
            this.toolStripMenuItem_BackupPC.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_BackupPC.Text = "バックアップ";
            this.toolStripMenuItem_BackupPC.Click += new System.EventHandler(this.toolStripMenuItem_BackupPC_Click);
            // 
            // button_ToPC
            // 
            this.button_ToPC.Location = new System.Drawing.Point(418, 396);
            this.button_ToPC.Name = "button_ToPC";
            this.button_ToPC.Size = new System.Drawing.Size(48, 48);
            this.button_ToPC.TabIndex = 44;
            this.button_ToPC.Text = "←";
            this.button_ToPC.UseVisualStyleBackColor = true;
            this.button_ToPC.Click += new System.EventHandler(this.button_CEtoPC_Click);
            // 
            // label_PathPC
            // 
            this.label_PathPC.Location = new System.Drawing.Point(16, 54);
            this.label_PathPC.Name = "label_PathPC";
            this.label_PathPC.Size = new System.Drawing.Size(341, 32);
            this.label_PathPC.TabIndex = 41;
            this.label_PathPC.Text = "label_PathPC";
            // 
            // button_FolderPC
            // 
            this.button_FolderPC.Location = new System.Drawing.Point(363, 43);
            this.button_FolderPC.Name = "button_FolderPC";
            this.button_FolderPC.Size = new System.Drawing.Size(32, 32);
            this.button_FolderPC.TabIndex = 40;
            this.button_FolderPC.UseVisualStyleBackColor = true;
            this.button_FolderPC.Click += new System.EventHandler(this.button_FolderPC_Click);
            // 
            // button_Restore
            // 
            this.button_Restore.Location = new System.Drawing.Point(335, 520);
            this.button_Restore.Name = "button_Restore";
            this.button_Restore.Size = new System.Drawing.Size(76, 26);
            this.button_Restore.TabIndex = 47;
            this.button_Restore.Text = "リストア";
            this.button_Restore.UseVisualStyleBackColor = true;
            this.button_Restore.Click += new System.EventHandler(this.button_Restore_Click);
            // 
            // button_Backup
            // 
            this.button_Backup.Location = new System.Drawing.Point(772, 522);
            this.button_Backup.Name = "button_Backup";
            this.button_Backup.Size = new System.Drawing.Size(100, 26);
            this.button_Backup.TabIndex = 48;
            this.button_Backup.Text = "すべてバックアップ";
            this.button_Backup.UseVisualStyleBackColor = true;
            this.button_Backup.Click += new System.EventHandler(this.button_Backup_Click);
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Type.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Items.AddRange(new object[] {
            "出来形現場データ",
            "出来形設計データ(*.xml)",
            "APAデータ(*.apa)",
            "APA座標データ(*.xyz)",
            "SIMAデータ(*.sim)",
            "CSV座標(*.csv)"});
            this.comboBox_Type.Location = new System.Drawing.Point(124, 523);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.Size = new System.Drawing.Size(175, 23);
            this.comboBox_Type.TabIndex = 49;
            this.comboBox_Type.Visible = false;
            this.comboBox_Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Type_SelectedIndexChanged);
            // 
            // RemoteJobSyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(884, 571);
            this.Controls.Add(this.comboBox_Type);
            this.Controls.Add(this.button_Restore);
            this.Controls.Add(this.button_Backup);
            this.Controls.Add(this.pictureBox_PC);
            this.Controls.Add(this.button_Recycle);
            this.Controls.Add(this.button_ToCE);
            this.Controls.Add(this.listViewPC);
            this.Controls.Add(this.button_ToPC);
            this.Controls.Add(this.label_PathPC);
            this.Controls.Add(this.button_FolderPC);
            this.HelpContents = "tscomm";
            this.Name = "RemoteJobSyncForm";
            this.Text = "データ交換";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.form_Closing);
            this.Load += new System.EventHandler(this.form_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.form_Keyup);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.pictureBox, 0);
            this.Controls.SetChildIndex(this.label_Path, 0);
            this.Controls.SetChildIndex(this.button_Folder, 0);
            this.Controls.SetChildIndex(this.label_CESize, 0);
            this.Controls.SetChildIndex(this.progressBar_CESize, 0);
            this.Controls.SetChildIndex(this.listViewCE, 0);
            this.Controls.SetChildIndex(this.button_FolderPC, 0);
            this.Controls.SetChildIndex(this.label_PathPC, 0);
            this.Controls.SetChildIndex(this.button_ToPC, 0);
            this.Controls.SetChildIndex(this.listViewPC, 0);
            this.Controls.SetChildIndex(this.button_ToCE, 0);
            this.Controls.SetChildIndex(this.button_Recycle, 0);
            this.Controls.SetChildIndex(this.pictureBox_PC, 0);
            this.Controls.SetChildIndex(this.button_Backup, 0);
            this.Controls.SetChildIndex(this.button_Restore, 0);
            this.Controls.SetChildIndex(this.comboBox_Type, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PC)).EndInit();
            this.contextMenuStripPC.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
