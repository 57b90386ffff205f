/*
 * Reads and writes the road information settings under the registry key Settings\RoadInfo through
 * RegistryMgr. The road name is a string that defaults to empty, and the station-name prefix
 * defaults to DefaultValueRoad.PrefixNo.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線情報設定の読み書き(レジストリ Settings\RoadInfo)
	/// </summary>
	public static class RoadInfoPrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\RoadInfo";
		/// <summary>
		/// Value names under keyName; both settings share the one key.
		/// </summary>
		private const string RegRoadName = "RoadName";
		private const string RegPrefix = "Prefix";

		/// <summary>道路名(なければ空文字列)</summary>
		public static string GetRoadName()
		{
			return (string)RegistryMgr.GetValue(keyName, RegRoadName, string.Empty);
		}

		/// <summary>道路名を書く(路線を選ぶと設定し、ジョブを開く・閉じると空にする)</summary>
		public static void SetRoadName(string name)
		{
			RegistryMgr.SetValue(keyName, RegRoadName, name);
		}

		/// <summary>測点名の接頭辞(なければ "NO.")</summary>
		/// <param name="dc">データセンター</param>
		public static string GetPrefix(DataCenter dc)
		{
			return (string)RegistryMgr.GetValue(keyName, RegPrefix, DefaultValueRoad.PrefixNo);
		}
	}
}
