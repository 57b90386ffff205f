/*
 * Prints the selected road's centerline as a single-page plan. The constructor samples points
 * along the line, and DrawPage fits them to the page, then draws station ticks with their names
 * and element points with their names.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Printer
{
	/// <summary>
	/// 道路計画図(センター)の印刷データ
	/// 選択中の路線の中心線を平面図(上が北)にして1ページに印刷する。要素点に点名を、
	/// 測点間隔ごとに目盛りと測点名を描く。
	/// </summary>
	public class CenterPrintData : BasePrintData
	{
		/// <summary>中心線を分割する数</summary>
		private const int Steps = 200;

		/// <summary>中心線の点</summary>
		private readonly List<Coordinate> m_Line = new List<Coordinate>();

		/// <summary>
		/// コンストラクタ(選択中の路線の中心線を求める)
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public CenterPrintData(App.DataCenter dataCenter)
			: base(dataCenter)
		{
			DbHorizontal horizontal = dataCenter.Horizontal;
			// With fewer than two element points, or no positive length, no line is sampled, so
			// HasData is false.
			if (dataCenter.CoordinateControlList.ListEM.Count < 2 || horizontal.Length <= 0.0)
			{
				return;
			}
			// i runs from 0 to 200 inclusive, giving up to 201 points from the start distance to
			// the end. Positions the calculation cannot give are skipped.
			for (int i = 0; i <= Steps; i++)
			{
				RoadPosition position = RoadCalc.CalcCoordinate(dataCenter, horizontal.CumulativeDist + horizontal.Length * i / Steps, 0.0);
				if (position != null)
				{
					m_Line.Add(position.CenterCoord);
				}
			}
		}

		public override string Title
		{
			get { return Resources.TitleDesignCenterData + "  " + DataCenter.Horizontal.Name; }
		}

		public override bool HasData
		{
			get { return m_Line.Count > 1; }
		}

		protected override int CountPages(RectangleF area)
		{
			return 1;
		}

		protected override void DrawPage(Graphics g, RectangleF area, int pageNum)
		{
			// 文字の分の余白をとって、縦横同じ縮尺で枠に収める
			RectangleF frame = RectangleF.Inflate(area, -area.Width * 0.1f, -area.Height * 0.1f);
			double minE = double.MaxValue, maxE = double.MinValue, minN = double.MaxValue, maxN = double.MinValue;
			foreach (Coordinate c in m_Line)
			{
				minE = System.Math.Min(minE, c.E); maxE = System.Math.Max(maxE, c.E);
				minN = System.Math.Min(minN, c.N); maxN = System.Math.Max(maxN, c.N);
			}
			PageScale scale = new PageScale(frame, minE, maxE, minN, maxN, true);

			PointF[] points = m_Line.ConvertAll(c => scale.ToPage(c.E, c.N)).ToArray();
			using (Pen pen = new Pen(Color.Red, 2f))
			using (Font font = new Font(FontFamily.GenericSansSerif, TextFontSize))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawLines(pen, points);

				// 測点
				DbHorizontal horizontal = DataCenter.Horizontal;
				// The tick half-length is one hundredth of the line's larger extent; for example,
				// a 500 m extent gives ticks reaching 5 m to each side of the centerline.
				double tick = System.Math.Max(maxE - minE, maxN - minN) / 100.0;
				// Stations step by the main interval from the start. The small tolerance keeps the
				// end station when the running sum lands just above the length.
				for (double dist = 0.0; dist <= horizontal.Length + 1e-6; dist += horizontal.IntervalMain)
				{
					Distance cumulativeDist = horizontal.CumulativeDist + dist;
					RoadPosition left = RoadCalc.CalcCoordinate(DataCenter, cumulativeDist, -tick);
					RoadPosition right = RoadCalc.CalcCoordinate(DataCenter, cumulativeDist, tick);
					if (left == null || right == null)
					{
						continue;
					}
					PointF p = scale.ToPage(right.OffsetCoord.E, right.OffsetCoord.N);
					g.DrawLine(Pens.Black, scale.ToPage(left.OffsetCoord.E, left.OffsetCoord.N), p);
					// The station name is drawn at the right end of its tick.
					DrawText(g, XSectionControl.GetCenterName(DataCenter, cumulativeDist), font, Brushes.Black, p.X, p.Y);
				}

				// 要素点
				foreach (DbElementPnt em in DataCenter.CoordinateControlList.ListEM)
				{
					PointF p = scale.ToPage(em.CoordValue.E, em.CoordValue.N);
					g.DrawEllipse(Pens.Blue, p.X - 4f, p.Y - 4f, 8f, 8f);
					// The name sits to the right of the 8-unit circle and one line height above
					// it.
					DrawText(g, em.PointCtrl.PointName, font, Brushes.Blue, p.X + 5f, p.Y - font.GetHeight(100f) - 2f);
				}
			}
		}
	}
}
