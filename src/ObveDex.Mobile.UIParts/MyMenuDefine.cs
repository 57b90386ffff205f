namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// メニュー項目名
	/// </summary>
	public enum MyMenuDefine
	{
		/// <summary>交点計算</summary>
		cogcomb,
		/// <summary>4点交点</summary>
		cogpc4,
		/// <summary>2線交点</summary>
		cogpc2,
		/// <summary>線と円の交点</summary>
		cogplc,
		/// <summary>円と円の交点</summary>
		cogpcc,
		/// <summary>垂線の足</summary>
		cogptp,
		/// <summary>オフセット点</summary>
		cogpoff,
		/// <summary>面積</summary>
		cogpar,
		/// <summary>座標と方位角・距離の変換</summary>
		cogrand,
		/// <summary>座標から方位角・距離</summary>
		cograi,
		/// <summary>方位角・距離から座標</summary>
		cograc,
		/// <summary>リファレンスポイント</summary>
		cograef,
		/// <summary>道路幅杭</summary>
		cogrdw,
	}
}
