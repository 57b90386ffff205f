namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ビットマップの種類(AppResources.LoadBitMap で同じ意味のリソースの画像を読む)
	/// </summary>
	public enum BitMapType
	{
		/// <summary>データ取込み</summary>
		DataExchange,
		/// <summary>中心線</summary>
		LineCenter,
		/// <summary>データ出力</summary>
		logo_Export,
		/// <summary>路線オフセット(鉛直)</summary>
		RoadOpVoffset,
	}
}
