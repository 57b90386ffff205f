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
		public void StakeoutGivesDistanceAndTurnToThePoint()
		{
			var station = new Station { InstrumentCoordinate = new Coordinate(0, 0, 0), InstrumentHeight = 1.5, BackSightAngle = 0 };
			var stakeout = new CalcStakeout(station, new Coordinate(10, 10, 0));
			Assert.Equal(Math.Sqrt(200), (double)stakeout.HolizontalDistance, 9);

			// telescope on 40°, face left: the point lies 5° further clockwise
			var raw = new TSRawData { HorizontalAngle = 40 * Deg, VerticalAngle = 90 * Deg, SlopeDistance = 10, TargetHeight = 1.5 };
			Assert.Equal(5.0, stakeout.CalcDiffHA(raw) / Deg, 9);
		}

	}
}
