/*
 * Declares native functions from coredll.dll for file version data, window procedures and
 * messages, plus two Windows Forms helpers. The version functions work in order:
 * GetFileVersionInfoSize gives the buffer size, GetFileVersionInfo fills a buffer that large, and
 * VerQueryValue returns a pointer into it that can be read as VS_FIXEDFILEINFO.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// Win32 API の宣言です。(coredll.dll)
	/// </summary>
	public static class Win32API
	{
		/// <summary>
		/// ファイルのバージョン情報の固定部分です。
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct VS_FIXEDFILEINFO
		{
			/// <summary>
			/// Thirteen 32-bit fields in native order. With sequential layout the struct can be
			/// read straight from the pointer VerQueryValue returns, so the fields must not be
			/// reordered or retyped.
			/// </summary>
			public uint dwSignature;
			public uint dwStrucVersion;
			/// <summary>
			/// Each version is split into MS and LS halves, and each half holds two 16-bit parts.
			/// </summary>
			public uint dwFileVersionMS;
			public uint dwFileVersionLS;
			public uint dwProductVersionMS;
			public uint dwProductVersionLS;
			public uint dwFileFlagsMask;
			public uint dwFileFlags;
			public uint dwFileOS;
			public uint dwFileType;
			public uint dwFileSubtype;
			public uint dwFileDateMS;
			public uint dwFileDateLS;
		}

		/// <summary>
		/// The W entry points take UTF-16 strings, which matches CharSet.Unicode.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "GetModuleFileNameW", CharSet = CharSet.Unicode)]
		public static extern int GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize);

		[DllImport("coredll.dll", EntryPoint = "GetFileVersionInfoSizeW", CharSet = CharSet.Unicode)]
		public static extern int GetFileVersionInfoSize(string lptstrFilename, out IntPtr lpdwHandle);

		[DllImport("coredll.dll", EntryPoint = "GetFileVersionInfoW", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool GetFileVersionInfo(string lptstrFilename, IntPtr dwHandle, int dwLen, IntPtr lpData);

		[DllImport("coredll.dll", EntryPoint = "VerQueryValueW", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool VerQueryValue(IntPtr pBlock, string lpSubBlock, out IntPtr lplpBuffer, out int puLen);

		[DllImport("coredll.dll", EntryPoint = "SetWindowLongW")]
		public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

		[DllImport("coredll.dll")]
		public static extern IntPtr GetCapture();

		[DllImport("coredll.dll", EntryPoint = "SendMessageW")]
		public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		[DllImport("coredll.dll", EntryPoint = "CallWindowProcW")]
		public static extern int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint msg, uint wParam, int lParam);

		/// <summary>
		/// 垂直スクロールバーの幅(ピクセル)
		/// </summary>
		public static int ScrollBarWidth
		{
			get { return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth; }
		}

		/// <summary>
		/// コントロールを置いたフォーム(フォームに置かれていなければ最も外側の親)
		/// </summary>
		public static System.Windows.Forms.Control FindForm(System.Windows.Forms.Control control)
		{
			// Climbs Parent until there is none and returns the topmost control, which is the
			// control itself when it has no parent; a null control throws NullReferenceException.
			System.Windows.Forms.Control owner = control;
			while (owner.Parent != null) { owner = owner.Parent; }
			return owner;
		}
	}
}
