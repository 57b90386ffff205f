namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 入出力先
	/// </summary>
	public enum StreamType
	{
		/// <summary>ファイル</summary>
		File = 0,
		/// <summary>通信ポートへの出力（転送）</summary>
		Stream,
		/// <summary>通信ポート（出力の表示区分）</summary>
		Port,
		/// <summary>通信ポートからの入力（こちらから要求する）</summary>
		Serial,
		/// <summary>通信ポートからの入力（相手の送信を待つ）</summary>
		Serial_Slave,
		/// <summary>ZModem による受信</summary>
		ZModem,
	}
}
