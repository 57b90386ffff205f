using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 例外メッセージ表示
	/// </summary>
	public static class ExceptionMessage
	{
		/// <summary>
		/// 例外のメッセージをエラーとして表示する
		/// </summary>
		/// <param name="ex">例外</param>
		public static void Show(Exception ex)
		{
			MessageBox.Show(ex.Message, Resources.CommonMessageCaption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
