/*
 * Circle entity that holds a center and a radius and turns them into a closed polyline, which
 * CadControl uses to draw it, hit-test it and fit the view.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 円図形
	/// </summary>
	public class CadCircleEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="center">中心</param>
		/// <param name="radius">半径</param>
		public CadCircleEntity(Coordinate center, Distance radius)
		{
			Center = center;
			Radius = radius;
		}

		public override EntityType Type
		{
			get { return EntityType.Circle; }
		}

		/// <summary>中心</summary>
		public Coordinate Center { get; set; }

		/// <summary>半径</summary>
		public Distance Radius { get; set; }

		/// <summary>線種</summary>
		public CadEntity.LineStyle LineStyle { get; set; }

		internal override CadEntity.LineStyle DrawLineStyle
		{
			get { return LineStyle; }
		}

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			// A missing center or radius gives an empty path, which HitTest skips and from which
			// ZoomExtent takes no points.
			if (Exists(Center) && Radius.HasValue)
			{
				PointD c = ToPoint(Center);
				double r = (double)Radius;
				// 73 points at 5-degree steps; i = 72 repeats the first point so the outline
				// closes. i = 0 lies due north of the center and i = 18 due east.
				for (int i = 0; i <= 72; i++)
				{
					double a = System.Math.PI * 2 * i / 72;
					path.Add(new PointD(c.N + r * System.Math.Cos(a), c.E + r * System.Math.Sin(a)));
				}
			}
			return path;
		}
	}
}
