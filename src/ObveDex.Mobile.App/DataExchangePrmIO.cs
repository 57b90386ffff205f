/*
 * Keeps the import and export folders in the registry under the "Project" key, each as a main path
 * plus a separately remembered USB-memory path. Read loads all four values and Write saves all
 * four, so a setter that persists one pair also writes the other pair's current in-memory values.
 * The Set methods send a chosen folder to the USB or the main slot according to IsUSBMemoryPath.
 * The Get methods fall back from a USB folder that is gone, or a main folder that is missing, to
 * PathDefault and save that correction as they go.
 */
using System;
using ObveDex.Mobile.Communications;
using System.IO; 
using System.Text.RegularExpressions; 

namespace ObveDex.Mobile.App
{
	#region Class DataExchangePrmIO
	internal class DataExchangePrmIO
	{
		// Reg keys & values
		private const string RegProjectKey       = "Project";
		private const string RegImportPath       = "ImportPath";
		private const string RegImportPathUSB    = "ImportPathUSB";
		private const string RegExportPath       = "ExportPath";
		private const string RegExportPathUSB    = "ExportPathUSB";

		#region Property - DataExchangePrmIO
		public string PathImport { get; set; }
		public string PathImportUSB { get; set; }
		public string PathExport { get; set; }
		public string PathExportUSB { get; set; }
		#endregion
      
		// --------------------------------------------------
		// Read / Write
		// --------------------------------------------------
		#region Method - Read / Write
		public void Read()
		{
			// The main paths default to PathDefault and the USB paths to an empty string; the Get
			// methods treat an empty USB path as meaning none is remembered.
			PathImport    = (string)Common.RegistryMgr.GetValue( RegProjectKey, RegImportPath,    PathDefault );
			PathImportUSB = (string)Common.RegistryMgr.GetValue( RegProjectKey, RegImportPathUSB, string.Empty );
			
			PathExport    = (string)Common.RegistryMgr.GetValue( RegProjectKey, RegExportPath,    PathDefault );
			PathExportUSB = (string)Common.RegistryMgr.GetValue( RegProjectKey, RegExportPathUSB, string.Empty );
		}
		public void Write()
		{
			Common.RegistryMgr.SetValue( RegProjectKey, RegImportPath,    PathImport );
			Common.RegistryMgr.SetValue( RegProjectKey, RegImportPathUSB, PathImportUSB );

			Common.RegistryMgr.SetValue( RegProjectKey, RegExportPath,    PathExport );
			Common.RegistryMgr.SetValue( RegProjectKey, RegExportPathUSB, PathExportUSB );
		}
		#endregion
		
		// --------------------------------------------------
		// ディレクトリパス取得/設定
		// --------------------------------------------------
		#region Method - ディレクトリパス取得/設定

		//・８０Ｕ本体にＵＳＢメモリを認識してね
		//　とか考えると、保存パス とＵＳＢパスをそれぞれ記憶する必要が出てくる
		//　
		//　なので保存時には、選択した
		//　フォルダが本体か、UBSかで保存先を変える

		#region Execute - 
		public void SetExportPath( string path )
		{
			// A USB folder is held only in memory and is not written, so it lasts until the next
			// Read; a main folder replaces the saved one, clears the USB slot and is persisted at
			// once.
			if ( IsUSBMemoryPath( path ) )
			{
				PathExportUSB = path;
			}
			else
			{
				PathExport    = path;
				PathExportUSB = string.Empty;
				
				Write();
			}
		}
		/// <summary>
		/// A remembered USB folder wins while it still exists. Once it is gone, the USB slot is
		/// cleared and saved, and the main path is returned without a further existence check. With
		/// no USB slot, a main path that itself matches the USB pattern, or that no longer exists,
		/// is reset to PathDefault and saved.
		/// </summary>
		public string GetExportPath()
		{
			// USBパスが記憶されている場合
			if ( PathExportUSB != string.Empty )
			{
				// まだＵＳＢが存在する場合
				if ( Directory.Exists( PathExportUSB ) )
				{
					return PathExportUSB;
				}
				// 存在しないなら
				else
				{
					PathExportUSB = string.Empty;
					
					Write();
					
					return PathExport;
				}
			}
      
			// USBパスが記憶されていなくて
			// 保存場所がＵＳＢメモリの場合
			if ( IsUSBMemoryPath( PathExport ) )
			{
				// デフォルトパスに移れ
				PathExport = PathDefault;
				
				Write();
				
				return PathExport;
			}
			// USBパスが記憶されていなくて
			// 保存場所がＵＳＢメモリでない場合
			else
			{
				// 存在しているならそれを返す
				if ( Directory.Exists( PathExport ) )
				{
					return PathExport;
				}
				// しないならデフォルトパスに移れ
				else
				{
					PathExport = PathDefault;
					
					Write();
					
					return PathExport;
				}
			}
		}
		#endregion

		#region Execute - 
		public void SetImportPath( string path )
		{
			if ( IsUSBMemoryPath( path ) )
			{
				PathImportUSB = path;
			}
			else
			{
				PathImport    = path;
				PathImportUSB = string.Empty;
				
				Write();
			}
		}
		/// <summary>
		/// Works like GetExportPath except that a USB folder that is gone also resets the main path
		/// to PathDefault, and a main path matching the USB pattern is kept while it exists.
		/// </summary>
		public string GetImportPath()
		{
			// USBパスが記憶されている場合
			if ( PathImportUSB != string.Empty )
			{
				// まだＵＳＢが存在する場合
				if ( Directory.Exists( PathImportUSB ) )
				{
					return PathImportUSB;
				}
				// 存在しないなら
				else
				{
					PathImportUSB = string.Empty;
					
					PathImport = PathDefault;
					
					Write();
					
					return PathImport;
				}
			}
      
			// USBパスが記憶されていない場合
			{
				// 存在しているならそれを返す
				if ( Directory.Exists( PathImport ) )
				{
					return PathImport;
				}
				// しないならデフォルトパスに移れ
				else
				{
					PathImport = PathDefault;
					
					Write();
					
					return PathImport;
				}
			}
		}
		#endregion
		#region PathDefault
		public static string PathDefault
		{
			get
			{
				string personalPath
					= Environment.GetFolderPath( Environment.SpecialFolder.Personal );
		
				// Nothing here creates this folder, so Directory.Exists can still be false for the
				// value returned.
				return Path.Combine( personalPath, JobInfoPrmIO.SoftwareName );
			}
		}
		#endregion
		#endregion

		// --------------------------------------------------
		// Method - ＵＳＢメモリパス判定
		// --------------------------------------------------
		#region ＵＳＢメモリパス判定メソッド
		// （注）親切心で自動で設定するときは\\p_にしてください。
		internal static bool IsUSBMemoryPath( string path )
		{
			// ＵＳＢメモリパス判定
			return Regex.Match( path, PathUtility.USBMemoryPath ).Success;
		}
		#endregion
	}
	#endregion
}
