using System;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// TinyBackgroundWorker.DoWork の引数
	/// </summary>
	public class TinyDoWorkEventArgs : EventArgs
	{
		/// <summary>
		/// 処理を中止したとき true にする
		/// </summary>
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// TinyBackgroundWorker.DoWork のハンドラ
	/// </summary>
	public delegate void TinyDoWorkEventHandler(object sender, TinyDoWorkEventArgs e);
}
