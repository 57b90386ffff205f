/*
 * Extends the next/previous entry form with an explanation area in panel_Bottom: a picture on the
 * left and a read-only multi-line text box on its right. The constructor builds both controls. The
 * picture's Paint event wraps the paint Graphics and the picture's client rectangle in a DrawDraw
 * and passes it to OnPaintDraw, which subclasses override to draw their figure.
 * ShiftControlVertical is a separate helper for moving any control down or up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 説明図(pictureBox_Mes)と説明文(textBox_Mes)を下部に持つ入力画面の基本フォーム。
	/// 説明図は OnPaintDraw で描く
	/// </summary>
	public class BaseFormNextPrevPicture : BaseFormNextPrev
	{
		/// <summary>
		/// 説明図
		/// </summary>
		protected PictureBox pictureBox_Mes;

		/// <summary>
		/// 説明文
		/// </summary>
		protected TextBox textBox_Mes;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseFormNextPrevPicture()
		{
			this.pictureBox_Mes = new PictureBox();
			this.textBox_Mes = new TextBox();
			// Layout of panel_Bottom is suspended while both children are placed and added, and it
			// resumes without forcing a layout pass.
			this.panel_Bottom.SuspendLayout();

			this.pictureBox_Mes.Name = "pictureBox_Mes";
			this.pictureBox_Mes.Location = new Point(0, 0);
			this.pictureBox_Mes.Size = new Size(240, 150);
			this.pictureBox_Mes.Paint += new PaintEventHandler(this.pictureBox_Mes_Paint);
			this.textBox_Mes.Name = "textBox_Mes";
			// The text box starts at x = 240, exactly where the 240-wide picture ends, so together
			// they span 640 pixels, the width panel_Bottom is created with.
			this.textBox_Mes.Location = new Point(240, 0);
			this.textBox_Mes.Size = new Size(400, 150);
			this.textBox_Mes.Multiline = true;
			this.textBox_Mes.ReadOnly = true;
			this.panel_Bottom.Controls.Add(this.textBox_Mes);
			this.panel_Bottom.Controls.Add(this.pictureBox_Mes);

			this.panel_Bottom.ResumeLayout(false);
		}

		/// <summary>
		/// 説明図を描く
		/// </summary>
		/// <param name="draw">描画先</param>
		protected virtual void OnPaintDraw(DrawDraw draw)
		{
		}

		/// <summary>
		/// コントロールを縦にずらす
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="shift">ずらす量(下向き)</param>
		public void ShiftControlVertical(Control control, int shift)
		{
			// Only Y changes and X is kept; a negative shift moves the control up. For example, Y
			// = 20 with shift 30 gives 50.
			control.Location = new Point(control.Location.X, control.Location.Y + shift);
		}

		private void pictureBox_Mes_Paint(object sender, PaintEventArgs e)
		{
			// A new DrawDraw is built on every paint, so the figure's scale follows the picture's
			// current client size.
			OnPaintDraw(new DrawDraw(e.Graphics, this.pictureBox_Mes.ClientRectangle));
		}
	}
}
