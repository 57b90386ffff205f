/*
 * Reads and writes numbered custom strings as values under a CLSID-named subkey below
 * RegistryMgr.RegistryRoot in the current user's registry hive. Both directions open the key
 * through GetRegistryKey and map an index to a value name with GetValueName; reading yields an
 * empty string when the key is absent, while writing creates the key first.
 */
using Microsoft.Win32;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Custom Buttonの文字列
	/// </summary>
	public class RegString
	{
		private const string ClsID_NTKEYPAD = "{2A54F933-CF3A-4C8D-8DF4-051438F5748E}";

		/// <summary>
		/// 文字列を取得
		/// </summary>
		public static string GetRegString(int id)
		{
			RegistryKey regKey = null;
			string key = string.Empty;
			GetRegistryKey(ref regKey, ref key);

			string the_string = string.Empty;
			if (regKey != null)
			{
				string value_name = GetValueName(id);

				// RegistryKey.GetValue returns null for an absent name, so the result can be null
				// rather than empty; a non-string value makes the cast throw.
				the_string = (string)regKey.GetValue(value_name);

				regKey.Close();
			}

			return the_string;
		}
		/// <summary>
		/// レジストリキー取得
		/// </summary>
		private static void GetRegistryKey(ref RegistryKey regkey,
			ref string key)
		{
			key = @"CLSID\" + ClsID_NTKEYPAD;
			key = System.IO.Path.Combine(Common.RegistryMgr.RegistryRoot, key);
			regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key, true);// 書き込み可能
		}
        /// <summary>
        /// 変数名
        /// </summary>
        private static string GetValueName(int id)
        {
            // Value names count from 1: id 0 maps to UsrRegstr1 and id 2 to UsrRegstr3.
            int plus_id = id + 1;
            return "UsrRegstr" + plus_id;
        }

        /// <summary>
        /// 文字列作成（設定画面用）
        /// </summary>
        public static void SetRegString(int id, string regStr)
		{
			// レジストリ値取り出し
			RegistryKey regKey = null;
			string key = string.Empty;
			GetRegistryKey(ref regKey, ref key);
			if (regKey == null)
			{
				regKey = CreateSubKey(key);
			}
			string value_name = GetValueName(id);
			// 値作成
			regKey.SetValue(value_name, regStr);

			regKey.Close();
		}
		/// <summary>
		/// レジストリキーの作成
		/// </summary>
		/// <param name="key">キー名</param>
		private static RegistryKey CreateSubKey(string key)
		{
			return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key);// 書き込み可能
		}
	}
}
