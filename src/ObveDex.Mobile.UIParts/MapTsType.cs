namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 画面右上のマップ／器械アイコンの種類
	/// </summary>
	public enum MapTsType
	{
		/// <summary>
		/// None is 0, so an unset field of this type reads as None.
		/// </summary>
		None,
		NoneVisible,
		Back,
		ic,
		ListMap,
		StationState,
		XSec,
	}
}
