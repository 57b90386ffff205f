using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 解像度誤差対応ツール
	/// </summary>
	public static class DPITool
	{
		/// <summary>
		/// 解像度誤差対応用に幅サイズを変更します。
		/// </summary>
		/// <param name="x">値</param>
		/// <returns>変更後の値</returns>
		public static int ChangeSizeX(int x)
		{
			// In design mode the value is returned unchanged, so MiscParts.dll is not loaded in
			// the designer.
			if (DesignSupport.IsDesignMode)
			{
				// デザインモードでは、変更しない。
				return x;
			}
			return DllImportMiscParts.ChangeSizeX(x);
		}
		/// <summary>
		/// 解像度誤差対応用に高さサイズを変更します。
		/// </summary>
		/// <param name="y">値</param>
		/// <returns>変更後の値</returns>
		public static int ChangeSizeY(int y)
		{
			if (DesignSupport.IsDesignMode)
			{
				// デザインモードでは、変更しない。
				return y;
			}
			return DllImportMiscParts.ChangeSizeY(y);
		}
		/// <summary>
		/// 解像度誤差対応用に幅サイズを変更します。
		/// ボタンなどの個体差での誤差が発生する際に使用します。
		/// </summary>
		/// <param name="width">値</param>
		/// <returns>変更後の値</returns>
		public static int GetWidth(int width)
		{
			if (DesignSupport.IsDesignMode)
			{
				// デザインモードでは、変更しない。
				return width;
			}
			return DllImportMiscParts.GetWidth(width);
		}
		/// <summary>
		/// 解像度誤差対応用に高さサイズを変更します。
		/// ボタンなどの個体差での誤差が発生する際に使用します。
		/// </summary>
		/// <param name="height">値</param>
		/// <returns>変更後の値</returns>
		public static int GetHeight(int height)
		{
			if (DesignSupport.IsDesignMode)
			{
				// デザインモードでは、変更しない。
				return height;
			}
			return DllImportMiscParts.GetHeight(height);
		}
		/// <summary>
		/// 解像度誤差対応用に幅、高さを変更します。
		/// </summary>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		/// <returns>変更後のサイズ</returns>
		public static System.Drawing.Size NewSize(int width, int height)
		{
			// This goes through ChangeSizeX/ChangeSizeY, so MiscParts.dll is not loaded in the
			// designer.
			return new System.Drawing.Size(ChangeSizeX(width), ChangeSizeY(height));
		}
		/// <summary>
		/// 解像度誤差対応用に変更します。
		/// </summary>
		/// <param name="size">サイズ</param>
		/// <returns>変更後のサイズ</returns>
		public static System.Drawing.Size NewSize(System.Drawing.Size size)
		{
			return new System.Drawing.Size(ChangeSizeX(size.Width), ChangeSizeY(size.Height));
		}
		/// <summary>
		/// 解像度誤差対応用に幅、高さを変更します。
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		/// <returns>変更後の座標</returns>
		public static System.Drawing.Point NewLocation(int x, int y)
		{
			return new System.Drawing.Point(ChangeSizeX(x), ChangeSizeY(y));
		}
		/// <summary>
		/// 解像度誤差対応用に変更します。
		/// </summary>
		/// <param name="point">座標</param>
		/// <returns>変更後の座標</returns>
		public static System.Drawing.Point NewLocation(System.Drawing.Point point)
		{
			return new System.Drawing.Point(ChangeSizeX(point.X), ChangeSizeY(point.Y));
		}
		/// <summary>
		/// 表示領域ディスプレイの DPI を取得します。
		/// </summary>
		public static int DPI
		{
			get
			{
				// デザイン時には96を返す
				if (DesignSupport.IsDesignMode) { return 96; }
				return DllImportMiscParts.DpiX();
			}
		}
		/// <summary>
		/// 解像度を判定します。
		/// </summary>
		public static DisplayType Type
		{
			get
			{
				// デザイン時にはVGAを返す
				if (DesignSupport.IsDesignMode) { return DisplayType.VGA; }

				// QVGA 120dpi VGA 192dpi
				if (DllImportMiscParts.DpiX() == 192)
				{
					return DisplayType.VGA;
				}
				return DisplayType.QVGA;
			}
		}
		public enum DisplayType
		{
			QVGA,
			VGA,
		}
		/// <summary>
		/// DLL API
		/// </summary>
		private static class DllImportMiscParts
		{
			[DllImport("MiscParts.dll")]
			internal static extern int ChangeSizeX(int x);
			[DllImport("MiscParts.dll")]
			internal static extern int ChangeSizeY(int y);
			[DllImport("MiscParts.dll")]
			internal static extern int DpiX();
			[DllImport("MiscParts.dll")]
			internal static extern int GetWidth(int width);
			[DllImport("MiscParts.dll")]
			internal static extern int GetHeight(int height);
		}
	}
}
