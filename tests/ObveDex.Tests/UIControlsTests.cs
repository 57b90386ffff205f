/*
 * Checks the form input controls against the unit setting kept in the registry: distance boxes
 * parse, range-check and reformat what is typed, string and distance boxes keep an input history,
 * and DrawDraw draws a diagram into a bitmap. Every test moves the registry root to its own key
 * under Software\ObveDex, which the constructor empties first and TestBase deletes and puts back
 * on dispose. Because the tests share that root and the unit setting, the collection runs them one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// These tests change the registry root and the unit setting, so they run alone.
	/// </summary>
	[CollectionDefinition("UIControls registry", DisableParallelization = true)]
	public class UIControlsRegistryCollection
	{
	}

	/// <summary>
	/// The input controls of the forms (ObveDex.Mobile.UIParts): unit boxes, input history, DrawDraw.
	/// </summary>
	[Collection("UIControls registry")]
	public class UIControlsTests : TestBase
	{
		/// <summary>
		/// No temporary folder is made, and MesBox.IsTest keeps its current value.
		/// </summary>
		public UIControlsTests()
			: base(null, quiet: false, key: "UIControlsTests")
		{
			// Deletes any values left from a run that stopped before Dispose, so the input history
			// starts empty.
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObveDex\UIControlsTests", false);
		}

		/// <summary>
		/// The boxes take their display unit from this value, under the moved root.
		/// </summary>
		private static void SetDistanceUnit(DistanceUnit unit)
		{
			RegistryMgr.SetValue("Settings\\Unit", "Distance", (int)unit);
		}

		/// <summary>
		/// tenMeters is 10 m shown in the set unit: 10 / 0.3048 = 32.8084 for international feet
		/// and 10 * 3937 / 1200 = 32.8083 for US feet, both shown as "32.808".
		/// </summary>
		[Theory]
		[InlineData(DistanceUnit.Meter, 1.0, "10.000")]
		[InlineData(DistanceUnit.IFeet, 0.3048, "32.808")]
		[InlineData(DistanceUnit.UFeet, 1200.0 / 3937.0, "32.808")]
		public void DistanceBoxParsesRangeChecksAndShowsInTheUnitOfTheSettings(DistanceUnit unit, double meterPerUnit, string tenMeters)
		{
			SetDistanceUnit(unit);
			using (var box = new ComboBoxDistance(null) { Min = -10, Max = 100 })
			{
				box.Text = "12.5";
				Assert.True(box.CheckInput());
				Assert.Equal("12.500", box.Text);
				// Data is in metres whatever the unit shown, so 12.5 international feet gives 3.81
				// m.
				Assert.Equal(12.5 * meterPerUnit, (double)box.Data, 9);

				// Outside Min / Max (in the unit shown) or not a number: refused, the last value comes back.
				box.Text = "100.5";
				Assert.False(box.CheckInput());
				box.Text = "x1";
				Assert.False(box.CheckInput());
				Assert.Equal("12.500", box.Text);

				// Data is set in metres and shown in the set unit.
				box.Data = 10.0;
				Assert.Equal(tenMeters, box.Text);
			}
		}

		[Fact]
		public void EmptyDistanceEntryGivesDataEmptyAndIsRefusedWhereNullIsNotAllowed()
		{
			// With Null set, empty text is accepted and clears the value.
			using (var box = new ComboBoxDistance(null) { Null = true })
			{
				box.Data = 5.0;
				box.Text = string.Empty;
				Assert.True(box.CheckInput());
				Assert.True(box.Data == Distance.DataEmpty);
				Assert.False(box.Data.HasValue);
			}
			using (var box = new ComboBoxDistance(null))
			{
				box.Data = 5.0;
				box.Text = string.Empty;
				// Without Null, empty text is refused and the last value stays, though Empty() can
				// still clear it.
				Assert.False(box.CheckInput());
				Assert.Equal(5.0, (double)box.Data, 9);
				box.Empty();
				Assert.False(box.Data.HasValue);
			}
		}

		[Fact]
		public void InputHistoryIsWrittenAndReadBackNewestFirst()
		{
			using (var box = new ComboBoxString(null))
			{
				// The added "<new>" entry stays at the head of the list, ahead of the history, and
				// "P0" is the text when no history exists yet.
				box.SetAddString(new List<string> { "<new>" });
				box.ReadStack("Names", "P0");
				Assert.Equal("P0", box.Text);
				// Writing "A" again moves it to the front instead of adding a second entry, so the
				// history reads back as A, B with A as the text.
				foreach (string name in new[] { "A", "B", "A" })
				{
					box.Text = name;
					box.WriteStack();
				}
			}
			using (var box = new ComboBoxString(null))
			{
				box.SetAddString(new List<string> { "<new>" });
				box.ReadStack("Names", "P0");
				Assert.Equal(new object[] { "<new>", "A", "B" }, box.Items.Cast<object>().ToArray());
				Assert.Equal("A", box.Text);
			}

			// A distance is kept in metres, so it reads back in whatever unit is set later.
			SetDistanceUnit(DistanceUnit.IFeet);
			using (var box = new ComboBoxDistance(null))
			{
				box.ReadStack("Lengths", 0.0);
				box.Text = "10";
				box.WriteStack();
			}
			SetDistanceUnit(DistanceUnit.Meter);
			using (var box = new ComboBoxDistance(null))
			{
				box.ReadStack("Lengths", 0.0);
				// The 10 feet written earlier was stored as 3.048 m and so reads back in metres.
				Assert.Equal("3.048", box.Text);
			}
		}

		[Fact]
		public void DrawDrawDrawsTheDiagramNorthUpInsideTheArea()
		{
			using (var bitmap = new Bitmap(240, 160))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				// The 120 x 80 frame fills the bitmap at twice its size, with y pointing up.
				var draw = new DrawDraw(g, new Rectangle(0, 0, 240, 160));
				draw.DrawLine(10, 10, 110, 10);
				draw.OffsetY = 30;
				draw.DrawPoint(60, 30, DrawDraw.PointType.表示有り);
				draw.DrawNorth(new Point(10, 0));
				draw.DrawArcArrow(new Point(10, 0), 20, 16, 90);
				draw.DrawString(10, 0, "P1", DrawDraw.TextPosition.上側);

				// The line at frame y 10 lands at bitmap y 160 - 2 * 10 = 140, and frame x 60 (its
				// middle) at bitmap x 120.
				Assert.True(bitmap.GetPixel(120, 140).GetBrightness() < 0.5f);
				Assert.True(bitmap.GetPixel(120, 20).GetBrightness() > 0.9f);
				// The point at frame y 30, raised by OffsetY 30, lands at bitmap y 160 - 2 * 60 =
				// 40, drawn in red.
				Color mark = bitmap.GetPixel(120, 40);
				Assert.True(mark.R > 200 && mark.G < 80, mark.ToString());
			}
		}
	}
}
