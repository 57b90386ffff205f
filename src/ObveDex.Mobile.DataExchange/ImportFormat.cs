namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 入力形式（レジストリ Settings\IO\ImportFormat に数値で保存される）
	/// </summary>
	public enum ImportFormat
	{
		/// <summary>APA座標確定データ（.xyz）</summary>
		APA = 0,
		/// <summary>SIMA座標データ</summary>
		SIMA_Coordinate,
		/// <summary>CSV座標データ</summary>
		CSV,
		/// <summary>SIMA路線形データ</summary>
		SIMA_Road,
		/// <summary>DXF図面</summary>
		DXF,
		/// <summary>レールライズ路線データ（.rxl）</summary>
		RXL,
		/// <summary>出来形管理の路線データ（.gtr）</summary>
		GTR,
	}
}
