/*
 * Stores angles in the registry as integer counts of 0.1 arc-second and converts them back to
 * Angle on read.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 角度のレジストリ入出力(0.1秒単位の整数で保存する)
	/// </summary>
	public static class RegistryAngle
	{
		/// <summary>0.1秒(rad)</summary>
		private const double Resolution = Math.PI / 180.0 / 36000.0;

		/// <summary>角度を読み込む</summary>
		public static Angle GetValue(string keyName, string valueName, Angle defaultValue)
		{
			object value = RegistryMgr.GetValue(keyName, valueName, null);
			if (value == null)
			{
				return defaultValue;
			}
			return (Angle)(Convert.ToInt32(value) * Resolution);
		}

		/// <summary>角度を書き込む</summary>
		public static void SetValue(string keyName, string valueName, Angle value)
		{
			// Midpoints round away from zero: 0.25 second is 2.5 units and is stored as 3.
			RegistryMgr.SetValue(keyName, valueName, (int)Math.Round((double)value / Resolution, MidpointRounding.AwayFromZero));
		}
	}
}
