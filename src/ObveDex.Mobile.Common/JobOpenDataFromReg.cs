/*
 * Reads and writes the software name and version as strings under the App\Version registry key,
 * through RegistryMgr.
 */
namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// ジョブを書いたソフトの名前と版（起動時にレジストリ App\Version へ書き、出力するファイルへ記す）
	/// </summary>
	public static class JobOpenDataFromReg
	{
		private const string keyName = @"App\Version";

		/// <summary>ソフトの版</summary>
		public static string Version
		{
			// A missing key or value reads as an empty string.
			get { return (string)RegistryMgr.GetValue(keyName, "Version", string.Empty); }
			set { RegistryMgr.SetValue(keyName, "Version", value); }
		}

		/// <summary>ソフトの名前</summary>
		public static string SoftwarName
		{
			get { return (string)RegistryMgr.GetValue(keyName, "SoftwareName", string.Empty); }
			set { RegistryMgr.SetValue(keyName, "SoftwareName", value); }
		}
	}
}
