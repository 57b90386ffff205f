namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力パネル(SIP)の種類
	/// </summary>
	public enum SIPEntType
	{
		KeyBoard,
		Numeric,
		Default_Numerical,
	}
}
