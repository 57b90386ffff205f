/*
 * Checks the shared value types and one settings class by direct calls, with no forms or job:
 * Distance parsing, formatting and empty values, Angle normalisation, DMS parsing and rounding,
 * and StationSetupPrmIO written to and read back from the registry under a test root.
 */
using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The value types every job passes around and the settings they are stored in.
	/// </summary>
	public class CommonTests
	{
		[Fact]
		public void DistanceParsesAndFormatsInEachUnitAndEmptyStaysEmpty()
		{
			// 100 international feet at 0.3048 m each gives the 30.48 m checked here.
			Assert.Equal(30.48, (double)Distance.Parse("100", DistanceUnit.IFeet), 9);
			Distance d = Distance.Parse("12.345", DistanceUnit.Meter);
			Assert.Equal("12.345", d.ToString("M3"));
			Assert.Equal("100.000", Distance.Parse("100", DistanceUnit.UFeet).ToString("U3"));
			Assert.Equal("100.000", Distance.Parse("100", DistanceUnit.IFeet).ToString("I3"));
			Assert.False(Distance.DataEmpty.HasValue);
			Assert.Equal(string.Empty, Distance.DataEmpty.ToString("M3"));
			Assert.False((d + Distance.DataEmpty).HasValue);
		}

		[Fact]
		public void AngleNormalisesIntoOneTurnAndRoundTripsDms()
		{
			// A quarter turn backwards, -0.5π, comes into one turn as 1.5π, and 5π, two and a half
			// turns, as π.
			Assert.Equal(1.5 * Math.PI, (double)new Angle(-0.5 * Math.PI).Normalization(), 12);
			Assert.Equal(Math.PI, (double)Angle.Normalization(5 * Math.PI), 12);
			Assert.False(Angle.DataEmpty.Normalization().HasValue);

			Angle a = Angle.Parse("123.4530", AngleUnit.DMS);
			// DMS text packs degrees, minutes and seconds as 123.4530, so the value in degrees is
			// 123 + 45/60 + 30/3600.
			Assert.Equal(123.0 + 45.0 / 60 + 30.0 / 3600, a * 180 / Math.PI, 9);
			Assert.Equal("123.4530", a.ToString("S0"));
			// 59.96" rounds up into the next minute and degree
			Assert.Equal("124.0000", Angle.Parse("123.595996", AngleUnit.DMS).ToString("S1").Substring(0, 8));
			// A turn is 400 gon, so 100 gon is 90 degrees.
			Assert.Equal("90.0000", Angle.Parse("100", AngleUnit.Gon).ToString("D4"));
			// 10°25'10.4" rounded to the half second
			Assert.Equal(37510.5, Angle.Parse("10.25104", AngleUnit.DMS).Round(AngleUnit.DMS, 0.5) * 180 / Math.PI * 3600, 6);
		}

		[Fact]
		public void StationSetupSettingsAreWrittenAndReadBack()
		{
			string root = RegistryMgr.RegistryRoot;
			// The settings are written under a test root; the finally block puts the previous root
			// back even when an assertion fails.
			RegistryMgr.RegistryRoot = @"Software\ObveDex\Tests\";
			try
			{
				var prm = new StationSetupPrmIO { DiffXY = 0.023, HAMin = new Angle(Math.PI / 4), SaveInstCoord = false };
				prm.Write();

				var read = new StationSetupPrmIO();
				read.Read();
				Assert.Equal(0.023, (double)read.DiffXY, 9);
				Assert.Equal(Math.PI / 4, (double)read.HAMin, 9);
				Assert.False(read.SaveInstCoord);
			}
			finally
			{
				RegistryMgr.RegistryRoot = root;
			}
		}
	}
}
