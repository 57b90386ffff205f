/*
 * Reads the job's coordinates once, when the object is built, and prints them as a four-column
 * table of point name, N, E and Z. CountPages and DrawPage both get the row count from RowsPerPage
 * for the same area. So the slice each page draws, starting at pageNum * rows, matches the page
 * total. Each page repeats the header row and the rule under it.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Printer
{
	/// <summary>
	/// 座標の印刷データ
	/// ジョブの座標(既知点・水準点・その他の座標の順)を、点名・X(N)・Y(E)・標高の表にして
	/// ページに入る行ずつ印刷する。
	/// </summary>
	public class CoordinatePrintData : BasePrintData
	{
		/// <summary>列の左端(本文の幅に対する割合): 点名・N・E・Z</summary>
		private static readonly float[] Columns = { 0f, 0.4f, 0.6f, 0.8f };

		/// <summary>
		/// Filled only in the constructor. Its order is the printed order, and each page indexes
		/// straight into it.
		/// </summary>
		private readonly List<DbCoordBase> m_Coordinates = new List<DbCoordBase>();

		/// <summary>
		/// コンストラクタ(ジョブの座標を読む)
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public CoordinatePrintData(App.DataCenter dataCenter)
			: base(dataCenter)
		{
			// The order of these three AddRange calls fixes the printed order: control points,
			// then bench marks, then the other coordinates.
			m_Coordinates.AddRange(DbControlPoint.GetListFromDB(dataCenter.DBConnection));
			m_Coordinates.AddRange(DbBenchMark.GetListFromDB(dataCenter.DBConnection));
			m_Coordinates.AddRange(DbCoordinate.GetListFromDB(dataCenter.DBConnection));
		}

		public override string Title
		{
			get { return Resources.TitleCoordinateData; }
		}

		public override bool HasData
		{
			get { return m_Coordinates.Count > 0; }
		}

		protected override int CountPages(RectangleF area)
		{
			int rows = RowsPerPage(area);
			// Ceiling division. For example, 25 coordinates at 10 rows per page gives (25 + 9) /
			// 10 = 3 pages, and no coordinates gives 0 pages. RowsPerPage returns at least 1, so
			// the divisor is never zero.
			return (m_Coordinates.Count + rows - 1) / rows;
		}

		protected override void DrawPage(Graphics g, RectangleF area, int pageNum)
		{
			int rows = RowsPerPage(area);
			using (Font font = new Font(FontFamily.GenericSansSerif, TextFontSize))
			{
				// Uses the same line-height measure as RowsPerPage. The header sits at area.Top,
				// and data row i sits i + 1 line heights below it.
				float height = font.GetHeight(100f);
				DrawRow(g, font, area, area.Top, "Name", "N", "E", "Z");
				g.DrawLine(Pens.Black, area.Left, area.Top + height, area.Right, area.Top + height);
				// Stops at the row limit or at the end of the list, whichever comes first, so the
				// last page may be partly filled.
				for (int i = 0; i < rows && pageNum * rows + i < m_Coordinates.Count; i++)
				{
					DbCoordBase coord = m_Coordinates[pageNum * rows + i];
					DrawRow(g, font, area, area.Top + height * (i + 1), coord.PointCtrl.PointName,
						coord.CoordValue.N.ToString("M3"), coord.CoordValue.E.ToString("M3"), coord.CoordValue.Z.ToString("M3"));
				}
			}
		}

		/// <summary>1ページの行数(見出しの行を除く)</summary>
		private static int RowsPerPage(RectangleF area)
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, TextFontSize))
			{
				// One line is taken off for the header. For example, a height of 500 with a line
				// height of 20 gives 25 - 1 = 24 rows. Max keeps the result at 1 even when the
				// area is shorter than two lines.
				return System.Math.Max(1, (int)(area.Height / font.GetHeight(100f)) - 1);
			}
		}

		private void DrawRow(Graphics g, Font font, RectangleF area, float y, params string[] cells)
		{
			for (int i = 0; i < cells.Length; i++)
			{
				// Each cell starts at its column's fraction of the area width; for example, the E
				// cell starts at 0.6 of the width.
				DrawText(g, cells[i], font, Brushes.Black, area.Left + area.Width * Columns[i], y);
			}
		}
	}
}
