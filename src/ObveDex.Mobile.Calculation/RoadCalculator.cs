/*
 * Builds alignment elements from the element rows and the coordinates of their end points, then
 * uses them in two directions. CalcCoordinate finds the element that covers a cumulative distance
 * and returns the centre and offset points, adding a planned elevation when vertical intersection
 * points are given. SearchPoint samples each element for sign changes of the along-track component
 * toward a coordinate, refines each change by bisection, and keeps the foot with the smallest
 * offset.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 道路線形の計算
	/// 平面線形の要素（直線・円弧・クロソイド）と要素点の座標から、累加距離とオフセットの位置の
	/// 座標を求め、座標から累加距離とオフセットを求める。縦断変化点があれば標高も求める。
	/// 方向角は北から時計回り（ラジアン）、オフセットは進行方向の右が正。
	/// </summary>
	public static class RoadCalculator
	{
		/// <summary>
		/// 累加距離とオフセットの位置を求める（線形の範囲外なら null）
		/// </summary>
		public static RoadPositionInfo CalcCoordinate(Distance cumulativeDist, Distance offset, List<DbElementPnt> elementPnts, List<DbGmElement> gmElements, List<DbPVIPnt> pviPnts, bool alignmentValid, bool xSectChg)
		{
			// Elements are tried in list order and the first one that covers the distance wins, so
			// at a shared boundary the earlier element answers.
			foreach (Element element in Elements(elementPnts, gmElements))
			{
				double s = cumulativeDist - element.StartDist;
				// The 1e-6 tolerance accepts distances just outside an element, which are then
				// clamped to its ends.
				if (s >= -Epsilon && s <= element.Length + Epsilon)
				{
					RoadPositionInfo info = element.Position(Math.Min(Math.Max(s, 0.0), element.Length), offset);
					if (pviPnts != null && pviPnts.Count > 0)
					{
						// Only the centre point gets the elevation; the offset coordinate keeps a
						// plain N, E position.
						info.CenterCoord = new Coordinate(info.CenterCoord.N, info.CenterCoord.E, CalcElevation(info.CumulativeDist, pviPnts, xSectChg));
					}
					return info;
				}
			}
			return null;
		}

		/// <summary>
		/// 座標から中心線へ下ろした垂線の足を、累加距離の範囲内で求める（無ければ null）
		/// 垂線の足が複数あれば、中心線に最も近いものを返す。
		/// </summary>
		public static RoadPositionInfo SearchPoint(Coordinate coord, Distance startCumulativeDist, Distance endCumulativeDist, List<DbElementPnt> elementPnts, List<DbGmElement> gmElements, bool alignmentValid)
		{
			RoadPositionInfo nearest = null;
			foreach (Element element in Elements(elementPnts, gmElements))
			{
				// Uses at least 16 samples, or about one per unit of length: an element 250 long
				// is checked at 250 intervals.
				int steps = Math.Max(16, (int)Math.Ceiling(element.Length));
				double prevS = 0.0;
				double prevG = element.Along(coord, 0.0);
				for (int i = 1; i <= steps; i++)
				{
					double s = element.Length * i / steps;
					double g = element.Along(coord, s);
					// A foot lies where the along-track component drops from positive to
					// non-positive, meaning the coordinate passes from ahead of the sample to
					// behind it.
					if (prevG >= 0.0 && g <= 0.0)
					{
						// 接線方向の成分が 0 になる位置（垂線の足）を二分法で求める
						double a = prevS, b = s;
						// Sixty halvings shrink the bracket by a factor of 2^60, far below the
						// 1e-6 tolerance.
						for (int n = 0; n < 60; n++)
						{
							double m = (a + b) / 2.0;
							if (element.Along(coord, m) >= 0.0) a = m; else b = m;
						}
						RoadPositionInfo info = element.Position((a + b) / 2.0, 0.0);
						double cd = info.CumulativeDist;
						// Feet outside the requested range are ignored, even when they are closer.
						if (cd >= startCumulativeDist - Epsilon && cd <= endCumulativeDist + Epsilon)
						{
							// The offset is positive to the right of the direction of travel.
							info.OffsetDist = element.Side(coord, (a + b) / 2.0);
							info.OffsetCoord = coord;
							if (nearest == null || Math.Abs(info.OffsetDist) < Math.Abs(nearest.OffsetDist))
							{
								nearest = info;
							}
						}
					}
					prevS = s;
					prevG = g;
				}
			}
			return nearest;
		}

		/// <summary>
		/// 縦断変化点から累加距離の計画高を求める（縦断曲線は放物線）
		/// </summary>
		public static Distance CalcElevation(Distance cumulativeDist, List<DbPVIPnt> pviPnts, bool xSectChg)
		{
			if (pviPnts == null || pviPnts.Count == 0) return Distance.DataEmpty;
			// Sorting a copy leaves the caller's list order unchanged.
			List<DbPVIPnt> pvi = new List<DbPVIPnt>(pviPnts);
			pvi.Sort((p, q) => ((double)p.CumulativeDist).CompareTo(q.CumulativeDist));
			// A single point gives a level grade at its height.
			if (pvi.Count == 1) return pvi[0].Height;
			double x = cumulativeDist;
			int k = 0;
			while (k < pvi.Count - 2 && x > pvi[k + 1].CumulativeDist) k++;
			// Example: points at 0 (h 10), 100 (h 12) and 200 (h 11): x = 50 gives k = 0, grade
			// 0.02, z = 11.
			double z = pvi[k].Height + Grade(pvi, k) * (x - pvi[k].CumulativeDist);
			for (int i = 1; i < pvi.Count - 1; i++)
			{
				// 縦断曲線区間（変化点の前後 VCL/2）の放物線補正
				double half = pvi[i].VCL / 2.0;
				double from = pvi[i].CumulativeDist - half;
				// Inside the curve around point i, the straight value is replaced by a parabola
				// that starts on the incoming grade at from; example: h 12, grades 0.02 then
				// −0.01, VCL 40, x = 100 gives 12 − 0.4 + 0.4 − 0.03·400/80 = 11.85.
				if (half > 0.0 && x > from && x < pvi[i].CumulativeDist + half)
				{
					double t = x - from;
					z = pvi[i].Height + Grade(pvi, i - 1) * (from - pvi[i].CumulativeDist) + Grade(pvi, i - 1) * t
						+ (Grade(pvi, i) - Grade(pvi, i - 1)) * t * t / (2.0 * pvi[i].VCL);
				}
			}
			return z;
		}

		private static double Grade(List<DbPVIPnt> pvi, int i)
		{
			// Rise over run between points i and i + 1, so neighbouring points need distinct
			// distances.
			return (pvi[i + 1].Height - pvi[i].Height) / (pvi[i + 1].CumulativeDist - pvi[i].CumulativeDist);
		}

		private const double Epsilon = 1e-6;

		private static IEnumerable<Element> Elements(List<DbElementPnt> elementPnts, List<DbGmElement> gmElements)
		{
			// Missing lists yield no elements, so both searches return null.
			if (elementPnts == null || gmElements == null) yield break;
			foreach (DbGmElement gm in gmElements)
			{
				DbElementPnt start = elementPnts.Find(p => p.CoordID == gm.StartPntID);
				DbElementPnt end = elementPnts.Find(p => p.CoordID == gm.EndPntID);
				// Elements with an end point that is not found, or with a non-positive length, are
				// skipped.
				if (start != null && end != null && gm.Length > 0.0)
				{
					yield return new Element(gm, start.CoordValue, end.CoordValue);
				}
			}
		}

		/// <summary>
		/// 線形の一要素。曲率は始点から終点へ線形に変わる（直線は 0、円弧は一定、クロソイドは線形）。
		/// 要素の形を始点方向 0 で積分し、実際の始点→終点の弦に合うよう回転して置く。
		/// </summary>
		private class Element
		{
			private readonly double m_N0, m_E0, m_K1, m_K2, m_Rotation, m_ChordAngle;
			public readonly double StartDist, Length;

			public Element(DbGmElement gm, Coordinate start, Coordinate end)
			{
				StartDist = gm.CumulativeDist;
				Length = gm.Length;
				// CW gives positive curvature, which turns the azimuth clockwise (toward E) as
				// distance grows; straight lines keep zero curvature.
				double sign = gm.Direction == DirectionType.CW ? 1.0 : -1.0;
				switch (gm.LineType)
				{
					case LineElementType.CurveLine:
						m_K1 = m_K2 = sign * Curvature(gm.R1);
						break;
					case LineElementType.ClothoidCurveLine:
						m_K1 = sign * Curvature(gm.R1);
						m_K2 = sign * Curvature(gm.R2);
						break;
				}
				m_N0 = start.N;
				m_E0 = start.E;
				double n, e;
				Local(Length, out n, out e);
				m_ChordAngle = Math.Atan2(end.E - start.E, end.N - start.N);
				// The rotation aligns the integrated chord with the stored chord, so the element
				// ends on its end point without needing a start azimuth.
				m_Rotation = m_ChordAngle - Math.Atan2(e, n);
			}

			/// <summary>曲率（半径が無い・0 は無限大の半径）</summary>
			private static double Curvature(Distance r)
			{
				return (!r.HasValue || r == 0.0) ? 0.0 : 1.0 / r;
			}

			private double Theta(double s)
			{
				// The integral of linear curvature: at s = L it equals L(K1 + K2)/2.
				return m_K1 * s + (m_K2 - m_K1) * s * s / (2.0 * Length);
			}

			/// <summary>始点方向 0 での位置（シンプソン則）</summary>
			private void Local(double s, out double n, out double e)
			{
				const int steps = 64;
				double h = s / steps;
				n = 0.0;
				e = 0.0;
				for (int i = 0; i <= steps; i++)
				{
					// Simpson weights 1, 4, 2, …, 4, 1 need an even step count, which 64 is.
					double w = (i == 0 || i == steps) ? 1.0 : (i % 2 == 1 ? 4.0 : 2.0);
					double t = Theta(h * i);
					n += w * Math.Cos(t);
					e += w * Math.Sin(t);
				}
				n *= h / 3.0;
				e *= h / 3.0;
			}

			private void Point(double s, out double n, out double e, out double azimuth)
			{
				double ln, le;
				Local(s, out ln, out le);
				n = m_N0 + ln * Math.Cos(m_Rotation) - le * Math.Sin(m_Rotation);
				e = m_E0 + ln * Math.Sin(m_Rotation) + le * Math.Cos(m_Rotation);
				azimuth = Theta(s) + m_Rotation;
			}

			public RoadPositionInfo Position(double s, double offset)
			{
				double n, e, az;
				Point(s, out n, out e, out az);
				Coordinate center = new Coordinate(n, e);
				RoadPositionInfo info = new RoadPositionInfo();
				info.CumulativeDist = StartDist + s;
				info.CenterCoord = center;
				info.OffsetDist = offset;
				// Right of travel is the azimuth turned +90°, which is (−sin, cos) in (N, E).
				info.OffsetCoord = new Coordinate(n - offset * Math.Sin(az), e + offset * Math.Cos(az));
				// TangentLineAngle is the chord direction, while TangentPureAngle is the true
				// tangent at s.
				info.TangentLineAngle = new Angle(m_ChordAngle).Normalization();
				info.TangentPureAngle = new Angle(az).Normalization();
				return info;
			}

			/// <summary>座標の、位置 s での接線方向の成分</summary>
			public double Along(Coordinate coord, double s)
			{
				double n, e, az;
				Point(s, out n, out e, out az);
				// The dot product with the unit tangent is positive when the coordinate lies ahead
				// of s.
				return (coord.N - n) * Math.Cos(az) + (coord.E - e) * Math.Sin(az);
			}

			/// <summary>座標の、位置 s での右方向の成分（オフセット）</summary>
			public double Side(Coordinate coord, double s)
			{
				double n, e, az;
				Point(s, out n, out e, out az);
				return -(coord.N - n) * Math.Sin(az) + (coord.E - e) * Math.Cos(az);
			}
		}
	}
}
