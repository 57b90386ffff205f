/*
 * A WinForms button that shows an icon as its Image and can hold a pushed state. ApplyImage is the
 * single place where the icon, the disabled icon, the position and WideView are turned into Image,
 * ImageAlign and TextImageRelation. Each of those setters, and OnEnabledChanged, call it.
 * BackColor is overridden so that m_BackColor keeps the normal color, while base.BackColor shows
 * either that color or ReverseColor according to Pushed. OnClick updates Pushed before raising
 * Click, so handlers see the new state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// アイコン付きのボタン。ButtonType が LongPush / MainExclusive のときは押下状態(Pushed)を持ち、
	/// 押下中は背景を ReverseColor で描く。
	/// </summary>
	public class BaseButton : Button
	{
		private Icon m_Icon = null;
		private Icon m_IconDisable = null;
		private ImagePosition m_ImagePosition = ImagePosition.Left;
		private ButtonType m_ButtonType = ButtonType.Normal;
		private bool m_Pushed = false;
		/// <summary>
		/// The normal background color, kept apart from base.BackColor, which shows ReverseColor
		/// while the button is pushed.
		/// </summary>
		private Color m_BackColor = SystemColors.Control;
		private Color m_ReverseColor = SystemColors.ControlDark;
		private bool m_WideView = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseButton()
		{
			// Captures the base color before any setter runs. ApplyImage then sets the layout for
			// the default Left position with no icon.
			m_BackColor = base.BackColor;
			ApplyImage();
		}

		/// <summary>ボタンのアイコン</summary>
		[DefaultValue(null)]
		public Icon Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; ApplyImage(); }
		}

		/// <summary>使用不可のときのアイコン(null なら Icon を使う)</summary>
		[DefaultValue(null)]
		public Icon Icon_Disable
		{
			get { return m_IconDisable; }
			set { m_IconDisable = value; ApplyImage(); }
		}

		/// <summary>アイコンと文字の配置</summary>
		public ImagePosition ImagePosition
		{
			get { return m_ImagePosition; }
			set { m_ImagePosition = value; ApplyImage(); }
		}

		/// <summary>押し方の種類</summary>
		[DefaultValue(ButtonType.Normal)]
		public ButtonType ButtonType
		{
			get { return m_ButtonType; }
			set
			{
				m_ButtonType = value;
				// Picture buttons are flat with no border; every other type uses the standard
				// style.
				FlatStyle = (value == ButtonType.Picture) ? FlatStyle.Flat : FlatStyle.Standard;
				if (value == ButtonType.Picture)
				{
					FlatAppearance.BorderSize = 0;
				}
			}
		}

		/// <summary>押下状態</summary>
		[DefaultValue(false)]
		public bool Pushed
		{
			get { return m_Pushed; }
			set
			{
				m_Pushed = value;
				// Writes base.BackColor directly so that m_BackColor still holds the normal color
				// to return to.
				base.BackColor = m_Pushed ? m_ReverseColor : m_BackColor;
				Invalidate();
			}
		}

		/// <summary>押下中の背景色</summary>
		public Color ReverseColor
		{
			get { return m_ReverseColor; }
			set
			{
				m_ReverseColor = value;
				// The new color appears at once only while pushed; otherwise it is just stored for
				// the next push.
				if (m_Pushed) { base.BackColor = value; }
			}
		}

		/// <summary>背景色(押下中は ReverseColor で描く)</summary>
		public override Color BackColor
		{
			get { return m_BackColor; }
			set
			{
				m_BackColor = value;
				// While pushed, the new color is only stored and appears when Pushed becomes
				// false.
				if (!m_Pushed) { base.BackColor = value; }
			}
		}

		/// <summary>使用可否(Enabled と同じ)</summary>
		[DefaultValue(true)]
		public bool EnabledEx
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		/// <summary>幅広表示(配置によらずアイコンの右に文字を並べる)</summary>
		[DefaultValue(false)]
		public bool WideView
		{
			get { return m_WideView; }
			set { m_WideView = value; ApplyImage(); }
		}

		/// <summary>
		/// クリック時、ButtonType に応じて押下状態を変えてから Click を起こす
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if (m_ButtonType == ButtonType.LongPush)
			{
				// LongPush toggles on every click. MainExclusive only sets the state, and within
				// this class only the Pushed setter clears it.
				Pushed = !m_Pushed;
			}
			else if (m_ButtonType == ButtonType.MainExclusive)
			{
				Pushed = true;
			}
			// The pushed state is changed first so that Click handlers read the updated value.
			base.OnClick(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Re-applied so that the disabled icon swaps in or out when Enabled changes.
			ApplyImage();
		}

		/// <summary>
		/// アイコンと配置をボタンの Image に反映する
		/// </summary>
		private void ApplyImage()
		{
			// The disabled icon is used only when the button is disabled and that icon has been
			// set; otherwise the normal icon is used.
			Icon icon = (!Enabled && m_IconDisable != null) ? m_IconDisable : m_Icon;
			Image old = Image;
			// Every call creates a new bitmap. No icon, or the None position, clears the Image.
			Image = (icon == null || m_ImagePosition == ImagePosition.None) ? null : icon.ToBitmap();
			// The previous bitmap was made by an earlier call, so it is disposed once replaced.
			// The comparison avoids disposing the image now in use.
			if (old != null && old != Image) { old.Dispose(); }

			// WideView forces the Left layout whatever ImagePosition says.
			switch (m_WideView ? ImagePosition.Left : m_ImagePosition)
			{
				case ImagePosition.Top:
				case ImagePosition.TopCenter:
					ImageAlign = ContentAlignment.TopCenter;
					TextImageRelation = TextImageRelation.ImageAboveText;
					break;
				case ImagePosition.Center:
				case ImagePosition.IconOnly:
				case ImagePosition.BitmapOnly:
				case ImagePosition.NoText:
					ImageAlign = ContentAlignment.MiddleCenter;
					TextImageRelation = TextImageRelation.Overlay;
					break;
				default:
					ImageAlign = ContentAlignment.MiddleLeft;
					TextImageRelation = TextImageRelation.ImageBeforeText;
					break;
			}
		}
	}
}
