/*
 * A page form that adds a bottom panel holding four function buttons at fixed positions and a Map
 * button docked to the right that starts hidden. Derived forms give the function buttons their
 * text or image. OnLoad hides any button still without either, before the base load runs.
 * MapTsIcon shows the Map button for any type except None and NoneVisible, and its click calls the
 * virtual OnButtonMapClicked, which is empty here. FormLocation is built from the form's Graphics
 * on first use and cached for NewLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 次へ／戻るで進む入力画面(ページ)の基本フォーム。
	/// panel_Top・panel_Bottom の下に機能ボタン(button_First～button_Fourth)のパネル panel_Button を持つ
	/// </summary>
	public class BaseFormNextPrev : BaseFormPageManage
	{
		/// <summary>
		/// 機能ボタンのパネル
		/// </summary>
		protected Panel panel_Button;

		/// <summary>
		/// 機能ボタン1
		/// </summary>
		protected BaseButton button_First;

		/// <summary>
		/// 機能ボタン2
		/// </summary>
		protected BaseButton button_Second;

		/// <summary>
		/// 機能ボタン3
		/// </summary>
		protected BaseButton button_Third;

		/// <summary>
		/// 機能ボタン4
		/// </summary>
		protected BaseButton button_Fourth;

		private BaseButton button_MapTs;
		/// <summary>
		/// The default None keeps the Map button hidden.
		/// </summary>
		private MapTsType m_MapTsType = MapTsType.None;
		/// <summary>
		/// Null until FormLocation is first read.
		/// </summary>
		private FormLocation m_FormLocation;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseFormNextPrev()
		{
			this.panel_Button = new Panel();
			this.button_First = new BaseButton();
			this.button_Second = new BaseButton();
			this.button_Third = new BaseButton();
			this.button_Fourth = new BaseButton();
			this.button_MapTs = new BaseButton();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();

			BaseButton[] buttons = { this.button_First, this.button_Second, this.button_Third, this.button_Fourth };
			string[] names = { "button_First", "button_Second", "button_Third", "button_Fourth" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Name = names[i];
				// A 100-pixel step with 96-pixel buttons leaves 4-pixel gaps, placing the buttons
				// at x = 4, 104, 204 and 304.
				buttons[i].Location = new Point(4 + i * 100, 4);
				buttons[i].Size = new Size(96, 36);
			}
			this.button_MapTs.Name = "button_MapTs";
			this.button_MapTs.Dock = DockStyle.Right;
			this.button_MapTs.Width = 60;
			this.button_MapTs.Text = "Map";
			this.button_MapTs.Visible = false;
			this.button_MapTs.Click += new EventHandler(this.button_MapTs_Click);

			this.panel_Button.Name = "panel_Button";
			this.panel_Button.Dock = DockStyle.Bottom;
			this.panel_Button.Height = 44;
			this.panel_Button.Controls.Add(this.button_MapTs);
			// The function buttons are not docked, so they keep their fixed locations while the
			// Map button docks to the right edge.
			this.panel_Button.Controls.AddRange(buttons);
			this.Controls.Add(this.panel_Button);

			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 機能ボタンのパネルを表示するか
		/// </summary>
		public bool PanelButton
		{
			get { return this.panel_Button.Visible; }
			set { this.panel_Button.Visible = value; }
		}

		/// <summary>
		/// マップ／器械ボタンの種類。None・NoneVisible はボタンを隠す
		/// </summary>
		public MapTsType MapTsIcon
		{
			get { return m_MapTsType; }
			set
			{
				m_MapTsType = value;
				// NoneVisible hides the button just as None does.
				this.button_MapTs.Visible = (value != MapTsType.None && value != MapTsType.NoneVisible);
			}
		}

		/// <summary>
		/// 入力パネル(SIP)の種類
		/// </summary>
		public SIPEntType SIPEntType { get; set; }

		/// <summary>
		/// 入力パネル(SIP)を閉じる。PC 版には入力パネルがないので何もしない
		/// </summary>
		public void SIPClose()
		{
		}

		/// <summary>
		/// 画面の DPI に合わせる変換
		/// </summary>
		public FormLocation FormLocation
		{
			get
			{
				// Built once and cached; the Graphics is needed only to build it and is disposed
				// straight after.
				if (m_FormLocation == null)
				{
					using (Graphics g = this.CreateGraphics())
					{
						m_FormLocation = new FormLocation(g);
					}
				}
				return m_FormLocation;
			}
		}

		/// <summary>
		/// 96 DPI の位置を画面の DPI に合わせる
		/// </summary>
		public Point NewLocation(int x, int y)
		{
			return FormLocation.NewLocation(x, y);
		}

		/// <summary>
		/// タブの位置を合わせる(タブは下側)
		/// </summary>
		public void SetTabAlignment(TabControl tabControl)
		{
			// Tabs always go to the bottom, whatever alignment the control had before.
			tabControl.Alignment = TabAlignment.Bottom;
		}

		/// <summary>
		/// コンテキストメニューを表示する
		/// </summary>
		/// <param name="menu">メニュー</param>
		/// <param name="pos">表示位置(画面内の座標)</param>
		public void ShowContextMenu(ContextMenu menu, Point pos)
		{
			menu.Show(this, pos);
		}

		/// <summary>
		/// 表示文字も画像もない機能ボタンは出さない
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			foreach (BaseButton button in new BaseButton[] { this.button_First, this.button_Second, this.button_Third, this.button_Fourth })
			{
				// A button with neither text nor image is treated as unused. A button filled in
				// after load stays hidden unless it is shown again.
				if (button.Text.Length == 0 && button.Image == null)
				{
					button.Visible = false;
				}
			}
			// Hiding runs before base.OnLoad raises Load, so a Load handler can still show a
			// button.
			base.OnLoad(e);
		}

		/// <summary>
		/// マップ／器械ボタンが押された
		/// </summary>
		protected virtual void OnButtonMapClicked()
		{
		}

		private void button_MapTs_Click(object sender, EventArgs e)
		{
			// Forwards to the virtual method so that derived forms handle the Map button without
			// wiring the event.
			OnButtonMapClicked();
		}
	}
}
