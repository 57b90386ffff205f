/*
 * Holds four coordinate display settings and moves them to and from the registry key
 * Settings\Coordinate, one named value each. Read replaces all four properties, using 0 for any
 * missing value. Write stores the current four, and nothing is saved until it is called.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標設定の入出力(レジストリ Settings\Coordinate)
	/// </summary>
	public class CoordinatePrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\Coordinate";
		private const string RegOrder = "Order";
		private const string RegLabel = "Label";
		private const string RegAzimuth = "Azimuth";
		private const string RegCoordListOrder = "CoordListOrder";

		/// <summary>座標の表示順(0:N,E 1:E,N)</summary>
		public int Order { get; set; }

		/// <summary>座標のラベル表示(0:N/E 1:X/Y)</summary>
		public int DspLabel { get; set; }

		/// <summary>方位の基準</summary>
		public int Azimuth { get; set; }

		/// <summary>座標一覧の並び順</summary>
		public int CoordListOrder { get; set; }

		/// <summary>
		/// 設定読込み(値がなければ 0)
		/// </summary>
		public void Read()
		{
			// Each value is unboxed to int, so a value stored as another type makes the cast
			// throw. The default 0 applies only when the value is missing.
			Order = (int)RegistryMgr.GetValue(keyName, RegOrder, 0);
			DspLabel = (int)RegistryMgr.GetValue(keyName, RegLabel, 0);
			Azimuth = (int)RegistryMgr.GetValue(keyName, RegAzimuth, 0);
			CoordListOrder = (int)RegistryMgr.GetValue(keyName, RegCoordListOrder, 0);
		}

		/// <summary>
		/// 設定書込み
		/// </summary>
		public void Write()
		{
			// Writes all four values each time, including ones that were never changed since Read.
			RegistryMgr.SetValue(keyName, RegOrder, Order);
			RegistryMgr.SetValue(keyName, RegLabel, DspLabel);
			RegistryMgr.SetValue(keyName, RegAzimuth, Azimuth);
			RegistryMgr.SetValue(keyName, RegCoordListOrder, CoordListOrder);
		}
	}
}
