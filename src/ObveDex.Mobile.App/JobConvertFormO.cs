/*
 * Lists .moj job files from a folder on the PC and converts each selected one into a .db file in
 * the same folder, showing a progress dialog for each. On load, the list is filled and sorted, and
 * the current job is scrolled into view. The folder button refills the list for a newly chosen
 * folder. Each conversion reads a temporary copy of the source, saved under one fixed name, and
 * that copy is deleted after each file. Rename, delete and backup commands go to base-class
 * modules that act on the list selection with TypeExt. Most handlers catch exceptions and show
 * them in a message box.
 */
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.DataOperation;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
	public class JobConvertFormO : BaseRemoteJobFormCE
	{
		private RemoteData m_data;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Every conversion reuses this one name in the chosen folder, so only one temporary copy
		/// exists at a time, and each copy overwrites the last.
		/// </summary>
		private readonly string _tempFile = "_tempFile.moj";

		/// <summary>
		/// Multi-select is turned on so that one Convert click can process several jobs.
		/// </summary>
		public JobConvertFormO(RemoteData data)
		{
			InitializeComponent();
			toolStripMenuItem_CopyToPC.Visible = true;
			listViewPC.MultiSelect = true;
			this.DataCenter = data.DataCenter;
			m_data = data;
		}

		private void form_Load(object sender, EventArgs e)
		{
			try
			{
				AddColumn(listViewPC);
				AddList(TypeInit.PC, TypeExt, listViewPC);
				label_PathPC.Text = FullPathPC;
				button_FolderPC.Image = Properties.Resources.FolderVga.ToBitmap();
				// Sorts on column index 1, in ascending order.
				listViewPC.SetListViewItemSorter_StringDate(1, System.Windows.Forms.SortOrder.Ascending);
				SelectCurrentJob();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// The current job is only scrolled into view when its recorded full path is this folder
		/// plus the name plus ".moj". Both sides are upper-cased, so case does not matter: folder
		/// C:\Jobs and name A give C:\JOBS\A.MOJ. An empty job name returns at once.
		/// </summary>
		private void SelectCurrentJob()
		{
			if (JobInfoPrmIO.JobName.Length == 0)
			{
				return;
			}
			var mojFile = Path.Combine(FullPathPC, JobInfoPrmIO.JobName) + ".moj";
			mojFile = mojFile.ToUpper();
			if (JobInfoPrmIO.JobFullPath.ToUpper() == mojFile )
			{
				for (int i = 0; i < listViewPC.Items.Count; i++)
				{
					if (listViewPC.Items[i].Text == JobInfoPrmIO.JobName)
					{
						listViewPC.ScrollToSelectedItems( i);
						listViewPC.Select();
						return;
					}
				}
			}

		}

		private void form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		private void form_Keyup(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void button_FolderPC_Click(object sender, EventArgs e)
		{
			try
			{
				if (FolderSelectPC())
				{
					label_PathPC.Text = FullPathPC;
					AddList(TypeInit.PC, TypeExt, listViewPC);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Returns without doing anything if nothing is selected, if the folder is empty, or if the
		/// first selected name is empty.
		/// </summary>
		private void button_Convert_Click(object sender, EventArgs e)
		{
			if (null == listViewPC ||
				listViewPC.SelectedItems.Count == 0)
				return;
			if (string.IsNullOrEmpty(this.FullPathPC) ||
				string.IsNullOrEmpty(listViewPC.SelectedItems[0].Text))
				return;
			List<string> inputList = new List<string> { };
			for(int i = 0; i < listViewPC.SelectedItems.Count; ++i)
			{
				// The source X.moj and its result X.db share the folder, and the source is only
				// read through the temporary copy.
				string srcFile = Path.Combine(this.FullPathPC, listViewPC.SelectedItems[i].Text + ".moj");
				string tempFile = Path.Combine(this.FullPathPC, _tempFile);
				string destFile = Path.Combine(this.FullPathPC, listViewPC.SelectedItems[i].Text + ".db");
				// If X.db already exists, Yes deletes it. Any other answer picks a numbered name
				// instead.
				if (File.Exists(destFile))
				{
					var mes = string.Format(Properties.Resources.MessageOverWrite, destFile);
					if (DialogResult.Yes != MesBox.Show(mes, MessageBoxIcon.Question))
					{
						int n = 1;
						destFile = Path.Combine(this.FullPathPC, listViewPC.SelectedItems[i].Text + "_" + n + ".db");
						while (File.Exists(destFile))
						{
							// The post-increment means X_1 is checked a second time before X_2. If
							// X_1.db and X_2.db both exist, the chosen name is X_3.db.
							destFile = Path.Combine(this.FullPathPC, listViewPC.SelectedItems[i].Text + "_" + n++ + ".db");
						}
					}
					else
					{
						File.Delete(destFile);
					}
				}
				try
				{
					// The copy overwrites any leftover temporary file, so the converter never
					// opens the original .moj.
					File.Copy(srcFile, tempFile, true);
					using (var frm = new JobConvertProgressForm(tempFile, destFile))
					{
						frm.StartPosition = FormStartPosition.CenterParent;
						// A result other than OK removes any partial output and shows the dialog's
						// error text if there is any. The break then stops the remaining
						// selections, but files already converted stay in inputList.
						if (DialogResult.OK != frm.ShowDialog())
						{
							if (File.Exists(destFile))
							{
								File.Delete(destFile);
							}
							if (!string.IsNullOrEmpty(frm.ErrorMessage))
							{
								MesBox.Show(frm.ErrorMessage, MessageBoxIcon.Warning);
							}
							break;
						}
						inputList.Add(destFile);
					}
				}
				catch (Exception ex)
				{
					// An exception only skips this file. The loop goes on to the next selected
					// item.
					ExceptionMessage.Show(ex);
				}
				finally
				{
					// Runs on exceptions and also on the break above, so no temporary copy is left
					// behind.
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}
				}
			}
			// The message names the file when only one succeeded, or the multiple-files text
			// otherwise. Explorer then opens with the first converted file selected.
			if (inputList.Count > 0)
			{
				var destFiles = inputList.Count > 1 ? Properties.Resources.MultipleFiles : Path.GetFileName(inputList[0]);
				destFiles = string.Format(Properties.Resources.MessageJobConvertConfirm, destFiles);
				MesBox.Show(destFiles, MessageBoxIcon.Information);
				Process.Start("EXPLORER.EXE", "/select," + inputList[0]);
			}
		}

		/// <summary>
		/// Selects every device-side item so that all of them are backed up. The backup folder is
		/// named from the current time using ConstTimeFormat_ToReal and is created if it is
		/// missing.
		/// </summary>
		private void button_Backup_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem li in listViewCE.Items)
				{
					li.Selected = true;
				}
				listViewCE.Select();
				PathBackup = DateTime.Now.ToString(ConstTimeFormat_ToReal);
				if (!Directory.Exists(FullPathBackup))
				{
					Directory.CreateDirectory(FullPathBackup);
				}

				BackupRestoreModule(TypeInit.BackupCEtoPC, TypeExt, listViewCE, null);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				GetSelectedIndexType();
				AddList(TypeInit.PC, TypeExt, listViewPC);
				// The device-side list is refilled only when the connection state is Close.
				if (ConnectionState.Close == remoteControl.ConnectionState)
				{
					AddList(TypeInit.CE, TypeExt, listViewCE);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Sets MOJ whatever the combo box selection is.
		/// </summary>
		private void GetSelectedIndexType()
		{
			TypeExt = BaseRemoteJobForm._TypeExt.MOJ;
		}

		private void toolStripMenuItem_Edit_Click(object sender, EventArgs e)
		{
			try
			{
				// Throws when nothing is selected. The exception is caught below and shown in a
				// message box.
				listViewPC.SelectedItems[0].BeginEdit();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
		{
			try
			{
				if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_DeleteJobFile, MessageBoxIcon.Question))
				{
					DeleteModule(TypeInit.PC, TypeExt, listViewPC);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void toolStripMenuItem_BackupPC_Click(object sender, EventArgs e)
		{
			try
			{
				BackupRestoreModule(TypeInit.BackupPCtoPC, TypeExt, listViewPC, null);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			try
			{
				Edit_BeforeLabelEdit(listViewPC, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			try
			{
				if (Edit_AfterLabelEdit(sender, e))
				{
					// If the base rename fails, cancelling the edit puts the old label back.
					if (false == EditModule(TypeInit.PC, TypeExt, listViewPC, e.Label))
					{
						e.CancelEdit = true;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void listView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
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

		private void listView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every item in the PC list.
				if (e.KeyCode == System.Windows.Forms.Keys.A && e.Control)
				{
					foreach (ListViewItem item in listViewPC.Items)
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

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				bool enaBle = (listViewPC.SelectedItems.Count > 1) ? false : true;			//多重選択は編集できない
				toolStripMenuItem_EditPC.Enabled = enaBle;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void listView_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// The context menu is set again on every mouse down in the list.
				RemoteData.SetContextMenu(listViewPC, contextMenuStripPC);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnToolStripMenuItemCopy()
		{
			try
			{
				base.OnToolStripMenuItemCopy();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnToolStripMenuItemBackup()
		{
			try
			{
				base.OnToolStripMenuItemBackup();
				// Runs a device-to-PC backup of listViewCE right after the base backup handler.
				BackupRestoreModule(TypeInit.BackupCEtoPC, TypeExt, listViewCE, null);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnSetControlEnabled(RemoteControl.ConnectionEventType input)
		{
			try
			{
				base.OnSetControlEnabled(input);
				// The send-to-device item is enabled only while the connection is up.
				bool isEnabled = (input == RemoteControl.ConnectionEventType.Connected) ? true : false;
				toolStripMenuItem_ToCE.Enabled = isEnabled;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox_PC = new System.Windows.Forms.PictureBox();
			this.listViewPC = new ObveDex.Mobile.App.BaseListView(this.components);
			this.contextMenuStripPC = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_ToCE = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_EditPC = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_DelPC = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_BackupPC = new System.Windows.Forms.ToolStripMenuItem();
			this.label_PathPC = new System.Windows.Forms.Label();
			this.button_FolderPC = new System.Windows.Forms.Button();
			this.button_Convert = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_PC)).BeginInit();
			this.contextMenuStripPC.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Location = new System.Drawing.Point(472, 6);
			this.pictureBox.Visible = false;
			// 
			// label_Path
			// 
			this.label_Path.Location = new System.Drawing.Point(470, 56);
			this.label_Path.Text = "\\My Documents\\LANDRiV";
			this.label_Path.Visible = false;
			// 
			// button_Folder
			// 
			this.button_Folder.Image = global::ObveDex.Mobile.App.Properties.Resources.Folder;
			this.button_Folder.Location = new System.Drawing.Point(824, 43);
			this.button_Folder.Size = new System.Drawing.Size(32, 32);
			this.button_Folder.Visible = false;
			// 
			// label_CESize
			// 
			this.label_CESize.Location = new System.Drawing.Point(472, 544);
			this.label_CESize.Text = "";
			// 
			// progressBar_CESize
			// 
			this.progressBar_CESize.Location = new System.Drawing.Point(474, 518);
			this.progressBar_CESize.Visible = false;
			// 
			// listViewCE
			// 
			this.listViewCE.Location = new System.Drawing.Point(472, 94);
			this.listViewCE.Visible = false;
			// 
			// panel_ButtonOK
			// 
			this.panel_ButtonOK.Location = new System.Drawing.Point(682, 535);
			// 
			// pictureBox_PC
			// 
			this.pictureBox_PC.Image = global::ObveDex.Mobile.App.Properties.Resources.Computer;
			this.pictureBox_PC.Location = new System.Drawing.Point(12, 6);
			this.pictureBox_PC.Name = "pictureBox_PC";
			this.pictureBox_PC.Size = new System.Drawing.Size(48, 48);
			this.pictureBox_PC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_PC.TabIndex = 45;
			this.pictureBox_PC.TabStop = false;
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
			this.contextMenuStripPC.Size = new System.Drawing.Size(149, 92);
			// 
			// toolStripMenuItem_ToCE
			// 
			this.toolStripMenuItem_ToCE.Name = "toolStripMenuItem_ToCE";
			this.toolStripMenuItem_ToCE.Size = new System.Drawing.Size(148, 22);
			this.toolStripMenuItem_ToCE.Text = "器械へ送る";
			this.toolStripMenuItem_ToCE.Visible = false;
			// 
			// toolStripMenuItem_EditPC
			// 
			this.toolStripMenuItem_EditPC.Name = "toolStripMenuItem_EditPC";
			this.toolStripMenuItem_EditPC.Size = new System.Drawing.Size(148, 22);
			this.toolStripMenuItem_EditPC.Text = "編集";
			this.toolStripMenuItem_EditPC.Click += new System.EventHandler(this.toolStripMenuItem_Edit_Click);
			// 
			// toolStripMenuItem_DelPC
			// 
			this.toolStripMenuItem_DelPC.Name = "toolStripMenuItem_DelPC";
			this.toolStripMenuItem_DelPC.Size = new System.Drawing.Size(148, 22);
			this.toolStripMenuItem_DelPC.Text = "削除";
			this.toolStripMenuItem_DelPC.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
			// 
			// toolStripMenuItem_BackupPC
			// 
			this.toolStripMenuItem_BackupPC.Name = "toolStripMenuItem_BackupPC";
			this.toolStripMenuItem_BackupPC.Size = new System.Drawing.Size(148, 22);
			this.toolStripMenuItem_BackupPC.Text = "バックアップ";
			this.toolStripMenuItem_BackupPC.Visible = false;
			this.toolStripMenuItem_BackupPC.Click += new System.EventHandler(this.toolStripMenuItem_BackupPC_Click);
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
			// button_Convert
			// 
			this.button_Convert.Location = new System.Drawing.Point(335, 520);
			this.button_Convert.Name = "button_Convert";
			this.button_Convert.Size = new System.Drawing.Size(76, 26);
			this.button_Convert.TabIndex = 47;
			this.button_Convert.Text = "変換";
			this.button_Convert.UseVisualStyleBackColor = true;
			this.button_Convert.Click += new System.EventHandler(this.button_Convert_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 520);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(311, 32);
			this.label1.TabIndex = 48;
			this.label1.Text = "LANDRiV Pro用に現場を変換します。";
			// 
			// JobConvertFormO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(426, 571);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_Convert);
			this.Controls.Add(this.pictureBox_PC);
			this.Controls.Add(this.listViewPC);
			this.Controls.Add(this.label_PathPC);
			this.Controls.Add(this.button_FolderPC);
			this.HelpContents = "tscomm";
			this.Name = "JobConvertFormO";
			this.Text = "現場変換 for LANDRiV Pro";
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
			this.Controls.SetChildIndex(this.listViewPC, 0);
			this.Controls.SetChildIndex(this.pictureBox_PC, 0);
			this.Controls.SetChildIndex(this.button_Convert, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_PC)).EndInit();
			this.contextMenuStripPC.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These are the PC-side controls. The device-side list, path label, folder button and size
		/// bar come from the base form, and InitializeComponent moves them or hides them.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox_PC;
		private ObveDex.Mobile.App.BaseListView listViewPC;
		private System.Windows.Forms.Label label_PathPC;
		private System.Windows.Forms.Button button_FolderPC;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPC;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ToCE;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditPC;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DelPC;
		private System.Windows.Forms.Button button_Convert;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BackupPC;
		private System.Windows.Forms.Label label1;
	}
}
