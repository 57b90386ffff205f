/*
 * Stores distances in the registry as integer multiples of a resolution, which is 1 mm unless one
 * is given. Reading multiplies the stored count by a resolution, so a value must be read with the
 * same resolution it was written with.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 距離のレジストリ入出力(分解能単位の整数で保存する)
	/// </summary>
	public static class RegistryDistance
	{
		/// <summary>分解能の既定値(1mm)</summary>
		private static readonly Distance DefaultResolution = (Distance)0.001;

		/// <summary>距離を読み込む(分解能1mm)</summary>
		public static Distance GetValue(string keyName, string valueName, Distance defaultValue)
		{
			return GetValue(keyName, valueName, defaultValue, DefaultResolution);
		}

		/// <summary>距離を読み込む</summary>
		/// <param name="resolution">保存値1あたりの距離</param>
		public static Distance GetValue(string keyName, string valueName, Distance defaultValue, Distance resolution)
		{
			// Null is passed as the fallback, so an absent value is detected here and gives
			// defaultValue.
			object value = RegistryMgr.GetValue(keyName, valueName, null);
			if (value == null)
			{
				return defaultValue;
			}
			return (Distance)(Convert.ToInt32(value) * (double)resolution);
		}

		/// <summary>距離を書き込む(分解能1mm)</summary>
		public static void SetValue(string keyName, string valueName, Distance value)
		{
			SetValue(keyName, valueName, value, DefaultResolution);
		}

		/// <summary>距離を書き込む</summary>
		/// <param name="resolution">保存値1あたりの距離</param>
		public static void SetValue(string keyName, string valueName, Distance value, Distance resolution)
		{
			// For example, 2.3456 m at 1 mm is 2345.6 units, which rounds to 2346.
			RegistryMgr.SetValue(keyName, valueName, (int)Math.Round((double)value / (double)resolution, MidpointRounding.AwayFromZero));
		}
	}
}
