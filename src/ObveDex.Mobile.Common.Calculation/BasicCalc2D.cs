/*
 * Plane surveying geometry on N/E coordinates: line and circle intersections, perpendicular feet,
 * points from offsets or from angle and distance, angles and distances between points, and polygon
 * area, perimeter and self-crossing. Directions run clockwise from north, so a unit direction is
 * (cos, sin) in (N, E), and TurnHAngle converts to and from computation horizontal angles. Most
 * Status methods reset their result up front and return a non-success code without computing when
 * inputs are missing or degenerate, so callers check the Status before using the result.
 */
using System;

namespace ObveDex.Mobile.Common.Calculation
{
	/// <summary>
	/// 平面の基本計算。
	/// 座標は N(X, 北)・E(Y, 東)。Line2D などの方向角は北から右回り。
	/// 計算用の水平角(H angle)は方向角を左回りに読んだ角度で、TurnHAngle で方向角と相互に変換する。
	/// 相対角(ある方向からの角度)は右回り。
	/// </summary>
	public static class BasicCalc2D
	{
		/// <summary>計算結果の状態(短い名前は EStatus_ の別名)</summary>
		public enum Status
		{
			/// <summary>成功</summary>
			EStatus_Succcess = 0,
			/// <summary>交点なし</summary>
			EStatus_Failure = 1,
			/// <summary>同一座標</summary>
			EStatus_ErrorSameCoord = 2,
			/// <summary>平行</summary>
			EStatus_ErrorParalleLism = 3,
			/// <summary>不正な形状</summary>
			EStatus_ErrorBadGeometry = 4,
			/// <summary>不正なパラメータ</summary>
			EStatus_ErrorParameter = 5,
			/// <summary>座標値なし</summary>
			EStatus_ErrorInvalidCoord = 6,
			/// <summary>観測点が不正</summary>
			EStatus_InvalidObservedPoint = 7,

			/// <summary>
			/// The short names are aliases of the EStatus_ values, so Normal and Success compare
			/// equal. RadiusInvalid is also the code returned for a missing horizontal distance.
			/// </summary>
			Normal = EStatus_Succcess,
			Success = EStatus_Succcess,
			NotIntersect = EStatus_Failure,
			SameCoordinate = EStatus_ErrorSameCoord,
			SameCoodinateOfLineLine = EStatus_ErrorParalleLism,
			GuideLineInvalid = EStatus_ErrorBadGeometry,
			RadiusInvalid = EStatus_ErrorParameter,
		}

		/// <summary>方位の区分</summary>
		public enum Az_Zone
		{
			/// <summary>北を方位0とする</summary>
			White = 0,
			/// <summary>南を方位0とする</summary>
			Black = 1,
		}

		/// <summary>現在の方位の区分</summary>
		public static Az_Zone AzZone = Az_Zone.White;

		/// <summary>同一とみなす長さ</summary>
		private const double Epsilon = 1.0e-9;

		#region 角度
		/// <summary>
		/// 方向角と計算用の水平角を相互に変換する(右回り⇔左回り, 0≦θ＜2π)
		/// </summary>
		public static Angle TurnHAngle(Angle angle)
		{
			if (!angle.HasValue)
			{
				return Angle.DataEmpty;
			}
			// Negating and then normalizing turns clockwise into counterclockwise and is its own
			// inverse: a direction of π/2 (east) gives 3π/2, and 3π/2 gives π/2 back.
			return Angle.Normalization(new Angle(-(double)angle));
		}

		/// <summary>
		/// 2点の方向角(北から右回り)。同じ点か座標値がなければ値なし
		/// </summary>
		public static Angle CalcDirAngByCoord(Coordinate from, Coordinate to)
		{
			return new Line2D(from, to).Direction.Normalization();
		}
		#endregion

		#region 交点
		/// <summary>4点(P1-P2, P3-P4)を結ぶ2直線の交点</summary>
		public static Status GetIntersect4p(Coordinate p1, Coordinate p2, Coordinate p3, Coordinate p4, ref Coordinate result)
		{
			return GetIntersect2L(new Line2D(p1, p2), new Line2D(p3, p4), ref result);
		}

		/// <summary>2直線の交点</summary>
		public static Status GetIntersect2L(Line2D line1, Line2D line2, ref Coordinate result)
		{
			result = new Coordinate();
			if (!line1.IsValid || !line2.IsValid)
			{
				return Status.GuideLineInvalid;
			}
			double d1n = Math.Cos(line1.Direction), d1e = Math.Sin(line1.Direction);
			double d2n = Math.Cos(line2.Direction), d2e = Math.Sin(line2.Direction);
			// The 2D cross product of the unit directions is the sine of the angle between them.
			// Near zero, the lines are parallel or the same line.
			double cross = d1n * d2e - d1e * d2n;
			if (Math.Abs(cross) < Epsilon)
			{
				return Status.SameCoodinateOfLineLine;
			}
			double wn = (double)line2.Point.N - (double)line1.Point.N;
			double we = (double)line2.Point.E - (double)line1.Point.E;
			// Crossing both sides of line1.Point + t·d1 = line2.Point + s·d2 with d2 removes s.
			// Example: line1 through (0,0) heading north and line2 through (5,−3) heading east
			// give cross 1, t = 5 and the point (5,0).
			double t = (wn * d2e - we * d2n) / cross;
			result = new Coordinate((double)line1.Point.N + t * d1n, (double)line1.Point.E + t * d1e);
			return Status.Normal;
		}

		/// <summary>直線と円の交点(直線の向きに沿って手前・奥の順)</summary>
		public static Status GetIntersectLC(Line2D line, Circle2D circle, ref Coordinate[] result)
		{
			result = new Coordinate[] { new Coordinate(), new Coordinate() };
			if (!line.IsValid)
			{
				return Status.GuideLineInvalid;
			}
			if (!circle.Radius.HasValue || (double)circle.Radius <= 0.0)
			{
				return Status.RadiusInvalid;
			}
			if (!circle.Center.IsExist2D())
			{
				return Status.GuideLineInvalid;
			}
			double dn = Math.Cos(line.Direction), de = Math.Sin(line.Direction);
			// 中心から直線への垂線の足までの位置 t0 と距離
			double wn = (double)circle.Center.N - (double)line.Point.N;
			double we = (double)circle.Center.E - (double)line.Point.E;
			// t0 is the distance along the line to the foot of the perpendicular from the centre,
			// and h2 is the squared centre-to-line distance by Pythagoras.
			double t0 = wn * dn + we * de;
			double h2 = (wn * wn + we * we) - t0 * t0;
			double r2 = (double)circle.Radius * (double)circle.Radius;
			// Epsilon lets a line that only grazes the circle count as a tangent rather than a
			// miss.
			if (h2 > r2 + Epsilon)
			{
				return Status.NotIntersect;
			}
			double half = Math.Sqrt(Math.Max(0.0, r2 - h2));
			for (int i = 0; i < 2; i++)
			{
				// Index 0 lies before the foot and index 1 after it, along the line's direction.
				// Example: a line from (0,0) heading north with centre (3,4) and radius 5 gives t0
				// = 3, h2 = 16 and half = 3, so the points are (0,0) and then (6,0).
				double t = t0 + (i == 0 ? -half : half);
				result[i] = new Coordinate((double)line.Point.N + t * dn, (double)line.Point.E + t * de);
			}
			return Status.Normal;
		}

		/// <summary>2円の交点(中心1→中心2の右側、左側の順)</summary>
		public static Status GetIntersectCC(Circle2D circle1, Circle2D circle2, ref Coordinate[] result)
		{
			result = new Coordinate[] { new Coordinate(), new Coordinate() };
			if (!circle1.Radius.HasValue || !circle2.Radius.HasValue ||
				(double)circle1.Radius <= 0.0 || (double)circle2.Radius <= 0.0)
			{
				return Status.RadiusInvalid;
			}
			if (!circle1.Center.IsExist2D() || !circle2.Center.IsExist2D())
			{
				return Status.GuideLineInvalid;
			}
			double dn = (double)circle2.Center.N - (double)circle1.Center.N;
			double de = (double)circle2.Center.E - (double)circle1.Center.E;
			double d = Math.Sqrt(dn * dn + de * de);
			if (d < Epsilon)
			{
				return Status.SameCoordinate;
			}
			double r1 = circle1.Radius, r2 = circle2.Radius;
			// 中心1から交点を結ぶ弦までの距離 a と弦の半分 h
			double a = (d * d + r1 * r1 - r2 * r2) / (2.0 * d);
			double h2 = r1 * r1 - a * a;
			// A negative h2 beyond the tolerance means the circles lie apart or one lies inside
			// the other.
			if (h2 < -Epsilon)
			{
				return Status.NotIntersect;
			}
			double h = Math.Sqrt(Math.Max(0.0, h2));
			double un = dn / d, ue = de / d;
			double mn = (double)circle1.Center.N + a * un;
			double me = (double)circle1.Center.E + a * ue;
			// 右直角方向は (-ue, un)
			result[0] = new Coordinate(mn - h * ue, me + h * un);
			result[1] = new Coordinate(mn + h * ue, me - h * un);
			return Status.Normal;
		}

		/// <summary>点から直線へ下ろした垂線の足</summary>
		public static Status GetIntersectPT(Line2D line, Coordinate point, ref Coordinate result)
		{
			result = new Coordinate();
			if (!line.IsValid)
			{
				return Status.GuideLineInvalid;
			}
			if (!point.IsExist2D())
			{
				return Status.EStatus_ErrorInvalidCoord;
			}
			double dn = Math.Cos(line.Direction), de = Math.Sin(line.Direction);
			double t = ((double)point.N - (double)line.Point.N) * dn + ((double)point.E - (double)line.Point.E) * de;
			result = new Coordinate((double)line.Point.N + t * dn, (double)line.Point.E + t * de);
			return Status.Normal;
		}
		#endregion

		#region 角度・距離と座標
		/// <summary>
		/// P1→P2 方向に length、右へ width 進んだ点。高さは P1 から P2 への勾配に沿わせ height を加える
		/// (値のない長さ・幅・高さは 0)
		/// </summary>
		public static Status GetCoordFromOffset(Coordinate p1, Coordinate p2, Distance length, Distance width, Distance height, ref Coordinate result)
		{
			result = new Coordinate();
			if (!p1.IsExist2D() || !p2.IsExist2D())
			{
				return Status.EStatus_ErrorInvalidCoord;
			}
			Distance hd = p1.CalcHorizontalDistance(p2);
			if ((double)hd < Epsilon)
			{
				return Status.SameCoordinate;
			}
			// The slope is rise per unit of horizontal distance, and it is 0 unless both points
			// have a height. The zero-distance check above keeps the division finite.
			double slope = (p1.Z.HasValue && p2.Z.HasValue) ? ((double)p2.Z - (double)p1.Z) / hd : 0.0;
			result = Offset(p1, CalcDirAngByCoord(p1, p2), length, width, height, slope);
			return Status.Normal;
		}

		/// <summary>
		/// 計算用の水平角の方向に length、右へ width 進み、高さに height を加えた点
		/// </summary>
		public static Status GetCoordFromOffset(Coordinate p1, Angle hAngle, Distance length, Distance width, Distance height, ref Coordinate result)
		{
			result = new Coordinate();
			if (!p1.IsExist2D())
			{
				return Status.EStatus_ErrorInvalidCoord;
			}
			if (!hAngle.HasValue)
			{
				return Status.GuideLineInvalid;
			}
			// TurnHAngle converts the horizontal angle into a direction. With slope 0, the new
			// height is just p1.Z plus height.
			result = Offset(p1, TurnHAngle(hAngle), length, width, height, 0.0);
			return Status.Normal;
		}

		/// <summary>基点の方向角・長さ・幅・高さから座標を求める</summary>
		private static Coordinate Offset(Coordinate p1, Angle direction, Distance length, Distance width, Distance height, double slope)
		{
			double l = length.HasValue ? (double)length : 0.0;
			double w = width.HasValue ? (double)width : 0.0;
			double dn = Math.Cos(direction), de = Math.Sin(direction);
			// The height climbs with the slope over the forward length only; the sideways width
			// does not change it. Without p1.Z the result has no height.
			Distance z = p1.Z.HasValue ? (Distance)((double)p1.Z + l * slope + (height.HasValue ? (double)height : 0.0)) : Distance.DataEmpty;
			// The right-hand unit vector is (−sin, cos). Example: p1 (0,0,10) and p2 (0,10,12)
			// with length 5, width 2 and height 1 give direction east and slope 0.2, so the result
			// is (−2, 5, 12).
			return new Coordinate((double)p1.N + l * dn - w * de, (double)p1.E + l * de + w * dn, z);
		}

		/// <summary>P1から計算用の水平角・水平距離・高低差で求める点</summary>
		public static Status GetCoordFromAngDist(Coordinate p1, AngleDist angleDist, ref Coordinate result)
		{
			result = new Coordinate();
			if (!angleDist.HaVal.HasValue)
			{
				return Status.GuideLineInvalid;
			}
			return CoordFromDirection(p1, TurnHAngle(angleDist.HaVal), angleDist, ref result);
		}

		/// <summary>P1から、P1→P2 方向から右回りの角度・水平距離・高低差で求める点</summary>
		public static Status GetCoordFromAngDist(Coordinate p1, Coordinate p2, AngleDist angleDist, ref Coordinate result)
		{
			result = new Coordinate();
			Angle baseDir = CalcDirAngByCoord(p1, p2);
			if (!baseDir.HasValue)
			{
				return p2.IsExist2D() ? Status.SameCoordinate : Status.EStatus_ErrorInvalidCoord;
			}
			if (!angleDist.HaVal.HasValue)
			{
				return Status.GuideLineInvalid;
			}
			// The relative angle is clockwise, so it is added to the base direction. The sum may
			// exceed 2π, which cos and sin absorb.
			return CoordFromDirection(p1, baseDir + angleDist.HaVal, angleDist, ref result);
		}

		/// <summary>方向角・水平距離・高低差で求める点</summary>
		private static Status CoordFromDirection(Coordinate p1, Angle direction, AngleDist angleDist, ref Coordinate result)
		{
			if (!p1.IsExist2D())
			{
				return Status.EStatus_ErrorInvalidCoord;
			}
			if (!angleDist.HdVal.HasValue)
			{
				return Status.RadiusInvalid;
			}
			double hd = angleDist.HdVal;
			Distance z = (p1.Z.HasValue && angleDist.VdVal.HasValue) ? (Distance)((double)p1.Z + (double)angleDist.VdVal) : Distance.DataEmpty;
			result = new Coordinate((double)p1.N + hd * Math.Cos(direction), (double)p1.E + hd * Math.Sin(direction), z);
			return Status.Normal;
		}

		/// <summary>
		/// P1→P2 方向から P1→P3 方向までの右回りの角度と、P1からの水平距離
		/// </summary>
		public static Status GetAngleDistFromCoord(Coordinate p1, Coordinate p2, Coordinate p3, out Angle angle, out Distance hdP1toP2, out Distance hdP1toP3)
		{
			angle = Angle.DataEmpty;
			// Both distances are computed before validation, so they are set, possibly empty, even
			// when an error status is returned.
			hdP1toP2 = p1.CalcHorizontalDistance(p2);
			hdP1toP3 = p1.CalcHorizontalDistance(p3);
			Angle dir2 = CalcDirAngByCoord(p1, p2);
			Angle dir3 = CalcDirAngByCoord(p1, p3);
			if (!dir2.HasValue || !dir3.HasValue)
			{
				return (p1.IsExist2D() && p2.IsExist2D() && p3.IsExist2D()) ? Status.SameCoordinate : Status.EStatus_ErrorInvalidCoord;
			}
			// The difference is not normalized and lies in (−2π, 2π). For example, directions of
			// 350° to P2 and 10° to P3 give −340°.
			angle = dir3 - dir2;
			return Status.Normal;
		}

		/// <summary>
		/// P1からP2への計算用の水平角・水平距離・高低差
		/// </summary>
		public static Status GetAngleDistFromCoord(Coordinate p1, Coordinate p2, out AngleDist angleDist)
		{
			angleDist = new AngleDist();
			Angle dir = CalcDirAngByCoord(p1, p2);
			if (!dir.HasValue)
			{
				return (p1.IsExist2D() && p2.IsExist2D()) ? Status.SameCoordinate : Status.EStatus_ErrorInvalidCoord;
			}
			// This is stored as a computation horizontal angle, so passing the result to
			// GetCoordFromAngDist(p1, angleDist) reproduces p2's plane position.
			angleDist.HaVal = TurnHAngle(dir);
			angleDist.HdVal = p1.CalcHorizontalDistance(p2);
			angleDist.VdVal = p2.Z - p1.Z;
			return Status.Success;
		}

		/// <summary>
		/// 2点間の対辺計算(計算用の水平角・水平距離・高低差・斜距離・勾配)
		/// </summary>
		public static Status CalcRdmMain(Coordinate p1, Coordinate p2, ref RdmResult result)
		{
			result = new RdmResult();
			AngleDist angleDist;
			Status status = GetAngleDistFromCoord(p1, p2, out angleDist);
			if (status != Status.Success)
			{
				return status;
			}
			result.rHa = angleDist.HaVal;
			result.rHd = angleDist.HdVal;
			// The slope distance and gradients need a height difference; without one, rVp and rGd
			// keep their NaN defaults.
			if (angleDist.VdVal.HasValue)
			{
				double hd = angleDist.HdVal, vd = angleDist.VdVal;
				result.rVd = angleDist.VdVal;
				result.rSd = Math.Sqrt(hd * hd + vd * vd);
				// Example: hd 20 and vd 2 give a slope distance of about 20.100, a gradient of 10%
				// and a 1:n ratio of 10.
				result.rVp = vd / hd * 100.0;
				result.rGd = hd / vd;
			}
			return Status.Normal;
		}
		#endregion

		#region 多角形
		/// <summary>多角形(最後の点と最初の点を結ぶ)の面積</summary>
		public static double GetPolygonArea(Coordinate[] coords)
		{
			double sum = 0.0;
			for (int i = 0; i < coords.Length; i++)
			{
				Coordinate a = coords[i];
				Coordinate b = coords[(i + 1) % coords.Length];
				// Shoelace term. The modulo index closes the polygon back to the first point, and
				// Abs makes the area independent of winding. Example: the square
				// (0,0),(0,2),(2,2),(2,0) sums to −8, giving an area of 4.
				sum += (double)a.N * (double)b.E - (double)b.N * (double)a.E;
			}
			return Math.Abs(sum) / 2.0;
		}

		/// <summary>多角形(最後の点と最初の点を結ぶ)の外周長</summary>
		public static double GetPolygonLengh2D(Coordinate[] coords)
		{
			double sum = 0.0;
			for (int i = 0; i < coords.Length; i++)
			{
				// The sum includes the closing edge from the last point back to the first, and an
				// empty array gives 0.
				sum += coords[i].CalcHorizontalDistance(coords[(i + 1) % coords.Length]);
			}
			return sum;
		}
		#endregion
	}

	/// <summary>
	/// 立体・多角形の基本計算
	/// </summary>
	public static class BasicCalc3D
	{
		/// <summary>
		/// 多角形(最後の点と最初の点を結ぶ)の辺どうしが交差するか(隣り合う辺は除く)
		/// </summary>
		public static bool HaveACrossPnt(Coordinate[] coords)
		{
			int count = coords.Length;
			for (int i = 0; i < count; i++)
			{
				// Starting j at i + 2 skips edge i + 1, which shares a vertex with edge i.
				for (int j = i + 2; j < count; j++)
				{
					// The first and last edges meet at vertex 0 through the closing edge, so they
					// are adjacent too. With three points this leaves no pair to test, so a
					// triangle never reports a crossing.
					if (i == 0 && j == count - 1)
					{
						continue;
					}
					if (SegmentsCross(coords[i], coords[(i + 1) % count], coords[j], coords[(j + 1) % count]))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>線分 a-b と c-d が交わるか(端で接する場合も含む)</summary>
		private static bool SegmentsCross(Coordinate a, Coordinate b, Coordinate c, Coordinate d)
		{
			double d1 = Side(c, d, a), d2 = Side(c, d, b), d3 = Side(a, b, c), d4 = Side(a, b, d);
			// Each segment's ends must lie on opposite sides of, or on, the other segment's line.
			// When all four points are collinear every product is zero, so the bounding boxes must
			// also overlap.
			return (d1 * d2 <= 0.0) && (d3 * d4 <= 0.0) &&
				!(d1 == 0.0 && d2 == 0.0 && d3 == 0.0 && d4 == 0.0 && !Overlap(a, b, c, d));
		}

		/// <summary>点 p が有向線分 a→b のどちら側か(外積)</summary>
		private static double Side(Coordinate a, Coordinate b, Coordinate p)
		{
			// The result is positive, negative or zero as p lies on one side of a→b, the other
			// side, or on its line.
			return ((double)b.N - (double)a.N) * ((double)p.E - (double)a.E) - ((double)b.E - (double)a.E) * ((double)p.N - (double)a.N);
		}

		/// <summary>同一直線上の2線分が重なるか</summary>
		private static bool Overlap(Coordinate a, Coordinate b, Coordinate c, Coordinate d)
		{
			return Math.Max(Math.Min(a.N, b.N), Math.Min(c.N, d.N)) <= Math.Min(Math.Max(a.N, b.N), Math.Max(c.N, d.N)) &&
				Math.Max(Math.Min(a.E, b.E), Math.Min(c.E, d.E)) <= Math.Min(Math.Max(a.E, b.E), Math.Max(c.E, d.E));
		}
	}
}
