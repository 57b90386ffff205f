/*
 * Declares P/Invoke entry points in rapi.dll for a connected device's files, registry, storage and
 * processes, plus kernel32's WaitForSingleObjectEx for waiting on a handle. A RAPI session is
 * started by CeRapiInitEx and ended by CeRapiUninit. The event it returns in RAPIINIT.heRapiInit
 * can be waited on before the Ce file and registry calls are used. File and find handles travel as
 * int and registry keys as uint, so values are passed back into later calls exactly as they were
 * received.
 */
using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Remote API (rapi.dll) の宣言です。ActiveSync で接続した器械のファイルとレジストリを操作します。
	/// 文字列は UTF-16 で渡します (CharSet.Unicode)。
	/// </summary>
	public static class Win32RemoteAPI
	{
		/// <summary>読込アクセス</summary>
		public const uint GENERIC_READ = 0x80000000;
		/// <summary>書込アクセス</summary>
		public const uint GENERIC_WRITE = 0x40000000;
		/// <summary>既存ファイルを開く</summary>
		public const int OPEN_EXISTING = 3;
		/// <summary>無効なハンドル</summary>
		public const int INVALID_HANDLE_VALUE = -1;

		/// <summary>
		/// ファイル日時 (1601/01/01 からの 100ns 単位)
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct CE_FILETIME
		{
			/// <summary>
			/// The two halves form one 64-bit count of 100 ns ticks: value = (dwHighDateTime
			/// &lt;&lt; 32) | dwLowDateTime. For example, high 1 and low 0 is 4294967296 ticks.
			/// </summary>
			public uint dwLowDateTime;
			public uint dwHighDateTime;
		}

		/// <summary>
		/// ファイル検索結果
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct CE_FIND_DATA
		{
			/// <summary>
			/// With sequential layout, the field order is the native layout order. Reordering or
			/// inserting a field would shift every later field, Name included.
			/// </summary>
			public uint dwFileAttributes;
			public CE_FILETIME ftCreationTime;
			public CE_FILETIME ftLastAccessTime;
			public CE_FILETIME ftLastWriteTime;
			/// <summary>
			/// The size is split the same way: size = (nFileSizeHigh &lt;&lt; 32) | nFileSizeLow.
			/// For example, a 4294967297-byte file has high 1 and low 1.
			/// </summary>
			public uint nFileSizeHigh;
			public uint nFileSizeLow;
			public uint dwOID;
			/// <summary>ファイル名 (cFileName)</summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string Name;
		}

		/// <summary>
		/// ストア情報 (呼び出し側が値を受け取れるようにクラスで渡す)
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class STORE_INFORMATION
		{
			public uint dwStoreSize;
			public uint dwFreeSize;
		}

		/// <summary>
		/// 非同期接続の初期化情報
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RAPIINIT
		{
			/// <summary>
			/// Set cbsize to Marshal.SizeOf(typeof(RAPIINIT)) before calling CeRapiInitEx.
			/// heRapiInit receives an event that is signalled when the connection attempt ends, and
			/// hrRapiInit then holds the result.
			/// </summary>
			public int cbsize;
			public IntPtr heRapiInit;
			public int hrRapiInit;
		}

		/// <summary>
		/// 起動したプロセスの情報
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PROCESS_INFORMATION
		{
			/// <summary>
			/// Filled through the ref parameter of CeCreateProcess when it succeeds.
			/// </summary>
			public IntPtr hProcess;
			public IntPtr hThread;
			public int dwProcessId;
			public int dwThreadId;
		}

		#region 接続

		/// <summary>
		/// Returns an HRESULT as int, and a negative value means failure. Even on success, the
		/// connection is ready only once heRapiInit is signalled.
		/// </summary>
		[DllImport("rapi.dll")]
		public static extern int CeRapiInitEx(ref RAPIINIT pRapiInit);

		[DllImport("rapi.dll")]
		public static extern int CeRapiUninit();

		/// <summary>
		/// dwMilliseconds 0xFFFFFFFF waits without limit. A return of 0 means the handle was
		/// signalled.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern uint WaitForSingleObjectEx(IntPtr hHandle, uint dwMilliseconds, bool bAlertable);

		#endregion

		#region ファイル

		/// <summary>
		/// Returns the handle as int. Compare it with INVALID_HANDLE_VALUE (-1) before passing it
		/// to CeReadFile, CeWriteFile or CeCloseHandle. Pass 0 for lpSecurityAttributes and
		/// hTemplateFile to use none.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern int CeCreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode,
			int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

		/// <summary>
		/// lpNumberOfbytesRead can be smaller than the request. A true return with 0 bytes read
		/// means end of file.
		/// </summary>
		[DllImport("rapi.dll")]
		public static extern bool CeReadFile(int hFile, byte[] lpBuffer, int nNumberOfbytesToRead,
			out int lpNumberOfbytesRead, int lpOverlapped);

		[DllImport("rapi.dll")]
		public static extern bool CeWriteFile(int hFile, byte[] lpBuffer, int nNumberOfbytesToWrite,
			out int lpNumberOfbytesWritten, int lpOverlapped);

		[DllImport("rapi.dll")]
		public static extern bool CeCloseHandle(int hObject);

		/// <summary>
		/// Returns the low 32 bits of the size and writes the high 32 bits into lpFileSizeHigh.
		/// </summary>
		[DllImport("rapi.dll")]
		public static extern uint CeGetFileSize(int hFile, ref uint lpFileSizeHigh);

		[DllImport("rapi.dll")]
		public static extern bool CeGetFileTime(int hFile, ref CE_FILETIME lpCreationTime,
			ref CE_FILETIME lpLastAccessTime, ref CE_FILETIME lpLastWriteTime);

		[DllImport("rapi.dll")]
		public static extern bool CeSetFileTime(int hFile, ref CE_FILETIME lpCreationTime,
			ref CE_FILETIME lpLastAccessTime, ref CE_FILETIME lpLastWriteTime);

		/// <summary>
		/// With bFailIfExists true, the copy fails when lpNewFileName already exists.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeCopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeMoveFile(string lpExistingFileName, string lpNewFileName);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeDeleteFile(string lpFileName);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern int CeSetFileAttributes(string lpFileName, uint dwFileAttributes);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeCreateDirectory(string lpPathName, IntPtr lpSecurityAttributes);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeRemoveDirectory(string lpPathName);

		/// <summary>
		/// Returns a search handle as int, or INVALID_HANDLE_VALUE if nothing matches, and fills
		/// the first match. CeFindNextFile then refills the same structure for each further match
		/// until it returns false.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern int CeFindFirstFile(string lpFileName, ref CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeFindNextFile(int hFindFile, ref CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeGetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailableToCaller,
			out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

		[DllImport("rapi.dll")]
		public static extern bool CeGetStoreInformation([In, Out] STORE_INFORMATION lpsi);

		#endregion

		#region レジストリ

		/// <summary>
		/// hKey can be a predefined root key or a handle from CeRegOpenKeyEx or CeRegCreateKeyEx.
		/// Handles from those two calls are released with CeRegCloseKey. A return value of 0 means
		/// success.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegOpenKeyEx(uint hKey, string lpszSubKey, int ulOptions, int samDesired, out uint phkResult);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegCreateKeyEx(uint hKey, string lpszSubKey, int Reserved, string lpszClass,
			int ulOptions, int samDesired, int lpSecurityAttributes, out uint phkResult, out uint lpdwDisposition);

		[DllImport("rapi.dll")]
		public static extern uint CeRegCloseKey(uint hKey);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegDeleteKey(uint hKey, string lpszSubKey);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegDeleteValue(uint hKey, string lpszValueName);

		/// <summary>キー名は渡した文字列のバッファへ書き込まれます。</summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegEnumKeyEx(uint hKey, uint dwIndex, string lpName, ref uint lpcbName,
			int lpReserved, IntPtr lpClass, IntPtr lpcbClass, IntPtr lpftLastWriteTime);

		/// <summary>値名は渡した文字列のバッファへ書き込まれます。</summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegEnumValue(uint hKey, uint dwIndex, string lpszValueName, ref int lpcbValueName,
			int lpReserved, ref uint lpType, byte[] lpData, ref int lpcbData);

		/// <summary>
		/// lpcbData carries the buffer size in bytes on the way in and the number of bytes written
		/// on the way out. With a null lpData, the call only reports the needed size.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegQueryValueEx(uint hKey, string lpValueName, int lpReserved,
			ref uint lpType, byte[] lpData, ref int lpcbData);

		/// <summary>
		/// cbData is the byte count taken from lpData. For string data this includes the
		/// terminating null, which is two bytes in UTF-16.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern uint CeRegSetValueEx(uint hKey, string lpValueName, int Reserved,
			uint dwType, byte[] lpData, int cbData);

		#endregion

		#region プロセス

		/// <summary>
		/// Starts a program on the device. On success, lpProcessInformation receives the new
		/// process and thread handles and their ids.
		/// </summary>
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeCreateProcess(string lpApplicationName, string lpCommandLine,
			IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, bool fInheritHandles, int dwCreationFlags,
			IntPtr lpEnvironment, IntPtr lpCurrentDirectory, IntPtr lpStartupInfo, ref PROCESS_INFORMATION lpProcessInformation);

		#endregion
	}
}
