/*
 * Reads the device's model and serial numbers from awclib.dll, maps a model number to a product
 * name, and writes a program's name, series, version and serial number to an XML file.
 * GetFileVersion supplies the AssemblyName that WriteVersionInfo needs, and WriteVersionInfo
 * writes each child element through WriteElement. GetModelNameforRegistKey derives a name from a
 * current-user registry subkey, then refines it using GetModuleType, ConvertModelName and whether
 * efit.exe exists.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// プログラム情報の取得・ソフト・システム情報・セットアッパー情報を取得します。
	/// </summary>
	internal static class GetInformation
	{
		#region PInvoke
		/// <summary>
		/// シリアル番号を取得する
		/// </summary>
		/// <param name="unitSerialNumber"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport("awclib.dll", EntryPoint = "GetSerialNumber", SetLastError = true, CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool GetSerialNumber([Out, MarshalAs(UnmanagedType.LPWStr)] char[] unitSerialNumber, uint size);
		/// <summary>
		/// モジュール種別を取得する
		/// </summary>
		/// <returns></returns>
		[DllImport("awclib.dll", EntryPoint = "GetModelNumber", SetLastError = true)]
		private static extern int GetModelNumber();
		#endregion
		/// <summary>
		/// モジュール種別を定義します。
		/// </summary>
		public enum MduleType
		{
			ReconAndReconX = 4,
			TCU2 = 5,
			RangerX = 6,
			Nomad = 8,
			Nivo = 9,
			FOCUS = 10,
			SPS = 11,
			S3 = 12,
			TCU3 = 13,
			T41 = 14,
		}
		/// <summary>
		/// モジュール種別を取得する
		/// </summary>
		/// <returns></returns>
		public static MduleType GetModuleType()
		{
			// The raw number is cast without a range check, so a number with no MduleType member
			// gives an unnamed value, which ConvertModelName turns into an empty string.
			int model = GetModelNumber();
			return (MduleType)model;
		}
		/// <summary>
		/// シリアル番号を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetSerialNumber()
		{
			// Keeps the characters up to the first NUL, or all 100 if there is none; a buffer
			// holding A, B, NUL gives AB.
			char[] unitSerialNumber = new char[100];
			GetSerialNumber(unitSerialNumber, 100);
			string serialNumber = string.Empty;
			foreach (var i in unitSerialNumber)
			{
				if (i == 0) { break; }
				serialNumber += i;
			}
			return serialNumber;
		}
		/// <summary>
		/// ファイルのバージョン情報を返します。
		/// </summary>
		/// <param name="fullpath">ファイルのフルパス</param>
		/// <param name="versionInfo">バージョン情報</param>
		/// <returns></returns>
		public static bool GetFileVersion(string fullpath, out AssemblyName versionInfo)
		{
			// An empty or missing path gives false with a null versionInfo; an existing file that
			// is not a managed assembly makes Assembly.LoadFrom throw.
			if (!string.IsNullOrEmpty(fullpath) && File.Exists(fullpath))
			{
				versionInfo = Assembly.LoadFrom(fullpath).GetName();
				return true;
			}
			versionInfo = null;
			return false;
		}
		/// <summary>
		/// ファイルのバージョンを指定のXMLに書き込む
		/// </summary>
		/// <param name="fullpath">格納先のフルパス</param>
		/// <param name="versionInfo">プログラムの情報</param>
		/// <param name="type">プログラムのタイプ</param>
		/// <param name="serial">プログラムのシリアルナンバー</param>
		/// <returns></returns>
		public static bool WriteVersionInfo(string fullpath, AssemblyName versionInfo, string type, string serial)
		{
			if (string.IsNullOrEmpty(fullpath) || versionInfo == null || string.IsNullOrEmpty(type) || string.IsNullOrEmpty(serial))
			{ return false; }

			// XmlWriter.Create creates or overwrites the file; the result is a ProgramInformation
			// root with one Program element carrying Name and Series attributes and Version and
			// SerialNumber children.
			using (XmlWriter writer = XmlWriter.Create(fullpath, new XmlWriterSettings() { Indent = true }))
			{
				writer.WriteStartElement("ProgramInformation");
				writer.WriteStartElement("Program");
				writer.WriteAttributeString("Name", versionInfo.Name);
				writer.WriteAttributeString("Series", type);
				string verion = versionInfo.Version.Major.ToString() + "." + versionInfo.Version.Minor.ToString() + "." + versionInfo.Version.Build.ToString();
				WriteElement(writer, "Version", verion);
				WriteElement(writer, "SerialNumber", serial);
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.Flush();
			}
			return true;
		}
		/// <summary>
		/// モジュールの呼び名から製品名へ変化する
		/// </summary>
		/// <param name="type">モジュール</param>
		/// <returns></returns>
		public static string ConvertModelName(MduleType type)
		{
			string retString = string.Empty;
			// TCU2 and TCU3 both map to TCU, FOCUS maps to Focus, and any value without a case
			// leaves the empty string.
			switch (type)
			{
				case MduleType.Nivo:
					{
						retString = "Nivo";
						break;
					}
				case MduleType.Nomad:
					{
						retString = "Nomad";
						break;
					}
				case MduleType.T41:
					{
						retString = "T41";
						break;
					}
				case MduleType.RangerX:
					{
						retString = "RangerX";
						break;
					}
				case MduleType.ReconAndReconX:
					{
						retString = "ReconAndReconX";
						break;
					}
				case MduleType.S3:
					{
						retString = "S3";
						break;
					}
				case MduleType.SPS:
					{
						retString ="SPS";
						break;
					}
				case MduleType.TCU2:
				case MduleType.TCU3:
					{
						retString = "TCU";
						break;
					}
				case MduleType.FOCUS:
					{
						retString = "Focus";
						break;
					}
			}
			return retString;
		}
		/// <summary>
		/// モジュールに応じてレジストリに登録されている名前に変更します。
		/// </summary>
		/// <returns></returns>
		public static string GetModelNameforRegistKey()
		{
			string ret = string.Empty;
			string subKey = @"Software\ObveDex\Mobile";
			RegistryKey registry = Registry.CurrentUser.OpenSubKey(subKey);
			if (registry == null) { return ret; }
			string[] subkeys = registry.GetSubKeyNames();
			registry.Close();
			bool isLANDRiV = false;
			// A subkey containing LANDRiV- wins and stops the loop; an exact Survey Basic match is
			// only remembered, so a LANDRiV- subkey listed later still replaces it.
			foreach (var subKey2 in subkeys)
			{
				if (subKey2.Contains("LANDRiV-"))
				{
					ret = subKey2;
					isLANDRiV = true;
					break; 
					
				}
				else if (subKey2 == "Survey Basic")
				{
					ret = subKey2;
				}
			}
			if (!string.IsNullOrEmpty(ret))
			{
				if (isLANDRiV)
				{
					// The text up to the first hyphen is dropped: LANDRiV-S3 gives S3, and
					// LANDRiV-Nivo-X splits into three parts and keeps Nivo-X. A Survey Basic
					// result skips this block and is returned unchanged.
					string[] parts = ret.Split('-');
					if (parts.Length == 2) { ret = parts[1]; }
					else if (parts.Length > 2) { ret = ret.Substring(parts[0].Length + 1); }
					else { return string.Empty; }
					// Then TSC2 becomes SPS; S3 becomes TCU or Focus when the module reports one,
					// else S3c if efit.exe is absent; Nomad becomes T41, or SPS for RangerX or SPS
					// modules; Nivo becomes M3 if efit.exe exists.
					if (ret == "TSC2") { ret = "SPS"; }
					else if (ret == "S3")
					{
						var type = GetModuleType();
						string model = ConvertModelName(type);
						if (model == "TCU" || model == "Focus") { ret = model; }
						else
						{
							// 対応機種判定
							if (!File.Exists(@"\Disk\Program Files\efit\efit.exe"))
							{
								ret = "S3c";
							}
						}
					}
					else if (ret == "Nomad")
					{
						var type = GetModuleType();
						string model = ConvertModelName(type);
						if (model == "T41") { ret = model; }
						else if (model == "RangerX" || model == "SPS")
						{ ret = "SPS"; }
					}
					else if (ret == "Nivo")
					{
						// 対応機種判定
						if (File.Exists(@"\Disk\Program Files\efit\efit.exe"))
						{
							ret = "M3";
						}
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// XMLファイルに書き込みを行います。(アップグレードキットに含まれる製品名.config)
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="element"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		private static bool WriteElement(XmlWriter writer, string element, string value)
		{
			// A null writer or an empty element name writes nothing and returns false.
			if (writer == null || string.IsNullOrEmpty(element)) { return false; }
			writer.WriteStartElement(element);
			writer.WriteValue(value);
			writer.WriteEndElement();
			return true;
		}
	}
}
