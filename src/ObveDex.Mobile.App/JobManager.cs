/*
 * Ends the current job and checks free disk space before saving. Close shuts the log writer and
 * the database and resets the road and job state in the data center. Clear also empties the
 * remembered job path and rebuilds the coordinate work list as a new job. CheckDiskFreeSpace
 * compares the free space on a path's drive with a 10 MB minimum and shows a warning when it falls
 * short.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測量ジョブの管理(カレントジョブの解除、ディスクの空き容量の確認)
	/// </summary>
	public static class JobManager
	{
		/// <summary>ジョブの保存に必要な空き容量(バイト)</summary>
		private const long MinFreeSpace = 10L * 1024 * 1024;

		/// <summary>
		/// カレントジョブを閉じて、ジョブを選択していない状態にする
		/// (データベースとログを閉じ、座標ワークリストとCADを作り直す)
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static void Clear(DataCenter dc)
		{
			Close(dc);
			JobInfoPrmIO.JobFullPath = string.Empty;
			// Close has already set DBConnection to null, so InitialCoordinate loads empty lists
			// and raises the layer event with newJob true.
			dc.CoordinateControlList.InitialCoordinate(dc, true);
		}

		/// <summary>
		/// カレントジョブのフォルダのディスクに空き容量があるか(なければ警告する)
		/// </summary>
		/// <returns>空き容量があれば true</returns>
		public static bool CheckDiskFreeSpace()
		{
			return CheckDiskFreeSpace(JobInfoPrmIO.JobPath);
		}

		/// <summary>
		/// 指定したパスのディスクに空き容量があるか(なければ警告する)
		/// </summary>
		/// <param name="path">書き込むフォルダまたはファイルのパス</param>
		/// <returns>空き容量があれば true</returns>
		public static bool CheckDiskFreeSpace(string path)
		{
			// GetFullPath resolves a relative path first so that GetPathRoot yields a drive root;
			// for example "C:\Jobs" gives "C:\".
			DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
			if (drive.AvailableFreeSpace >= MinFreeSpace)
			{
				return true;
			}
			const double MB = 1024 * 1024;
			// Dividing bytes by a double gives megabytes with a fraction, so 5242880 free bytes
			// shows as 5 MB.
			MesBox.Show(string.Format(Resources.FormatFreeSpace, drive.AvailableFreeSpace / MB, "MB", drive.TotalSize / MB, "MB"), MessageBoxIcon.Warning);
			return false;
		}

		/// <summary>
		/// ジョブのデータベースとログを閉じ、データセンターのジョブの情報を消す
		/// </summary>
		/// <param name="dc">データセンター</param>
		internal static void Close(DataCenter dc)
		{
			if (dc.LogWriter != null)
			{
				dc.LogWriter.Close();
				dc.LogWriter = null;
			}
			if (dc.DBConnection != null)
			{
				dc.DBConnection.Close();
				dc.DBConnection = null;
			}
			dc.JobInfo = null;
			dc.Horizontal = null;
			RoadInfoPrmIO.SetRoadName(string.Empty);
			dc.Vertical = null;
			dc.XSections = null;
			// XSectType is replaced with a new instance rather than set to null.
			dc.XSectType = new XSectType();
		}
	}
}
