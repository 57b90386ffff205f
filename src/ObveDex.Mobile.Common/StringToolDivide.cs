using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 文字列・数値の分割ツールクラス
    /// </summary>
    public class StringToolDivide
    {
        #region メソッド

        /// <summary>
        /// パターン文字列に従い文字列と数字列を分離します。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <param name="strHead">文字列ヘッド</param>
        /// <param name="strSep">区切り文字</param>
        /// <param name="strNum">数値文字列</param>
        /// <returns>変換の成否</returns>
        public static bool DivideNumString(string input, ref string strHead, ref string strSep, ref string strNum)
        {
            // Runs on the reversed string, so ^[0-9]+ takes the trailing digits of the original.
            // SEP then takes at most one non-digit just before them.
            string pattern = @"(?<NUM>^[0-9]+)(?<SEP>[\D]?)";
            return DivideString(input, pattern, ref strHead, ref strSep, ref strNum);
        }

        /// <summary>
        /// パターン文字列に従い文字と数値列を分離します。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <param name="strHead">文字列ヘッド</param>
        /// <param name="strSep">区切り文字</param>
        /// <param name="strNum">数値文字列</param>
        /// <returns>変換の成否</returns>
        public static bool DivideDoubleString(string input, ref string strHead, ref string strSep, ref string strNum)
        {
            string pattern = @"(?<NUM>^[0-9]+(\.?)([0-9]+)?)(?<SEP>[+-]?)";
            return DivideString(input, pattern, ref strHead, ref strSep, ref strNum);
        }

        /// <summary>
        /// パターン文字列に従い文字と数値列を分離します。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <param name="strHead">文字列ヘッド</param>
        /// <param name="strSep">区切り文字</param>
        /// <param name="strNum">数値文字列</param>
        /// <returns>変換の成否</returns>
        private static bool DivideString(string input, string pattern, ref string strHead, ref string strSep, ref string strNum)
        {
            if (string.IsNullOrEmpty(input) || string.IsNullOrEmpty(pattern))
            {
                return false;
            }

            // Reversing lets the regex anchor at the end of the original string; NUM and head are
            // reversed back afterwards.
            string inputRev = StrRev(input);

            Regex regex = new Regex(pattern);
            Match match = regex.Match(inputRev);
            if (match.Success)
            {
                string num = match.Groups["NUM"].Value;
                strNum = StrRev(num);

                string sep = match.Groups["SEP"].Value;
                strSep = sep;

      
                // match.Length covers NUM and SEP, so the separator is left out of the head. For
                // example, "A-12" reversed is "21-A", the match is "21-", and the head is "A".
                string head = inputRev.Substring(match.Length, inputRev.Length - match.Length);
                strHead = StrRev(head);
                return true;
            }
            else
            {
                // Input with no trailing digits still counts as success: the whole input becomes
                // the head, and the separator and number are empty.
                strHead = input;
                strSep = string.Empty;
                strNum = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// 文字列を反転させる
        /// </summary>
        /// <param name="input">文字列</param>
        /// <returns>反転後の文字列</returns>
        public static string StrRev(string input)
        {
            // Null or empty input gives an empty string, never null.
            if (!string.IsNullOrEmpty(input))
            {
                string ret = string.Empty;
                for (int i = 0; i < input.Length; i++)
                {
                    ret += input.Substring(input.Length - i - 1, 1);
                }
                return ret;
            }
            return string.Empty;
        }
        #endregion
    }
}
