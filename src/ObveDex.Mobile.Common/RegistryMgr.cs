using Microsoft.Win32;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// アプリケーション設定のレジストリ入出力
	/// (HKEY_CURRENT_USER\RegistryRoot\キー名 の下に値を置く)
	/// </summary>
	public static class RegistryMgr
	{
		/// <summary>アプリケーションのレジストリルート(HKEY_CURRENT_USER 以下)</summary>
		public static string RegistryRoot = @"Software\ObveDex\LANDRiV-Office\";

		/// <summary>アプリケーション名</summary>
		public static string ApplicationName = @"LANDRiV Office";

		/// <summary>
		/// 指定した値のデータを取得する
		/// </summary>
		/// <param name="keyName">キー名(RegistryRootからの相対パス)</param>
		/// <param name="valueName">バリュー名</param>
		/// <param name="defaultValue">キーや値がなかった場合のデフォルト値</param>
		/// <returns>データ</returns>
		public static object GetValue(string keyName, string valueName, object defaultValue)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(System.IO.Path.Combine(RegistryRoot, keyName)))
			{
				if (key == null)
				{
					return defaultValue;
				}
				return key.GetValue(valueName, defaultValue);
			}
		}

		/// <summary>
		/// 指定した値にデータを書き込む(キーがなければ作成する)
		/// </summary>
		/// <param name="keyName">キー名(RegistryRootからの相対パス)</param>
		/// <param name="valueName">バリュー名</param>
		/// <param name="value">データ</param>
		public static void SetValue(string keyName, string valueName, object value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(System.IO.Path.Combine(RegistryRoot, keyName)))
			{
				key.SetValue(valueName, value);
			}
		}
	}
}
