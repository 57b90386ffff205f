/*
 * Turns whatever form is passed in, which may be another form, into a fixed-size, centred dialog
 * with no maximize or minimize box.
 */
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 小さいダイアログの基本フォーム
	/// </summary>
	public class BaseSmallForm : BaseForm
	{
		/// <summary>
		/// フォームを大きさを変えられない小さいダイアログにする
		/// </summary>
		/// <param name="form">対象のフォーム</param>
		public void SetSmallForm(Form form)
		{
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
