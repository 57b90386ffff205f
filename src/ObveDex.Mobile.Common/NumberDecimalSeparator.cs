using System.Globalization;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 小数点記号の置き換え
	/// </summary>
	public static class NumberDecimalSeparator
	{
		/// <summary>
		/// 入力文字列の小数点記号("." または ",")を現在のカルチャの小数点記号に置き換える
		/// </summary>
		/// <param name="value">数値文字列</param>
		/// <returns>現在のカルチャで読める数値文字列</returns>
		public static string Replace(string value)
		{
			if (value == null)
			{
				return value;
			}
			string separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			return value.Replace(".", separator).Replace(",", separator);
		}
	}
}
