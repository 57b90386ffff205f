using System;
using System.Windows.Forms;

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
			MesBox.Show(ex.Message, MessageBoxIcon.Error);
		}
	}
}
