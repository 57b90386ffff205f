/*
 * Drives a 200 by 100 pixel CadControl through its protected mouse and paint handlers. It checks
 * how coordinates map to pixels, how ZoomExtent fits the visible layers, what a tap selects and
 * what hiding a layer does. Most tests zoom to N 0 to 100, E 0 to 200, which fills the client at
 * one pixel per metre with N 0 on the bottom edge, so each expected pixel can be worked by hand.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// CadControl: the plan view the map, map selection, Cogo and road views draw through.
	/// Survey axes: N up, E right.
	/// </summary>
	public class CadTests
	{
		/// <summary>A CadControl whose mouse and paint handlers the tests can drive.</summary>
		private class TestCad : CadControl
		{
			public TestCad()
			{
				ClientSize = new Size(200, 100);
			}

			public void Tap(int x, int y)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
			}

			public Bitmap Render()
			{
				Bitmap bmp = new Bitmap(ClientSize.Width, ClientSize.Height);
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// The white background is what Inked compares against, so any other pixel was
					// drawn by OnPaint.
					g.Clear(Color.White);
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				}
				return bmp;
			}
		}

		private static CadPointEntity AddPoint(CadControl cad, string layer, double n, double e)
		{
			// The name is the layer plus N, so both points of the tap test are named "050". That
			// test shows both are still returned.
			CadPointEntity pt = new CadPointEntity(new Coordinate(n, e, Distance.DataEmpty), layer + n);
			pt.Layer = layer;
			cad.AddEntity(pt);
			return pt;
		}

		[Fact]
		public void WorldToScreen()
		{
			using (TestCad cad = new TestCad())
			{
				cad.ZoomWindow(new Coordinate[] { new Coordinate(0, 0, Distance.DataEmpty), new Coordinate(100, 200, Distance.DataEmpty) });
				Point center = cad.CoordinateToDevice(new Coordinate(50, 100, Distance.DataEmpty));
				Point north = cad.CoordinateToDevice(new Coordinate(60, 100, Distance.DataEmpty));
				Point east = cad.CoordinateToDevice(new Coordinate(50, 110, Distance.DataEmpty));
				// Screen y grows downward: 10 m north lowers y from 50 to 40, while 10 m east
				// raises x from 100 to 110.
				Assert.Equal(new Point(100, 50), center);
				Assert.Equal(new Point(100, 40), north);
				Assert.Equal(new Point(110, 50), east);

				// A quarter turn puts north on the left.
				cad.SetRotation(CadControl.Rotation.ROTATION_90);
				// Centre and scale stay as they were: the point 10 m north sits 10 pixels left of
				// (100, 50).
				Assert.Equal(new Point(90, 50), cad.CoordinateToDevice(new Coordinate(60, 100, Distance.DataEmpty)));
			}
		}

		[Fact]
		public void ZoomExtentFitsTheVisibleLayer()
		{
			using (TestCad cad = new TestCad())
			{
				cad.AddLayer(new CadLayer("A", 0, CadEntity.LineStyle.Continuous, true));
				// This layer is created hidden, so its point at N 9000, E 9000 is left out of the
				// extent; if it counted, the view would stretch far past the A points.
				cad.AddLayer(new CadLayer("Far", 0, CadEntity.LineStyle.Continuous, false));
				AddPoint(cad, "A", 1000, 2000);
				AddPoint(cad, "A", 1040, 2100);
				AddPoint(cad, "Far", 9000, 9000);
				cad.SetExtentMargin(10);
				cad.ZoomExtent();

				Point p1 = cad.CoordinateToDevice(new Coordinate(1000, 2000, Distance.DataEmpty));
				Point p2 = cad.CoordinateToDevice(new Coordinate(1040, 2100, Distance.DataEmpty));
				// E spans 100 m over the 180 pixels inside the margins (1.8 px/m); the 40 m of N fit in 72.
				Assert.Equal(new Point(10, 86), p1);
				// N alone would allow 80 / 40 = 2 px/m, so E sets the scale. The 72 pixels of N
				// are centred on y = 50, giving 86 and 14.
				Assert.Equal(new Point(190, 14), p2);
				Coordinate[] viewport = cad.GetCurrentViewport();
				Assert.True((double)viewport[0].E < 2000 && (double)viewport[1].E > 2100);
				Assert.True((double)viewport[0].N < 1000 && (double)viewport[1].N > 1040);
			}
		}

		[Fact]
		public void TapSelectsNearestEntityWithinTolerance()
		{
			using (TestCad cad = new TestCad())
			{
				cad.ZoomWindow(new Coordinate[] { new Coordinate(0, 0, Distance.DataEmpty), new Coordinate(100, 200, Distance.DataEmpty) });
				CadPointEntity near = AddPoint(cad, "0", 50, 100);
				CadPointEntity other = AddPoint(cad, "0", 50, 106);
				CadLineEntity line = new CadLineEntity(new Coordinate(0, 0, Distance.DataEmpty), new Coordinate(0, 200, Distance.DataEmpty));
				cad.AddEntity(line);

				List<CadControl.SelectEntityEventArgs> raised = new List<CadControl.SelectEntityEventArgs>();
				cad.SelectEntity += delegate(object sender, CadControl.SelectEntityEventArgs e) { raised.Add(e); };
				cad.OperationMode = CadControl.OpeMode.Select;

				// At one pixel per metre this tap is E 102, N 50. The point near is 2 pixels away
				// and other is 4, so both fall within tolerance and come nearest first. The line
				// at y = 100 is 50 pixels away and is left out.
				cad.Tap(102, 50);
				Assert.Single(raised);
				Assert.Equal(new List<CadEntity> { near, other }, raised[0].EntityList);
				Assert.Equal(102, raised[0].mea.X);

				// The E-axis line runs along the bottom edge (N = 0 at y = 100).
				cad.Tap(40, 95);
				Assert.Equal(new List<CadEntity> { line }, raised[1].EntityList);

				cad.Tap(150, 20);
				// A tap on empty ground still raises the event, with an empty list.
				Assert.Empty(raised[2].EntityList);

				// The pan button's mode drags the map and selects nothing.
				cad.OperationMode = CadControl.OpeMode.PAN;
				cad.Tap(102, 50);
				Assert.Equal(3, raised.Count);
			}
		}

		/// <summary>Whether anything is painted within two pixels above or below (x, y).</summary>
		private static bool Inked(TestCad cad, int x, int y)
		{
			using (Bitmap bmp = cad.Render())
			{
				// Checking five pixels in a column lets a horizontal line one pixel off its
				// computed row still count.
				for (int dy = -2; dy <= 2; dy++)
				{
					if (bmp.GetPixel(x, y + dy).ToArgb() != Color.White.ToArgb()) { return true; }
				}
			}
			return false;
		}

		[Fact]
		public void HiddenLayerIsNeitherDrawnNorSelectable()
		{
			using (TestCad cad = new TestCad())
			{
				cad.ZoomWindow(new Coordinate[] { new Coordinate(0, 0, Distance.DataEmpty), new Coordinate(100, 200, Distance.DataEmpty) });
				CadLayer layer = new CadLayer("Road", 5, CadEntity.LineStyle.Continuous, true);
				cad.AddLayer(layer);
				// At one pixel per metre this line lies on y = 50 from x = 20 to 180, so (100, 50)
				// is on it and (100, 52) is 2 pixels below.
				CadLineEntity line = new CadLineEntity(new Coordinate(50, 20, Distance.DataEmpty), new Coordinate(50, 180, Distance.DataEmpty));
				line.Layer = "Road";
				cad.AddEntity(line);
				List<CadEntity> hits = null;
				cad.SelectEntity += delegate(object sender, CadControl.SelectEntityEventArgs e) { hits = e.EntityList; };

				Assert.True(Inked(cad, 100, 50));
				cad.Tap(100, 52);
				Assert.Equal(new List<CadEntity> { line }, hits);

				layer.Visible = false;
				// The flag is set on the same CadLayer object and then handed to EditLayer; only
				// after that are drawing and tapping checked again.
				cad.EditLayer(layer);
				Assert.False(Inked(cad, 100, 50));
				cad.Tap(100, 52);
				// Empty, not null: the event still fires, with nothing from the hidden layer.
				Assert.Empty(hits);
			}
		}
	}
}
