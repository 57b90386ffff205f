namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 文字列コンボボックスの内容の種類
	/// </summary>
	public enum ComboBoxStringType
	{
		/// <summary>一般の文字列</summary>
		Normal,
		/// <summary>点名(空白不可、点名長まで)</summary>
		PointName,
		/// <summary>点名(器械点・視準点)</summary>
		Pnt,
		/// <summary>汎用(点名と同じ長さ制限)</summary>
		Gene,
	}
}
