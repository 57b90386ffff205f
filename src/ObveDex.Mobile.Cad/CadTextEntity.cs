/*
 * Draws text whose height is a world length, converted to pixels through the control's ViewScale
 * on every draw. The anchor value is read as a grid of 3 columns by 4 rows, turned into an offset,
 * and the text is then rotated about the anchor point.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 文字図形(高さは世界座標の長さ)
	/// </summary>
	public class CadTextEntity : CadEntity
	{
		/// <summary>基点が文字のどこにあるか</summary>
		public enum AnchorPosition
		{
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BaselineLeft,
			BaselineCenter,
			BaselineRight,
			BottomLeft,
			BottomCenter,
			BottomRight,
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="location">基点</param>
		/// <param name="text">文字</param>
		/// <param name="height">文字の高さ</param>
		public CadTextEntity(Coordinate location, string text, Distance height)
		{
			Location = location;
			Text = text;
			Height = height;
			Anchor = AnchorPosition.BottomLeft;
		}

		public override EntityType Type
		{
			get { return EntityType.Text; }
		}

		/// <summary>基点</summary>
		public Coordinate Location { get; set; }

		/// <summary>文字</summary>
		public string Text { get; set; }

		/// <summary>文字の高さ</summary>
		public Distance Height { get; set; }

		/// <summary>基点の位置</summary>
		public AnchorPosition Anchor { get; set; }

		/// <summary>回転角(度、図面上で反時計回り)</summary>
		public double Rotation { get; set; }

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			if (Exists(Location)) { path.Add(ToPoint(Location)); }
			return path;
		}

		internal override void Draw(CadControl cad, Graphics g, Color color, bool selected)
		{
			if (!Exists(Location) || string.IsNullOrEmpty(Text) || !Height.HasValue) { return; }
			float size = (float)((double)Height * cad.ViewScale);
			// Text under one pixel is skipped; for example, height 0.5 at ViewScale 1 gives 0.5
			// pixels and draws nothing.
			if (size < 1) { return; }
			if (!cad.IsNear(ToPoint(Location), 400)) { return; }
			Point p = cad.ToDevice(ToPoint(Location));
			using (Font font = new Font(cad.Font.FontFamily, size, GraphicsUnit.Pixel))
			using (Brush brush = new SolidBrush(color))
			{
				SizeF textSize = g.MeasureString(Text, font);
				// In enum order, BaselineCenter (7) is column 1, row 2.
				int col = (int)Anchor % 3;
				int row = (int)Anchor / 3;
				// Column 1 shifts left by half the width, and column 2 by the full width.
				float x = -textSize.Width * col / 2;
				// The baseline row is taken as 80% of the measured text height down from the top.
				float y = (row == 0) ? 0 : (row == 1) ? -textSize.Height / 2 : (row == 2) ? -textSize.Height * 0.8f : -textSize.Height;
				System.Drawing.Drawing2D.GraphicsState state = g.Save();
				g.TranslateTransform(p.X, p.Y);
				// The angle is negated because GDI+ turns positive angles clockwise on a y-down
				// screen, while Rotation runs counterclockwise; RotationDegrees is added first.
				g.RotateTransform(-(float)(Rotation + cad.RotationDegrees));
				g.DrawString(Text, font, brush, x, y);
				// Restoring the saved state keeps the translation and rotation off shapes drawn
				// later.
				g.Restore(state);
			}
		}
	}
}
