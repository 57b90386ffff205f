using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ログのメモ入力画面
	/// 計算結果の一覧を表示し、メモを入力して記録する（記録は Recorded を受けた画面が行う）。
	/// </summary>
	public class LogMemoInputForm : BaseFormNextPrev
	{
		private readonly BaseListView listView = new BaseListView();
		private readonly TextBox textBox_Memo = new TextBox();
		private readonly Label label_Memo = new Label();
		private readonly EventHandler m_OnPageLoad;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		/// <param name="onPageLoad">画面表示時の処理（一覧の設定）</param>
		public LogMemoInputForm(BaseDataCenter dataCenter, EventHandler onPageLoad)
		{
			m_OnPageLoad = onPageLoad;
			listView.Dock = DockStyle.Fill;
			listView.View = View.Details;
			listView.FullRowSelect = true;
			textBox_Memo.Dock = DockStyle.Top;
			panel_Top.Controls.Add(listView);
			panel_Top.Controls.Add(textBox_Memo);
			label_Memo.Text = "Memo:";
			label_Memo.Dock = DockStyle.Top;
			label_Memo.Height = 20;
			panel_Top.Controls.Add(label_Memo);
			ButtonOKType = ButtonOKType.Record;
			ButtonOKClick += new EventHandler(form_ButtonOK_Click);
		}

		/// <summary>記録された</summary>
		public event EventHandler Recorded;

		/// <summary>入力されたメモ</summary>
		public string Memo
		{
			get { return textBox_Memo.Text; }
		}

		/// <summary>記録後も画面を閉じない</summary>
		public bool BlockClose_AfterRecorded { get; set; }

		/// <summary>一覧の列を元の一覧と同じにする</summary>
		public void InitListView(BaseListView source)
		{
			listView.Clear();
			// the rows are copied with their font: the list takes the same, so that the rows line up
			listView.Font = source.Font;
			foreach (ColumnHeader column in source.Columns)
			{
				listView.AddColumns(column.Text, column.Width, column.TextAlign);
			}
		}

		/// <summary>元の一覧の行を写す</summary>
		public void AddList(BaseListView source)
		{
			listView.Items.Clear();
			foreach (ListViewItem item in source.Items)
			{
				listView.Items.Add((ListViewItem)item.Clone());
			}
		}

		/// <summary>
		/// 画面表示時：メモを空にして、一覧を設定する
		/// </summary>
		protected override void OnPageLoad()
		{
			base.OnPageLoad();
			textBox_Memo.Text = string.Empty;
			if (m_OnPageLoad != null)
			{
				listView.Clear();
				m_OnPageLoad(listView, EventArgs.Empty);
			}
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (Recorded != null)
				{
					Recorded(this, EventArgs.Empty);
				}
				if (!BlockClose_AfterRecorded)
				{
					// As the other sub-pages do: back to the page that opened the memo.
					if (ShowFlag) { CloseOK(); } else { Close(); }
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
