/*
 * Lets the user limit a job log's HTML export to a date range, then writes the HTML through
 * RawFormats.LogHtml to the output path. Both pickers start at today, and the check box decides
 * whether any range applies.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// ジョブのログの HTML 出力（期間の条件を選び、ログを HTML の表にして書く）
	/// </summary>
	public partial class LogConditionExportForm : BaseSmallForm
	{
		private readonly string m_LogFilePath;
		private readonly string m_OutputPath;
		private readonly string m_EndMessage;

		/// <param name="logFilePath">ジョブのログファイル</param>
		/// <param name="outputPath">出力する HTML ファイル</param>
		/// <param name="endMessage">メニューの終了で確かめる文</param>
		public LogConditionExportForm(string logFilePath, string outputPath, string endMessage)
		{
			InitializeComponent();
			m_LogFilePath = logFilePath;
			m_OutputPath = outputPath;
			m_EndMessage = endMessage;
			dateTimePicker_From.Value = DateTime.Today;
			dateTimePicker_To.Value = DateTime.Today;
			this.SetSmallForm(this);
		}

		/// <summary>OK：条件に合うログを HTML で書いて閉じる</summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				DateTime? from = null, to = null;
				if (checkBox_Period.Checked)
				{
					from = dateTimePicker_From.Value.Date;
					// The end is the start of the day after the To date, so the To day is included
					// in full. Choosing the same day in both pickers gives one whole day.
					to = dateTimePicker_To.Value.Date.AddDays(1);
				}
				File.WriteAllLines(m_OutputPath, RawFormats.LogHtml(m_LogFilePath, Path.GetFileNameWithoutExtension(m_OutputPath), from, to).ToArray(), Encoding.UTF8);
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// Only a Yes answer closes the form; any other answer keeps it open.
			if (DialogResult.Yes == MesBox.Show(m_EndMessage, MessageBoxIcon.Question))
			{
				Close();
			}
		}
	}
}
