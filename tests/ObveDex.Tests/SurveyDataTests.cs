/*
 * Drives the survey data menu (MainMenu_Job.AppMenu[4] and its children) end to end on a freshly
 * created job, then checks the rows the forms stored in the job database. Run starts a menu entry
 * and, from a WinForms timer, applies a queue of steps to the last visible top-level form; each
 * step returns false until its form (or, through Page, its visible page) is up. On and Page are
 * the step builders, Menu walks the menu path, and SetSections writes two cross-sections straight
 * to the database for the form-control tests. A step that throws or a 20 s limit closes the open
 * forms and fails the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.DataEdit;
using ObveDex.Mobile.AppCmn.RoadPlan;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The survey job tab III (J7 basic survey, J8-J10 cross-section input, J11-J13 form-control
	/// targets, J14 traverse) on a job made as the job manager makes it. Each job runs its entry of
	/// MainMenu_Job.AppMenu[4] (which ends in DataEdit); the forms it opens are shown for real
	/// (Xvfb), filled and clicked from a timer.
	/// </summary>
	[Collection("WinForms")]
	public class SurveyDataTests : TestBase
	{
		private readonly DataCenter m_Dc;

		public SurveyDataTests()
			: base("Survey", key: "SurveyDataTests")
		{
			// The job path is set before the data centre is made and the job created, so the new
			// job lands in this test's folder.
			JobInfoPrmIO.JobPath = m_Dir;
			m_Dc = MainDataCenter();
			JobManager.Clear(m_Dc);
			Assert.True(new JobManagerTool(m_Dc).CreateJob("Survey"));
		}

		[Fact]
		public void J7_SurveyCollection_SetsUpTheStationAndRecordsTheTypedObservation()
		{
			CoordinateControl.AddToDB_Coordinate(m_Dc, new SurveyCoordinate(0.0, 0.0, 10.0, "ST1") { Type = PointTypeT.MeasurePoint });
			CoordinateControl.AddToDB_Coordinate(m_Dc, new SurveyCoordinate(100.0, 100.0, 10.0, "BS1") { Type = PointTypeT.MeasurePoint });
			string listedHA = null;

			DialogResult result = Run(() => Menu(0),
				f => Page<SurveyStationForm>(f, p =>
				{
					// ST1 at 0,0 and BS1 at 100,100 give a backsight direction of 45 degrees.
					Find<ComboBox>(p, "comboBox_NameInst").Text = "ST1";
					Find<ComboBoxDistance>(p, "comboBox_HI").Data = 1.5;
					Find<ComboBox>(p, "comboBox_NameBS").Text = "BS1";
					Click(p.ButtonOK);
				}),
				f => Page<SurveyMeasureForm>(f, p =>
				{
					Find<ComboBox>(p, "comboBox_Name").Text = "P1";
					Find<ComboBoxDistance>(p, "comboBox_HT").Data = 1.5;
					p.comboBox_HA.Text = "90.0000";
					p.comboBox_VA.Text = "90.0000";
					p.comboBox_SD.Text = "50";
					// HA 90, VA 90 and SD 50 put P1 50 m due east on the level: N 0, E 50, and
					// height 10 + HI 1.5 - HT 1.5 = 10.
					Click(Find<Button>(p, "button_First"));
				}),
				f => Page<SurveyMeasureForm>(f, p =>
				{
					// The ready check holds this step back until the first shot is stored as a
					// basic measure row.
					listedHA = Find<ListView>(p, "listView").Items.Cast<ListViewItem>().Single(i => i.Text == "HA").SubItems[1].Text;
					Click(Find<Button>(p, "button_Second"));
				}, () => TblBasicMeasurePnt.Count(m_Dc.DBConnection, null) > 0),
				f => On<InputMeasureCoordinateForm>(f, x =>
				{
					Find<ComboBox>(x, "comboBox_Name").Text = "P2";
					// Only N is typed as 10; E stays at 50 from the observation, as checked below.
					Find<ComboBoxDistance>(x, "comboBox_N").Data = 10.0;
					Click(x.ButtonOK);
				}),
				f => Page<SurveyMeasureForm>(f, p => Click(p.ButtonOK)));

			Assert.Equal(DialogResult.OK, result);
			// The reading is the direction angle (the instrument set to the backsight's 45 degrees):
			// the point lies at 90 degrees, the list shows the angle from the backsight.
			Assert.Equal("45.0000", listedHA);
			DbCoordinate p1 = DbCoordinate.GetListFromDB(m_Dc.DBConnection).Single(c => c.PointCtrl.PointName == "P1");
			Assert.Equal(0.0, (double)p1.CoordValue.N, 3);
			Assert.Equal(50.0, (double)p1.CoordValue.E, 3);
			Assert.Equal(10.0, (double)p1.CoordValue.Z, 3);
			TblBasicMeasurePnt measured = Assert.Single(TblBasicMeasurePnt.SearchDB(m_Dc.DBConnection));
			Assert.Equal(m_Dc.CurrentStation.StationID, Convert.ToInt32(measured["StationID"]));
			Assert.Equal(50.0, Convert.ToDouble(TblTSRawData.ReadFromDB(m_Dc.DBConnection, Convert.ToInt32(measured["TSRawID"]))["SD"]), 6);
			// The first shot at the station is its backsight.
			Assert.Single(TblBSRawData.SearchDB(m_Dc.DBConnection));
			// The coordinate form opened from the typed observation records the point as confirmed.
			DbCoordinate p2 = DbCoordinate.GetListFromDB(m_Dc.DBConnection).Single(c => c.PointCtrl.PointName == "P2");
			Assert.Equal(10.0, (double)p2.CoordValue.N, 3);
			Assert.Equal(50.0, (double)p2.CoordValue.E, 3);
		}

		[Fact]
		public void J8_XSecCoord_StoresThePointsWithTheirOffsetsFromTheFirst()
		{
			// Path 1,0: the first child of the cross-section input submenu.
			DialogResult result = Run(() => Menu(1, 0),
				f => On<XSectionInputForm>(f, x =>
				{
					x.textBox_Name.Text = "No.1";
					x.comboBox_Cumulative.Text = "20";
					x.dataGridView.Rows.Add("C", "0", "0", "5");
					x.dataGridView.Rows.Add("L", "0", "-3", "4");
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			TblXSection section = Assert.Single(TblXSection.SearchDB(m_Dc.DBConnection));
			Assert.Equal("No.1", section["XSectionName"]);
			List<TblXSecCoordMeasurePnt> points = TblXSecCoordMeasurePnt.SearchDB(m_Dc.DBConnection);
			// The second point lies 3 from the first (typed at 0,-3 against 0,0), so its CLOffset
			// is the distance 3, positive though the typed value is -3.
			Assert.Equal(new[] { 0.0, 3.0 }, points.Select(p => Math.Round(Convert.ToDouble(p["CLOffset"]), 3)));
			Assert.Equal(4.0, Convert.ToDouble(points[1]["H"]), 6);
		}

		[Fact]
		public void J9_XSecRoad_ComputesTheCoordinatesOnTheRoadAndNamesTheStation()
		{
			AddStraightRoad(m_Dc, 100);

			DialogResult result = Run(() => Menu(1, 1),
				f => On<XSectionInputForm>(f, x =>
				{
					x.comboBox_Cumulative.Text = "50";
					x.dataGridView.Rows.Add("R", "3", "9.6");
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			DbCoordinate r = DbCoordinate.GetListFromDB(m_Dc.DBConnection).Single(c => c.PointCtrl.PointName == "R");
			// The straight road runs north from the origin: chainage 50 gives N 50, and offset 3
			// gives E 3.
			Assert.Equal(50.0, (double)r.CoordValue.N, 3);
			Assert.Equal(3.0, (double)r.CoordValue.E, 3);
			// The name follows the chainage: 50 = 2 x 20 + 10, so NO.2+10.000.
			Assert.Equal("NO.2+10.000", Assert.Single(TblXSection.SearchDB(m_Dc.DBConnection))["XSectionName"]);
			TblXSecCoordMeasurePnt point = Assert.Single(TblXSecCoordMeasurePnt.SearchDB(m_Dc.DBConnection));
			Assert.Equal(9.6, Convert.ToDouble(point["H"]), 6);
		}

		[Fact]
		public void J10_XSection_ShowsTheWidthAndRecordsTheMeasuredOffsets()
		{
			AddStraightRoad(m_Dc, 100);
			string width = null;

			DialogResult result = Run(() => Menu(1, 2),
				f => On<XSectionInputForm>(f, x =>
				{
					x.comboBox_Cumulative.Text = "50";
					x.dataGridView.Rows.Add("A", "50", "-3.5", "9");
					x.dataGridView.Rows.Add("B", "50", "3.25", "9");
					x.button_Calc.PerformClick();
					// Width is read after Calc: 3.25 - (-3.5) = 6.75, possibly with more digits,
					// hence StartsWith.
					width = Convert.ToString(x.dataGridView.Rows[1].Cells["Width"].Value);
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			Assert.StartsWith("6.75", width);
			Assert.Single(TblXMeasurePnts.SearchDB(m_Dc.DBConnection));
			Assert.Equal(new[] { -3.5, 3.25 }, TblXMeasurePnt.SearchDB(m_Dc.DBConnection).Select(p => Math.Round(Convert.ToDouble(p["CLOffset"]), 3)));
		}

		[Fact]
		public void J11_FormCtrlControl_RegistersTheCheckedComposedPoint()
		{
			// points[0..3] are CL and SR at chainage 20, then CL and SR at 40.
			List<DbComposedPnt> points = SetSections();

			DialogResult result = Run(() => Menu(2, 0),
				f => On<FormCtrlTargetForm>(f, x => { x.listView.Items[1].Checked = true; Click(x.ButtonOK); }));

			Assert.Equal(DialogResult.OK, result);
			TblFormCtrlTarget target = Assert.Single(TblFormCtrlTarget.SearchDB(m_Dc.DBConnection));
			// Checking item 1 registers points[1], SR at 20, as a one-point target: both ends are
			// the same composed point.
			Assert.Equal(points[1].ComposedPntID, Convert.ToInt32(target["ComposedPntID1"]));
			Assert.Equal(points[1].ComposedPntID, Convert.ToInt32(target["ComposedPntID2"]));
			Assert.Single(TblFormCtrlTargetPnt.SearchDB(m_Dc.DBConnection));
			Assert.True(Convert.ToBoolean(TblComposedPnt.ReadFromDB(m_Dc.DBConnection, points[1].ComposedPntID)["Controled"]));
		}

		[Fact]
		public void J11_FormCtrl_DesignPointsTickedAreThePointsWithTargets()
		{
			AddStraightRoad(m_Dc, 100);
			// A design section at 60 with two points, CL and R1, added through the design entry of
			// AppMenu[3].
			Run(() => new MainMenu_Job().AppMenu[3].ChildMenu[2].Do(new AppInstanceData(m_Dc, null)),
				f => On<XSectionDesignForm>(f, x =>
				{
					x.textBox_Cumulative.Text = "60";
					x.dataGridView_Point.Rows.Add("CL", "0", "10");
					x.dataGridView_Point.Rows.Add("R1", "5", "10");
					Click(x.button_Add);
					Click(x.ButtonOK);
				}));
			var ticked = new List<bool>();

			// Scene, then wide-area reopened: OK as opened.
			foreach (int entry in new[] { 0, 2 })
			{
				Run(() => Menu(2, entry), f => On<FormCtrlTargetForm>(f, x =>
				{
					// Each of the two entries lists both design points ticked, so four values are
					// gathered in all.
					ticked.AddRange(x.listView.Items.Cast<ListViewItem>().Select(i => i.Checked));
					Click(x.ButtonOK);
				}));
			}

			Assert.Equal(new[] { true, true, true, true }, ticked);
			// Still two targets after a second OK: reopening and confirming adds no duplicates.
			Assert.Equal(2, TblFormCtrlTarget.SearchDB(m_Dc.DBConnection).Count);
			Assert.Equal(2, TblFormCtrlTargetPnt.SearchDB(m_Dc.DBConnection).Count);
		}

		[Fact]
		public void J12_FormCtrlUser_AddsATargetBetweenTwoPointsOfASection()
		{
			List<DbComposedPnt> points = SetSections();
			int listed = 0;

			DialogResult result = Run(() => Menu(2, 1),
				f => On<FormCtrlTargetForm>(f, x =>
				{
					// Indices 0 and 1 are CL and SR of the section at 20, giving a target between
					// points[0] and points[1].
					x.comboBox_Point1.SelectedIndex = 0;
					x.comboBox_Point2.SelectedIndex = 1;
					x.button_Add.PerformClick();
					listed = x.listView.Items.Count;
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(1, listed);
			TblFormCtrlTarget target = Assert.Single(TblFormCtrlTarget.SearchDB(m_Dc.DBConnection));
			Assert.Equal(points[0].ComposedPntID, Convert.ToInt32(target["ComposedPntID1"]));
			Assert.Equal(points[1].ComposedPntID, Convert.ToInt32(target["ComposedPntID2"]));
			// The one target stores a row for each of its two points.
			Assert.Equal(2, TblFormCtrlTargetPnt.SearchDB(m_Dc.DBConnection).Count);
		}

		[Fact]
		public void J13_FormCtrlRegio_RegistersTheCodeOnEverySection()
		{
			List<DbComposedPnt> points = SetSections();

			DialogResult result = Run(() => Menu(2, 2),
				f => On<FormCtrlTargetForm>(f, x =>
				{
					// Each code is listed once, though both sections have it.
					Assert.Equal(new[] { "CL", "SR" }, x.listView.Items.Cast<ListViewItem>().Select(i => i.Text));
					x.listView.Items[1].Checked = true;
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			// Checking SR registers it on both sections: points[1] at 20 and points[3] at 40.
			Assert.Equal(new[] { points[1].ComposedPntID, points[3].ComposedPntID },
				TblFormCtrlTarget.SearchDB(m_Dc.DBConnection).Select(t => Convert.ToInt32(t["ComposedPntID1"])));
		}

		[Fact]
		public void J14_SurveyTsuikai_GivesTheSpreadsWorkedByHandAndStoresTheSets()
		{
			string[] shown = null;

			// Two sets on A (reference) and B. Openings of B: 10", 15" (set 1) and 12", 14" (set 2):
			// double angles 25" and 26", differences -5" and -2", so the spreads are 1" and 3".
			DialogResult result = Run(() => Menu(3),
				f => On<TsuikaiInputForm>(f, x =>
				{
					x.textBox_Station.Text = "T1";
					x.numericUpDown_Sets.Value = 2;
					x.dataGridView.Rows.Add("A", "0.0000", "180.0005", "90.0000", "270.0002");
					x.dataGridView.Rows.Add("B", "45.0010", "225.0020", "135.0012", "315.0016");
					x.button_Calc.PerformClick();
					shown = x.listView_Result.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
					Click(x.ButtonOK);
				}));

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(new[] { "B", "25.0 / 26.0", "-5.0 / -2.0", "1.0", "3.0", "OK" }, shown);
			Assert.Single(TblTkStation.SearchDB(m_Dc.DBConnection));
			Assert.Equal(2, TblTkDirectionPoint.SearchDB(m_Dc.DBConnection).Count);
			// 8 readings: 2 directions x 2 sets x 2 faces.
			Assert.Equal(8, TblTkMeasureData.SearchDB(m_Dc.DBConnection).Count);
		}

		[Fact]
		public void J14_SurveyTsuikai_ReadingsStraddlingZeroGiveSmallOpenings()
		{
			string[] shown = null;

			// B is 5" right of A on face left and 5" left of it on face right (359°59'55"). From
			// 359°59' the openings are 65" and 55": double angle 120", difference 10".
			Run(() => Menu(3),
				f => On<TsuikaiInputForm>(f, x =>
				{
					x.numericUpDown_Sets.Value = 1;
					x.dataGridView.Rows.Add("A", "0.0000", "180.0010");
					x.dataGridView.Rows.Add("B", "0.0005", "180.0005");
					x.button_Calc.PerformClick();
					shown = x.listView_Result.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
					x.Close();
				}));

			// With one set there is no spread between sets, so those two cells are empty.
			Assert.Equal(new[] { "B", "120.0", "10.0", "", "", "OK" }, shown);
		}

		[Fact]
		public void NoRoad_XSecRoadWarnsOnceAndOpensNothing()
		{
			MesBox.IsTest = false;
			int boxes = 0;

			DialogResult result = Run(() => Menu(1, 1),
				f => { Assert.IsNotType<XSectionInputForm>(f); boxes++; f.Close(); return true; });

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Equal(1, boxes);
		}

		// Runs the entry of the survey data menu as MainWindow does: MainMenu_Job.AppMenu[4], then
		// the child (and grandchild) menu of the path.
		private DialogResult Menu(params int[] path)
		{
			// Each index in path picks a child of the item reached so far; Menu(3) is
			// AppMenu[4].ChildMenu[3].
			AppMenuItem item = new MainMenu_Job().AppMenu[4];
			foreach (int index in path)
			{
				item = item.ChildMenu[index];
			}
			return item.Do(new AppInstanceData(m_Dc, null));
		}

		// Two sections of the road (chainage 20 and 40), with the composed points CL and SR each.
		private List<DbComposedPnt> SetSections()
		{
			// A road with only an ID and a name is enough for the sections to belong to it here.
			m_Dc.Horizontal = new DbHorizontal { HorizontalID = 1, Name = "R1" };
			var list = new List<DbComposedPnt>();
			// Both sections share one XSectionsID from the form's own lookup.
			int xSectionsID = XSectionInputForm.GetXSectionsID(m_Dc);
			foreach (double chainage in new[] { 20.0, 40.0 })
			{
				var section = new DbXSection { XSectionsID = xSectionsID, CumulativeDist = chainage };
				section.AddToDB(m_Dc.DBConnection);
				var form = new DbBuildForm { XSectionID = section.XSectionID };
				form.AddToDB(m_Dc.DBConnection);
				foreach (string code in new[] { "CL", "SR" })
				{
					// CL lies on the centre line; SR sits 4 m off it.
					var point = new DbComposedPnt { BuildFormID = form.BuildFormID, CPCode = code, CLOffset = code == "CL" ? 0.0 : 4.0 };
					point.AddToDB(m_Dc.DBConnection);
					list.Add(point);
				}
			}
			return list;
		}

		private static bool On<T>(Form form, Action<T> action) where T : Form
		{
			// A form of another type leaves the step in the queue, and Run retries it on the next
			// tick.
			if (!(form is T))
			{
				return false;
			}
			action((T)form);
			return true;
		}

		// The step runs on the page of type T shown in the page manager (once ready, if given).
		private static bool Page<T>(Form form, Action<T> action, Func<bool> ready = null) where T : Form
		{
			// The page manager hosts its pages as child forms; the step takes the first visible
			// one of type T.
			T page = form.Controls.OfType<T>().FirstOrDefault(p => p.Visible);
			if (page == null || (ready != null && !ready()))
			{
				return false;
			}
			action(page);
			return true;
		}

		/// <summary>
		/// Runs the job while a timer of the test thread takes the steps in turn on the last
		/// top-level form shown (waiting while the timed record message is up): a step is done when it returns true.
		/// After 20 s the open forms are closed and the test fails.
		/// </summary>
		private static DialogResult Run(Func<DialogResult> job, params Func<Form, bool>[] steps)
		{
			// Steps are taken in order; a step leaves the queue only once it returns true.
			Queue<Func<Form, bool>> left = new Queue<Func<Form, bool>>(steps);
			Exception error = null;
			DateTime limit = DateTime.Now.AddSeconds(20);
			DialogResult result;
			// This is a WinForms timer, so its ticks run on this thread while the job's forms pump
			// messages, and job() returns only when they close.
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.TopLevel && f.Visible);
					// No form yet, or the timed message box is up: wait for the next tick.
					if (last == null || last is MesBoxTimerForm)
					{
						return;
					}
					if (error == null && DateTime.Now > limit)
					{
						// Past the limit the error is set once, and the open form is closed on
						// this tick and on each later one until job() returns.
						error = new TimeoutException("Open at the time limit: " + last.GetType().Name + ", steps left: " + left.Count);
					}
					try
					{
						// Once an error is set, no further steps run; only closing continues.
						if (error == null && left.Count > 0 && left.Peek()(last))
						{
							left.Dequeue();
						}
					}
					catch (Exception ex)
					{
						error = ex;
					}
					if (error != null)
					{
						// Closing the last form lets the job unwind, so job() can return and the
						// error is thrown below.
						last.Close();
					}
				};
				timer.Start();
				result = job();
			}
			if (error != null)
			{
				throw new Exception("Form step failed", error);
			}
			// A job that ended before every step was used fails here, even with no error.
			Assert.True(left.Count == 0, "Form steps not reached: " + left.Count);
			return result;
		}
	}
}
