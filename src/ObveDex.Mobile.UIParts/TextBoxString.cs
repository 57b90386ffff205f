/*
 * Text box that, when a StrPattern is set, rejects any typed character that would make the whole
 * text stop matching it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 文字列の入力ボックス。StrPattern を設定すると、それに合わなくなる文字の入力を受け付けない。
	/// </summary>
	public class TextBoxString : BaseTextBox
	{
		private StrPattern m_StrPattern = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public TextBoxString(IContainer container)
			: base(container)
		{
		}

		/// <summary>入力できる文字列の型(null なら制限なし)</summary>
		[DefaultValue(null)]
		public StrPattern StrPattern
		{
			get { return m_StrPattern; }
			set { m_StrPattern = value; }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (m_StrPattern != null && !char.IsControl(e.KeyChar))
			{
				// Builds the text as it would be after the key replaces the selection; for
				// example, with "abc", "b" selected and "x" typed, "axc" is tested. Control keys
				// skip this check.
				string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
				if (!m_StrPattern.IsMatch(text))
				{
					e.Handled = true;
					return;
				}
			}
			base.OnKeyPress(e);
		}
	}
}
