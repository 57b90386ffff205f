/*
 * Restores files from date-named backup folders on the PC. The tree lists each backup type with
 * its date folders, and each date node's Tag holds the type and folder name. SelectBackup copies
 * those into the base class's PathBackupType and PathBackup before any action reads
 * FullPathBackup. Files picked in the list are restored to the instrument, when connected, or to
 * the PC job folder, and a whole backup folder can be deleted.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// バックアップからの復元
    /// 左のツリーに日付ごとのバックアップ(器械から／パソコンから)、右にその中のファイルを表示し、
    /// 選んだファイルを器械またはパソコンのジョブフォルダへ戻す。
    /// </summary>
    internal sealed class RemoteJobRestoreForm : BaseRemoteJobForm
    {
        #region メンバー

        private RemoteData m_data;

        #endregion

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteJobRestoreForm(RemoteData data)
        {
            // The designer controls must exist before the list settings below are applied.
            InitializeComponent();

            // Several files can be selected for one restore.
            this.listView.MultiSelect = true;
            this.DataCenter = data.DataCenter;
            this.m_data = data;
        }

        /// <summary>
        /// ロード (バックアップフォルダの一覧を作る)
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            try
            {
                this.AddColumn(this.listView);
                this.SetTree();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ツリー作成: ルート／バックアップ種別／日付フォルダ
        /// </summary>
        private void SetTree()
        {
            this.treeView.Nodes.Clear();
            this.listView.Items.Clear();

            TreeNode root = this.treeView.Nodes.Add(Resources.TreeView_BackupRoot);
            // The instrument backups are listed first, then the PC backups.
            foreach (string type in new string[] { this.ConstPathBackupCE, this.ConstPathBackupPC })
            {
                // The type is set and the folder name cleared before FullPathBackup is read, so
                // each pass reads the folder for that type; the last pass leaves the properties
                // set to the PC type.
                this.PathBackupType = type;
                this.PathBackup = string.Empty;

                TreeNode typeNode = root.Nodes.Add(type);
                DirectoryInfo directory = new DirectoryInfo(this.FullPathBackup);
                // A missing folder still gets its type node, but with no children.
                if (!directory.Exists)
                {
                    continue;
                }

                foreach (DirectoryInfo info in directory.GetDirectories())
                {
                    // 表示は見やすい日時、Tag に種別とフォルダ名
                    TreeNode node = typeNode.Nodes.Add(this.ToString_View(info.Name));
                    // Only date nodes get a Tag, which lets SelectBackup tell them apart from the
                    // root and type nodes.
                    node.Tag = new string[] { type, info.Name };
                }
            }
            root.ExpandAll();
        }

        /// <summary>
        /// 選択中のバックアップ (日付フォルダが選ばれていなければ false)
        /// </summary>
        private bool SelectBackup()
        {
            // The root and type nodes have no Tag, so choosing them or nothing returns false and
            // leaves the paths as they were.
            string[] tag = (this.treeView.SelectedNode != null) ? this.treeView.SelectedNode.Tag as string[] : null;
            if (tag == null)
            {
                return false;
            }
            this.PathBackupType = tag[0];
            this.PathBackup = tag[1];
            return true;
        }

        #endregion

        #region イベント

        /// <summary>
        /// バックアップ選択: 中のファイルを表示する
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (this.SelectBackup())
                {
                    // Fills the list with the files of the chosen backup folder.
                    this.AddList(TypeInit.BackupCEtoPC, this.TypeExt, this.listView);
                }
                else
                {
                    this.listView.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 器械へ戻す
        /// </summary>
        private void button_ToCE_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs both a date folder and at least one selected file; otherwise nothing
                // happens.
                if (!this.SelectBackup() || !this.CheckSelected(this.listView)) return;

                // Called only before restoring to the instrument, not before restoring to the PC.
                this.m_data.NivoSuspendCheck();
                this.BackupRestoreModule(TypeInit.RestorePCtoCE, this.TypeExt, this.listView, null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// パソコンへ戻す
        /// </summary>
        private void button_ToPC_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.SelectBackup() || !this.CheckSelected(this.listView)) return;

                this.BackupRestoreModule(TypeInit.RestorePCtoPC, this.TypeExt, this.listView, null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// バックアップ(日付フォルダ)の削除
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectBackup also sets the path that FullPathBackup then points to, so it must
                // come before the delete.
                if (!this.SelectBackup()) return;

                if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteBackupData, MessageBoxIcon.Question))
                {
                    // Deletes the date folder and everything in it, then rebuilds the tree, which
                    // also clears the file list.
                    Directory.Delete(this.FullPathBackup, true);
                    this.SetTree();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ESC で閉じる
        /// </summary>
        private void form_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape closes the form whichever control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 器械へ戻すのは接続中のみ
        /// </summary>
        protected override void OnSetControlEnabled(RemoteControl.ConnectionEventType value)
        {
            try
            {
                base.OnSetControlEnabled(value);
                // Enabled only for Connected; any other state, Available included, disables
                // restoring to the instrument.
                this.button_ToCE.Enabled = (value == RemoteControl.ConnectionEventType.Connected);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Owns the list view created in InitializeComponent and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView;
        private BaseListView listView;
        private System.Windows.Forms.Button button_ToCE;
        private System.Windows.Forms.Button button_ToPC;
        private System.Windows.Forms.Button button_Delete;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container and the list view it holds when the form is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, list and three buttons and wires their events. It also subscribes
        /// form_Load and form_KeyUp, and brings the base class's OK button panel to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView = new System.Windows.Forms.TreeView();
            this.listView = new BaseListView(this.components);
            this.button_ToCE = new System.Windows.Forms.Button();
            this.button_ToPC = new System.Windows.Forms.Button();
            this.button_Delete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(12, 12);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(260, 460);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(282, 12);
            this.listView.MaxSelect = 0;
            this.listView.Name = "listView";
            this.listView.SelectMode = false;
            this.listView.Size = new System.Drawing.Size(400, 460);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // button_ToCE
            // 
            this.button_ToCE.Location = new System.Drawing.Point(282, 480);
            this.button_ToCE.Name = "button_ToCE";
            this.button_ToCE.Size = new System.Drawing.Size(120, 26);
            this.button_ToCE.TabIndex = 2;
            this.button_ToCE.Text = "器械へ戻す";
            this.button_ToCE.UseVisualStyleBackColor = true;
            this.button_ToCE.Click += new System.EventHandler(this.button_ToCE_Click);
            // 
            // button_ToPC
            // 
            this.button_ToPC.Location = new System.Drawing.Point(412, 480);
            this.button_ToPC.Name = "button_ToPC";
            this.button_ToPC.Size = new System.Drawing.Size(120, 26);
            this.button_ToPC.TabIndex = 3;
            this.button_ToPC.Text = "パソコンへ戻す";
            this.button_ToPC.UseVisualStyleBackColor = true;
            this.button_ToPC.Click += new System.EventHandler(this.button_ToPC_Click);
            // 
            // button_Delete
            // 
            this.button_Delete.Location = new System.Drawing.Point(12, 480);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(100, 26);
            this.button_Delete.TabIndex = 4;
            this.button_Delete.Text = "削除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // RemoteJobRestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(694, 550);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.button_ToCE);
            this.Controls.Add(this.button_ToPC);
            this.Controls.Add(this.button_Delete);
            this.HelpContents = "tscomm_restore";
            this.KeyPreview = true;
            this.Name = "RemoteJobRestoreForm";
            this.Text = "リストア";
            this.Load += new System.EventHandler(this.form_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.form_KeyUp);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
