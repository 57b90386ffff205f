/*
 * Guards job-dependent commands, and creates or opens job files. The Check methods first test for
 * an open database connection. They then test either that the job file exists or that a road with
 * a nonzero HorizontalID is set, and show one warning for the first test that fails. CreateJob
 * builds a new SQL Compact database, writes its JobType row, closes it and passes the path to
 * OpenJob. OpenJob closes the old job, opens the new one and then rebuilds, in this order, the
 * data center state, the registry paths, the log and the coordinate list.
 */
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測量ジョブの選択の確認と、ジョブ管理画面の呼び出し
	/// ジョブが選択されていない(または路線がない)処理は、警告を一度表示して断る。
	/// </summary>
	public class JobManagerTool
	{
		/// <summary>ジョブファイルの拡張子</summary>
		internal const string JobExtension = ".moj";

		private readonly DataCenter m_DataCenter;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public JobManagerTool(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
		}

		#region 確認
		/// <summary>
		/// ジョブが選択されているか(メッセージは出さない)
		/// </summary>
		public bool IsSelected_JobInfo()
		{
			// An open database connection alone marks a job as selected; the registry path is not
			// consulted.
			return m_DataCenter.DBConnection != null;
		}

		/// <summary>
		/// ジョブが選択されているか(なければ警告する)
		/// </summary>
		public bool CheckSelected_JobInfo()
		{
			if (IsSelected_JobInfo())
			{
				return true;
			}
			MesBox.Show(Resources.CommonMessage_NotOpenJob, MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// ジョブが選択され、そのファイルがあるか(なければ警告する)
		/// </summary>
		public bool CheckSelected_JobInfoEx()
		{
			if (!CheckSelected_JobInfo())
			{
				return false;
			}
			// The file is checked by the path stored in the registry, not through the connection.
			if (File.Exists(JobInfoPrmIO.JobFullPath))
			{
				return true;
			}
			MesBox.Show(Resources.CommonMessage_FileNotFound, MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// ジョブが選択され、路線が読み込まれているか(なければ警告する)
		/// </summary>
		public bool CheckSelected_JobRoad()
		{
			if (!CheckSelected_JobInfo())
			{
				return false;
			}
			// Relies on Horizontal being set whenever a connection is open, as OpenJob does. ID 0
			// means no road is selected yet.
			if (m_DataCenter.Horizontal.HorizontalID != 0)
			{
				return true;
			}
			MesBox.Show(Resources.MessageNotSelectRoad, MessageBoxIcon.Warning);
			return false;
		}
		#endregion

		#region ジョブ管理画面
		/// <summary>
		/// ジョブ管理画面を開く(ジョブの新規作成、既存ジョブの選択)
		/// </summary>
		/// <param name="selectJob">既存のジョブを一覧から選べる(false は新規作成のみ)</param>
		/// <param name="showJobInfo">ジョブを選択した後にジョブ情報を表示する</param>
		/// <returns>ジョブを選択すれば OK</returns>
		public DialogResult JobManager(bool selectJob, bool showJobInfo)
		{
			DialogResult result;
			using (JobManagerForm form = new JobManagerForm(this, selectJob))
			{
				result = form.ShowDialog();
			}
			// The form is disposed before the info dialog appears, and the job info is shown only
			// on OK.
			if (result == DialogResult.OK && showJobInfo)
			{
				ShowJobInfo();
			}
			return result;
		}

		/// <summary>
		/// ジョブの新規作成画面を開く
		/// </summary>
		/// <param name="showJobInfo">ジョブを作成した後にジョブ情報を表示する</param>
		/// <returns>ジョブを作成すれば OK</returns>
		public DialogResult JobManagerNew(bool showJobInfo)
		{
			// Passing false offers only the creation of a new job.
			return JobManager(false, showJobInfo);
		}

		/// <summary>
		/// カレントジョブの情報を表示する
		/// </summary>
		internal void ShowJobInfo()
		{
			using (JobInfoForm form = new JobInfoForm(m_DataCenter))
			{
				form.ShowDialog();
			}
		}
		#endregion

		#region ジョブの作成と選択
		/// <summary>
		/// ジョブフォルダにジョブを新規作成し、カレントジョブにする
		/// </summary>
		/// <param name="jobName">ジョブ名</param>
		/// <returns>作成すれば true(同名のジョブがある、空き容量がない場合は警告して false)</returns>
		internal bool CreateJob(string jobName)
		{
			string folder = JobInfoPrmIO.JobPath;
			string path = Path.Combine(folder, jobName + JobExtension);
			// Checked before any folder or file is created, so a duplicate name leaves the disk
			// untouched.
			if (File.Exists(path))
			{
				MesBox.Show(Resources.MessageAlreadyExistSameName, MessageBoxIcon.Warning);
				return false;
			}
			Directory.CreateDirectory(folder);
			// The global:: qualifier is needed because this class's JobManager method hides the
			// static class of the same name.
			if (!global::ObveDex.Mobile.App.JobManager.CheckDiskFreeSpace(folder))
			{
				return false;
			}
			DBConnection connection = new DBConnection();
			connection.Create(path, DBConnection.DataBaseType.SqlCompact);
			// 事務所で作るジョブは道路のジョブ
			TblJobInfo info = new TblJobInfo();
			// Only the JobType row is written, so JobInfo reads every other term of a new job as
			// 0.
			info.Term = "JobType";
			info.IntData = (int)JobType.Norma;
			info.AddToDB(connection);
			// The new database is closed here and reopened by OpenJob as the current job.
			connection.Close();
			OpenJob(path);
			return true;
		}

		/// <summary>
		/// ジョブファイルを開いてカレントジョブにする(前のジョブは閉じる)。
		/// 座標ワークリストと道路CADを作り直す(地図とタイトルが更新される)
		/// </summary>
		/// <param name="path">ジョブファイルのパス</param>
		internal void OpenJob(string path)
		{
			// The old job's log and database are closed first so that the data center never holds
			// two connections.
			global::ObveDex.Mobile.App.JobManager.Close(m_DataCenter);
			DBConnection connection = new DBConnection();
			connection.Open(path, DBConnection.DataBaseType.SqlCompact);
			m_DataCenter.DBConnection = connection;
			m_DataCenter.JobInfo = new JobInfo(connection);
			// The empty DbHorizontal with ID 0 makes InitialCoordinate skip the road lists and
			// makes CheckSelected_JobRoad report that no road is selected.
			m_DataCenter.Horizontal = new DbHorizontal();	// 路線は未選択(ID 0)
			JobInfoPrmIO.JobFullPath = path;
			// The job folder follows the opened file, so the next CreateJob uses the same folder.
			JobInfoPrmIO.JobPath = Path.GetDirectoryName(path);
			// The log path is derived from JobFullPath, so JobFullPath must be set above first.
			m_DataCenter.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
			// Must come after the connection and Horizontal are assigned, because
			// InitialCoordinate reads both.
			m_DataCenter.CoordinateControlList.InitialCoordinate(m_DataCenter, true);
			RoadManager.SetupRoadData(m_DataCenter);
		}
		#endregion
	}
}
