using ObveDex.Mobile.App;

namespace ObveDex.Mobile.DataOperation
{
	/// <summary>
	/// 器械との接続状態の名前です。RemoteControl.ConnectionState と比べます。
	/// </summary>
	public static class ConnectionState
	{
		/// <summary>接続していない</summary>
		public const RemoteControl.ConnectionEventType Close = RemoteControl.ConnectionEventType.Disconected;
	}
}
