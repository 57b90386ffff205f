/*
 * Integer entry box. Key presses other than digits, control keys and a leading minus are dropped.
 * On validation the text is kept if it is empty or an in-range integer; otherwise it reverts to
 * the last accepted text, which m_LastText holds and which both Data's setter and CheckInput
 * update.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 整数の入力ボックス。数字以外は受け付けず、Min / Max の外の値は確定時に直前の値へ戻す。
	/// </summary>
	public class TextBoxInt : BaseTextBox
	{
		private int m_Min = int.MinValue;
		private int m_Max = int.MaxValue;
		private string m_LastText = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public TextBoxInt(IContainer container)
			: base(container)
		{
		}

		/// <summary>最小値</summary>
		public int Min
		{
			get { return m_Min; }
			set { m_Min = value; }
		}

		/// <summary>最大値</summary>
		public int Max
		{
			get { return m_Max; }
			set { m_Max = value; }
		}

		/// <summary>値(空や数値でないときは 0)</summary>
		public int Data
		{
			get
			{
				int value;
				return int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
			}
			set
			{
				Text = value.ToString(CultureInfo.InvariantCulture);
				m_LastText = Text;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// A minus is allowed only at caret position 0 and only when Min is negative.
			bool sign = (e.KeyChar == '-') && (m_Min < 0) && (SelectionStart == 0);
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !sign)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// 入力を確かめる。空または範囲内なら確定し、そうでなければ直前の値へ戻して false を返す。
		/// </summary>
		internal bool CheckInput()
		{
			int value;
			if (Text.Length == 0
				|| (int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && m_Min <= value && value <= m_Max))
			{
				m_LastText = Text;
				return true;
			}
			// For example, with Max 100, typing 250 reverts to the previously accepted text, such
			// as 99.
			Text = m_LastText;
			return false;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			CheckInput();
			base.OnValidating(e);
		}
	}
}
