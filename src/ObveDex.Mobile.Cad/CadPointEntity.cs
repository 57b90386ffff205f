/*
 * Draws a survey point as a pixel-sized symbol plus an optional name. Path returns the single
 * point, while Draw sizes the mark from PointPixelSize, so it keeps the same size at any zoom. The
 * symbol's colour is used unless it is Empty, and the name always uses the drawing colour.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 点図形(記号と点名)
	/// </summary>
	public class CadPointEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="location">位置</param>
		/// <param name="name">点名(点名表示の時に記号の横に描く)</param>
		public CadPointEntity(Coordinate location, string name)
		{
			Location = location;
			Name = name;
			// By default the name is placed 4 pixels right of and 4 pixels above the point.
			NameOffset = new Point(4, -4);
		}

		public override EntityType Type
		{
			get { return EntityType.Point; }
		}

		/// <summary>位置</summary>
		public Coordinate Location { get; set; }

		/// <summary>点名</summary>
		public string Name { get; set; }

		/// <summary>記号(nullは小さな四角)</summary>
		public PointSymbol Symbol { get; set; }

		/// <summary>点名を描く位置の点からのずれ(ピクセル)</summary>
		public Point NameOffset { get; set; }

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			if (Exists(Location)) { path.Add(ToPoint(Location)); }
			return path;
		}

		internal override void Draw(CadControl cad, Graphics g, Color color, bool selected)
		{
			if (!Exists(Location)) { return; }
			if (!cad.IsNear(ToPoint(Location), 200)) { return; }
			Point p = cad.ToDevice(ToPoint(Location));
			// Selection enlarges the symbol by 2 pixels.
			int s = cad.PointPixelSize + (selected ? 2 : 0);
			Color c = (Symbol != null && !Symbol.Color.IsEmpty) ? Symbol.Color : color;
			using (Pen pen = new Pen(c))
			{
				if (Symbol == null)
				{
					using (Brush brush = new SolidBrush(c))
					{
						// With no symbol, the point is a filled square s wide; the shaped symbols
						// reach s on each side, so they are twice as wide.
						g.FillRectangle(brush, p.X - s / 2, p.Y - s / 2, s, s);
					}
				}
				else
				{
					switch (Symbol.Shape)
					{
						case PointSymbol.SymbolShape.Circle:
							g.DrawEllipse(pen, p.X - s, p.Y - s, 2 * s, 2 * s);
							break;
						case PointSymbol.SymbolShape.Square:
							g.DrawRectangle(pen, p.X - s, p.Y - s, 2 * s, 2 * s);
							break;
						case PointSymbol.SymbolShape.Triangle:
							g.DrawPolygon(pen, new Point[] { new Point(p.X, p.Y - s), new Point(p.X + s, p.Y + s), new Point(p.X - s, p.Y + s) });
							break;
						// Cross, and any other shape value, draws a plus sign.
						default:
							g.DrawLine(pen, p.X - s, p.Y, p.X + s, p.Y);
							g.DrawLine(pen, p.X, p.Y - s, p.X, p.Y + s);
							break;
					}
				}
			}
			if (cad.ShowPointName && !string.IsNullOrEmpty(Name))
			{
				using (Brush brush = new SolidBrush(color))
				{
					// Subtracting half the font height centres the name vertically on the offset
					// line.
					g.DrawString(Name, cad.Font, brush, p.X + NameOffset.X, p.Y + NameOffset.Y - cad.Font.Height / 2);
				}
			}
		}
	}
}
