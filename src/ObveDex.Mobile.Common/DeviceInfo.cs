/*
 * Identifies the device and the program installed on it, filling the read-only properties of a
 * DeviceInfo instance. GetInstalledInformation picks the first of three known executable paths
 * that exists, while GetCurrentInformation uses the module path instead; both hand the path to
 * GetInformationMain. That method reads the file version, the serial and model numbers from
 * awclib.dll and two registry values, chooses a series Type from them, and translates the Type
 * into a series name, group and program name through Convert. Call one of the two public methods
 * before reading the properties; until then they hold the constructor's defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 使用機器の情報取得を行います。
	/// </summary>
	public class DeviceInfo
	{
		// フルパス(LANDRiV)
		private readonly string _FullPathLANDRiV = @"\Program Files\LANDRiV\LANDRiV.exe";
		// フルパス(LanDeco)
		private readonly string _FullPathLanDeco = @"\Program Files\LanDeco\LanDeco.exe";
		// フルパス(SurveyBasic)
		private readonly string _FullPathSurveyBasic = @"\Program Files\Survey Basic\Survey Basic.exe";
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public DeviceInfo()
		{
			ModelNumber = 0;
			ModuleFileName = string.Empty;
			// Group and Type have no member with value -1, so -1 marks these two properties as not
			// yet determined; they stay that way when no program file is found.
			ProgramGroup = (Group)(-1);
			ProgramName = string.Empty;
			SerialNumber = string.Empty;
			SeriesName = string.Empty;
			SeriesType = (Type)(-1);
			Version = null;
		}
		#region 公開プロパティ
		/// <summary>
		/// モデル番号を取得します。
		/// </summary>
		public uint ModelNumber { get; private set; }
		/// <summary>
		/// モジュールファイル名を取得します。
		/// </summary>
		public string ModuleFileName { get; private set; }
		/// <summary>
		/// プログラムグループを取得します。
		/// </summary>
		public Group ProgramGroup { get; private set; }
		/// <summary>
		/// プログラム名を取得します。
		/// </summary>
		public string ProgramName { get; private set; }
		/// <summary>
		/// シリーズ名を取得します。
		/// </summary>
		public string SeriesName { get; private set; }
		/// <summary>
		/// シリーズタイプを取得します。
		/// </summary>
		public Type SeriesType { get; private set; }
		/// <summary>
		/// シリアル番号を取得します。
		/// </summary>
		public string SerialNumber { get; private set; }
		/// <summary>
		/// ソフトウェアバージョンを取得します。
		/// </summary>
		public Version Version { get; private set; }
		#endregion

		#region 公開メソッド
		/// <summary>
		/// シリアル番号を取得します。
		/// </summary>
		/// <returns></returns>
		public static string GetSerialNumber()
		{
			// Keeps the characters up to the first NUL, or all 100 when the buffer has none.
			char[] unitSerialNumber = new char[100];
			AWCLIB_GetSerialNumber(unitSerialNumber, 100);
			string serialNumber = string.Empty;
			foreach (var i in unitSerialNumber)
			{
				if (i == 0) { break; }
				serialNumber += i;
			}
			return serialNumber;
		}
		/// <summary>
		/// 現在稼働中に使用しているソフトウェアの情報を取得します。
		/// </summary>
		public void GetCurrentInformation()
		{
			// Uses the path from GetModuleFileName rather than the fixed install paths that
			// GetInstalledInformation tries.
			string moduleFileName = GetModuleFileName();
			GetInformationMain(moduleFileName);
		}
		#endregion

		#region 内部メソッド
		/// <summary>
		/// フルパスで指定したソフトの情報を取得します。
		/// </summary>
		/// <param name="moduleFileName">情報取得対象のソフト</param>
		private void GetInformationMain(string moduleFileName)
		{
			ModuleFileName = moduleFileName;
			// Version, serial number and model number are read even for an empty path; GetFileInfo
			// then returns null because the file does not exist.
			Version = GetFileInfo(ModuleFileName);
			SerialNumber = GetSerialNumber();
			ModelNumber = AWCLIB_GetModelNumber();

			// フィールド情報取得
			string reg_Desc = (string)GetValue("Ident", "Desc", string.Empty);	// 機種情報
			// Both registry values default to an empty string, so the Contains checks in the
			// series helpers are never given null.
			string reg_Name = (string)GetValue("Ident", "Name", string.Empty);	// ブランド

			// シリーズタイプ判定
			SeriesType = GetSeriesType(ModelNumber, SerialNumber, ModuleFileName, reg_Desc, reg_Name);

			// SeriesType is set before this check, so an empty path still yields a Type, but
			// SeriesName, ProgramGroup and ProgramName keep their constructor defaults.
			if (string.IsNullOrEmpty(moduleFileName))
			{
				// 判定対象のソフトウェアが見つからない場合は、シリーズタイプ不明となる
				return;
			}
			// シリーズタイプ情報の翻訳
			string seriseName;
			Group programGroup;
			string programName;
			// Convert has a case for every Type member, so past this point SeriesName and
			// ProgramName are never empty.
			Convert(SeriesType, out seriseName, out programGroup, out programName);
			SeriesName = seriseName;		// シリーズ名
			ProgramGroup = programGroup;	// プログラムグループ
			ProgramName = programName;		// プログラム名
		}
		/// <summary>
		/// モジュールファイル名を取得します。
		/// </summary>
		/// <returns></returns>
		private static string GetModuleFileName()
		{
			// The buffer holds up to 1024 characters, matching the size passed to
			// GetModuleFileName.
			StringBuilder fileName = new StringBuilder(1024);
			Win32API.GetModuleFileName(IntPtr.Zero, fileName, 1024);
			return fileName.ToString();
		}
		/// <summary>
		/// ソフトウェアバージョンを取得します。
		/// </summary>
		/// <param name="path">ソフトウェアの実行モジュールのパス</param>
		/// <returns></returns>
		private static Version GetFileInfo(string path)
		{
			// A missing file returns null before any unmanaged memory is allocated.
			if (!File.Exists(path))
			{
				return null;
			}
			IntPtr infoPtr = IntPtr.Zero;
			try
			{
				IntPtr dummyPtr = IntPtr.Zero;
				int infoLen = Win32API.GetFileVersionInfoSize(path, out dummyPtr);
				// GetFileVersionInfoSize gives the size of the version block; the buffer is freed
				// in finally on every path, including the early null return.
				infoPtr = Marshal.AllocHGlobal(infoLen);
				if (!Win32API.GetFileVersionInfo(path, dummyPtr, infoLen, infoPtr))
				{
					return null;
				}
				IntPtr data;
				int dataLen;
				// VerQueryValue with the root path \ points at the fixed-size VS_FIXEDFILEINFO
				// block, which is then copied into a managed struct.
				Win32API.VerQueryValue(infoPtr, @"\", out data, out dataLen);
				Win32API.VS_FIXEDFILEINFO fixedInfo = (Win32API.VS_FIXEDFILEINFO)Marshal.PtrToStructure(data, typeof(Win32API.VS_FIXEDFILEINFO));
				// The four 16-bit parts come from the high and low halves of two 32-bit fields: MS
				// 0x00020003 and LS 0x00040005 give version 2.3.4.5.
				return new Version((int)(fixedInfo.dwFileVersionMS >> 16), (int)(fixedInfo.dwFileVersionMS & 0xffff), (int)(fixedInfo.dwFileVersionLS >> 16), (int)(fixedInfo.dwFileVersionLS & 0xffff));
			}
			finally
			{
				if (infoPtr != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(infoPtr);
				}
			}
		}
		/// <summary>
		/// レジストリのキーに格納されている値を指定して、その値を取得します。 
		/// </summary>
		/// <param name="key">キー名</param>
		/// <param name="ent">エントリ名</param>
		/// <param name="defaultData">値が取得できない場合の値</param>
		/// <returns></returns>
		private static object GetValue(string key, string ent, object defaultData)
		{
			// Opens the HKEY_LOCAL_MACHINE subkey read-only; the default is returned only when the
			// key or value is missing, and a null default gives null.
			RegistryKey keyReg = Registry.LocalMachine.OpenSubKey(key, false);
			object val = null;
			if (keyReg != null)
			{
				val = keyReg.GetValue(ent);
				keyReg.Close();
			}
			if (val == null)
			{
				if (defaultData != null)
				{
					val = defaultData;
				}
			}
			return val;
		}
		/// <summary>
		/// モジュールのシリーズタイプを取得します。
		/// </summary>
		/// <param name="modelNumber">モデル番号</param>
		/// <param name="serialNumber">シリアル番号</param>
		/// <param name="moduleFileName">情報取得対象のソフト</param>
		/// <param name="reg_Desc">機種情報（レジストリ)</param>
		/// <param name="reg_Name">ブランド（レジストリ</param>
		/// <returns></returns>
		private static Type GetSeriesType(uint modelNumber , string serialNumber, string moduleFileName, string reg_Desc, string reg_Name)
		{
			// Numbers without a case give Type.None, the same as 0. Models 8 and 14 depend on the
			// executable name, 9 and 25 on the serial number and the registry description, and 12
			// on whether efit.exe exists.
			switch (modelNumber)
			{
				case 0: return Type.None;
				case 6: return Type.TSC2;
				case 8: return GetSeriesTypeNomad(moduleFileName);
				case 14: return GetSeriesTypeT41(moduleFileName);
				case 9: return GetSeriesTypeQM(serialNumber, reg_Desc);

				case 10: return Type.Focus35;
				case 11: return Type.TSC3;
				case 12: return GetSeriesTypeS3();
				case 13: return Type.TCU;
				case 25: return GetSeriesTypeQGA(serialNumber, reg_Desc);
				case 26: return Type.Focus35_C7;
				default: return Type.None;
			}
		}
		/// <summary>
		/// (QMのみ)モジュールのシリーズタイプを取得します。
		/// </summary>
		/// <param name="serialNumber">シリアル番号</param>
		/// <param name="reg_Desc">機種情報（レジストリ)</param>
		/// <returns></returns>
		private static Type GetSeriesTypeQM(string serialNumber, string reg_Desc)
		{
			// Checks run in the order C5, C8, E0, matching substrings anywhere in the serial, so a
			// serial containing both C5 and E0 is treated as C5. C5 and C8 also need the matching
			// registry description, otherwise the result is None.
			if (serialNumber.Contains("C5"))
			{
				if (!(reg_Desc.Contains("Nikon,Nivo"))) { return Type.None; }
				return Type.Nivo;
			}
			else if (serialNumber.Contains("C8"))
			{
				if (!(reg_Desc.Contains("Trimble,Trimble M3"))) { return Type.None; }
				return Type.M3;
			}
			else if (serialNumber.Contains("E0"))
			{
				return Type.Nivo_i;
			}
			else 
			{
				// A serial with none of the three codes falls back to the registry description
				// alone, and either description gives SurveyBasic_Nivo.
				if (reg_Desc.Contains("Nikon,Nivo"))
				{ return Type.SurveyBasic_Nivo; }
				else if (reg_Desc.Contains("Trimble,Trimble M3"))
				{ return Type.SurveyBasic_Nivo; }
			}
			return Type.None;
		}
		/// <summary>
		/// (QGAのみ)モジュールのシリーズタイプを取得します。
		/// </summary>
		/// <param name="serialNumber">シリアル番号</param>
		/// <param name="reg_Desc">機種情報（レジストリ)</param>
		/// <returns></returns>
		private static Type GetSeriesTypeQGA(string serialNumber, string reg_Desc)
		{
			// E77 is tested first because any serial containing E77 also contains E7; with E77 but
			// no TRINITY description, the E7 branch below decides between Nivo_Z and C5.
			if (serialNumber.Contains("E77") && reg_Desc.Contains("TRINITY"))
			{
				return Type.TRINITY;
			}
			if (serialNumber.Contains("E7"))
			{
				if (reg_Desc.Contains("Nivo-Z"))
				{ return Type.Nivo_Z; }
				else if (reg_Desc.Contains("Trimble C5"))
				{ return Type.C5; }
			}
			return Type.None;
		}
		/// <summary>
		/// S3の場合にPC版かどうかを判定してシリーズ名を取得します。
		/// </summary>
		/// <returns></returns>
		private static Type GetSeriesTypeS3() 
		{
			// The presence of efit.exe under \Disk\Program Files decides between S3_S and S3_C.
			if (File.Exists(@"\Disk\Program Files\efit\efit.exe"))
			{
				return Type.S3_S;
			}
			return Type.S3_C;
		}
		/// <summary>
		/// Nomadの場合にPC版かどうかを判定してシリーズ名を取得します。
		/// </summary>
		/// <param name="moduleFileName">情報取得対象のソフト</param>
		/// <returns></returns>
		private static Type GetSeriesTypeNomad(string moduleFileName)
		{
			// The comparison is on the file name without extension and is case-sensitive: \Program
			// Files\LanDeco\LanDeco.exe gives LanDeco and Nomad_K, while an empty path or any
			// other name gives None.
			string fileName = Path.GetFileNameWithoutExtension(moduleFileName);
			if (fileName == "LANDRiV")
			{
				return Type.Nomad_C;
			}
			else if (fileName == "LanDeco")
			{
				return Type.Nomad_K;
			}
			return Type.None;
		}
		/// <summary>
		/// T41の場合にPC版かどうかを判定してシリーズ名を取得します。
		/// </summary>
		/// <param name="moduleFileName">情報取得対象のソフト</param>
		/// <returns></returns>
		private static Type GetSeriesTypeT41(string moduleFileName)
		{
			// Same rule as for Nomad: LANDRiV gives T41_C, LanDeco gives T41_K, and anything else
			// gives None.
			string fileName = Path.GetFileNameWithoutExtension(moduleFileName);
			if (fileName == "LANDRiV")
			{
				return Type.T41_C;
			}
			else if (fileName == "LanDeco")
			{
				return Type.T41_K;
			}
			return Type.None;
		}
		/// <summary>
		/// 取得したシリーズタイプの情報を変換します。
		/// </summary>
		/// <param name="seriesType">シリーズタイプ</param>
		/// <param name="seriesName">シリーズ名</param>
		/// <param name="programGroup">プログラムグループ</param>
		/// <param name="programName">プログラム名</param>
		private static void Convert(Type seriesType, out string seriesName, out Group programGroup, out string programName)
		{
			// These defaults match the constructor's, but every Type member has a case below, so
			// they are kept only for a value outside the enum.
			seriesName = string.Empty;
			programGroup = (Group)(-1);
			programName = string.Empty;

			switch (seriesType)
			{
				// An unidentified device is reported as series PC with the Const group and
				// LANDRiV.
				case Type.None:
					{
						seriesName = "PC";			// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.Nivo:
					{
						seriesName = "Nivo";		// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.M3:
					{
						seriesName = "M3";			// シリーズ名
						programGroup = Group.Survey;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.SurveyBasic_Nivo:
					{
						seriesName = "Nivo";					// シリーズ名
						programGroup = Group.International;		// プログラムグループ
						programName = "SurveyBasic";			// プログラム名
						break;
					}
				case Type.Nivo_i:
					{
						seriesName = "Nivo-i";		// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.Nivo_Z:
					{
						seriesName = "Nivo-Z";		// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.C5:
					{
						seriesName = "C5";			// シリーズ名
						programGroup = Group.Survey;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.TRINITY:
					{
						seriesName = "TRINITY";		// シリーズ名
						programGroup = Group.SITECH;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.SurveyBasic_XF:
					{
						seriesName = "XF";						// シリーズ名
						programGroup = Group.International;		// プログラムグループ
						programName = "SurveyBasic";			// プログラム名
						break;
					}
				// Both Focus types share one result, just as TSC2 and TSC3 below both report
				// series SPS with the same group and program.
				case Type.Focus35:
				case Type.Focus35_C7:
					{
						seriesName = "Focus";		// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.Nomad_C:
					{
						seriesName = "Nomad";		// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				// The two Nomad types differ only in group and program name, which were decided
				// earlier by which executable was found.
				case Type.Nomad_K:
					{
						seriesName = "Nomad";		// シリーズ名
						programGroup = Group.Lormedor;// プログラムグループ
						programName = "LanDeco for Nomad";		// プログラム名
						break;
					}
				case Type.S3_C:
					{
						seriesName = "S3c";			// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.S3_S:
					{
						seriesName = "S3";			// シリーズ名
						programGroup = Group.Survey;	// プログラムグループ
						programName = "LANDRiV for S3s";	// プログラム名
						break;
					}
				case Type.T41_C:
					{
						seriesName = "T41";			// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.T41_K:
					{
						seriesName = "T41";			// シリーズ名
						programGroup = Group.Lormedor;// プログラムグループ
						programName = "LanDeco";	// プログラム名
						break;
					}
				case Type.TCU:
					{
						seriesName = "TCU";			// シリーズ名
						programGroup = Group.Survey;// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.TSC2:
					{
						seriesName = "SPS";			// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
				case Type.TSC3:
					{
						seriesName = "SPS";			// シリーズ名
						programGroup = Group.Const;	// プログラムグループ
						programName = "LANDRiV";	// プログラム名
						break;
					}
			}
		}
		/// <summary>
		/// 使用機器にインストールされているソフト一覧から、情報を取得します。
		/// </summary>
		/// <returns>取得できた場合はtrue/それ以外はfalse</returns>
		public bool GetInstalledInformation()
		{
			// 対象ソフトのフルパスのリストを生成する
			List<string> list = new List<string>();
			// List order sets priority: when several programs are installed, LANDRiV is chosen
			// before LanDeco, and LanDeco before Survey Basic.
			list.Add(_FullPathLANDRiV);
			list.Add(_FullPathLanDeco);
			list.Add(_FullPathSurveyBasic);
			// 存在するソフトを取得する
			string fullPath = GetInstallFileName(list);
			// 情報取得
			GetInformationMain(fullPath);
			// GetInformationMain has already run even when no path was found, so the device fields
			// are filled while false is returned.
			return !string.IsNullOrEmpty(fullPath);
		}
		/// <summary>
		/// フルパスのリストに含まれるソフトで、実際にシステムにインストールされているソフトを取得します。
		/// </summary>
		/// <param name="list">フルパスのリスト</param>
		/// <returns></returns>
		private static string GetInstallFileName(List<string> list)
		{
			// A null or empty list, or one in which no path exists, returns an empty string.
			if (list != null && list.Count > 0)
			{
				foreach (var item in list)
				{
					if (File.Exists(item)) { return item; }
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// PC版のシリアル番号を取得します。
		/// </summary>
		/// <returns></returns>
		private static string GetSerialNumberPC()
		{
			return "CS19A00000";
		}
		/// <summary>
		/// Windows CE シミュレータのシリアル番号を取得します。
		/// </summary>
		/// <returns></returns>
		private static string GetSerialNumberCESimulator()
		{
			// Nivo
			return "E050300";
			// 必要に応じて変更してください。T41Dの例 0380000
		}
		#endregion

		#region PInvoke
		// Programmers Reference Manual 4-22
		[DllImport("awclib.dll", EntryPoint = "GetModelNumber", SetLastError = true)]
		private static extern uint AWCLIB_GetModelNumber();
		/// <summary>
		/// GetSerialNumber passes 100, the length of its array, as size.
		/// </summary>
		[DllImport("awclib.dll", EntryPoint = "GetSerialNumber", SetLastError = true, CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool AWCLIB_GetSerialNumber([Out, MarshalAs(UnmanagedType.LPWStr)] char[] unitSerialNumber, uint size);
		#endregion
		/// <summary>
		/// ソフトウェアのグループを定義します。
		/// </summary>
		public enum Group : int
		{
			/// <summary>Const</summary>
			Const,
			/// <summary>Survey</summary>
			Survey,
			/// <summary>SITECH</summary>
			SITECH,
			/// <summary>Lormedor</summary>
			Lormedor,
			/// <summary>International</summary>
			International,
		}
		/// <summary>
		/// ソフトウェアのシリーズタイプを定義します。
		/// </summary>
		public enum Type : int
		{
			// ConstからTCU
			// グループの 展開順と対応
			/// <summary>解析不能</summary>
			None,
			/// <summary>Nivo</summary>
			Nivo,
			/// <summary>M3</summary>
			M3,
			/// <summary>SurveyBasic_Nivo</summary>
			SurveyBasic_Nivo,

			/// <summary>Nivo-Z</summary>
			Nivo_Z,
			/// <summary>SurveyBasic_XF</summary>
			SurveyBasic_XF,
			/// <summary>C5</summary>
			C5,
			/// <summary>TRINITY</summary>
			TRINITY,
			
			/// <summary>Nivo-i</summary>
			Nivo_i,
			/// <summary>Focus35</summary>
			Focus35,
			/// <summary>TSC3</summary>
			TSC3,
			/// <summary>TSC2</summary>
			TSC2,

			/// <summary>S3 Const</summary>
			S3_C, 
			/// <summary>S3 S</summary>
			S3_S,
			/// <summary>Nomad Const</summary>
			Nomad_C, 
			/// <summary>Nomad Lormedor</summary>
			Nomad_K,

			/// <summary>T41D Const</summary>
			T41_C, 
			/// <summary>T41D Lormedor</summary>
			T41_K,
			/// <summary>TCU</summary>
			TCU,
			/// <summary>Focus35 C7 Lormedor</summary>
			Focus35_C7,
		}
	}
}
