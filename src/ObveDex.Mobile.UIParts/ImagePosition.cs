/*
 * Lists the ways a button can lay out its icon, bitmap and text.
 */
namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ボタンのアイコン・ビットマップと文字の配置
	/// </summary>
	public enum ImagePosition
	{
		None,
		Left,
		ImageLeft,
		Center,
		Top,
		TopCenter,
		IconOnly,
		BitmapOnly,
		NoText,
	}
}
