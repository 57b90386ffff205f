/*
 * Describes the segment from a base composed point to another. The width is the absolute
 * difference of centre-line offsets, and the height is signed, positive when the point is higher.
 * Length, slope and slope ratio are derived from these two, with Distance.DataEmpty used when a
 * divisor is zero.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の構成点間の線の情報（長さ・高さ・幅・勾配・法率）
	/// </summary>
	public class XSectionLineInfo
	{
		/// <summary>斜距離（二点間の長さ）</summary>
		public Distance Length { get; set; }

		/// <summary>高さ（基準の点からの高低差）</summary>
		public Distance Height { get; set; }

		/// <summary>幅（水平距離）</summary>
		public Distance LineWidth { get; set; }

		/// <summary>勾配（高さ／幅。幅が 0 なら DataEmpty）</summary>
		public double Slope { get; set; }

		/// <summary>法率（幅／高さ。高さが 0 なら DataEmpty）</summary>
		public double SlopeRatio { get; set; }

		/// <summary>
		/// 基準の構成点から構成点への線の情報を求める（どちらかが無ければ null）
		/// </summary>
		public static XSectionLineInfo CalcXSectionLineInfo(ComposedPoint composedPointBase, ComposedPoint composedPoint)
		{
			if (composedPointBase == null || composedPoint == null) return null;
			double width = Math.Abs(composedPoint.CLLength - composedPointBase.CLLength);
			double height = composedPoint.Height - composedPointBase.Height;
			XSectionLineInfo info = new XSectionLineInfo();
			info.LineWidth = width;
			info.Height = height;
			// Slope keeps the sign of height, and the slope ratio uses its absolute value. For
			// example, offsets 2 and 5 with heights 10 and 11.5 give width 3, height 1.5, length
			// about 3.354, slope 0.5 and slope ratio 2.
			info.Length = Math.Sqrt(width * width + height * height);
			info.Slope = width == 0.0 ? (double)Distance.DataEmpty : height / width;
			info.SlopeRatio = height == 0.0 ? (double)Distance.DataEmpty : width / Math.Abs(height);
			return info;
		}
	}
}
