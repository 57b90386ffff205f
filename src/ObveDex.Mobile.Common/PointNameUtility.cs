/*
 * Increments the number at the end of a point name. StringToolDivide.DivideNumString splits the
 * name into a head, an optional one-character separator and the trailing digits.
 * StringToolIncrement.AddNum then steps the digits, and the parts are joined again.
 */
namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 点名用のUTILITY
    /// </summary>
    public class PointNameUtility
    {
        /// <summary>
        /// 点名を1つインクリメントします。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <returns>変換した文字列</returns>
        public static string IncrementPointName(string input)
        {
            return IncrementPointName(input, 1);
        }

        /// <summary>
        /// 点名を指定された数値に従いインクリメントします。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <param name="increment">インクリメント数</param>
        /// <returns>変換した文字列</returns>
        public static string IncrementPointName(string input, int increment)
        {
            string strHead = string.Empty;
            string strSep = string.Empty;
            string strNum = string.Empty;

            // An empty or null name comes back unchanged. A name with no trailing digits gets the
            // step appended with no separator, so "ABC" plus 1 gives "ABC1". With digits, "A-12"
            // splits into "A", "-" and "12", and plus 1 gives "A-13".
            if (StringToolDivide.DivideNumString(input, ref strHead, ref strSep, ref strNum))
            {
                return strHead + StringToolIncrement.AddNum(strNum, increment, strSep);
            }
            return input;
        }

        /// <summary>
        /// 文字列を逆順にします。
        /// </summary>
        /// <param name="input">文字列</param>
        /// <returns>逆順の文字列</returns>
        public static string StrRev(string input)
        {
            char[] chars = input.ToCharArray();
            System.Array.Reverse(chars);
            return new string(chars);
        }
    }
}
