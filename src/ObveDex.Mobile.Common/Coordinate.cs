/*
 * Survey point with N, E and Z distances, any of which may be empty. Plane calculations require
 * both N and E, checked by IsExist2D, while Z is carried along unchanged or left empty. Equality
 * compares all three components exactly.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 座標(N:X 北方向, E:Y 東方向, Z:標高)
	/// </summary>
	public struct Coordinate
	{
		/// <summary>N座標(X)</summary>
		public Distance N { get; set; }

		/// <summary>E座標(Y)</summary>
		public Distance E { get; set; }

		/// <summary>Z座標(標高)</summary>
		public Distance Z { get; set; }

		/// <summary>値のない座標</summary>
		public Coordinate()
			: this(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty)
		{
		}

		/// <summary>平面座標(Zは値なし)</summary>
		public Coordinate(Distance n, Distance e)
			: this(n, e, Distance.DataEmpty)
		{
		}

		/// <summary>3次元座標</summary>
		public Coordinate(Distance n, Distance e, Distance z)
		{
			N = n;
			E = e;
			Z = z;
		}

		/// <summary>N・Eが値を持っているか</summary>
		public bool IsExist2D()
		{
			return N.HasValue && E.HasValue;
		}

		/// <summary>
		/// 水平距離を求める(どちらかの平面座標がなければ値なし)
		/// </summary>
		/// <param name="coord">相手の座標</param>
		/// <returns>水平距離</returns>
		public Distance CalcHorizontalDistance(Coordinate coord)
		{
			if (!this.IsExist2D() || !coord.IsExist2D())
			{
				return Distance.DataEmpty;
			}
			// Only N and E enter the calculation, so heights never affect the result.
			double dn = (double)coord.N - (double)N;
			double de = (double)coord.E - (double)E;
			return new Distance(Math.Sqrt(dn * dn + de * de));
		}

		/// <summary>
		/// 方向角 direction の直線を offsetAngle 回転し、offsetDist だけ右(負は左)へ平行移動した線上の点を求める
		/// (値のない回転角・移動距離は 0 とする)
		/// </summary>
		/// <param name="direction">方向角(北から右回り)</param>
		/// <param name="offsetAngle">回転角</param>
		/// <param name="offsetDist">平行移動距離</param>
		/// <returns>オフセットした線の基点</returns>
		public Coordinate OffsetToLine(Angle direction, Angle offsetAngle, Distance offsetDist)
		{
			double angle = (double)direction + (offsetAngle.HasValue ? (double)offsetAngle : 0.0);
			double dist = offsetDist.HasValue ? (double)offsetDist : 0.0;
			// 進行方向の右直角方向
			double right = angle + Math.PI / 2.0;
			// Moving dist along angle + π/2 steps to the right of travel. Example: direction 0
			// (north) with no rotation and offsetDist 2 gives (N, E + 2). A negative distance
			// moves left, and Z is kept.
			return new Coordinate((double)N + dist * Math.Cos(right), (double)E + dist * Math.Sin(right), Z);
		}

		public static bool operator ==(Coordinate lhs, Coordinate rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Coordinate lhs, Coordinate rhs)
		{
			return !lhs.Equals(rhs);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Coordinate))
			{
				return false;
			}
			Coordinate rhs = (Coordinate)obj;
			return N == rhs.N && E == rhs.E && Z == rhs.Z;
		}

		public override int GetHashCode()
		{
			// XOR of the component hashes keeps equal coordinates hashing alike, since Equals
			// compares the same three components.
			return N.GetHashCode() ^ E.GetHashCode() ^ Z.GetHashCode();
		}
	}
}
