namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 進捗の通知（済んだ割合と、次の区切りの割合）
	/// </summary>
	public delegate void ProgressReportDelegate(int percentCompleted, int percentNext);

	/// <summary>
	/// 進捗表示のタイマーを止める・動かす
	/// </summary>
	public delegate void ProgressTimerEnableDelegate(bool enable);
}
