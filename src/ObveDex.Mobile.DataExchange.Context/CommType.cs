namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 通信の種類（レジストリ Settings\Comm\CommType）
	/// </summary>
	public enum CommType
	{
		/// <summary>ケーブル</summary>
		Cable = 0,
		/// <summary>Bluetooth（測器との通信は ZModem を使える）</summary>
		Bluetooth = 1,
		/// <summary>測器（TS）との通信</summary>
		TS = Bluetooth,
	}
}
