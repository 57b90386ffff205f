using System.Drawing;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 地図と座標一覧で点の種類の見せ方をそろえる道具
	/// </summary>
	internal static class MapListTool
	{
		/// <summary>
		/// 座標一覧の行の画像の番号(BaseListForm の画像の順: 0 座標、1 BM、2 CP、3 PI、4 要素点、5 中間点)
		/// </summary>
		/// <param name="pointType">座標の PointType</param>
		/// <param name="pointTypeT">一覧の区分(BaseListForm.CoordinateAllList の PointTypeT 定数)</param>
		/// <returns>画像の番号</returns>
		internal static int ConvertImageIndex(int pointType, int pointTypeT)
		{
			switch (pointTypeT)
			{
				case 2: return 1;    // 水準点
				case 1: return 2;    // 制御点
				case 8: return 3;    // PI
				case 4: return 4;    // 要素点
				case 16: return 5;   // 中間点
				default: return 0;
			}
		}

		/// <summary>
		/// 点の種類(CoordinateControl.PointType)の地図上の記号。知らない種類は黒い十字。
		/// </summary>
		/// <param name="type">点の種類</param>
		/// <returns>記号</returns>
		internal static PointSymbol GetPointSymbol(int type)
		{
			switch (type)
			{
				case (int)CoordinateControl.PointType.CC:                   // 中心杭
					return new PointSymbol(PointSymbol.SymbolShape.Circle, Color.Black);
				case (int)CoordinateControl.PointType.SS:                   // 切土斜面
				case (int)CoordinateControl.PointType.FS:                   // 盛土斜面
					return new PointSymbol(PointSymbol.SymbolShape.Triangle, Color.Green);
				case (int)CoordinateControl.PointType.UDF:                  // 設計杭
					return new PointSymbol(PointSymbol.SymbolShape.Cross, Color.Blue);
				case (int)CoordinateControl.PointType.CP:                   // 制御点
					return new PointSymbol(PointSymbol.SymbolShape.Triangle, Color.Red);
				case (int)CoordinateControl.PointType.BM:                   // BM
					return new PointSymbol(PointSymbol.SymbolShape.Square, Color.Blue);
				case (int)CoordinateControl.PointType.MID:                  // 中間杭
					return new PointSymbol(PointSymbol.SymbolShape.Circle, Color.Gray);
				default:
					return new PointSymbol();
			}
		}
	}
}
