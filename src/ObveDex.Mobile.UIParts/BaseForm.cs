/*
 * A base form with a bottom panel of OK and Cancel buttons and a menu holding End, Help and six
 * hidden spare items. Each button click goes to ButtonOKClick or ButtonCancelClick when that event
 * has a subscriber. Otherwise it goes to the virtual PageCloseOK or PageClose, which derived page
 * managers can override. CloseWithResult sets DialogResult, which ends a modal form, and calls
 * Close only for a modeless one. On load, a top-level form without a menu gets this menu only when
 * VisibleMenu finds a visible item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 全画面の基本フォーム。下端に OK／キャンセルボタンのパネル(panel_ButtonOK)を持つ
	/// </summary>
	public class BaseForm : Form
	{
		/// <summary>
		/// OK／キャンセルボタンのパネル
		/// </summary>
		protected Panel panel_ButtonOK;

		private MainMenu m_BaseFormMenu;
		private MenuItem menuItem_End;
		private MenuItem menuItem_Help;
		private BaseButtonLap button_OK;
		private BaseButtonLap button_Cancel;
		/// <summary>
		/// Applied through the ButtonCancelType setter in the constructor, so the Cancel text and
		/// visibility match it from the start.
		/// </summary>
		private ButtonCancelType m_ButtonCancelType = ButtonCancelType.Close;

		/// <summary>
		/// OKボタンが押された。登録がなければ CloseOK で閉じる
		/// </summary>
		public event EventHandler ButtonOKClick;

		/// <summary>
		/// キャンセルボタンが押された。登録がなければ Close で閉じる
		/// </summary>
		public event EventHandler ButtonCancelClick;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseForm()
		{
			// メニュー: 終了、ヘルプと予備の6項目。派生フォームは自分の項目を 8 番目から加える
			this.m_BaseFormMenu = new MainMenu();
			// End starts hidden and is shown through MenuItemEndVisible.
			this.menuItem_End = new MenuItem("End");
			this.menuItem_End.Visible = false;
			this.menuItem_End.Click += new EventHandler(this.menuItem_End_Click);
			this.menuItem_Help = new MenuItem("Help");
			this.menuItem_Help.Click += new EventHandler(this.menuItem_Help_Click);
			this.m_BaseFormMenu.MenuItems.Add(this.menuItem_End);
			this.m_BaseFormMenu.MenuItems.Add(this.menuItem_Help);
			// The spares start hidden, so they keep VisibleMenu from returning the menu until a
			// derived form shows one.
			for (int i = 0; i < 6; i++)
			{
				MenuItem spare = new MenuItem("-");
				spare.Visible = false;
				this.m_BaseFormMenu.MenuItems.Add(spare);
			}

			this.panel_ButtonOK = new Panel();
			this.button_OK = new BaseButtonLap();
			this.button_Cancel = new BaseButtonLap();
			this.panel_ButtonOK.SuspendLayout();
			this.SuspendLayout();

			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Dock = DockStyle.Right;
			this.button_Cancel.Width = 90;
			this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
			this.button_OK.Name = "button_OK";
			this.button_OK.Dock = DockStyle.Right;
			this.button_OK.Width = 90;
			this.button_OK.Click += new EventHandler(this.button_OK_Click);
			// Subscribed before ButtonOKType is first set, so that first assignment already sets
			// the OK label.
			this.button_OK.ButtonOKTypeChanged += new EventHandler(this.button_OK_ButtonOKTypeChanged);

			this.panel_ButtonOK.Name = "panel_ButtonOK";
			this.panel_ButtonOK.Dock = DockStyle.Bottom;
			this.panel_ButtonOK.Height = 32;
			this.panel_ButtonOK.Controls.Add(this.button_OK);
			// Cancel is added after OK. Docking lays out later-added controls first, so Cancel
			// takes the right edge and OK sits to its left.
			this.panel_ButtonOK.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.panel_ButtonOK);

			// Setting the type raises ButtonOKTypeChanged, which sets the OK text. The Cancel
			// setter below likewise sets the Cancel text and visibility.
			ButtonOKType = ButtonOKType.OK;
			ButtonCancelType = m_ButtonCancelType;
			this.HelpRequested += new HelpEventHandler(this.form_HelpRequested);

			this.panel_ButtonOK.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 選択行の背景色
		/// </summary>
		public static Color ActiveCaption
		{
			get { return SystemColors.ActiveCaption; }
		}

		/// <summary>
		/// ヘルプメニューを表示するか
		/// </summary>
		public static bool HelpMenuVisible { get; set; } = true;

		/// <summary>
		/// この画面のヘルプの項目名
		/// </summary>
		public string HelpContents { get; set; }

		/// <summary>
		/// 画面のメニュー
		/// </summary>
		public MainMenu BaseFormMenu
		{
			get { return this.m_BaseFormMenu; }
		}

		/// <summary>
		/// メニュー[終了]を表示するか
		/// </summary>
		public bool MenuItemEndVisible
		{
			get { return this.menuItem_End.Visible; }
			set { this.menuItem_End.Visible = value; }
		}

		/// <summary>
		/// メニュー[終了]の表示文字
		/// </summary>
		public string MenuItemEndString
		{
			get { return this.menuItem_End.Text; }
			set { this.menuItem_End.Text = value; }
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		public BaseButtonLap ButtonOK
		{
			get { return this.button_OK; }
		}

		/// <summary>
		/// OKボタンの種類(表示文字)
		/// </summary>
		public ButtonOKType ButtonOKType
		{
			get { return this.button_OK.ButtonOKType; }
			set { this.button_OK.ButtonOKType = value; }
		}

		/// <summary>
		/// キャンセルボタンの種類(表示文字)。None はボタンを隠す
		/// </summary>
		public ButtonCancelType ButtonCancelType
		{
			get { return m_ButtonCancelType; }
			set
			{
				m_ButtonCancelType = value;
				// NoOperation is labelled Close and PageControl is labelled Prev; every other type
				// shows its enum name.
				this.button_Cancel.Text = (value == ButtonCancelType.NoOperation) ? "Close" : (value == ButtonCancelType.PageControl) ? "Prev" : value.ToString();
				this.button_Cancel.Visible = (value != ButtonCancelType.None);
			}
		}

		/// <summary>
		/// OK／キャンセルボタンのパネルを表示するか
		/// </summary>
		public bool PanelButtonOK
		{
			get { return this.panel_ButtonOK.Visible; }
			set { this.panel_ButtonOK.Visible = value; }
		}

		/// <summary>
		/// OK で閉じる
		/// </summary>
		public void CloseOK()
		{
			PageCloseOK();
		}

		/// <summary>
		/// ヘルプを表示する
		/// </summary>
		/// <param name="contents">ヘルプの項目名</param>
		public void ShowHelp(string contents)
		{
			// The help file is looked up in the startup folder, and nothing happens when it is
			// missing.
			string helpFile = Path.Combine(Application.StartupPath, "LANDRiV.chm");
			if (File.Exists(helpFile))
			{
				// The topic shown is the given contents name with .htm added.
				Help.ShowHelp(this, helpFile, HelpNavigator.Topic, contents + ".htm");
			}
		}

		/// <summary>
		/// メニュー[終了]が押された。全体を閉じる
		/// </summary>
		protected virtual void OnMenuItemEndClick(object sender, EventArgs e)
		{
			PageCloseAll(true);
		}

		/// <summary>
		/// 表示する項目があればメニューを付ける
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// A form that is not top-level, or that already has a menu, keeps what it has.
			if (this.TopLevel && this.Menu == null)
			{
				this.Menu = VisibleMenu();
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// 表示する項目のあるメニュー(なければ null)
		/// </summary>
		internal MainMenu VisibleMenu()
		{
			// Help visibility is recomputed on every call, before the scan. It counts as visible
			// only when HelpMenuVisible is set and HelpContents is not empty.
			this.menuItem_Help.Visible = HelpMenuVisible && !string.IsNullOrEmpty(HelpContents);
			foreach (MenuItem item in this.m_BaseFormMenu.MenuItems)
			{
				if (item.Visible)
				{
					return this.m_BaseFormMenu;
				}
			}
			return null;
		}

		/// <summary>
		/// 全体を閉じる。true は OK、false は Cancel
		/// </summary>
		internal virtual void PageCloseAll(bool mode)
		{
			// true closes with OK and false closes with Cancel.
			CloseWithResult(mode ? DialogResult.OK : DialogResult.Cancel);
		}

		/// <summary>
		/// OK で閉じる(ページ管理では次のページへ)
		/// </summary>
		internal virtual void PageCloseOK()
		{
			CloseWithResult(DialogResult.OK);
		}

		/// <summary>
		/// 閉じる(ページ管理では前のページへ)
		/// </summary>
		internal virtual void PageClose()
		{
			base.Close();
		}

		/// <summary>
		/// 結果を付けて閉じる
		/// </summary>
		internal void CloseWithResult(DialogResult result)
		{
			this.DialogResult = result;
			// For a modal form, setting DialogResult already ends the dialog, so Close is called
			// only for a modeless form.
			if (!this.Modal)
			{
				base.Close();
			}
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			// A subscriber replaces the default close entirely; the handler must close or change
			// pages itself.
			if (ButtonOKClick != null)
			{
				ButtonOKClick(sender, e);
			}
			else
			{
				PageCloseOK();
			}
		}

		private void button_OK_ButtonOKTypeChanged(object sender, EventArgs e)
		{
			ButtonOKType type = this.button_OK.ButtonOKType;
			// the names that are no plain word get the label of what their button does (ToList records
			// the Cogo results, RoundMeasure calculates on the azimuth/distance page)
			string[] labels = { "OK", "Calc", "Next", "Record", "Accept all", "Calc" };
			// The array position pairs each type with the label at the same index in labels;
			// NextGreen at index 2 gets Next. A type not in the array shows its enum name.
			int i = Array.IndexOf(new[] { ButtonOKType.Ok, ButtonOKType.Calic, ButtonOKType.NextGreen, ButtonOKType.ToList, ButtonOKType.AllAccept, ButtonOKType.RoundMeasure }, type);
			this.button_OK.Text = (i >= 0) ? labels[i] : type.ToString();
		}

		private void button_Cancel_Click(object sender, EventArgs e)
		{
			if (ButtonCancelClick != null)
			{
				ButtonCancelClick(sender, e);
			}
			else
			{
				PageClose();
			}
		}

		private void menuItem_End_Click(object sender, EventArgs e)
		{
			OnMenuItemEndClick(sender, e);
		}

		private void menuItem_Help_Click(object sender, EventArgs e)
		{
			ShowHelp(HelpContents);
		}

		private void form_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 is handled only when the Help menu item would be shown. Otherwise the event is
			// left unhandled.
			if (HelpMenuVisible && !string.IsNullOrEmpty(HelpContents))
			{
				ShowHelp(HelpContents);
				hlpevent.Handled = true;
			}
		}
	}
}
