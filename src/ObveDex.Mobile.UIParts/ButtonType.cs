namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// BaseButton の押し方の種類
	/// </summary>
	public enum ButtonType
	{
		/// <summary>押すたびに Click だけ起こす</summary>
		Normal,
		/// <summary>Normal と同じ(通常のボタン)</summary>
		Ordinary,
		/// <summary>絵だけのボタン(枠なし)</summary>
		Picture,
		/// <summary>押すたびに押下状態(Pushed)が切り替わる</summary>
		LongPush,
		/// <summary>押すと押下状態になる(解除は呼出し側が行う、タブ切替用)</summary>
		MainExclusive,
	}
}
