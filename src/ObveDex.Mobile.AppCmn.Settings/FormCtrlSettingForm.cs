/*
 * Lets the user choose the category and page the function-select screen starts on. The constructor
 * reads both numbers from the registry key and clamps them into the controls' ranges. The OK
 * handler writes the combo index and the page number back, and closes only if both writes succeed.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.Settings
{
	/// <summary>
	/// 起動初期画面設定(機能選択位置)の画面
	/// 起動時の機能選択画面の分類(Category)とページ(ActivePage)をレジストリ App\Main に設定する(OK で保存)。
	/// </summary>
	public class FormCtrlSettingForm : BaseSmallForm
	{
		// レジストリ(メインメニュー)
		private const string MainMenuKey = @"App\Main";
		private const string RegActivePage = "ActivePage";
		private const string RegCategory = "Category";

		internal ComboBox comboBox_Category;
		internal NumericUpDown numericUpDown_Page;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormCtrlSettingForm()
		{
			InitializeComponent();
			this.SetSmallForm(this);
			// A stored index past the six items falls to the last one, e.g. a stored 8 selects
			// index 5.
			comboBox_Category.SelectedIndex = Math.Min((int)RegistryMgr.GetValue(MainMenuKey, RegCategory, 0), comboBox_Category.Items.Count - 1);
			numericUpDown_Page.Value = Math.Min((int)RegistryMgr.GetValue(MainMenuKey, RegActivePage, 0), (int)numericUpDown_Page.Maximum);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = Resources.TitleFormCtrlSettings;
			this.HelpContents = "formctrl";
			this.ClientSize = new System.Drawing.Size(320, 88);

			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.RowCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			// 機能選択画面の分類(その並び順で保存する)
			this.comboBox_Category = new ComboBox();
			this.comboBox_Category.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Category.Dock = DockStyle.Fill;
			this.comboBox_Category.Items.AddRange(new object[] {
				Resources.Category_Job, Resources.Category_StationSetup, Resources.Category_Observation,
				Resources.Category_StakeOut, Resources.Category_Cogo, Resources.Category_Utility });
			this.numericUpDown_Page = new NumericUpDown();
			this.numericUpDown_Page.Dock = DockStyle.Fill;
			this.numericUpDown_Page.Minimum = 0;
			this.numericUpDown_Page.Maximum = 9;
			Label label = new Label();
			label.Text = "Category";
			label.Dock = DockStyle.Fill;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			table.Controls.Add(label);
			table.Controls.Add(this.comboBox_Category);
			label = new Label();
			label.Text = "Page";
			label.Dock = DockStyle.Fill;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			table.Controls.Add(label);
			table.Controls.Add(this.numericUpDown_Page);

			this.Controls.Add(table);
			table.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// OK:機能選択位置を保存して閉じる
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Saved as a plain index, so the item order in InitializeComponent fixes what each
				// stored number means.
				RegistryMgr.SetValue(MainMenuKey, RegCategory, comboBox_Category.SelectedIndex);
				RegistryMgr.SetValue(MainMenuKey, RegActivePage, (int)numericUpDown_Page.Value);
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
