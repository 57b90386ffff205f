/*
 * Kinds of cancel button; this enum attaches no behaviour to the values.
 */
namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// キャンセルボタン(戻る・閉じる…)の種類。None はボタンを隠す
	/// </summary>
	public enum ButtonCancelType
	{
		Prev,
		Back,
		Return,
		Close,
		End,
		Exit,
		NoOperation,
		PageControl,
		None,
	}
}
