namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 文字列入力ボックスが受け付ける文字の種類。Normal だけが文字を半角(ASCII)に限る。
	/// </summary>
	public enum StringType
	{
		/// <summary>制限なし</summary>
		None,
		/// <summary>半角文字のみ</summary>
		Normal,
		/// <summary>全角文字も可</summary>
		TwoByte,
		/// <summary>改行を含む文字列も可</summary>
		CrLf,
		/// <summary>制限なし(空を許す)</summary>
		Null,
	}
}
