using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The plane geometry Cogo and stakeout run on (N = X north, E = Y east, azimuth clockwise
	/// from north), checked against values worked by hand.
	/// </summary>
	public class CalculationTests
	{
		private static void Near(double n, double e, Coordinate c)
		{
			Assert.Equal(n, (double)c.N, 9);
			Assert.Equal(e, (double)c.E, 9);
		}

		[Fact]
		public void IntersectionsOfLinesAndCircles()
		{
			Coordinate pt = new Coordinate();
			Assert.Equal(BasicCalc2D.Status.Normal, BasicCalc2D.GetIntersect4p(
				new Coordinate(0, 0), new Coordinate(10, 10), new Coordinate(0, 10), new Coordinate(10, 0), ref pt));
			Near(5, 5, pt);
			Assert.Equal(BasicCalc2D.Status.SameCoodinateOfLineLine, BasicCalc2D.GetIntersect4p(
				new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(0, 5), new Coordinate(10, 5), ref pt));

			// a line due north along E = 3 meets the circle r = 5 at N = -4 and then N = 4
			Coordinate[] pts = null;
			Assert.Equal(BasicCalc2D.Status.Normal, BasicCalc2D.GetIntersectLC(
				new Line2D(new Coordinate(-10, 3), new Angle(0)), new Circle2D(new Coordinate(0, 0), 5), ref pts));
			Near(-4, 3, pts[0]);
			Near(4, 3, pts[1]);
			Assert.Equal(BasicCalc2D.Status.NotIntersect, BasicCalc2D.GetIntersectLC(
				new Line2D(new Coordinate(-10, 6), new Angle(0)), new Circle2D(new Coordinate(0, 0), 5), ref pts));

			// circles r = 5 around (0,0) and (0,8): chord at E = 4, half length 3, right side first
			Assert.Equal(BasicCalc2D.Status.Normal, BasicCalc2D.GetIntersectCC(
				new Circle2D(new Coordinate(0, 0), 5), new Circle2D(new Coordinate(0, 8), 5), ref pts));
			Near(-3, 4, pts[0]);
			Near(3, 4, pts[1]);
		}

		[Fact]
		public void PerpendicularFootOffsetAndArea()
		{
			Coordinate foot = new Coordinate();
			BasicCalc2D.GetIntersectPT(new Line2D(new Coordinate(0, 0), new Coordinate(10, 0)), new Coordinate(4, 7), ref foot);
			Near(4, 0, foot);

			// 5 along P1->P2 (north), 2 to the right (east), height on the 1:1 grade plus 1
			Coordinate off = new Coordinate();
			BasicCalc2D.GetCoordFromOffset(new Coordinate(0, 0, 10), new Coordinate(10, 0, 20), 5, 2, 1, ref off);
			Near(5, 2, off);
			Assert.Equal(16, (double)off.Z, 9);

			Coordinate[] triangle = { new Coordinate(0, 0), new Coordinate(0, 4), new Coordinate(3, 0) };
			Assert.Equal(6, BasicCalc2D.GetPolygonArea(triangle), 9);
			Assert.Equal(12, BasicCalc2D.GetPolygonLengh2D(triangle), 9);
			Assert.True(BasicCalc3D.HaveACrossPnt(new[] { new Coordinate(0, 0), new Coordinate(10, 10), new Coordinate(0, 10), new Coordinate(10, 0) }));
			Assert.False(BasicCalc3D.HaveACrossPnt(triangle));
		}

		[Fact]
		public void StakeoutGivesDistanceAndTurnToThePoint()
		{
			var station = new Station { InstrumentCoordinate = new Coordinate(0, 0, 0), InstrumentHeight = 1.5, BackSightAngle = 0 };
			var stakeout = new CalcStakeout(station, new Coordinate(10, 10, 0));
			Assert.Equal(Math.Sqrt(200), (double)stakeout.HolizontalDistance, 9);

			// telescope on 40°, face left: the point lies 5° further clockwise
			var raw = new TSRawData { HorizontalAngle = 40 * Math.PI / 180, VerticalAngle = Math.PI / 2, SlopeDistance = 10, TargetHeight = 1.5 };
			Assert.Equal(5.0, stakeout.CalcDiffHA(raw) * 180 / Math.PI, 9);
		}

		[Fact]
		public void RoundingComparesToTheMillimetre()
		{
			Assert.Equal(1.235, (double)RoundCalc.Round(1.2345), 9);
			Assert.Equal(0, RoundCalc.Compare(10.0004, 9.9996));
			Assert.Equal(-1, RoundCalc.Compare(10.0004, 10.0006));
			Assert.True(RoundCalc.Equals2D(new Coordinate(1.0001, 2), new Coordinate(1.0004, 2.0002)));
			Assert.False(RoundCalc.Equals(new Coordinate(1, 2, 3), new Coordinate(1, 2)));
		}
	}
}
