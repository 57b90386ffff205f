namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 座標の定義（レジストリ Settings\Coordinate\Definition）
	/// </summary>
	public enum CoordinateDefinition
	{
		/// <summary>北・東（N, E）</summary>
		NE = 0,
		/// <summary>東・北（E, N）</summary>
		EN = 1,
	}
}
