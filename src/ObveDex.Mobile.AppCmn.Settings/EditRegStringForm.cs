/*
 * Edits the ten registered strings in a table of numbered labels and text boxes, loading each from
 * RegString on open and writing all ten back on OK.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.Settings
{
	/// <summary>
	/// 登録文字列の編集画面
	/// ユーザー登録文字列(RegString: UsrRegstr1～)を一覧して編集する(OK で保存)。
	/// </summary>
	public class EditRegStringForm : BaseSmallForm
	{
		/// <summary>登録文字列の数</summary>
		internal const int RegStringCount = 10;

		internal TextBox[] textBox_RegString;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EditRegStringForm()
		{
			InitializeComponent();
			this.SetSmallForm(this);
			for (int i = 0; i < RegStringCount; i++)
			{
				// A null stored string is shown as an empty box.
				textBox_RegString[i].Text = RegString.GetRegString(i) ?? string.Empty;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = Resources.TitleRegString;
			this.HelpContents = "reg_string";
			this.ClientSize = new System.Drawing.Size(360, 32 + 26 * RegStringCount);

			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.RowCount = RegStringCount;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			this.textBox_RegString = new TextBox[RegStringCount];
			for (int i = 0; i < RegStringCount; i++)
			{
				this.textBox_RegString[i] = new TextBox();
				this.textBox_RegString[i].Dock = DockStyle.Fill;
				Label label = new Label();
				label.Text = (i + 1).ToString();
				label.Dock = DockStyle.Fill;
				label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				table.Controls.Add(label);
				table.Controls.Add(this.textBox_RegString[i]);
			}

			this.Controls.Add(table);
			table.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// OK:登録文字列を保存して閉じる
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				for (int i = 0; i < RegStringCount; i++)
				{
					// All ten are written, including unchanged and empty ones; the index here is
					// 0-based while the labels show i + 1.
					RegString.SetRegString(i, textBox_RegString[i].Text);
				}
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
