/*
 * Reads and writes four communication settings under the Settings\Comm registry key through
 * RegistryMgr. Read fills the properties and uses defaults for missing values; Write stores all
 * four. The properties hold nothing useful until Read has been called.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 通信設定の入出力(レジストリ Settings\Comm)
	/// </summary>
	public class CommPrmIO
	{
		// レジストリ
		private const string keyName = @"Settings\Comm";
		private const string RegCommType = "CommType";
		private const string RegUseTSComm = "UseTSComm";
		private const string RegPortName = "PortName";
		private const string RegBaudRate = "BaudRate";

		/// <summary>通信の種類(0:ケーブル 1:Bluetooth)</summary>
		public int CommType { get; set; }

		/// <summary>測器との通信(ZModem)を使う(0 以外)</summary>
		public int UseTSComm { get; set; }

		/// <summary>通信ポート名</summary>
		public string PortName { get; set; }

		/// <summary>通信速度</summary>
		public int BaudRate { get; set; }

		/// <summary>
		/// 設定読込み(値がなければ ケーブル、COM1、9600)
		/// </summary>
		public void Read()
		{
			// Each cast expects the stored value to have the type of its default; a value of
			// another type makes the cast throw.
			CommType = (int)RegistryMgr.GetValue(keyName, RegCommType, 0);
			UseTSComm = (int)RegistryMgr.GetValue(keyName, RegUseTSComm, 0);
			PortName = (string)RegistryMgr.GetValue(keyName, RegPortName, "COM1");
			BaudRate = (int)RegistryMgr.GetValue(keyName, RegBaudRate, 9600);
		}

		/// <summary>
		/// 設定書込み
		/// </summary>
		public void Write()
		{
			// All four values are written on every call, including unchanged ones.
			RegistryMgr.SetValue(keyName, RegCommType, CommType);
			RegistryMgr.SetValue(keyName, RegUseTSComm, UseTSComm);
			RegistryMgr.SetValue(keyName, RegPortName, PortName);
			RegistryMgr.SetValue(keyName, RegBaudRate, BaudRate);
		}
	}
}
