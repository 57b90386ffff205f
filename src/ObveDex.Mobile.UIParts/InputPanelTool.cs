namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ソフト入力パネル(SIP)の切替。PC 版にはソフト入力パネルがないので何もしない
	/// </summary>
	public static class InputPanelTool
	{
		/// <summary>
		/// 入力パネルをテンキーにする
		/// </summary>
		public static void SetNTKeyPad()
		{
		}
	}
}
