using System;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// TinyBackgroundWorker.ProgressChanged の引数
	/// </summary>
	public class TinyProgressChangedEventArgs : EventArgs
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="progressPercentage">進捗(%)</param>
		public TinyProgressChangedEventArgs(int progressPercentage)
		{
			ProgressPercentage = progressPercentage;
		}

		/// <summary>
		/// 進捗(%)
		/// </summary>
		public int ProgressPercentage { get; private set; }
	}

	/// <summary>
	/// TinyBackgroundWorker.ProgressChanged のハンドラ
	/// </summary>
	public delegate void TinyProgressChangedEventHandler(object sender, TinyProgressChangedEventArgs e);
}
