/*
 * Reads and writes the vertical-angle zero direction as an int under the Settings\Angle registry
 * key; a caller creates one, calls Read, then checks V0Direction, as the vertical-angle formatter
 * does.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 角度設定の読込み(レジストリ Settings\Angle)
	/// </summary>
	public class AnglePrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\Angle";
		private const string RegV0Direction = "V0Direction";

		/// <summary>鉛直角の0方向</summary>
		public AngleV0Direction V0Direction { get; set; } = AngleV0Direction.Zenith;

		/// <summary>
		/// 設定読込み(値がなければ天頂0)
		/// </summary>
		public void Read()
		{
			// A missing registry value reads as Zenith.
			V0Direction = (AngleV0Direction)(int)RegistryMgr.GetValue(keyName, RegV0Direction, (int)AngleV0Direction.Zenith);
		}

		/// <summary>
		/// 設定書込み
		/// </summary>
		public void Write()
		{
			RegistryMgr.SetValue(keyName, RegV0Direction, (int)V0Direction);
		}
	}
}
