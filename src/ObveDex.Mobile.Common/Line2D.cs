/*
 * Describes a plane line by a base point and a bearing, and a circle by its centre and radius, as
 * inputs to geometric calculations.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 平面の直線(基点と方向角で持つ)
	/// </summary>
	public class Line2D
	{
		/// <summary>基点</summary>
		internal Coordinate Point { get; private set; }

		/// <summary>方向角(北から右回り, rad)</summary>
		internal Angle Direction { get; private set; }

		/// <summary>
		/// 2点を通る直線(2点が同じなら方向なし)
		/// </summary>
		public Line2D(Coordinate p1, Coordinate p2)
		{
			Point = p1;
			// The bearing is Atan2(ΔE, ΔN), measured clockwise from north, so a second point due
			// east gives π/2. Missing or coincident points leave the direction empty.
			Direction = (p1.IsExist2D() && p2.IsExist2D() && !(p1.N == p2.N && p1.E == p2.E))
				? new Angle(Math.Atan2((double)p2.E - (double)p1.E, (double)p2.N - (double)p1.N))
				: Angle.DataEmpty;
		}

		/// <summary>
		/// 点と方向角で決まる直線
		/// </summary>
		public Line2D(Coordinate p, Angle direction)
		{
			Point = p;
			Direction = direction;
		}

		/// <summary>
		/// 点と方向角で決まる直線を offsetAngle 回転し、offsetDist だけ右へ平行移動した直線
		/// </summary>
		public Line2D(Coordinate p, Angle direction, Angle offsetAngle, Distance offsetDist)
		{
			// With no direction, the point is kept and no offset is applied. The offset angle is
			// added only when both angles have values.
			Point = direction.HasValue ? p.OffsetToLine(direction, offsetAngle, offsetDist) : p;
			Direction = (direction.HasValue && offsetAngle.HasValue) ? direction + offsetAngle : direction;
		}

		/// <summary>基点と方向を持つか</summary>
		internal bool IsValid
		{
			get { return Point.IsExist2D() && Direction.HasValue; }
		}
	}

	/// <summary>
	/// 平面の円
	/// </summary>
	public class Circle2D
	{
		/// <summary>中心</summary>
		internal Coordinate Center { get; private set; }

		/// <summary>半径</summary>
		internal Distance Radius { get; private set; }

		/// <summary>中心と半径で決まる円</summary>
		public Circle2D(Coordinate center, Distance radius)
		{
			Center = center;
			Radius = radius;
		}
	}
}
