namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出力データ種別（レジストリ Settings\IO\...\ExportType に数値で保存される）
	/// </summary>
	public enum ExportType
	{
		/// <summary>観測データ</summary>
		Survey = 0,
		/// <summary>座標成果データ</summary>
		Coordinate,
		/// <summary>道路形状データ</summary>
		RoadData,
		/// <summary>ログデータ</summary>
		Log,
	}
}
