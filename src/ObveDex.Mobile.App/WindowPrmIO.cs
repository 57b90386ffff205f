/*
 * Holds a window's size and position as four integers and stores them under a registry subkey
 * through RegistryMgr. Read fills all four properties and uses a default for each entry that is
 * missing. Write stores the current property values back under the same entry names. Calling Read
 * before use, and setting the properties before Write, keeps the saved and shown positions in
 * step.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// WindowPrmIO クラスです。
	/// </summary>
	class WindowPrmIO
	{
		//レジストリキー
		private const string RegKey = @"Settings\Window";

		//レジストリ項目
		private const string RegWidth = "Width";
		/// <summary>
		/// Each property is paired with one entry name, and renaming an entry makes Read fall back
		/// to its default for positions saved earlier.
		/// </summary>
		private const string RegHeight = "Height";
		private const string RegLeft = "Left";
		private const string RegTop = "Top";

		///-----------------------------------------------------------------------
		/// <summary>
		///     <para>コンストラクタ (ObveDex.Mobile.App.WindowPrmIO)</para>
		///     <para>オブジェクトを初期化する。</para>
		/// </summary>
		///-----------------------------------------------------------------------
		public WindowPrmIO()
		{
		}

		///-----------------------------------------------------------------------
		/// <summary>
		///     <para>Width プロパティ</para>
		/// </summary>
		///-----------------------------------------------------------------------
		public int Width
		{
			// Until Read runs or a caller sets them, all four properties are 0, so calling Write
			// first would store a 0×0 window at (0,0).
			get;
			set;
		}

		///-----------------------------------------------------------------------
		/// <summary>
		///     <para>Height プロパティ</para>
		/// </summary>
		///-----------------------------------------------------------------------
		public int Height
		{
			get;
			set;
		}

		///-----------------------------------------------------------------------
		/// <summary>
		///     <para>Left プロパティ</para>
		/// </summary>
		///-----------------------------------------------------------------------
		public int Left
		{
			get;
			set;
		}

		///-----------------------------------------------------------------------
		/// <summary>
		///     <para>Top プロパティ</para>
		/// </summary>
		///-----------------------------------------------------------------------
		public int Top
		{
			get;
			set;
		}

		///---------------------------------------------------------------------
		/// <summary>
		///     <para>ウィンドウ位置・サイズをレジストリから読み込む。</para>
		/// </summary>
		///---------------------------------------------------------------------
		public void Read()
		{
			// With no saved entries, Read gives a 900×600 window whose top-left corner is at
			// (20,20).
			Width = (int)RegistryMgr.GetValue(RegKey, RegWidth, 900);
			Height = (int)RegistryMgr.GetValue(RegKey, RegHeight, 600);
			Left = (int)RegistryMgr.GetValue(RegKey, RegLeft, 20);
			Top = (int)RegistryMgr.GetValue(RegKey, RegTop, 20);
		}

		///---------------------------------------------------------------------
		/// <summary>
		///     <para>ウィンドウ位置・サイズをレジストリに書き込む。</para>
		/// </summary>
		///---------------------------------------------------------------------
		public void Write()
		{
			// Values are written as they are, with no range check, so negative or oversized
			// numbers are stored unchanged.
			RegistryMgr.SetValue(RegKey, RegWidth, Width);
			RegistryMgr.SetValue(RegKey, RegHeight, Height);
			RegistryMgr.SetValue(RegKey, RegLeft, Left);
			RegistryMgr.SetValue(RegKey, RegTop, Top);
		}
	}
}
