using System.Text.RegularExpressions;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力できる文字列の型(正規表現)。TextBoxString はこれに合わない文字を受け付けない。
	/// </summary>
	public class StrPattern
	{
		private readonly Regex m_Regex;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pattern">入力全体が合うべき正規表現</param>
		public StrPattern(string pattern)
		{
			m_Regex = new Regex(pattern);
		}

		/// <summary>
		/// 文字列が型に合うかどうか
		/// </summary>
		public bool IsMatch(string input)
		{
			return m_Regex.IsMatch(input);
		}

		/// <summary>
		/// ファイル名に使える文字だけの型
		/// </summary>
		public static StrPattern GetFileNameStrPattern()
		{
			return new StrPattern(@"^[^\\/:*?""<>|]*$");
		}
	}
}
