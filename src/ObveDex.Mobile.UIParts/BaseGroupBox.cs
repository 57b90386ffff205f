/*
 * Title is another name for the GroupBox's Text caption.
 */
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 見出し(Title)付きの枠
	/// </summary>
	public class BaseGroupBox : GroupBox
	{
		/// <summary>枠の見出し</summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
