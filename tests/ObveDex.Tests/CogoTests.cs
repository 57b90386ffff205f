using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The Cogo tab (C1 to C11): each calculation runs from its menu item on a small job, its pages
	/// are filled and clicked as a user would, and the result is checked against values worked by
	/// hand, and, where it is recorded, read back from the job.
	/// </summary>
	[Collection("WinForms")]
	public class CogoTests : TestBase
	{
		private readonly DataCenter m_Dc = new DataCenter();

		public CogoTests()
			: base("Cogo")
		{
			m_Dc.DBConnection = CreateDB("job.moj");
			m_Dc.JobInfo = new JobInfo(m_Dc.DBConnection);
			m_Dc.LogWriter = LogWriter.Create(Path.Combine(m_Dir, "job.log"));
			Point("A", 0, 0);
			Point("B", 100, 100);
			Point("C", 0, 100);
			Point("D", 100, 0);
			Point("E", 0, 200);
			// the job's coordinate lists are loaded as when the job is opened
			m_Dc.CoordinateControlList.InitialCoordinate(m_Dc, true);
		}

		public override void Dispose()
		{
			m_Dc.LogWriter.Close();
			m_Dc.DBConnection.Close();
			base.Dispose();
		}

		[Fact]
		public void C1_FourPoints_IntersectionIsRecordedInTheJob_ParallelLinesGiveNoPoint()
		{
			DialogResult result = Run(new Cogo().AppMenu[0].ChildMenu[0],
				Step<DefinitionLineLineForm>(p => { Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Pick(p, "comboBox_P3", "C"); Pick(p, "comboBox_P4", "D"); Next(p); }),
				Step<CogoResultsForm>(p => { AssertPoint(50, 50, Data(p).CoordPT1); Next(p); }),
				Record("X1"),
				// after the record the manager starts again from its first page: two parallel lines
				Step<DefinitionLineLineForm>(p => { Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "C"); Pick(p, "comboBox_P3", "D"); Pick(p, "comboBox_P4", "B"); Next(p); }),
				Step<CogoResultsForm>(p => { Assert.False(Data(p).CoordPT1.IsExist2D()); Assert.False(p.ButtonOK.Enabled); Cancel(p); }),
				Step<DefinitionLineLineForm>(p => Cancel(p)));

			Assert.Equal(DialogResult.Cancel, result);
			AssertPoint(50, 50, Job("X1"));
		}

		[Fact]
		public void C2_TwoLines_OneByPointsOneByPointAndAzimuth()
		{
			Run(new Cogo().AppMenu[0].ChildMenu[1],
				Step<DefinitionLineForm>(p => { Find<RadioButton>(p, "radioButton_Coord").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Next(p); }),
				// the second line runs north-west from C
				Step<DefinitionLineForm>(p => { Find<RadioButton>(p, "radioButton_Angle").Checked = true; Pick(p, "comboBox_P1", "C"); Find<ComboBoxAngle>(p, "comboBox_P2Angle").Data = Math.PI * 7 / 4; Next(p); }),
				Step<CogoResultsForm>(p => { AssertPoint(50, 50, Data(p).CoordPT1); Cancel(p); }),
				Step<DefinitionLineForm>(p => Cancel(p)),
				Step<DefinitionLineForm>(p => Cancel(p)));
		}

		[Fact]
		public void C3_LineAndCircle_BothIntersectionsAreRecorded()
		{
			// the line A-B (N = E) and the circle of radius 100 about C (0, 100) meet at (0, 0) and (100, 100)
			Run(new Cogo().AppMenu[0].ChildMenu[2],
				Step<DefinitionLineForm>(p => { Find<RadioButton>(p, "radioButton_Coord").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Next(p); }),
				Step<DefinitionCircleForm>(p => { Pick(p, "comboBox_C1", "C"); Find<ComboBoxDistance>(p, "comboBox_R1").Data = 100.0; Next(p); }),
				Step<CogoResultsForm>(p => Next(p)),
				Record("Y1"),
				Record("Y2"),
				Step<DefinitionLineForm>(p => Cancel(p)));

			SurveyCoordinate[] points = { Job("Y1"), Job("Y2") };
			Array.Sort(points, (a, b) => ((double)a.Coordinate.N).CompareTo((double)b.Coordinate.N));
			AssertPoint(0, 0, points[0]);
			AssertPoint(100, 100, points[1]);
		}

		[Fact]
		public void C4_TwoCircles_MeetInTwoPoints_CirclesApartGiveNone()
		{
			double h = Math.Sqrt(100 * 100 - 50 * 50);
			Run(new Cogo().AppMenu[0].ChildMenu[3],
				Step<DefinitionCircleForm>(p => { Circles(p, 100, 100); Next(p); }),
				Step<CogoResultsForm>(p =>
				{
					SurveyCoordinate[] points = { Data(p).CoordPT1, Data(p).CoordPT2 };
					Array.Sort(points, (a, b) => ((double)a.Coordinate.N).CompareTo((double)b.Coordinate.N));
					AssertPoint(-h, 50, points[0]);
					AssertPoint(h, 50, points[1]);
					Cancel(p);
				}),
				Step<DefinitionCircleForm>(p => { Circles(p, 10, 10); Next(p); }),
				Step<CogoResultsForm>(p => { Assert.False(Data(p).CoordPT1.IsExist2D()); Assert.False(p.ButtonOK.Enabled); Cancel(p); }),
				Step<DefinitionCircleForm>(p => Cancel(p)));
		}

		[Fact]
		public void C5_FootOfThePerpendicularFromAPointOnALine()
		{
			Run(new Cogo().AppMenu[0].ChildMenu[4],
				Step<DefinitionLineForm>(p => { Find<RadioButton>(p, "radioButton_Coord").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Pick(p, "comboBox_P3", "E"); Next(p); }),
				Step<CogoResultsForm>(p => { AssertPoint(100, 100, Data(p).CoordPT1); Cancel(p); }),
				Step<DefinitionLineForm>(p => Cancel(p)));
		}

		[Fact]
		public void C6_OffsetPoint_AlongAndRightOfALine_IsRecorded()
		{
			Run(new Cogo().AppMenu[1],
				Step<DefinitionLineForm>(p => { Find<RadioButton>(p, "radioButton_Coord").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Next(p); }),
				Step<OffsetLengthForm>(p =>
				{
					Find<ComboBox>(p, "comboBox_RefPoint").SelectedIndex = 0;
					Find<ComboBoxDistance>(p, "comboBox_Length").Data = 100.0;
					Find<ComboBoxDistance>(p, "comboBox_Width").Data = 10.0;
					Button side = Find<Button>(p, "button_Width");
					if (side.Text != AppResources.ButtonLabel_Right)
					{
						side.PerformClick();
					}
					Next(p);
				}),
				Step<CogoResultsForm>(p => Next(p)),
				Record("O1"),
				// after the record the offset page is shown again for another offset from the same line
				Step<OffsetLengthForm>(p => Cancel(p)),
				Step<DefinitionLineForm>(p => Cancel(p)));

			// 100 m along the azimuth of 45 degrees, then 10 m to its right (azimuth 135 degrees)
			double s = Math.Sqrt(0.5);
			AssertPoint(100 * s - 10 * s, 100 * s + 10 * s, Job("O1"));
		}

		[Fact]
		public void C7_AreaAndPerimeter_EachRecordedWithItsList_NotWithFewerThanThreePoints()
		{
			Func<bool> list = Step<AreaForm>(p => Click(Find<Button>(p, "button_Second")));
			// the memo page of each record lists that area and its perimeter
			Func<bool> memo = Step<LogMemoInputForm>(p => { Assert.Equal(2, Field<BaseListView>(p, "listView").Items.Count); Next(p); });
			Run(new Cogo().AppMenu[2],
				list, ChooseFromList("A"),
				list, ChooseFromList("D"),
				Step<AreaForm>(p => Assert.False(p.ButtonOK.Enabled)),
				list, ChooseFromList("B"),
				list, ChooseFromList("C"),
				Step<AreaForm>(p => Next(p)),
				Step<AreaForm>(p =>
				{
					Assert.Equal(10000.0, (double)Field<Distance>(p, "m_Areas"), 3);
					Assert.Equal(400.0, (double)Field<Distance>(p, "m_Length"), 3);
					Next(p);
				}),
				memo,
				// a second area: A, D, B
				list, ChooseFromList("A"),
				list, ChooseFromList("D"),
				list, ChooseFromList("B"),
				Step<AreaForm>(p => Next(p)),
				Step<AreaForm>(p => { Assert.Equal(5000.0, (double)Field<Distance>(p, "m_Areas"), 3); Next(p); }),
				memo,
				Step<AreaForm>(p => Cancel(p)));
		}

		[Fact]
		public void C8_CoordinatesToAzimuthAndDistance()
		{
			Run(new Cogo().AppMenu[3].ChildMenu[0],
				// an angle about A from B back to A itself fails; the page stays for the next try
				Step<AngleDistance_AngleForm>(p => { Find<RadioButton>(p, "radioButton_dHA").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Pick(p, "comboBox_P3", "A"); Next(p); }),
				Step<AngleDistance_AngleForm>(p => { Find<RadioButton>(p, "radioButton_HA").Checked = true; Pick(p, "comboBox_P1", "A"); Pick(p, "comboBox_P2", "B"); Next(p); }),
				Step<CogoResultsForm>(p =>
				{
					Assert.Equal(Math.PI / 4, (double)Data(p).AngleDistResult_Ha.rHa, 9);
					Assert.Equal(100 * Math.Sqrt(2), (double)Data(p).AngleDistResult_Ha.rHd, 3);
					Cancel(p);
				}),
				Step<AngleDistance_AngleForm>(p => Cancel(p)));
		}

		[Fact]
		public void C9_AzimuthAndDistanceToCoordinates_IsRecorded()
		{
			Run(new Cogo().AppMenu[3].ChildMenu[1],
				Step<AngleDistance_CoordForm>(p => { Find<RadioButton>(p, "radioButton_HA").Checked = true; Pick(p, "comboBox_P1", "C"); Next(p); }),
				// 50 m due south from C (0, 100)
				Step<OffsetAngleForm>(p => { Find<ComboBoxAngle>(p, "comboBox_Angle").Data = Math.PI; Find<ComboBoxDistance>(p, "comboBox_Length").Data = 50.0; Next(p); }),
				Step<CogoResultsForm>(p => Next(p)),
				Record("Q1"),
				Step<AngleDistance_CoordForm>(p => Cancel(p)));

			AssertPoint(-50, 100, Job("Q1"));
		}

		[Fact]
		public void C10_RoadPlane_StationAndOffsetOfAPoint_FromTheBoxOrTheList_RecordedInTheLog_NotOutsideTheSectionSet()
		{
			AddStraightRoad(m_Dc, 200);
			Point("P", 120, -8);
			m_Dc.CoordinateControlList.InitialCoordinate(m_Dc, false);
			Run(new Cogo().AppMenu[4],
				Step<CogoRoadWayForm>(p =>
				{
					Pick(p, "comboBox_Ref", "P");
					RoadPosition position = Field<RoadPosition>(p, "m_RoadPosition");
					Assert.Equal(120.0, (double)position.CumulativeDist, 3);
					Assert.Equal(-8.0, (double)position.OffsetDist, 3);
					AssertPoint(120, 0, new SurveyCoordinate(position.CenterCoord));
					// a road job lists the width with the offset's sign (left of the centre line negative)
					Assert.Equal(AppResources.ToString((Distance)(-8.0)), Field<BaseListView>(p, "listView").Items[1].SubItems[1].Text);
					Next(p);
				}),
				// the record goes back to the road-plane page, cleared for the next point
				Step<LogMemoInputForm>(p => Next(p)),
				Step<CogoRoadWayForm>(p =>
				{
					Assert.Null(Field<RoadPosition>(p, "m_RoadPosition"));
					Click(Find<Button>(p, "button_List"));
				}),
				// P chosen from the list computes as from the drop-down; the section set to BP .. D (100 m) leaves it out
				ChooseFromList("P"),
				Step<CogoRoadWayForm>(p =>
				{
					Assert.Equal(120.0, (double)Field<RoadPosition>(p, "m_RoadPosition").CumulativeDist, 3);
					Click(Find<Button>(p, "button_First"));
				}),
				Step<CalcAsBuildSectionForm>(p => { Pick(p, "comboBox_EP", "D"); Next(p); }),
				Step<CogoRoadWayForm>(p =>
				{
					Assert.Null(Field<RoadPosition>(p, "m_RoadPosition"));
					Assert.False(p.ButtonOK.Enabled);
					Cancel(p);
				}));
			using (StreamReader log = new StreamReader(new FileStream(Path.Combine(m_Dir, "job.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				Assert.Contains("120.000", log.ReadToEnd());
			}
		}

		[Fact]
		public void C11_RoadWidthStakeWithLevel_IsRecorded_AlsoAtAStationNumberPastABreak()
		{
			AddStraightRoad(m_Dc, 200);
			// a break at 100 m (NO.5) where the stations go on from NO.6, loaded with the road as when it is selected
			TblBrake brake = new TblBrake();
			brake["HorizontalID"] = 1;
			brake["CumulativeDist"] = 100.0;
			brake["BeforStationNO"] = 5;
			brake["BeforAddDist"] = 0.0;
			brake["AfterStationNO"] = 6;
			brake["AfterAddDist"] = 0.0;
			AddRows(m_Dc.DBConnection, brake);
			RoadPlan.SetupDesignData(m_Dc);
			Run(new Cogo().AppMenu[5],
				Step<CogoRoadOffsetForm>(p =>
				{
					// 5 m right of the centre line at BP + 50, 0.25 m below the centre height of 12.3 m
					Find<ComboBox>(p, "comboBox_Center").Text = "BP+50";
					Find<ComboBoxDistance>(p, "comboBox_Width").Data = 5.0;
					Button side = Find<Button>(p, "button_Width");
					if (side.Text != AppResources.ButtonLabel_Right)
					{
						side.PerformClick();
					}
					Find<CheckBox>(p, "checkBox_3D").Checked = true;
					Find<ComboBox>(p, "comboBox_Way").SelectedIndex = 0;
					Find<ComboBoxDistance>(p, "comboBox_Vertical").Data = -0.25;
					Find<ComboBoxDistance>(p, "comboBox_CenterHeight").Data = 12.3;
					Next(p);
				}),
				Step<CogoResultsForm>(p => Next(p)),
				Record("W1"),
				// NO.7+10 (150 m of stations) lies 30 m past the break
				Step<CogoRoadOffsetForm>(p => { Find<ComboBox>(p, "comboBox_Center").Text = "NO.7+10"; Next(p); }),
				Step<CogoResultsForm>(p => Next(p)),
				Record("W2"),
				Step<CogoRoadOffsetForm>(p => Cancel(p)));

			SurveyCoordinate stake = Job("W1");
			AssertPoint(50, 5, stake);
			Assert.Equal(12.05, (double)stake.Coordinate.Z, 3);
			AssertPoint(130, 5, Job("W2"));
		}

		// Circles of the radii given about A (0, 0) and C (0, 100).
		private static void Circles(Control page, double r1, double r2)
		{
			Pick(page, "comboBox_C1", "A");
			Find<ComboBoxDistance>(page, "comboBox_R1").Data = r1;
			Pick(page, "comboBox_C2", "C");
			Find<ComboBoxDistance>(page, "comboBox_R2").Data = r2;
		}

		#region the job

		private void Point(string name, double n, double e)
		{
			CoordinateControl.AddToDB_Coordinate(m_Dc, new SurveyCoordinate(n, e, Distance.DataEmpty, name));
		}

		private SurveyCoordinate Job(string name)
		{
			List<SurveyCoordinate> found = new CoordinateControl(m_Dc).SearchCoordinateByName(name);
			Assert.Single(found);
			return found[0];
		}

		private static void AssertPoint(double n, double e, SurveyCoordinate coord)
		{
			Assert.Equal(n, (double)coord.Coordinate.N, 3);
			Assert.Equal(e, (double)coord.Coordinate.E, 3);
		}

		#endregion

		#region the user

		// Runs the menu item on the job; each step waits until its page is the one shown, then acts on it.
		private DialogResult Run(AppMenuItem item, params Func<bool>[] steps)
		{
			Exception failure = null;
			int next = 0;
			Form active = null;
			DateTime end = DateTime.Now.AddSeconds(30);
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				try
				{
					if (DateTime.Now > end)
					{
						throw new TimeoutException("step " + next + " never found its page");
					}
					// Xvfb has no window manager: the window that comes on top (a dialog opened, or its
					// owner again when it closed) is activated here as the window system would
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
					if (top != active)
					{
						active = top;
						typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(top, new object[] { EventArgs.Empty });
						return;
					}
					if (next < steps.Length && steps[next]())
					{
						next++;
					}
				}
				catch (Exception ex)
				{
					failure = ex;
					timer.Stop();
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						form.DialogResult = DialogResult.Abort;
					}
				}
			};
			timer.Start();
			DialogResult result = item.Do(new AppInstanceData(m_Dc, new StationSetup()));
			timer.Dispose();
			if (failure != null)
			{
				throw new Exception("a step failed", failure);
			}
			Assert.Equal(steps.Length, next);
			return result;
		}

		// A step on the page of type T, once it is the page shown.
		private static Func<bool> Step<T>(Action<T> act) where T : Form
		{
			return () =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				T page = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (f == top || f.TopLevelControl == top));
				if (page == null)
				{
					return false;
				}
				act(page);
				return true;
			};
		}

		// Records the result shown under a name on the coordinate page that the record opens.
		private static Func<bool> Record(string name)
		{
			return Step<InputEditPTCoordinateForm>(p =>
			{
				Find<ComboBox>(p, "comboBox_Name").Text = name;
				Next(p);
			});
		}

		// Chooses a point of the job in a point box, as from its drop-down list.
		private static void Pick(Control page, string box, string pointName)
		{
			ComboBox combo = Find<ComboBox>(page, box);
			if (!combo.Items.Contains(pointName))
			{
				combo.Items.Add(pointName);
			}
			combo.SelectedItem = pointName;
		}

		private static void Next(BaseForm page)
		{
			Click(page.ButtonOK);
		}

		private static void Cancel(BaseForm page)
		{
			Click(Find<Button>(page, "button_Cancel"));
		}

		// Chooses a point in the coordinate list dialog, once it lists the job's points, and closes it with OK.
		private static Func<bool> ChooseFromList(string pointName)
		{
			bool done = false;
			Func<bool> choose = Step<ListSelectForm>(p =>
			{
				ListView list = Find<ListView>(p, "virtualListView");
				ListViewItem item = Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i]).FirstOrDefault(i => i.Text == pointName);
				if (item != null)
				{
					item.Selected = true;
					item.Focused = true;
					Next(p);
					done = true;
				}
			});
			return () => choose() && done;
		}

		private static T Field<T>(Form page, string name)
		{
			return (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
		}

		// The data a page works on (what its lists and drawings show).
		private static CogoData Data(Form page)
		{
			return (CogoData)page.GetType().GetField("m_Data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
		}

		#endregion
	}
}
