/*
 * A window listing job files on a CE device, or on the PC in PC mode, built on BaseRemoteJobForm.
 * It shows a path label, a folder button, a device icon, a free-space bar, and a context menu for
 * copy, rename, delete and backup. form_Load fills the list and, when the device is not connected,
 * empties and disables it. OnRemoteControlConnectionChanged later re-enables the controls or
 * closes the window, depending on the connection state, the LANDRiV check and the database
 * version. Free-space events redraw the bar. Most handlers catch exceptions and show them with
 * ExceptionMessage, and copy and backup are empty virtual hooks for subclasses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// CEフォルダ編集をサポートする BaseRemoteJobForm デバイスドライバ基本クラスです。
	/// </summary>
    public class BaseRemoteJobFormCE : BaseRemoteJobForm
    {
        #region メンバ変数

        /// <summary>
        /// Designer container that owns listViewCE and contextMenuStrip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// リモートデバイスの画像
        /// </summary>
        protected System.Windows.Forms.PictureBox pictureBox;
        /// <summary>
        /// PCのパスラベル
        /// </summary>
        protected System.Windows.Forms.Label label_Path;
        /// <summary>
        /// フォルダ選択ボタン
        /// </summary>
        protected System.Windows.Forms.Button button_Folder;
        /// <summary>
        /// リモートデバイスの空きメモリラベル
        /// </summary>
        protected System.Windows.Forms.Label label_CESize;
        /// <summary>
        /// リモートデバイスの空きメモリプログレックバー
        /// </summary>
        protected System.Windows.Forms.ProgressBar progressBar_CESize;
        /// <summary>
        /// リモートデバイスのファイルリスト
        /// </summary>
		protected BaseListView listViewCE;
        /// <summary>
        /// パソコンへ送るコンテキストメニュー
        /// </summary>
        protected System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopyToPC;
        /// <summary>
        /// SetControlEnabled and listView_SelectedIndexChanged both write Enabled on this item, so
        /// whichever runs last decides it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditCE;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteCE;
        /// <summary>
        /// リモートデバイスのバックアップコンテキストメニュー
        /// </summary>
        protected System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BackupCE;
        /// <summary>
        /// Not assigned to listViewCE in the designer; listView_MouseDown passes it to
        /// RemoteData.SetContextMenu on each press.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseRemoteJobFormCE()
        {
            InitializeComponent();
            // TypeMode is set after InitializeComponent and before Load, and form_Load and every
            // mode check read it, so a subclass must switch modes before the form loads.
            TypeMode = TypeInit.CE;
            // MultiSelect is enabled here rather than in the designer, which lets Ctrl+A in
            // listView_KeyDown select several files.
            this.listViewCE.MultiSelect = true;
        }

        #region 画面操作イベント

        /// <summary>
        /// 読込イベントの処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void form_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns must exist before AddList fills the rows.
                this.AddColumn(this.listViewCE);
                this.AddList(this.TypeMode, this.TypeExt, this.listViewCE);
                //リモートデバイスのファイルパスを取得し、画面に表示
                this.label_Path.Text = this.TypeMode == TypeInit.PC ? this.FullPathPC : this.FullPathCE;
                this.button_Folder.Image = Properties.Resources.FolderVga.ToBitmap();
                // Only Connected counts. Any other state, Error included, clears and disables the
                // CE controls through SetControlEnabled.
                if(this.remoteControl.ConnectionState != RemoteControl.ConnectionEventType.Connected) {
                    this.SetControlEnabled(RemoteControl.ConnectionEventType.Disconected);
                }
                // Rows are sorted in ascending order on the EditTime column.
                this.listViewCE.SetListViewItemSorter_StringDate(
                    (int)E_COLUMN.EditTime, SortOrder.Ascending);
                // The icon and free-space bar are filled only for a device; in PC mode both are
                // hidden.
                if(this.TypeMode == TypeInit.CE) {
                    this.SetIcon(this.pictureBox);
                    this.SetProgressBarCE(this.progressBar_CESize, this.label_CESize);
                } else {
                    this.label_CESize.Visible = false;
                    this.progressBar_CESize.Visible = false;
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リモートデバイスの接続状態に対する関連オブジェクトの許可処理
        /// </summary>
        /// <param name="input">リモートデバイスの接続状態</param>
        private void SetControlEnabled(RemoteControl.ConnectionEventType input)
        {
            // In PC mode nothing changes, so a PC list stays usable whatever the device state.
            if(this.TypeMode == TypeInit.CE) {
                bool enable = input == RemoteControl.ConnectionEventType.Connected;
                this.listViewCE.Enabled = enable;
                if(enable) {
                    // A disconnect clears the list, so reconnecting reloads it from the device.
                    this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);
                } else {
                    this.listViewCE.Items.Clear();
                }
                this.toolStripMenuItem_CopyToPC.Enabled = enable;
                this.toolStripMenuItem_DeleteCE.Enabled = enable;
                this.toolStripMenuItem_EditCE.Enabled = enable;
                this.toolStripMenuItem_BackupCE.Enabled = enable;
                this.button_Folder.Enabled = enable;
            }
        }

        /// <summary>
        /// フォルダ選択ボタンのイベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void button_Folder_Click(object sender, EventArgs e)
        {
            try {
                if(this.TypeMode == TypeInit.PC) {
                    // The path label and list are refreshed only when the folder selection returns
                    // true.
                    if(this.FolderSelectPC()) {
                        this.label_Path.Text = this.FullPathPC;
                        this.AddList(TypeInit.PC, this.TypeExt, this.listViewCE);
                    }
                } else {
                    if(this.FolderSelectCE()) {
                        this.label_Path.Text = this.FullPathCE;
                        this.AddList(TypeInit.CE, this.TypeExt, this.listViewCE);
                    }
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイルコピーのコンテクストメニュー選択イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void toolStripMenuItem_Copy_Click(object sender, EventArgs e)
        {
            this.OnToolStripMenuItemCopy();
        }

        /// <summary>
        /// ファイル編集のコンテクストメニュー選択イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void toolStripMenuItem_Edit_Click(object sender, EventArgs e)
        {
            try {
                // Starts an in-place rename of the first selected item. The BeforeLabelEdit and
                // AfterLabelEdit handlers below check and apply it.
                this.listViewCE.SelectedItems[0].BeginEdit();
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイル削除のコンテクストメニュー選択イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            try {
                DialogResult ret = MesBox.Show(Properties.Resources.QueMes_DeleteJobFile,
                    MessageBoxIcon.Question);
                // Only an explicit Yes reaches DeleteModule.
                if(ret == DialogResult.Yes) {
                    this.DeleteModule(this.TypeMode, this.TypeExt, this.listViewCE);
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ファイルバックアップのコンテクストメニュー選択イベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void toolStripMenuItem_Backup_Click(object sender, EventArgs e)
        {
            this.OnToolStripMenuItemBackup();
        }

        /// <summary>
        /// リスト編集開始前発生イベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            try {
                Edit_BeforeLabelEdit(this.listViewCE, e);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リスト編集終了後発生イベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
		private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e) {
            try {
                // OK
                if(this.Edit_AfterLabelEdit(sender, e)) {
                    // ファイル名の変更
                    bool ret = this.EditModule(this.TypeMode, this.TypeExt, this.listViewCE, e.Label);
                    // A failed rename shows a warning and sets CancelEdit, so the item keeps its
                    // old label.
                    if(!ret) {
                        MesBox.Show(Properties.Resources.WarMes_FailedFunc,
                            MessageBoxIcon.Warning);
                        e.CancelEdit = true;
                    }
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストビューキーアップ発生イベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            try {
                Edit_KeyUp(sender, e, this.TypeMode);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リストビューキーダウン発生イベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                // Ctrl+A marks every item selected, which works only because the constructor
                // turned MultiSelect on.
                if (e.KeyCode == Keys.A && e.Control)
                {
                    foreach (ListViewItem item in this.listViewCE.Items)
                    {
                        item.Selected = true;
                    }
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォルダリスト選択変更イベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // Rename stays enabled for zero or one selected item and is disabled for two or
                // more, because BeginEdit acts on a single item.
                bool sel = this.listViewCE.SelectedItems.Count <= 1;
                this.toolStripMenuItem_EditCE.Enabled = sel;
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マウスダウンイベントに対する処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            try {
                // Runs on every mouse press; RemoteData.SetContextMenu decides how
                // contextMenuStrip is attached to the list.
                RemoteData.SetContextMenu(this.listViewCE, this.contextMenuStrip);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// リモートデバイスの接続変更イベントに対する処理
        /// </summary>
        protected override void OnRemoteControlConnectionChanged()
        {
            try {
                // Base handling runs before the mode-specific checks below.
                base.OnRemoteControlConnectionChanged();
                // LANDRiV有りで接続のみ許可
                switch (this.TypeMode)
                {
                    case TypeInit.PC:
                        break;
                    case TypeInit.CE:
                        // The Error state shows the connection-module error and closes the window
                        // at once, skipping the later checks.
                        if(this.remoteControl.ConnectionState == RemoteControl.ConnectionEventType.Error) {
                            MesBox.Show(Properties.Resources.ErrMes_NotInstallConnectionModule,
                                MessageBoxIcon.Error);
                            this.Close();
                            return;
                        }
						// CheckInstall_LANDRiV decides from the connection state whether this
						// connection is allowed. If it is not, a warning is shown and the window
						// closes.
						if(BaseRemoteJobForm.CheckInstall_LANDRiV(this.remoteControl.ConnectionState)) {
                            this.SetControlEnabled(this.remoteControl.ConnectionState);
                            this.SetIcon(this.pictureBox);
                            this.SetProgressBarCE(this.progressBar_CESize, this.label_CESize);
                            // データベースバージョン確認
							if(!CompareDBVersion()) {
                                // The controls were already enabled above; a false from
                                // CompareDBVersion still closes the window.
                                this.Close();
                            }
                        }else{//不許可
                            MesBox.Show(Properties.Resources.WarMes_NotConnectType,
                                MessageBoxIcon.Warning);
                            this.Close();
                        }
                        break;
                    default:
                        break;
                }
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// リモートデバイスの空きメモリ値の更新発生イベントに対する処理
        /// </summary>
        /// <param name="info">空きメモリ値</param>
        protected override void OnRemoteControlStorageFreeSizeChanged(
            Win32RemoteAPI.STORE_INFORMATION info)
        {
            try {
                base.OnRemoteControlStorageFreeSizeChanged(info);
                // The bar is redrawn after the base handler has processed the new store
                // information.
                this.SetProgressBarCE(this.progressBar_CESize, this.label_CESize);
            } catch (Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// パソコンへ送る発生イベントに対する処理
        /// </summary>
        protected virtual void OnToolStripMenuItemCopy()
        {
        }

        /// <summary>
        /// バックアップ発生イベントに対する処理
        /// </summary>
        protected virtual void OnToolStripMenuItemBackup()
        {
        }

		/// <summary>
		/// 後始末処理
		/// </summary>
		/// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false</param>
		protected override void Dispose(bool disposing)
		{
			// Designer dispose pattern: owned components are released only on explicit disposal,
			// and the base dispose always runs.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region デザイナ作成のコード
		/// <summary>
		/// Designer-built layout. Each SetChildIndex(x, 0) brings x to the front, so the last call
		/// leaves panel_ButtonOK from the base form frontmost. The path text and folder image are
		/// replaced in form_Load. The copy-to-PC item starts hidden, so a subclass must show it
		/// before OnToolStripMenuItemCopy can be reached.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.label_Path = new System.Windows.Forms.Label();
			this.button_Folder = new System.Windows.Forms.Button();
			this.label_CESize = new System.Windows.Forms.Label();
			this.progressBar_CESize = new System.Windows.Forms.ProgressBar();
			this.listViewCE = new BaseListView(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_CopyToPC = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_EditCE = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_DeleteCE = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_BackupCE = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Location = new System.Drawing.Point(12, 12);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(48, 48);
			this.pictureBox.TabIndex = 38;
			this.pictureBox.TabStop = false;
			// 
			// label_Path
			// 
			this.label_Path.Location = new System.Drawing.Point(10, 65);
			this.label_Path.Name = "label_Path";
			this.label_Path.Size = new System.Drawing.Size(348, 32);
			this.label_Path.TabIndex = 37;
			this.label_Path.Text = "label_PathPC";
			// 
			// button_Folder
			// 
			this.button_Folder.Location = new System.Drawing.Point(364, 47);
			this.button_Folder.Name = "button_Folder";
			this.button_Folder.Size = new System.Drawing.Size(48, 48);
			this.button_Folder.TabIndex = 36;
			this.button_Folder.UseVisualStyleBackColor = true;
			this.button_Folder.Click += new System.EventHandler(this.button_Folder_Click);
			// 
			// label_CESize
			// 
			this.label_CESize.Location = new System.Drawing.Point(12, 550);
			this.label_CESize.Name = "label_CESize";
			this.label_CESize.Size = new System.Drawing.Size(186, 22);
			this.label_CESize.TabIndex = 35;
			this.label_CESize.Text = "空き容量";
			// 
			// progressBar_CESize
			// 
			this.progressBar_CESize.Location = new System.Drawing.Point(14, 524);
			this.progressBar_CESize.Name = "progressBar_CESize";
			this.progressBar_CESize.Size = new System.Drawing.Size(184, 23);
			this.progressBar_CESize.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar_CESize.TabIndex = 34;
			// 
			// listViewCE
			// 
			this.listViewCE.Font = new System.Drawing.Font("MS UI Gothic", 11F);
			this.listViewCE.GridLines = true;
			this.listViewCE.LabelEdit = true;
			this.listViewCE.Location = new System.Drawing.Point(12, 100);
			this.listViewCE.MaxSelect = 0;
			this.listViewCE.Name = "listViewCE";
			this.listViewCE.SelectMode = false;
			this.listViewCE.Size = new System.Drawing.Size(400, 420);
			this.listViewCE.TabIndex = 29;
			this.listViewCE.UseCompatibleStateImageBehavior = false;
			this.listViewCE.View = System.Windows.Forms.View.Details;
			this.listViewCE.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
			this.listViewCE.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_BeforeLabelEdit);
			this.listViewCE.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listViewCE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			this.listViewCE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
			this.listViewCE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_CopyToPC,
            this.toolStripMenuItem_EditCE,
            this.toolStripMenuItem_DeleteCE,
            this.toolStripMenuItem_BackupCE});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(153, 114);
			// 
			// toolStripMenuItem_CopyToPC
			// 
			this.toolStripMenuItem_CopyToPC.Name = "toolStripMenuItem_CopyToPC";
			this.toolStripMenuItem_CopyToPC.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem_CopyToPC.Text = "パソコンへ送る";
			this.toolStripMenuItem_CopyToPC.Visible = false;
			this.toolStripMenuItem_CopyToPC.Click += new System.EventHandler(this.toolStripMenuItem_Copy_Click);
			// 
			// toolStripMenuItem_EditCE
			// 
			this.toolStripMenuItem_EditCE.Name = "toolStripMenuItem_EditCE";
			this.toolStripMenuItem_EditCE.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem_EditCE.Text = "編集";
			this.toolStripMenuItem_EditCE.Click += new System.EventHandler(this.toolStripMenuItem_Edit_Click);
			// 
			// toolStripMenuItem_DeleteCE
			// 
			this.toolStripMenuItem_DeleteCE.Name = "toolStripMenuItem_DeleteCE";
			this.toolStripMenuItem_DeleteCE.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem_DeleteCE.Text = "削除";
			this.toolStripMenuItem_DeleteCE.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
			// 
			// toolStripMenuItem_BackupCE
			// 
			this.toolStripMenuItem_BackupCE.Name = "toolStripMenuItem_BackupCE";
			this.toolStripMenuItem_BackupCE.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem_BackupCE.Text = "バックアップ";
			this.toolStripMenuItem_BackupCE.Click += new System.EventHandler(this.toolStripMenuItem_Backup_Click);
			// 
			// BaseRemoteJobFormCE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(429, 575);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.label_CESize);
			this.Controls.Add(this.label_Path);
			this.Controls.Add(this.progressBar_CESize);
			this.Controls.Add(this.listViewCE);
			this.Controls.Add(this.button_Folder);
			this.Name = "BaseRemoteJobFormCE";
			this.Text = "";
			this.Load += new System.EventHandler(this.form_Load);
			this.Controls.SetChildIndex(this.button_Folder, 0);
			this.Controls.SetChildIndex(this.listViewCE, 0);
			this.Controls.SetChildIndex(this.progressBar_CESize, 0);
			this.Controls.SetChildIndex(this.label_Path, 0);
			this.Controls.SetChildIndex(this.label_CESize, 0);
			this.Controls.SetChildIndex(this.pictureBox, 0);
			this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
