/*
 * Kinds of OK button; this enum itself gives the values no behaviour.
 */
namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// OKボタン(次へ・計算・記録…)の種類。ボタンの表示文字を決める
	/// </summary>
	public enum ButtonOKType
	{
		OK,
		Ok,
		Next,
		NextGreen,
		Calc,
		Calic,
		Record,
		AllAccept,
		RoundMeasure,
		Save,
		ToList,
	}
}
