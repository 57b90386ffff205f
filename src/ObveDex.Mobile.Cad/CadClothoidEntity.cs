/*
 * Path integrates a curve whose curvature changes linearly along its length from 1/R1 to 1/R2. It
 * then rotates and scales that shape so it starts at LocationStart and ends exactly at
 * LocationEnd. Degenerate input yields a straight two-point segment.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 緩和曲線(クロソイド)図形。曲率は始点の1/R1から終点の1/R2へ直線的に変わり(半径0は直線)、
	/// 向きは始点と終点を結ぶように決まる。半径の符号は弧のBulgeと同じ向き。
	/// </summary>
	public class CadClothoidEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="r1">始点の半径</param>
		/// <param name="r2">終点の半径</param>
		/// <param name="a">クロソイドパラメータ</param>
		public CadClothoidEntity(Coordinate start, Coordinate end, double r1, double r2, double a)
		{
			LocationStart = start;
			LocationEnd = end;
			R1 = r1;
			R2 = r2;
			A = a;
			LineWidth = 1;
		}

		public override EntityType Type
		{
			get { return EntityType.Clothoid; }
		}

		/// <summary>始点</summary>
		public Coordinate LocationStart { get; set; }

		/// <summary>終点</summary>
		public Coordinate LocationEnd { get; set; }

		/// <summary>始点の半径</summary>
		public double R1 { get; set; }

		/// <summary>終点の半径</summary>
		public double R2 { get; set; }

		/// <summary>クロソイドパラメータ</summary>
		public double A { get; set; }

		/// <summary>線幅(ピクセル)</summary>
		public int LineWidth { get; set; }

		internal override int DrawLineWidth
		{
			get { return LineWidth; }
		}

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			if (!Exists(LocationStart) || !Exists(LocationEnd)) { return path; }
			PointD p1 = ToPoint(LocationStart);
			PointD p2 = ToPoint(LocationEnd);
			double k1 = (R1 == 0) ? 0 : 1 / R1;
			double k2 = (R2 == 0) ? 0 : 1 / R2;
			// e.g. A = 100, R1 = 0, R2 = 200: k2 = 0.005, so the length is 10000 × 0.005 = 50.
			double length = A * A * System.Math.Abs(k2 - k1);
			double chord = PointD.Distance(p1, p2);
			// Equal curvatures, an A of 0 or coinciding end points leave nothing to integrate, so
			// a straight segment is drawn.
			if (length <= 0 || chord == 0)
			{
				path.Add(p1);
				path.Add(p2);
				return path;
			}
			// 始点を原点、始点の向きを0として積分し、終点に合うよう回転・伸縮する
			const int steps = 40;
			double[] n = new double[steps + 1];
			double[] e = new double[steps + 1];
			double ds = length / steps;
			for (int i = 1; i <= steps; i++)
			{
				// Midpoint rule: each step uses the heading at the middle of its interval.
				double s = (i - 0.5) * ds;
				// Heading is the integral of curvature along s; at s = length it reaches length ×
				// (k1 + k2) / 2.
				double heading = k1 * s + (k2 - k1) * s * s / (2 * length);
				n[i] = n[i - 1] + System.Math.Cos(heading) * ds;
				e[i] = e[i - 1] + System.Math.Sin(heading) * ds;
			}
			double rawChord = System.Math.Sqrt(n[steps] * n[steps] + e[steps] * e[steps]);
			// Difference between the bearing of the real chord and that of the integrated chord,
			// both measured from N toward E.
			double rotate = System.Math.Atan2(p2.E - p1.E, p2.N - p1.N) - System.Math.Atan2(e[steps], n[steps]);
			// If A and the radii give a chord of another length than the two points, the whole
			// curve is stretched or shrunk evenly to fit.
			double factor = chord / rawChord;
			double cos = System.Math.Cos(rotate) * factor;
			double sin = System.Math.Sin(rotate) * factor;
			for (int i = 0; i <= steps; i++)
			{
				// Rotation and scale are applied in one step; i = 0 maps onto the start point and
				// i = 40 onto the end point.
				path.Add(new PointD(p1.N + n[i] * cos - e[i] * sin, p1.E + n[i] * sin + e[i] * cos));
			}
			return path;
		}
	}
}
