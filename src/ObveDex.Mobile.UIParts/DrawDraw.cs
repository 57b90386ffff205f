/*
 * Draws explanation figures on a Graphics using a fixed 120x80 frame with Y pointing up. The
 * constructor picks the largest scale at which the whole frame fits the target rectangle and
 * centres the frame. Every drawing method maps frame coordinates through ToScreen, which also adds
 * OffsetX and OffsetY. Pens, brushes and fonts are created and disposed within each call, and
 * their sizes grow with the scale down to a one-pixel floor. Emphasis switches the colour from
 * black to red. Arrow directions follow the counter-clockwise convention and are flipped for the
 * screen's downward Y axis.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 説明図(Cogo・座標入力の図)を描くクラス。
	/// 図は幅 120 × 高さ 80 の枠の座標で描き、Y は上向き(北が上)。枠は描画先の矩形に縦横比を保って収める。
	/// 角度は X 軸(東)から反時計回りの度で指定する。
	/// </summary>
	public class DrawDraw
	{
		/// <summary>点・文字の強調表示</summary>
		public enum PointType
		{
			/// <summary>通常表示</summary>
			表示無し,
			/// <summary>強調表示</summary>
			表示有り,
		}

		/// <summary>文字の位置(指定点に対して)</summary>
		public enum TextPosition
		{
			/// <summary>右側</summary>
			右側,
			/// <summary>左側</summary>
			左側,
			/// <summary>上側</summary>
			上側,
			/// <summary>下側</summary>
			下側,
			/// <summary>中央</summary>
			中央,
			/// <summary>右側(右側と同じ)</summary>
			Right = 右側,
		}

		/// <summary>線の太さ</summary>
		public enum LineWidth
		{
			/// <summary>標準</summary>
			標準,
			/// <summary>細線</summary>
			細線,
		}

		/// <summary>図の枠の幅</summary>
		public const int FrameWidth = 120;
		/// <summary>図の枠の高さ</summary>
		public const int FrameHeight = 80;

		/// <summary>
		/// Used for all normal drawing; emphasised points, text and brackets use m_Emphasis.
		/// </summary>
		private static readonly Color m_Normal = Color.Black;
		private static readonly Color m_Emphasis = Color.Red;

		private readonly Graphics m_Graphics;
		private readonly float m_Scale;
		private readonly float m_Left;
		private readonly float m_Bottom;
		/// <summary>
		/// Both offsets are in frame units and are added before scaling, so they move the whole
		/// figure.
		/// </summary>
		private int m_OffsetX = 0;
		private int m_OffsetY = 0;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="graphics">描画先</param>
		/// <param name="area">図を収める矩形</param>
		public DrawDraw(Graphics graphics, Rectangle area)
		{
			m_Graphics = graphics;
			// Antialiasing is set on the caller's Graphics and stays on it after drawing.
			m_Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// For example, a 240x150 area gives min(2, 1.875) = 1.875 pixels per frame unit.
			m_Scale = Math.Min((float)area.Width / FrameWidth, (float)area.Height / FrameHeight);
			// Continuing the example, (240 − 225) / 2 = 7.5 pixels of margin on the left centres
			// the frame horizontally.
			m_Left = area.Left + (area.Width - FrameWidth * m_Scale) / 2;
			// Frame y = 0 maps to the bottom of the centred frame; for the 240x150 area that is
			// (150 + 150) / 2 = 150.
			m_Bottom = area.Top + (area.Height + FrameHeight * m_Scale) / 2;
		}

		/// <summary>X 方向のずらし量(枠の座標)</summary>
		public int OffsetX
		{
			get { return m_OffsetX; }
			set { m_OffsetX = value; }
		}

		/// <summary>Y 方向のずらし量(枠の座標、上向きが正)</summary>
		public int OffsetY
		{
			get { return m_OffsetY; }
			set { m_OffsetY = value; }
		}

		/// <summary>
		/// 枠の座標を描画先の座標に変換する
		/// </summary>
		public PointF ToScreen(double x, double y)
		{
			// Screen Y grows downward, so y is subtracted from the bottom. With the example above,
			// (60, 40) maps to (120, 75), the centre of the area.
			return new PointF((float)(m_Left + (x + m_OffsetX) * m_Scale),
				(float)(m_Bottom - (y + m_OffsetY) * m_Scale));
		}

		#region 点
		public void DrawPoint(int x, int y)
		{
			DrawPoint(x, y, PointType.表示無し);
		}

		public void DrawPoint(Point p)
		{
			DrawPoint(p.X, p.Y, PointType.表示無し);
		}

		public void DrawPoint(Point p, PointType type)
		{
			DrawPoint(p.X, p.Y, type);
		}

		/// <summary>
		/// 点を描く。強調表示は赤の二重丸。
		/// </summary>
		public void DrawPoint(int x, int y, PointType type)
		{
			PointF c = ToScreen(x, y);
			// The dot has a radius of 2 frame units, so it grows with the figure.
			float r = 2 * m_Scale;
			using (Brush brush = new SolidBrush(ColorOf(type)))
			{
				m_Graphics.FillEllipse(brush, c.X - r, c.Y - r, 2 * r, 2 * r);
			}
			if (type == PointType.表示有り)
			{
				using (Pen pen = NewPen(m_Emphasis, LineWidth.細線))
				{
					// The emphasis ring has twice the dot's radius, 4 frame units, and is drawn
					// with the thin red pen.
					r *= 2;
					m_Graphics.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
				}
			}
		}
		#endregion

		#region 文字
		public void DrawString(int x, int y, string text)
		{
			DrawString(x, y, text, TextPosition.右側, PointType.表示無し);
		}

		public void DrawString(int x, int y, string text, TextPosition position)
		{
			DrawString(x, y, text, position, PointType.表示無し);
		}

		public void DrawString(Point p, string text)
		{
			DrawString(p.X, p.Y, text, TextPosition.右側, PointType.表示無し);
		}

		public void DrawString(Point p, string text, TextPosition position)
		{
			DrawString(p.X, p.Y, text, position, PointType.表示無し);
		}

		public void DrawString(Point p, string text, TextPosition position, PointType type)
		{
			DrawString(p.X, p.Y, text, position, type);
		}

		/// <summary>
		/// 指定点に対して position の位置に文字を描く。強調表示は赤字。
		/// </summary>
		public void DrawString(int x, int y, string text, TextPosition position, PointType type)
		{
			// Null or empty text draws nothing.
			if (string.IsNullOrEmpty(text)) { return; }
			PointF c = ToScreen(x, y);
			float gap = 3 * m_Scale;
			// The font is 6 frame units high, measured in pixels, and never smaller than 1 pixel.
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6f * m_Scale, 1f), GraphicsUnit.Pixel))
			using (Brush brush = new SolidBrush(ColorOf(type)))
			{
				SizeF size = m_Graphics.MeasureString(text, font);
				float left, top;
				switch (position)
				{
					case TextPosition.左側:
						// For the left position, the text's right edge sits gap units left of the
						// point, centred vertically.
						left = c.X - gap - size.Width;
						top = c.Y - size.Height / 2;
						break;
					case TextPosition.上側:
						left = c.X - size.Width / 2;
						top = c.Y - gap - size.Height;
						break;
					case TextPosition.下側:
						left = c.X - size.Width / 2;
						top = c.Y + gap;
						break;
					case TextPosition.中央:
						left = c.X - size.Width / 2;
						top = c.Y - size.Height / 2;
						break;
					// The default covers 右側 and Right, which share a value: the text starts gap
					// units right of the point.
					default:
						left = c.X + gap;
						top = c.Y - size.Height / 2;
						break;
				}
				m_Graphics.DrawString(text, font, brush, left, top);
			}
		}
		#endregion

		#region 線
		public void DrawLine(Point p1, Point p2)
		{
			DrawLine(p1.X, p1.Y, p2.X, p2.Y);
		}

		public void DrawLine(int x1, int y1, int x2, int y2)
		{
			using (Pen pen = NewPen(m_Normal, LineWidth.標準))
			{
				m_Graphics.DrawLine(pen, ToScreen(x1, y1), ToScreen(x2, y2));
			}
		}

		/// <summary>
		/// 点線を描く
		/// </summary>
		public void DrawLineDot(Point p1, Point p2)
		{
			using (Pen pen = NewPen(m_Normal, LineWidth.細線))
			{
				// The thin pen with a dot dash style gives the dotted line.
				pen.DashStyle = DashStyle.Dot;
				m_Graphics.DrawLine(pen, ToScreen(p1.X, p1.Y), ToScreen(p2.X, p2.Y));
			}
		}

		public void DrawLineArrow(int x1, int y1, int x2, int y2)
		{
			DrawLineArrow(new Point(x1, y1), new Point(x2, y2), LineWidth.標準);
		}

		public void DrawLineArrow(Point p1, Point p2)
		{
			DrawLineArrow(p1, p2, LineWidth.標準);
		}

		/// <summary>
		/// p1 から p2 へ、p2 に矢じりの付いた線を描く
		/// </summary>
		public void DrawLineArrow(Point p1, Point p2, LineWidth width)
		{
			using (Pen pen = NewPen(m_Normal, width))
			{
				m_Graphics.DrawLine(pen, ToScreen(p1.X, p1.Y), ToScreen(p2.X, p2.Y));
				// Atan2 is taken in frame coordinates with Y up, matching DrawArrowHead's
				// counter-clockwise angle. When p1 equals p2, Atan2(0, 0) is 0, so the head points
				// east.
				DrawArrowHead(pen, p2.X, p2.Y, Math.Atan2(p2.Y - p1.Y, p2.X - p1.X));
			}
		}

		/// <summary>
		/// p1-p2 に平行に、進行方向の右側へ offset 離した寸法括弧を描く。強調表示は赤。
		/// </summary>
		public void DrawParenthesis(Point p1, Point p2, int offset)
		{
			DrawParenthesis(p1, p2, offset, PointType.表示無し);
		}

		public void DrawParenthesis(Point p1, Point p2, int offset, PointType type)
		{
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			if (len == 0) { return; }
			// 右向きの法線
			double nx = dy / len;
			// With Y up, (dy, −dx) is the unit normal to the right of travel. For example, p1
			// (0,0) to p2 (10,0) gives (0, −1), which is below the line.
			double ny = -dx / len;
			double ox = nx * offset;
			double oy = ny * offset;
			// The ticks are at most 3 units long and point back toward the segment on either side.
			// Offset 5 draws at y = −5 with ends at y = −2.5, and offset −5 draws at y = 5 with
			// ends at 2.5; offset 0 collapses the ticks.
			double tick = Math.Min(3.0, Math.Abs(offset) / 2.0) * Math.Sign(offset);
			using (Pen pen = NewPen(ColorOf(type), LineWidth.細線))
			{
				PointF a = ToScreen(p1.X + ox - nx * tick, p1.Y + oy - ny * tick);
				PointF b = ToScreen(p1.X + ox, p1.Y + oy);
				PointF c = ToScreen(p2.X + ox, p2.Y + oy);
				PointF d = ToScreen(p2.X + ox - nx * tick, p2.Y + oy - ny * tick);
				m_Graphics.DrawLines(pen, new PointF[] { a, b, c, d });
			}
		}
		#endregion

		#region 円・円弧
		public void DrawCircle(Point center, int radius)
		{
			DrawCircle(center.X, center.Y, radius);
		}

		public void DrawCircle(int x, int y, int radius)
		{
			PointF c = ToScreen(x, y);
			// The radius is in frame units and is scaled like the coordinates.
			float r = radius * m_Scale;
			using (Pen pen = NewPen(m_Normal, LineWidth.標準))
			{
				m_Graphics.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
			}
		}

		/// <summary>
		/// 中心 center、半径 radius の円弧を角度 angle1 から angle2 まで描き、angle1 の側に矢じりを付ける。
		/// </summary>
		public void DrawArcArrow(Point center, double radius, double angle1, double angle2)
		{
			PointF c = ToScreen(center.X, center.Y);
			float r = (float)(radius * m_Scale);
			// A zero or negative radius draws nothing, not even the arrow head.
			if (r <= 0) { return; }
			using (Pen pen = NewPen(m_Normal, LineWidth.細線))
			{
				// 画面は Y 下向きなので角度の符号が反転する
				m_Graphics.DrawArc(pen, c.X - r, c.Y - r, 2 * r, 2 * r, (float)-angle1, (float)-(angle2 - angle1));
				// The arrow head sits at the point on the circle at angle1, found in frame
				// coordinates.
				double a1 = angle1 * Math.PI / 180;
				double ax = center.X + radius * Math.Cos(a1);
				double ay = center.Y + radius * Math.Sin(a1);
				// 矢じりは円弧の接線方向(angle2 から angle1 へ向かう向き)
				double tangent = a1 + ((angle2 >= angle1) ? -Math.PI / 2 : Math.PI / 2);
				// For angle1 = 0 and angle2 = 90, the head sits at the east point and faces −90°,
				// that is downward, as if arriving from the north along the arc.
				DrawArrowHead(pen, ax, ay, tangent);
			}
		}

		/// <summary>
		/// 点 p から北(上)へ length の矢印と "N" を描く
		/// </summary>
		public void DrawNorth(Point p)
		{
			// The default length of 40 is half the frame height.
			DrawNorth(p, 40);
		}

		public void DrawNorth(Point p, int length)
		{
			Point top = new Point(p.X, p.Y + length);
			using (Pen pen = NewPen(m_Normal, LineWidth.細線))
			{
				pen.DashStyle = DashStyle.Dash;
				m_Graphics.DrawLine(pen, ToScreen(p.X, p.Y), ToScreen(top.X, top.Y));
			}
			using (Pen pen = NewPen(m_Normal, LineWidth.細線))
			{
				// A direction of π/2 points the head straight up, at the top of the dashed line.
				DrawArrowHead(pen, top.X, top.Y, Math.PI / 2);
			}
			DrawString(top.X, top.Y, "N", TextPosition.右側);
		}
		#endregion

		#region private
		private static Color ColorOf(PointType type)
		{
			// Only 表示有り selects red; every other value draws black.
			return (type == PointType.表示有り) ? m_Emphasis : m_Normal;
		}

		private Pen NewPen(Color color, LineWidth width)
		{
			// A thin line is half a frame unit and a standard line is one. At scale 1.875 that
			// gives 1.875 pixels, while the thin line's 0.9375 is raised to the 1-pixel floor.
			float w = (width == LineWidth.細線) ? 0.5f : 1f;
			return new Pen(color, Math.Max(w * m_Scale, 1f));
		}

		/// <summary>
		/// 枠の座標 (x, y) に、方向 direction (ラジアン、反時計回り) を向いた矢じりを描く
		/// </summary>
		private void DrawArrowHead(Pen pen, double x, double y, double direction)
		{
			const double size = 4;
			// The two wings are each 4 frame units long, set π/7 (about 25.7°) on either side of
			// the line behind the tip.
			const double spread = Math.PI / 7;
			PointF tip = ToScreen(x, y);
			// Each wing runs back from the tip, opposite the direction, so the head opens behind
			// the point it marks.
			PointF w1 = ToScreen(x - size * Math.Cos(direction - spread), y - size * Math.Sin(direction - spread));
			PointF w2 = ToScreen(x - size * Math.Cos(direction + spread), y - size * Math.Sin(direction + spread));
			m_Graphics.DrawLine(pen, tip, w1);
			m_Graphics.DrawLine(pen, tip, w2);
		}
		#endregion
	}
}
