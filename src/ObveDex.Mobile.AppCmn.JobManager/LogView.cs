/*
 * Shows a log file's text in a read-only, scrolling, non-wrapping text box; callers use the static
 * ShowDialog, which builds the form, shows it modally and disposes it.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.JobManager
{
	/// <summary>
	/// ジョブのログの表示画面(ログファイルの内容を読み取り専用で表示する)
	/// </summary>
	internal sealed class LogView : BaseForm
	{
		internal TextBox textBox_Log;

		private LogView(string path)
		{
			this.SuspendLayout();
			this.Text = Resources.TitleLog;
			this.ClientSize = new System.Drawing.Size(560, 400);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ButtonCancelType = ButtonCancelType.None;
			this.textBox_Log = new TextBox();
			this.textBox_Log.Dock = DockStyle.Fill;
			this.textBox_Log.Multiline = true;
			this.textBox_Log.ReadOnly = true;
			this.textBox_Log.ScrollBars = ScrollBars.Both;
			this.textBox_Log.WordWrap = false;
			// The file is read once, as UTF-8, when the form is built, so later writes are not
			// shown; a missing file gives an empty box instead of an exception.
			this.textBox_Log.Text = File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : string.Empty;
			this.Controls.Add(this.textBox_Log);
			this.textBox_Log.BringToFront();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ログファイルを表示する(閉じるまで戻らない)
		/// </summary>
		/// <param name="path">ログファイルのパス</param>
		/// <returns>画面の結果</returns>
		public static DialogResult ShowDialog(string path)
		{
			// The using block disposes the form once the modal dialog returns.
			using (LogView form = new LogView(path))
			{
				return form.ShowDialog();
			}
		}
	}
}
