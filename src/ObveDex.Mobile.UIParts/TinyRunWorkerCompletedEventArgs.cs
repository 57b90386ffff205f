using System;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// TinyBackgroundWorker.RunWorkerCompleted の引数
	/// </summary>
	public class TinyRunWorkerCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="error">DoWork で起きた例外(なければ null)</param>
		/// <param name="cancelled">DoWork が中止したか</param>
		public TinyRunWorkerCompletedEventArgs(Exception error, bool cancelled)
		{
			Error = error;
			Cancelled = cancelled;
		}

		/// <summary>
		/// DoWork で起きた例外。正常終了なら null
		/// </summary>
		public Exception Error { get; private set; }

		/// <summary>
		/// DoWork が中止した(TinyDoWorkEventArgs.Cancel)か
		/// </summary>
		public bool Cancelled { get; private set; }
	}

	/// <summary>
	/// TinyBackgroundWorker.RunWorkerCompleted のハンドラ
	/// </summary>
	public delegate void TinyRunWorkerCompletedEventHandler(object sender, TinyRunWorkerCompletedEventArgs e);
}
