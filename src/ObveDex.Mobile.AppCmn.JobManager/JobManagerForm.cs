/*
 * Lists the job files in the current job folder with the current job preselected, and opens the
 * chosen one through the tool passed in or creates a job from a typed name. When the form is built
 * with selectJob false, the folder bar, list, New and Info buttons are hidden, and OK takes the
 * same create path as the New button. The folder button changes JobInfoPrmIO.JobPath and rebuilds
 * the list from it. Each handler catches its exceptions and shows them instead of letting them
 * propagate.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.JobManager
{
	/// <summary>
	/// ジョブ管理画面
	/// ジョブフォルダのジョブ(.moj)を一覧し、選んだジョブを開く(OK)。ジョブ名を入れて新規作成する。
	/// カレントジョブの情報(JobInfoForm)を表示する。新規作成のみのときは一覧を出さない。
	/// </summary>
	internal sealed class JobManagerForm : BaseForm
	{
		private readonly JobManagerTool m_Tool;
		private readonly bool m_SelectJob;

		internal Label label_Folder;
		internal Button button_Folder;
		internal BaseListView listView_Job;
		internal TextBox textBox_NewJob;
		internal Button button_New;
		internal Button button_Info;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="tool">ジョブの作成と選択を行うツール</param>
		/// <param name="selectJob">既存のジョブを一覧から選べる(false は新規作成のみ)</param>
		public JobManagerForm(JobManagerTool tool, bool selectJob)
		{
			m_Tool = tool;
			m_SelectJob = selectJob;
			// m_SelectJob must be assigned before this call, because the layout reads it to set
			// which controls are visible.
			InitializeComponent();
			// Runs even when the list is hidden, so the folder label and list are always filled
			// from JobInfoPrmIO.JobPath.
			ListJobs();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = Resources.TitleJobManager;
			this.HelpContents = "job";
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.StartPosition = FormStartPosition.CenterParent;

			// ジョブフォルダ
			Panel panel_Folder = new Panel();
			panel_Folder.Dock = DockStyle.Top;
			panel_Folder.Height = 30;
			panel_Folder.Visible = m_SelectJob;
			this.button_Folder = new Button();
			this.button_Folder.Text = "...";
			this.button_Folder.Dock = DockStyle.Right;
			this.button_Folder.Width = 40;
			this.button_Folder.Click += new EventHandler(this.button_Folder_Click);
			this.label_Folder = new Label();
			this.label_Folder.Dock = DockStyle.Fill;
			this.label_Folder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label_Folder.AutoEllipsis = true;
			panel_Folder.Controls.Add(this.label_Folder);
			panel_Folder.Controls.Add(this.button_Folder);

			// ジョブ一覧
			this.listView_Job = new BaseListView();
			this.listView_Job.Dock = DockStyle.Fill;
			this.listView_Job.View = View.Details;
			this.listView_Job.FullRowSelect = true;
			this.listView_Job.MultiSelect = false;
			this.listView_Job.HideSelection = false;
			this.listView_Job.Visible = m_SelectJob;
			this.listView_Job.AddColumns(Resources.JobInfo_JobName, 260);
			this.listView_Job.AddColumns(Resources.ListView_Date, 160);
			this.listView_Job.DoubleClick += new EventHandler(this.form_ButtonOK_Click);

			// 新規作成とジョブ情報
			Panel panel_New = new Panel();
			panel_New.Dock = DockStyle.Bottom;
			panel_New.Height = 32;
			Label label_NewJob = new Label();
			label_NewJob.Text = Resources.JobInfo_JobName;
			label_NewJob.Dock = DockStyle.Left;
			label_NewJob.Width = 80;
			label_NewJob.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.textBox_NewJob = new TextBox();
			this.textBox_NewJob.Dock = DockStyle.Fill;
			this.button_New = new Button();
			this.button_New.Text = Resources.CommonMenuItem_New;
			this.button_New.Dock = DockStyle.Right;
			this.button_New.Width = 80;
			this.button_New.Visible = m_SelectJob;
			this.button_New.Click += new EventHandler(this.button_New_Click);
			this.button_Info = new Button();
			this.button_Info.Text = Resources.JobInfo;
			this.button_Info.Dock = DockStyle.Right;
			this.button_Info.Width = 120;
			this.button_Info.Visible = m_SelectJob;
			this.button_Info.Click += new EventHandler(this.button_Info_Click);
			panel_New.Controls.Add(this.textBox_NewJob);
			panel_New.Controls.Add(label_NewJob);
			panel_New.Controls.Add(this.button_New);
			panel_New.Controls.Add(this.button_Info);

			this.Controls.Add(panel_New);
			this.Controls.Add(panel_Folder);
			this.Controls.Add(this.listView_Job);
			this.listView_Job.BringToFront();
			this.panel_ButtonOK.SendToBack();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ジョブフォルダのジョブを一覧する(カレントジョブを選択状態にする)
		/// </summary>
		private void ListJobs()
		{
			string folder = JobInfoPrmIO.JobPath;
			this.label_Folder.Text = folder;
			this.listView_Job.Items.Clear();
			// A missing folder leaves the list empty, with the path still shown in the label,
			// instead of letting GetFiles throw.
			if (!Directory.Exists(folder))
			{
				return;
			}
			string[] files = Directory.GetFiles(folder, "*" + JobManagerTool.JobExtension);
			// Every file is in the same folder, so sorting full paths ignoring case orders the
			// list by file name.
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
			{
				ListViewItem item = new ListViewItem(new string[] { Path.GetFileNameWithoutExtension(file), File.GetLastWriteTime(file).ToString("g") });
				// The full path kept in Tag is what OK passes to OpenJob.
				item.Tag = file;
				// The current job is highlighted by comparing full paths with case ignored.
				item.Selected = string.Equals(file, JobInfoPrmIO.JobFullPath, StringComparison.OrdinalIgnoreCase);
				this.listView_Job.Items.Add(item);
			}
		}

		/// <summary>
		/// OK:選んだジョブを開く(新規作成のみのときは新規作成)
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// In create-only mode the list is hidden, so OK and a double-click both create a
				// job from the text box.
				if (!m_SelectJob)
				{
					button_New_Click(sender, e);
					return;
				}
				if (this.listView_Job.SelectedItems.Count == 0)
				{
					MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
					return;
				}
				m_Tool.OpenJob((string)this.listView_Job.SelectedItems[0].Tag);
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 新規作成:入力したジョブ名でジョブを作り、カレントジョブにする
		/// </summary>
		private void button_New_Click(object sender, EventArgs e)
		{
			try
			{
				// Trimming makes a name of only spaces count as empty.
				string jobName = this.textBox_NewJob.Text.Trim();
				if (jobName.Length == 0)
				{
					MesBox.Show(Resources.MessageUninputItemExists, MessageBoxIcon.Warning);
					this.textBox_NewJob.Focus();
					return;
				}
				// The form closes only when CreateJob returns true; otherwise it stays open with
				// the typed name kept.
				if (m_Tool.CreateJob(jobName))
				{
					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ジョブ情報:カレントジョブの情報を表示する
		/// </summary>
		private void button_Info_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_Tool.CheckSelected_JobInfo())
				{
					m_Tool.ShowJobInfo();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ジョブフォルダを選ぶ
		/// </summary>
		private void button_Folder_Click(object sender, EventArgs e)
		{
			try
			{
				using (FolderBrowserDialog dialog = new FolderBrowserDialog())
				{
					dialog.SelectedPath = JobInfoPrmIO.JobPath;
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						// The new path is stored first because ListJobs reads it back from
						// JobInfoPrmIO.JobPath; cancelling leaves the folder and list unchanged.
						JobInfoPrmIO.JobPath = dialog.SelectedPath;
						ListJobs();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
