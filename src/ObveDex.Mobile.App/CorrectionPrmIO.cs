using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 補正設定の読込み(レジストリ Settings\Correction)
	/// </summary>
	public class CorrectionPrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\Correction";
		private const string RegMeteorological = "CorrectionMeteorological";

		/// <summary>気象補正をするか(0:しない 1:する)</summary>
		public int Meteorological { get; set; } = 1;

		/// <summary>
		/// 設定読込み(値がなければ気象補正する)
		/// </summary>
		public void Read()
		{
			Meteorological = (int)RegistryMgr.GetValue(keyName, RegMeteorological, 1);
		}

		/// <summary>
		/// 設定書込み
		/// </summary>
		public void Write()
		{
			RegistryMgr.SetValue(keyName, RegMeteorological, Meteorological);
		}
	}
}
