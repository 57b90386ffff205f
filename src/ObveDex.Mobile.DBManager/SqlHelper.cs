/*
 * Builds SQL condition fragments as plain text with the values written straight into them. Quotes
 * are doubled, and the wildcards * and ? are turned into LIKE patterns. The Command* helpers build
 * a condition for one column and join two conditions with AND or OR, chosen by a bool.
 */
namespace ObveDex.Mobile.DBManager
{
  internal class SqlHelper
  {
    public const string IgnoreCondition = "_ThisConditionIsIgnored";

    public static string ConvertWildCard(string text)
    {
      // With no wildcard this form compares with "=", for example ConvertWildCard("A1") gives " =
      // 'A1'".
      return SqlHelper.ConvertWildCard(text, false);
    }

    /// <summary>
    /// Turns user text into a comparison suffix. Null gives " IS NULL". Text without * or ? gives
    /// "= 'text'", or "LIKE 'text'" when useLike is true. Otherwise * becomes %, ? becomes _, and
    /// literal % or _ are escaped with a backslash. Example: "a*b_c" becomes " LIKE 'a%b\_c' ESCAPE
    /// '\'".
    /// </summary>
    private static string ConvertWildCard(string text, bool useLike)
    {
      if (text == null)
        return " IS NULL";
      // Quotes are doubled before the wildcard scan, so an input of O'Hara ends up inside the
      // literal as 'O''Hara'.
      text = SqlHelper.ConvertSpecialChar(text);
      if (text.IndexOfAny(new char[2]{ '*', '?' }) < 0)
        return !useLike ? " = '" + text + "'" : " LIKE '" + text + "'";
      // Each input character produces at most two output characters (a backslash plus % or _), so
      // twice the input length always suffices.
      char[] buffer = new char[text.Length * 2];
      int length = 0;
      bool escapeNext = false;
      for (int i = 0; i < text.Length; ++i)
      {
        // A backslash in the input is dropped and the character after it is copied as it is, so
        // "a\*b" gives the pattern 'a*b' with a literal asterisk instead of 'a%b'.
        if (escapeNext)
        {
          buffer[length++] = text[i];
          escapeNext = false;
        }
        else if (text[i] == '\\')
          escapeNext = true;
        else if (text[i] == '%' || text[i] == '_')
        {
          buffer[length++] = '\\';
          buffer[length++] = text[i];
        }
        else if (text[i] == '*')
          buffer[length++] = '%';
        else if (text[i] == '?')
          buffer[length++] = '_';
        else
          buffer[length++] = text[i];
      }
      return " LIKE '" + new string(buffer, 0, length) + "' ESCAPE '\\'";
    }

    public static string ConvertWildCardLike(string text)
    {
      return SqlHelper.ConvertWildCard(text, true);
    }

    public static string ConvertSpecialChar(string text)
    {
      return text.Replace("'", "''").Replace("\"", "\"\"");
    }

    public static string MakeID(string input, int searchID)
    {
      return string.Format("{0} = {1}", input, searchID.ToString());
    }

    public static string MakeID(string input, int? searchID)
    {
      string equalsCondition = string.Format("{0} = {1}", input, searchID.ToString());
      string isNullCondition = string.Format("{0} IS NULL", input);
      // Both strings are built, but only one is returned: MakeID("PointID", null) gives "PointID
      // IS NULL", and MakeID("PointID", 5) gives "PointID = 5".
      return !searchID.HasValue ? isNullCondition : equalsCondition;
    }

    public static string MakeString(string input, string searchName)
    {
      return string.Format("{0}{1}", input, SqlHelper.ConvertWildCard(searchName));
    }

    public static string MakeLike(string input, string searchName)
    {
      return string.Format("{0}{1}", input, SqlHelper.ConvertWildCardLike(searchName));
    }

    public static string CommandLink(string inputA, string inputB, bool mode)
    {
      // A mode of true joins with AND and false joins with OR; no parentheses are added around
      // either side.
      return !mode ? SqlHelper.SqlCommandOr(inputA, inputB) : SqlHelper.SqlCommandAnd(inputA, inputB);
    }

    private static string SqlCommandAnd(string inputA, string inputB)
    {
      return string.Format("{0} AND {1}", inputA, inputB);
    }

    private static string SqlCommandOr(string inputA, string inputB)
    {
      return string.Format("{0} OR {1}", inputA, inputB);
    }

    public static string CommandLink(string inputA, string inputB, string inputC, bool mode)
    {
      // The first two inputs are always joined with AND. With mode false the result "A AND B OR C"
      // is read by SQL as (A AND B) OR C, because AND binds tighter.
      return SqlHelper.CommandLink(SqlHelper.CommandLink(inputA, inputB, true), inputC, mode);
    }

    internal static string MakeTypeCondition(int pointType)
    {
      // Type 0 is matched exactly, because a bit test against 0 could never be true. Any other
      // value acts as a bit mask: 6 gives "(PointType & 6) != 0", which matches rows with bit 2 or
      // bit 4 set.
      if (pointType == 0)
        return "PointType = 0";
      return string.Format("(PointType & {0}) != 0", pointType);
    }

    public static string CommandPointName(string name)
    {
      // Point names always use the LIKE form, even without wildcards, while CommandFCode uses "="
      // when the text has no * or ?.
      return SqlHelper.MakeLike("PointName", name);
    }

    public static string CommandFCode(string code)
    {
      return SqlHelper.MakeString("FCode", code);
    }

    public static string CommandPointID(int pointID)
    {
      return SqlHelper.MakeID("PointID", pointID);
    }

    public static string CommandHorizontalID(int horizontalID)
    {
      return SqlHelper.MakeID("HorizontalID", horizontalID);
    }

    public static string CommandPointName_FCode(string name, string code, bool mode)
    {
      string inputA = SqlHelper.CommandPointName(name);
      string inputB = SqlHelper.CommandFCode(code);
      // Example: ("P1", "A*", true) gives "PointName LIKE 'P1' AND FCode LIKE 'A%' ESCAPE '\'".
      return SqlHelper.CommandLink(inputA, inputB, mode);
    }

    public static string CommandPointID_FCode(int pointID, string code, bool mode)
    {
      string inputA = SqlHelper.CommandPointID(pointID);
      string inputB = SqlHelper.CommandFCode(code);
      return SqlHelper.CommandLink(inputA, inputB, mode);
    }

    internal static string CommandFCode_PointType(string code, int pointType, bool mode)
    {
      string inputA = SqlHelper.CommandFCode(code);
      string inputB = SqlHelper.MakeTypeCondition(pointType);
      return SqlHelper.CommandLink(inputA, inputB, mode);
    }

    internal static string CommandPointName_PointType(string name, int pointType, bool mode)
    {
      string inputA = SqlHelper.CommandPointName(name);
      string inputB = SqlHelper.MakeTypeCondition(pointType);
      return SqlHelper.CommandLink(inputA, inputB, mode);
    }
  }
}
