/*
 * Prints the vertical profile of the selected alignment on a single page. The constructor copies
 * the PVI points and sorts them by cumulative distance. DrawPage takes the distance range from the
 * first and last point and the height range from all points, and maps both into a frame inset from
 * the page. It then draws the dotted tangent lines between PVIs, the red design line sampled from
 * RoadCalculator.CalcElevation, and, for each PVI, a tick down to the base line with its station
 * name and height. HasData needs at least two points, which is the minimum Graphics.DrawLines
 * accepts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Printer
{
	/// <summary>
	/// 縦断図の印刷データ
	/// 選択中の路線の縦断を、横に累加距離・縦に計画高(縦は枠に合わせて伸ばす)をとって1ページに
	/// 印刷する。縦断変化点を結ぶ勾配線(点線)と縦断曲線を含む計画線を描き、変化点に測点名と
	/// 計画高を書く。
	/// </summary>
	public class VerticalPrintData : BasePrintData
	{
		/// <summary>計画線を分割する数</summary>
		private const int Steps = 200;

		/// <summary>縦断変化点(累加距離の順)</summary>
		private readonly List<DbPVIPnt> m_PVIPnts;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public VerticalPrintData(App.DataCenter dataCenter)
			: base(dataCenter)
		{
			// A null list is treated as empty. Sorting the copy leaves the DataCenter list in its
			// own order.
			m_PVIPnts = dataCenter.PVIPntList != null ? new List<DbPVIPnt>(dataCenter.PVIPntList) : new List<DbPVIPnt>();
			// After sorting, the first and last entries are the ends of the distance range used by
			// DrawPage.
			m_PVIPnts.Sort((p, q) => ((double)p.CumulativeDist).CompareTo(q.CumulativeDist));
		}

		public override string Title
		{
			get { return Resources.TitleDesignVerticalData + "  " + DataCenter.Horizontal.Name; }
		}

		public override bool HasData
		{
			get { return m_PVIPnts.Count > 1; }
		}

		protected override int CountPages(RectangleF area)
		{
			// The whole profile goes on one page whatever its length; the scale stretches it to
			// fit the frame.
			return 1;
		}

		protected override void DrawPage(Graphics g, RectangleF area, int pageNum)
		{
			double start = m_PVIPnts[0].CumulativeDist;
			double end = m_PVIPnts[m_PVIPnts.Count - 1].CumulativeDist;
			// Starting at the opposite extremes lets the first point set both the minimum and the
			// maximum.
			double minH = double.MaxValue, maxH = double.MinValue;
			foreach (DbPVIPnt pvi in m_PVIPnts)
			{
				minH = System.Math.Min(minH, pvi.Height);
				maxH = System.Math.Max(maxH, pvi.Height);
			}
			// 文字の分の余白をとる
			RectangleF frame = RectangleF.Inflate(area, -area.Width * 0.1f, -area.Height * 0.2f);
			PageScale scale = new PageScale(frame, start, end, minH, maxH, false);

			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen dotted = new Pen(Color.Black))
			using (Pen pen = new Pen(Color.Red, 2f))
			using (Font font = new Font(FontFamily.GenericSansSerif, TextFontSize))
			{
				dotted.DashStyle = DashStyle.Dot;
				// 基準線
				g.DrawLine(Pens.Black, frame.Left, frame.Bottom + 20f, frame.Right, frame.Bottom + 20f);

				// Kept as an array because the tick loop below reuses it, with index i matching
				// m_PVIPnts[i].
				PointF[] tangent = m_PVIPnts.ConvertAll(p => scale.ToPage(p.CumulativeDist, p.Height)).ToArray();
				g.DrawLines(dotted, tangent);

				PointF[] profile = new PointF[Steps + 1];
				// Steps + 1 samples cover both ends: i = 0 gives start and i = Steps gives end.
				// For example, a range of 0 to 400 is sampled every 2 units.
				for (int i = 0; i <= Steps; i++)
				{
					double dist = start + (end - start) * i / Steps;
					profile[i] = scale.ToPage(dist, RoadCalculator.CalcElevation(dist, m_PVIPnts, false));
				}
				g.DrawLines(pen, profile);

				// 変化点: 基準線から縦線、測点名と計画高
				for (int i = 0; i < m_PVIPnts.Count; i++)
				{
					PointF p = tangent[i];
					// The base line at frame.Bottom + 20 lies in the margin left by the inset, so
					// each tick runs from the PVI down past the frame.
					g.DrawLine(dotted, p.X, p.Y, p.X, frame.Bottom + 20f);
					DrawText(g, XSectionControl.GetCenterName(DataCenter, m_PVIPnts[i].CumulativeDist), font, Brushes.Black, p.X, frame.Bottom + 22f);
					// The height label sits two line heights above the PVI so it clears the line.
					DrawText(g, "H=" + m_PVIPnts[i].Height.ToString("M3"), font, Brushes.Black, p.X, p.Y - font.GetHeight(100f) * 2f);
				}
			}
		}
	}
}
