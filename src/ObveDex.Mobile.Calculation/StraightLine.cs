/*
 * Describes a straight alignment element. Its length is the horizontal distance from start to end,
 * and its tangent is the same normalized chord direction at every point along it.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 線形要素の直線
	/// </summary>
	public class StraightLine
	{
		/// <summary>直線の長さ(水平距離)</summary>
		public Distance Length { get; private set; } = Distance.DataEmpty;

		/// <summary>
		/// 始点・終点から直線の要素(長さ)を求める
		/// </summary>
		public void CalcLineParameters(Coordinate start, Coordinate end)
		{
			Length = start.CalcHorizontalDistance(end);
		}

		/// <summary>
		/// 始点から length の位置での接線の方向角(北から右回り)。直線なので始点→終点の方向角
		/// </summary>
		public Angle CalcTangentLineAngle(Coordinate start, Coordinate end, Distance length)
		{
			return new Line2D(start, end).Direction.Normalization();
		}
	}
}
