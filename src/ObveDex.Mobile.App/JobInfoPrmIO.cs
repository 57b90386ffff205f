/*
 * Keeps the current job's file path and the PC and CE job folders in the registry key App\Job.
 * Every property access reads or writes RegistryMgr directly, with no caching. JobName and
 * LogFileFullPath are derived from JobFullPath each time, so changing JobFullPath changes both.
 * WriteCurrentJobKey writes each value back, so a missing value is stored with its default.
 */
using System;
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// カレント測量ジョブの設定の読み書き(レジストリ App\Job)
	/// ジョブファイル(.moj)のフルパス、PC のジョブフォルダ、器械(CE)のジョブフォルダを保持する。
	/// ジョブ名とログファイルはジョブファイルのパスから求める。
	/// </summary>
	public static class JobInfoPrmIO
	{
		// レジストリ
		private const string keyName = @"App\Job";
		private const string RegJobFullPath = "JobFullPath";
		private const string RegJobPath = "JobPath";
		private const string RegJobCEPath = "JobCEPath";

		/// <summary>器械のジョブフォルダの既定値</summary>
		private const string DefaultJobCEPath = "\\My Documents\\LANDRiV";

		/// <summary>ソフトウェア名(マイドキュメント下のフォルダ名)</summary>
		public static string SoftwareName
		{
			get { return RegistryMgr.ApplicationName; }
		}

		/// <summary>カレントジョブのファイルのフルパス(未選択は空文字列)</summary>
		public static string JobFullPath
		{
			get { return (string)RegistryMgr.GetValue(keyName, RegJobFullPath, string.Empty); }
			// A null value is stored as empty, which keeps the empty-string "no job" rule that
			// JobName and LogFileFullPath rely on.
			set { RegistryMgr.SetValue(keyName, RegJobFullPath, value ?? string.Empty); }
		}

		/// <summary>カレントジョブ名(拡張子なしのファイル名、未選択は空文字列)</summary>
		public static string JobName
		{
			get { return Path.GetFileNameWithoutExtension(JobFullPath); }
		}

		/// <summary>PC のジョブフォルダ(既定はマイドキュメント\ソフトウェア名)</summary>
		public static string JobPath
		{
			get
			{
				// The default is the Personal folder plus the application name, for example
				// Documents\<SoftwareName>. It is used only when no value is stored.
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), SoftwareName);
				return (string)RegistryMgr.GetValue(keyName, RegJobPath, path);
			}
			set { RegistryMgr.SetValue(keyName, RegJobPath, value); }
		}

		/// <summary>器械(CE)のジョブフォルダ</summary>
		public static string JobCEPath
		{
			get { return (string)RegistryMgr.GetValue(keyName, RegJobCEPath, DefaultJobCEPath); }
			set { RegistryMgr.SetValue(keyName, RegJobCEPath, value); }
		}

		/// <summary>カレントジョブのログファイルのフルパス(ジョブファイルと同じ名前の .log)</summary>
		public static string LogFileFullPath
		{
			get
			{
				string jobFullPath = JobFullPath;
				// An empty path gives an empty result. Otherwise only the extension changes, so
				// "D:\Jobs\Road1.moj" becomes "D:\Jobs\Road1.log".
				return jobFullPath.Length == 0 ? string.Empty : Path.ChangeExtension(jobFullPath, ".log");
			}
		}

		/// <summary>
		/// カレント測量ジョブのキーを書き込む(値のない項目は既定値で作る)
		/// </summary>
		public static void WriteCurrentJobKey()
		{
			// Each getter returns the stored value or its default, and the setter writes it back,
			// so afterwards all three values exist in the registry.
			JobFullPath = JobFullPath;
			JobPath = JobPath;
			JobCEPath = JobCEPath;
		}
	}
}
