/*
 * Defines the shared base for CAD shapes held in survey coordinates (N up, E right). Each subclass
 * supplies a world point list through Path, and the default Draw strokes that list with a pen from
 * the control, 2 pixels wider when selected. Exists and ToPoint turn a Coordinate into a PointD.
 * AddArc expands a bulge segment into short chords so that line and polyline shapes share one
 * stroking path.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// CADコントロールに描く図形の基底。座標は測量座標(N: 上, E: 右)で持つ。
	/// </summary>
	public abstract class CadEntity
	{
		/// <summary>
		/// 図形の種類。値はBGIテーブルのEntityType列に保存される(点0, 線1, ポリライン2, 円4, 文字6)。
		/// </summary>
		public enum EntityType
		{
			/// <summary>
			/// Several names share each stored value, so Point, PointEntity, CadPoint and POINT
			/// compare equal, and a switch cannot list two of them as separate cases.
			/// </summary>
			Point = 0,
			PointEntity = Point,
			CadPoint = Point,
			POINT = Point,
			Line = 1,
			CadLine = Line,
			Polyline = 2,
			Vertex = 3,
			Circle = 4,
			Icon = 5,
			Text = 6,
			Clothoid = 7,
		}

		/// <summary>
		/// 線種。1から9はDXFの線種番号と同じ値(BGIテーブルのLineStyle列)、0はレイヤーに従う。
		/// </summary>
		public enum LineStyle
		{
			ByLayer = 0,
			Continuous = 1,
			Solid = Continuous,
			Border = 2,
			Center = 3,
			DashDot = 4,
			Dash = 5,
			Divide = 6,
			Dotted = 7,
			Hidden = 8,
			Phantom = 9,
			Ep4 = 10,
			Hiddenx2_2 = 11,
		}

		/// <summary>
		/// Starts on the default layer, and the setter keeps it from becoming null or empty.
		/// </summary>
		private string m_Layer = CadLayer.DefaultLayerName;

		/// <summary>図形の種類</summary>
		public abstract EntityType Type { get; }

		/// <summary>所属レイヤー名</summary>
		public string Layer
		{
			get { return m_Layer; }
			set { m_Layer = string.IsNullOrEmpty(value) ? CadLayer.DefaultLayerName : value; }
		}

		/// <summary>色番号(0以下はレイヤーの色)</summary>
		public int ColorNumber { get; set; }

		/// <summary>呼び出し側のデータID</summary>
		public int DataHandle { get; set; }

		/// <summary>描画に使う線種(線種を持たない図形は実線)</summary>
		internal virtual CadEntity.LineStyle DrawLineStyle
		{
			// Shapes with no style of their own pass ByLayer to CreatePen together with their
			// Layer.
			get { return CadEntity.LineStyle.ByLayer; }
		}

		/// <summary>線幅(ピクセル)</summary>
		internal virtual int DrawLineWidth
		{
			get { return 1; }
		}

		/// <summary>
		/// 図形を表す世界座標の点列(N, E)。点・アイコン・文字は1点、値の無い図形は空。
		/// </summary>
		internal abstract List<PointD> Path(CadControl cad);

		/// <summary>図形を描く。既定は点列を折れ線で結ぶ。</summary>
		internal virtual void Draw(CadControl cad, Graphics g, Color color, bool selected)
		{
			List<PointD> path = Path(cad);
			// An empty or single-point path has no segment to stroke, so point-like shapes
			// override Draw instead.
			if (path.Count < 2) { return; }
			// Selection adds 2 pixels, so a width-1 line draws at 3; the pen is disposed after the
			// path is drawn.
			using (Pen pen = cad.CreatePen(color, DrawLineStyle, Layer, DrawLineWidth + (selected ? 2 : 0)))
			{
				cad.DrawPath(g, pen, path);
			}
		}

		/// <summary>座標に値があるか</summary>
		internal static bool Exists(Coordinate coord)
		{
			// The object cast makes this a reference check, so no == operator defined on
			// Coordinate is called.
			return (object)coord != null && coord.N.HasValue && coord.E.HasValue;
		}

		/// <summary>座標を世界座標の点にする</summary>
		internal static PointD ToPoint(Coordinate coord)
		{
			// Precondition: Exists(coord) must be true, because both nullable values are cast
			// here.
			return new PointD((double)coord.N, (double)coord.E);
		}

		/// <summary>
		/// 2点を結ぶ弧の点列。bulgeは内角の1/4の正接で、正は(N, E)座標系で反時計回り
		/// (図面上は時計回り)。0は直線。
		/// </summary>
		internal static void AddArc(List<PointD> path, PointD p1, PointD p2, double bulge)
		{
			// p1 is skipped when it equals the last point, so segments that share an end point add
			// no duplicate vertex.
			if (path.Count == 0 || !path[path.Count - 1].Equals(p1)) { path.Add(p1); }
			double chord = PointD.Distance(p1, p2);
			if (bulge == 0 || chord == 0)
			{
				path.Add(p2);
				return;
			}
			// theta is the swept angle: bulge 1 gives 4·atan(1) = π, a half circle, and a negative
			// bulge gives a negative sweep.
			double theta = 4 * System.Math.Atan(bulge);
			// The radius is signed like theta; for bulge 1 and chord 10, sin(π/2) = 1, so the
			// radius is 5.
			double radius = chord / (2 * System.Math.Sin(theta / 2));
			// h is the signed distance from the chord midpoint to the centre; for a half circle
			// tan(π/2) is huge, so h is near 0 and the centre sits on the midpoint.
			double h = (chord / 2) / System.Math.Tan(theta / 2);
			// 弦の左法線((N, E)系)側に中心がある
			double ux = (p2.N - p1.N) / chord;
			double uy = (p2.E - p1.E) / chord;
			// Rotating the unit chord (ux, uy) by +90° gives (−uy, ux), so a positive h puts the
			// centre on the left.
			double cx = (p1.N + p2.N) / 2 - uy * h;
			double cy = (p1.E + p2.E) / 2 + ux * h;
			// Angles are measured from the N axis toward E, which matches the Cos/Sin pairing in
			// the loop.
			double start = System.Math.Atan2(p1.E - cy, p1.N - cx);
			double r = System.Math.Abs(radius);
			// Gives about one step per 5°, with at least 4: a 180° arc gets 36 steps and a 10° arc
			// still gets 4.
			int steps = System.Math.Max(4, (int)(System.Math.Abs(theta) / (System.Math.PI / 36)));
			for (int i = 1; i < steps; i++)
			{
				double a = start + theta * i / steps;
				path.Add(new PointD(cx + r * System.Math.Cos(a), cy + r * System.Math.Sin(a)));
			}
			// Ends exactly on p2, so rounding in the computed points leaves no gap before the next
			// segment.
			path.Add(p2);
		}
	}

	/// <summary>
	/// 世界座標の点(N, E)
	/// </summary>
	internal struct PointD
	{
		public double N;
		public double E;

		public PointD(double n, double e)
		{
			N = n;
			E = e;
		}

		public static double Distance(PointD a, PointD b)
		{
			double dn = a.N - b.N;
			double de = a.E - b.E;
			return System.Math.Sqrt(dn * dn + de * de);
		}
	}
}
