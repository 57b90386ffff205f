using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線情報設定の読込み(レジストリ Settings\RoadInfo)
	/// </summary>
	public static class RoadInfoPrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\RoadInfo";
		private const string RegRoadName = "RoadName";
		private const string RegPrefix = "Prefix";

		/// <summary>道路名(なければ空文字列)</summary>
		public static string GetRoadName()
		{
			return (string)RegistryMgr.GetValue(keyName, RegRoadName, string.Empty);
		}

		/// <summary>測点名の接頭辞(なければ "NO.")</summary>
		/// <param name="dc">データセンター</param>
		public static string GetPrefix(DataCenter dc)
		{
			return (string)RegistryMgr.GetValue(keyName, RegPrefix, DefaultValueRoad.PrefixNo);
		}
	}
}
