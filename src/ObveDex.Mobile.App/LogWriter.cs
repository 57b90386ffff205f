using System.IO;
using System.Text;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ジョブのログ
	/// ジョブのログファイルに追記するライター。ジョブを開くと Create し、閉じると Close する。
	/// 記録（LogRecord）は行単位で書き込む。
	/// </summary>
	public class LogWriter : StreamWriter
	{
		private LogWriter(string path)
			: base(path, true, Encoding.UTF8)
		{
			AutoFlush = true;
		}

		/// <summary>
		/// ログファイルを開く（無ければ作成し、あれば末尾に追記する）
		/// </summary>
		/// <param name="path">ログファイルのパス</param>
		/// <returns>ログライター</returns>
		public static LogWriter Create(string path)
		{
			return new LogWriter(path);
		}
	}
}
