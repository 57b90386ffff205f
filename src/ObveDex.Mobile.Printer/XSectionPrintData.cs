/*
 * Prints the selected alignment's cross sections three to a page, each in its own band of equal
 * height. For each section, DrawSection loads the build forms and their composed points, sorts
 * each form's points by CL offset and collects the offset and height ranges. It then writes the
 * name and distance and draws a gray rule at the band bottom. When any point exists, it also draws
 * the dotted centre line and each form as a red polyline. The offset range always includes 0, so
 * the centre line falls inside the frame.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Printer
{
	/// <summary>
	/// 横断図の印刷データ
	/// 選択中の路線の横断を、1ページに3断面ずつ、横にCL離れ・縦に高さ(縦横同じ縮尺)をとって
	/// 印刷する。構成線ごとに構成点を結び、中心線を点線で、横断名と累加距離を書く。
	/// </summary>
	public class XSectionPrintData : BasePrintData
	{
		/// <summary>1ページの断面の数</summary>
		private const int SectionsPerPage = 3;

		/// <summary>横断(累加距離の順)</summary>
		private readonly List<DbXSection> m_XSections;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public XSectionPrintData(App.DataCenter dataCenter)
			: base(dataCenter)
		{
			// A null result is treated as empty. Pages index into this list in the order it was
			// returned.
			m_XSections = XSectionControl.GetDbXSectionList(dataCenter) ?? new List<DbXSection>();
		}

		public override string Title
		{
			get { return Resources.TitleDesignXSectionData + "  " + DataCenter.Horizontal.Name; }
		}

		public override bool HasData
		{
			get { return m_XSections.Count > 0; }
		}

		protected override int CountPages(RectangleF area)
		{
			// Ceiling division. For example, 7 sections gives (7 + 2) / 3 = 3 pages, the last
			// holding one section. The page area does not affect the count.
			return (m_XSections.Count + SectionsPerPage - 1) / SectionsPerPage;
		}

		protected override void DrawPage(Graphics g, RectangleF area, int pageNum)
		{
			// Each section gets one third of the area height.
			float height = area.Height / SectionsPerPage;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Stops at the end of the list, so the last page can have fewer than three bands.
			for (int i = 0; i < SectionsPerPage && pageNum * SectionsPerPage + i < m_XSections.Count; i++)
			{
				DrawSection(g, new RectangleF(area.Left, area.Top + height * i, area.Width, height), m_XSections[pageNum * SectionsPerPage + i]);
			}
		}

		/// <summary>
		/// 1断面を枠に描く
		/// </summary>
		private void DrawSection(Graphics g, RectangleF box, DbXSection xSection)
		{
			List<List<DbComposedPnt>> forms = new List<List<DbComposedPnt>>();
			// minX and maxX start at 0 rather than at the extremes, so the range always contains
			// offset 0; points only at offsets 2 to 8 give a range of 0 to 8. minY and maxY start
			// at the extremes, so they stay inverted when no point is found.
			double minX = 0.0, maxX = 0.0, minY = double.MaxValue, maxY = double.MinValue;
			foreach (DbBuildForm buildForm in XSectionControl.GetBuildFormList(DataCenter, xSection.XSectionID, DataCenter.XSectType))
			{
				List<DbComposedPnt> points = DbComposedPnt.GetComposedPntListFromDB(DataCenter.DBConnection, buildForm.BuildFormID);
				// Sorted by offset so that each form's polyline runs from left to right.
				points.Sort((p, q) => ((double)p.CLOffset).CompareTo(q.CLOffset));
				foreach (DbComposedPnt p in points)
				{
					minX = System.Math.Min(minX, p.CLOffset); maxX = System.Math.Max(maxX, p.CLOffset);
					minY = System.Math.Min(minY, p.H); maxY = System.Math.Max(maxY, p.H);
				}
				forms.Add(points);
			}

			using (Pen dotted = new Pen(Color.Black))
			using (Pen pen = new Pen(Color.Red, 2f))
			using (Font font = new Font(FontFamily.GenericSansSerif, TextFontSize))
			{
				dotted.DashStyle = DashStyle.Dot;
				// A section without a name is labelled with the station name for its cumulative
				// distance.
				string name = !string.IsNullOrEmpty(xSection.XSectionName) ? xSection.XSectionName : XSectionControl.GetCenterName(DataCenter, xSection.CumulativeDist);
				DrawText(g, name + "  " + xSection.CumulativeDist.ToString("M3"), font, Brushes.Black, box.Left, box.Top);
				g.DrawLine(Pens.Gray, box.Left, box.Bottom, box.Right, box.Bottom);
				// This is true only when no build form had any points. The label and rule are
				// still drawn, but no scale is built from an empty range.
				if (minY > maxY)
				{
					return;
				}

				// 文字の分の余白をとる
				RectangleF frame = RectangleF.Inflate(box, -box.Width * 0.1f, -box.Height * 0.2f);
				PageScale scale = new PageScale(frame, minX, maxX, minY, maxY, true);
				// The x position of offset 0 gives the centre line, which spans the full frame
				// height.
				g.DrawLine(dotted, scale.ToPage(0.0, minY).X, frame.Top, scale.ToPage(0.0, minY).X, frame.Bottom);
				foreach (List<DbComposedPnt> points in forms)
				{
					// DrawLines needs at least two points, so a form with a single point is
					// skipped.
					if (points.Count > 1)
					{
						g.DrawLines(pen, points.ConvertAll(p => scale.ToPage(p.CLOffset, p.H)).ToArray());
					}
				}
			}
		}
	}
}
