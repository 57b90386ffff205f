namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 距離コンボボックスの値の種類
	/// </summary>
	public enum ComboBoxDistanceType
	{
		/// <summary>距離(設定の距離単位で表示)</summary>
		Distance,
		/// <summary>高さ(設定の距離単位で表示)</summary>
		Height,
		/// <summary>器械高(設定の距離単位で表示)</summary>
		HI,
		/// <summary>目標高(設定の距離単位で表示)</summary>
		HT,
		/// <summary>勾配 %(単位換算しない)</summary>
		Percent,
		/// <summary>勾配角(単位換算しない)</summary>
		Angle,
	}
}
