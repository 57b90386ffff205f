/*
 * Fits text to a label's client width by measuring candidate strings with TextRenderer in the
 * label's font, or the owner's font when the label has none. ConvertText wraps each
 * newline-separated line greedily. ConvertTextEnd cuts the tail and appends an ellipsis. Both
 * shrink a candidate one character at a time until it fits.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ラベルの幅に合わせて表示文字列を折り返したり省略したりする
	/// </summary>
	public class LabelTool
	{
		private const string Ellipsis = "...";
		private readonly Control m_Owner;
		private readonly Label m_Label;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="owner">ラベルを置いたフォーム</param>
		/// <param name="label">表示先のラベル</param>
		public LabelTool(Control owner, Label label)
		{
			m_Owner = owner;
			m_Label = label;
		}

		/// <summary>
		/// ラベルの幅を超える行を折り返す。折り返した行は見出し(headLength 文字と区切りの 1 文字)の分だけ字下げする。
		/// </summary>
		/// <param name="text">表示文字列(改行区切り)</param>
		/// <param name="headLength">各行の見出しの文字数</param>
		public string ConvertText(string text, int headLength)
		{
			// Continuation rows are indented by headLength + 1 spaces, so they line up after the
			// heading and its separator; for example, headLength 3 gives four spaces.
			string indent = new string(' ', headLength + 1);
			string[] lines = text.Split('\n');
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < lines.Length; i++)
			{
				string rest = lines[i];
				bool first = true;
				while (true)
				{
					string head = first ? string.Empty : indent;
					// FitLength returns at least 1 for a non-empty rest, so each pass consumes a
					// character and the loop ends even when a single character is wider than the
					// label; an empty line appends nothing and breaks at once.
					int count = FitLength(head, rest);
					result.Append(head).Append(rest.Substring(0, count));
					rest = rest.Substring(count);
					first = false;
					if (rest.Length == 0) { break; }
					result.Append('\n');
				}
				if (i < lines.Length - 1) { result.Append('\n'); }
			}
			return result.ToString();
		}

		/// <summary>
		/// ラベルの幅に収まらない文字列の末尾を "..." に置き換える
		/// </summary>
		public string ConvertTextEnd(string text)
		{
			if (text == null || Fits(text)) { return text; }
			for (int length = text.Length - 1; length > 0; length--)
			{
				string s = text.Substring(0, length) + Ellipsis;
				if (Fits(s)) { return s; }
			}
			return Ellipsis;
		}

		/// <summary>
		/// head に続けて rest の先頭から何文字まで幅に収まるか(最低 1 文字)
		/// </summary>
		private int FitLength(string head, string rest)
		{
			int count = rest.Length;
			while (count > 1 && !Fits(head + rest.Substring(0, count)))
			{
				count--;
			}
			return count;
		}

		private bool Fits(string text)
		{
			Font font = m_Label.Font ?? m_Owner.Font;
			return TextRenderer.MeasureText(text, font).Width <= m_Label.ClientSize.Width;
		}
	}
}
