using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The plane geometry the Cogo and stakeout jobs run on (N = X north, E = Y east, azimuth
	/// clockwise from north), through CogoData and CalcStakeout, against values worked by hand.
	/// </summary>
	public class CalculationTests
	{
		private const double Deg = Math.PI / 180;

		private static void Near(double n, double e, SurveyCoordinate c)
		{
			Assert.Equal(n, (double)c.Coordinate.N, 9);
			Assert.Equal(e, (double)c.Coordinate.E, 9);
		}

		[Fact]
		public void CogoIntersections()
		{
			var cogo = new CogoData { CogoType = CogoType.CrossPoint_4Point };
			cogo.CoordP1 = new SurveyCoordinate(0, 0, 0);
			cogo.CoordP2 = new SurveyCoordinate(10, 10, 0);
			cogo.CoordP3 = new SurveyCoordinate(0, 10, 0);
			cogo.CoordP4 = new SurveyCoordinate(10, 0, 0);
			cogo.CalcCrossPoint();
			Near(5, 5, cogo.CoordPT1);

			// line 1: due north from (0,0) moved 3 to the right; line 2: due east along N = 5
			cogo.CogoType = CogoType.CrossPoint_LineLine;
			cogo.CogoWay1 = CogoWay.Angle;
			cogo.AngleP2 = 0;
			cogo.Line1OffsetDist = 3;
			cogo.CoordP3 = new SurveyCoordinate(5, 0, 0);
			cogo.CoordP4 = new SurveyCoordinate(5, 10, 0);
			cogo.CalcCrossPoint();
			Near(5, 3, cogo.CoordPT1);

			// the same north line meets the circle r = 5 round the origin at N = -4 and N = 4
			cogo.CogoType = CogoType.CrossPoint_LineCircle;
			cogo.CoordP1 = new SurveyCoordinate(-10, 0, 0);
			cogo.CoordC1 = new SurveyCoordinate(0, 0, 0);
			cogo.Radius1 = 5;
			cogo.CalcCrossPoint();
			Near(-4, 3, cogo.CoordPT1);
			Near(4, 3, cogo.CoordPT2);

			// circles r = 5 round (0,0) and (0,8): chord at E = 4, half length 3, right side first
			cogo.CogoType = CogoType.CrossPoint_CircleCircle;
			cogo.CoordC2 = new SurveyCoordinate(0, 8, 0);
			cogo.Radius2 = 5;
			cogo.CalcCrossPoint();
			Near(-3, 4, cogo.CoordPT1);
			Near(3, 4, cogo.CoordPT2);

			cogo.Radius2 = 2;
			Assert.Throws<BasicCalc2DException>(() => cogo.CalcCrossPoint());
			Assert.True(cogo.CoordPT1.IsEmpty());
		}

		[Fact]
		public void CogoPerpendicularFootAndOffsetPoint()
		{
			var cogo = new CogoData { CogoType = CogoType.CrossPoint_Line_Perpendicurars };
			cogo.CoordP1 = new SurveyCoordinate(0, 0, 10);
			cogo.CoordP2 = new SurveyCoordinate(10, 0, 20);
			cogo.CoordP3 = new SurveyCoordinate(4, 7, 0);
			cogo.CalcCrossPoint();
			Near(4, 0, cogo.CoordPT1);

			// 5 along P1->P2 (north), 2 to the right (east); height on the 1:1 grade plus 1
			cogo.CogoType = CogoType.Offset;
			cogo.OffsetLength = 5;
			cogo.OffsetWidth = 2;
			cogo.OffsetHeight = 1;
			cogo.CalcOffset();
			Near(5, 2, cogo.CoordPT1);
			Assert.Equal(16, (double)cogo.CoordPT1.Coordinate.Z, 9);
			Near(5, 0, cogo.CoordPT2);
		}

		[Fact]
		public void CogoAngleAndDistanceBetweenPoints()
		{
			var cogo = new CogoData { CogoType = CogoType.AngleDistance_Angle, AngleWay = AngleWay.HA };
			cogo.CoordP1 = new SurveyCoordinate(0, 0, 0);
			cogo.CoordP2 = new SurveyCoordinate(10, 10, 10);
			cogo.CalcAngle();
			Assert.Equal(45, cogo.AngleDistResult_Ha.rHa / Deg, 9);
			Assert.Equal(Math.Sqrt(200), (double)cogo.AngleDistResult_Ha.rHd, 9);
			Assert.Equal(Math.Sqrt(300), (double)cogo.AngleDistResult_Ha.rSd, 9);

			// from P1 the east point lies 90° clockwise of the north point
			cogo.AngleWay = AngleWay.dHA;
			cogo.CoordP2 = new SurveyCoordinate(10, 0, 0);
			cogo.CoordP3 = new SurveyCoordinate(0, 10, 0);
			cogo.CalcAngle();
			Assert.Equal(90, cogo.AngleDistResult_dHa.dHa / Deg, 9);
		}

		[Fact]
		public void PolygonAreaPerimeterAndSelfCrossing()
		{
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
			var raw = new TSRawData { HorizontalAngle = 40 * Deg, VerticalAngle = 90 * Deg, SlopeDistance = 10, TargetHeight = 1.5 };
			Assert.Equal(5.0, stakeout.CalcDiffHA(raw) / Deg, 9);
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
