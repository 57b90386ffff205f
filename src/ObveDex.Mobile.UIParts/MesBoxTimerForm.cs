/*
 * Shows a fixed dialog without a control box, with a centered message, and closes it on its own
 * after a set time. The timer starts only in OnShown, so the countdown begins once the form is on
 * screen. Tick stops the timer and closes the form, and OnFormClosed stops and disposes it. The
 * static ShowRecordedMessage overloads all end in a modal display of this form for RecordedTime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 決まった時間だけ表示して自分で閉じるメッセージ画面
	/// </summary>
	public class MesBoxTimerForm : Form
	{
		/// <summary>
		/// 記録完了メッセージの表示時間(ミリ秒)
		/// </summary>
		private const int RecordedTime = 1000;

		private readonly Timer m_Timer;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="caption">見出し</param>
		/// <param name="time">表示時間(ミリ秒)</param>
		/// <param name="icon">アイコン</param>
		public MesBoxTimerForm(string message, string caption, int time, MessageBoxIcon icon)
		{
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = message;
			this.Controls.Add(label);
			this.Text = caption;
			this.ClientSize = new Size(300, 100);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;

			m_Timer = new Timer();
			m_Timer.Interval = time;
			m_Timer.Tick += new EventHandler(this.timer_Tick);
		}

		/// <summary>
		/// 記録完了のメッセージを表示する
		/// </summary>
		public static void ShowRecordedMessage()
		{
			ShowRecordedMessage("Recorded.");
		}

		/// <summary>
		/// 記録完了のメッセージを表示する
		/// </summary>
		/// <param name="mode">記録要求の有無(PC 版では表示は同じ)</param>
		public static void ShowRecordedMessage(bool mode)
		{
			// The mode flag is ignored; every call shows the default "Recorded." text.
			ShowRecordedMessage();
		}

		/// <summary>
		/// 完了のメッセージを表示する
		/// </summary>
		/// <param name="message">メッセージ</param>
		public static void ShowRecordedMessage(string message)
		{
			// ShowDialog blocks the caller until the timer closes the form after about 1000 ms;
			// the using block disposes the form afterwards.
			using (MesBoxTimerForm form = new MesBoxTimerForm(message, "LANDRiV Office", RecordedTime, MessageBoxIcon.Information))
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// 記録完了のメッセージを表示する
		/// </summary>
		public static void ShowRecordedMessageEx()
		{
			ShowRecordedMessage();
		}

		/// <summary>
		/// 表示と同時に時間を計り始める
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			m_Timer.Start();
		}

		/// <summary>
		/// 閉じたらタイマーを止める
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Stopping here also covers a form that is closed before the timer fires.
			m_Timer.Stop();
			m_Timer.Dispose();
			base.OnFormClosed(e);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			m_Timer.Stop();
			this.Close();
		}
	}
}
