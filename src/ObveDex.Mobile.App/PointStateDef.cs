namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 既知点ジョブの座標の種別(座標の PointType のビット、座標一覧の区分に合わせる)
	/// </summary>
	public enum PointStateDef
	{
		/// <summary>種別なし</summary>
		Default = 0,
		/// <summary>制御点</summary>
		Fore = CoordinateControl.PointType.CP,
		/// <summary>水準点</summary>
		Back = CoordinateControl.PointType.BM,
		/// <summary>中心杭</summary>
		Control = CoordinateControl.PointType.CC,
		/// <summary>法面</summary>
		Station = CoordinateControl.PointType.SS
	}
}
