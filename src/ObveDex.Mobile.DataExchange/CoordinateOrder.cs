namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 座標系（レジストリ Settings\Coordinate\Order）
	/// </summary>
	public enum CoordinateOrder
	{
		/// <summary>左座標系（X が北、Y が東）</summary>
		Left = 0,
		/// <summary>右座標系（X が東、Y が北）</summary>
		Right = 1,
	}
}
