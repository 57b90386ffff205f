/*
 * Drives the job-tab entries of MainMenu_Job against a DataCenter wired as the main window wires
 * it. A road CAD component's RoadDataSetuped event redraws the map and records the job name as the
 * title. Each test creates a job with JobManagerTool, runs an entry through Do, and answers the
 * forms it opens with a FormDriver. It then checks the files, the data center and the recorded
 * title.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.AppCmn.RoadManager;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The survey job tab I (J1 job manager, J2 road, J3 coordinate list, J17 job log) on a data
	/// center built as MainWindow builds it. Each job runs from its MainMenu_Job entry as the ribbon
	/// runs it; the forms it opens are shown for real (Xvfb) and driven by a timer.
	/// </summary>
	[Collection("WinForms")]
	public class JobTabTests : TestBase
	{
		private readonly RoadCadComponent m_RoadCad;
		private readonly DataCenter m_Dc;
		/// <summary>
		/// The handlers are kept in fields so that Dispose can remove the same delegate instances
		/// it added.
		/// </summary>
		private readonly EventHandler m_SetTitle, m_DrawMap;
		private readonly MapAllForm m_Map = new MapAllForm();
		/// <summary>
		/// Set only by m_SetTitle, so it shows whether RoadDataSetuped fired and which job name was
		/// current then.
		/// </summary>
		private string m_Title;

		public JobTabTests()
			: base("Job")
		{
			// Job files go to this test's folder, which the check for New.moj relies on.
			SetJobFolder(m_Dir);

			// MainWindow: the components, the road-data event that draws the map and sets the title,
			// the job cleared.
			m_RoadCad = new RoadCadComponent(m_Components);
			DevelopmentCadComponent development = new DevelopmentCadComponent(m_Components);
			m_Dc = MainDataCenter();
			m_Components.Add(m_Map);
			m_DrawMap = (s, e) => m_Map.DrawData(m_RoadCad, development);
			m_SetTitle = (s, e) => m_Title = JobInfoPrmIO.JobName;
			m_RoadCad.RoadDataSetuped += m_DrawMap;
			m_RoadCad.RoadDataSetuped += m_SetTitle;
			// The coordinate list draws on the road CAD control, as in the main window.
			m_Dc.CoordinateControlList.CadControl = m_RoadCad.RoadCadControl;
			JobManager.Clear(m_Dc);
			JobInfoPrmIO.WriteCurrentJobKey();
			m_Map.Initialize(m_Dc);
		}

		public override void Dispose()
		{
			// Removing a handler needs the same delegate instance, so a fresh lambda here would
			// leave the handler attached.
			m_RoadCad.RoadDataSetuped -= m_DrawMap;
			m_RoadCad.RoadDataSetuped -= m_SetTitle;
			base.Dispose();
		}

		[Fact]
		public void J1_JobManager_CreatesAJobAndSelectsAnExistingOne()
		{
			// Gives an existing job Old, so that the list later holds two entries.
			Assert.True(new JobManagerTool(m_Dc).CreateJob("Old"));

			// Entry 0 opens the job manager. Typing New and clicking the new-job button creates
			// New.moj and fires RoadDataSetuped, which sets the title.
			DialogResult created = Run(() => Do(0), new FormDriver()
				.On<JobManagerForm>(f => { f.textBox_NewJob.Text = "New"; Click(f.button_New); }));
			Assert.Equal(DialogResult.OK, created);
			Assert.True(File.Exists(Path.Combine(m_Dir, "New.moj")));
			Assert.Equal("New", m_Title);
			Assert.Equal(JobType.Norma, m_Dc.JobInfo.JobType);

			DialogResult opened = Run(() => Do(0), new FormDriver()
				.On<JobManagerForm>(f =>
				{
					// The list holds Old and New, with the just-created New already selected.
					Assert.Equal(2, f.listView_Job.Items.Count);
					Assert.Equal("New", f.listView_Job.SelectedItems[0].Text);
					foreach (ListViewItem item in f.listView_Job.Items)
					{
						// Only Old stays selected, so OK opens Old.
						item.Selected = item.Text == "Old";
					}
					Click(f.ButtonOK);
				}));
			Assert.Equal(DialogResult.OK, opened);
			Assert.Equal("Old", JobInfoPrmIO.JobName);
			Assert.Equal("Old", m_Title);
			Assert.True(new JobManagerTool(m_Dc).IsSelected_JobInfo());
			// Opening a job also makes its log file exist.
			Assert.True(File.Exists(JobInfoPrmIO.LogFileFullPath));
		}

		[Fact]
		public void J2_RoadManager_LoadsTheRoadChosen_AndTheMapDrawsIt()
		{
			new JobManagerTool(m_Dc).CreateJob("Road");
			JobManagerTool tool = new JobManagerTool(m_Dc);
			// A new job has no road selected yet.
			Assert.False(tool.CheckSelected_JobRoad());
			// R1 a straight of 100 m, R2 a road with no elements.
			AddStraightRoad(m_Dc, 100.0);
			// For each name, a horizontal row is added first so that its ID, set by AddToDB, can
			// be stored in the alignment's HorizontalID.
			foreach (string name in new[] { "R1", "R2" })
			{
				TblHorizontal horizontal = new TblHorizontal();
				horizontal["Name"] = name;
				Assert.True(ColumnTable<TblHorizontal>.AddToDB(m_Dc.DBConnection, new List<TblHorizontal> { horizontal }));
				TblAlignment alignment = new TblAlignment();
				alignment["HorizontalID"] = horizontal.ID;
				alignment["Name"] = name;
				Assert.True(ColumnTable<TblAlignment>.AddToDB(m_Dc.DBConnection, new List<TblAlignment> { alignment }));
			}
			// Cleared so that the next assert proves selecting a road sets the title again.
			m_Title = null;

			Assert.True(tool.CheckSelected_JobInfoEx());
			SelectRoad(0);
			Assert.Equal("R1", m_Dc.Horizontal.Name);
			Assert.Equal("Road", m_Title);
			Assert.True(tool.CheckSelected_JobRoad());
			// The map's plan: R1's centre line and its element points BP and EP.
			Assert.Equal(new[] { "CadLineEntity", "CadPointEntity", "CadPointEntity" }, RoadEntities());

			SelectRoad(1);
			Assert.Equal("R2", m_Dc.Horizontal.Name);
			Assert.Empty(RoadEntities());
			// Creating another job leaves no road name chosen.
			Assert.True(tool.CreateJob("Next"));
			Assert.Equal(string.Empty, RoadInfoPrmIO.GetRoadName());
		}

		[Fact]
		public void J3_CoordinateList_AddsACoordinateAndListsIt_AndShowsItsNoteToEdit()
		{
			new JobManagerTool(m_Dc).CreateJob("Coord");
			int listed = -1;
			string note = null;

			// The steps answer forms in the order they appear. The list's first button opens
			// manual entry, where OK stores P1. Back on the list, the second button opens the edit
			// form, whose note is read before it closes. Finally the list closes with OK.
			Run(() => Do(2), new FormDriver()
				.On<ListViewCoordinate>(f => Click(Find<Button>(f, "button_First")))
				.On<InputManualCoordinateForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_Name").Text = "P1";
					Find<ComboBoxDistance>(f, "comboBox_N").Data = 100.0;
					Find<ComboBoxDistance>(f, "comboBox_E").Data = 200.0;
					Find<ComboBoxDistance>(f, "comboBox_Z").Data = 10.0;
					Find<ComboBox>(f, "comboBox_Note").Text = "N1";
					Click(f.ButtonOK);
				})
				.On<ListViewCoordinate>(f => { listed = Find<BaseVirtualListView>(f, "virtualListView").ItemsCount; Click(Find<Button>(f, "button_Second")); },
					f => Find<BaseVirtualListView>(f, "virtualListView").ItemsCount > 0)
				.On<InputEditCoordinateForm>(f => { note = Find<ComboBox>(f, "comboBox_Note").Text; f.Close(); })
				.On<ListViewCoordinate>(f => Click(f.ButtonOK)));

			Assert.Equal(1, listed);
			DbCoordinate stored = Assert.Single(DbCoordinate.GetListFromDB(m_Dc.DBConnection));
			Assert.Equal("P1", stored.PointCtrl.PointName);
			// E is compared to three decimal places.
			Assert.Equal(200.0, (double)stored.CoordValue.E, 3);
			Assert.Equal("N1", stored.Remark);
			Assert.Equal("N1", note);
			// The new point also reaches the data center's in-memory ListUDF.
			Assert.Contains(m_Dc.CoordinateControlList.ListUDF, c => c.PointCtrl.PointName == "P1");
		}

		[Fact]
		public void J17_Log_ShowsWhatWasWrittenAndLogsOnAfterwards()
		{
			new JobManagerTool(m_Dc).CreateJob("Log");
			// One entry is written before the viewer opens and another after it closes. Together
			// they check that the viewer shows the file and that logging still appends afterwards.
			LogRecord record = new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation);
			record.LogStart(1);
			record.LogOutValue(2, "written");
			record.LogEnd();
			string shown = null;

			Run(() => Do(6), new FormDriver()
				.On<LogView>(f => { shown = f.textBox_Log.Text; Click(f.ButtonOK); }));
			new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation).LogOutValue(3, "after");

			Assert.Contains("written", shown);
			Assert.Contains("after", File.ReadAllText(JobInfoPrmIO.LogFileFullPath));
		}

		[Fact]
		public void NoJob_EachEntryShowsOneWarningAndOpensNothing()
		{
			// With IsTest off, MesBox shows real message boxes, which the driver counts.
			MesBox.IsTest = false;
			// With no job, each of entries 1, 2 and 6 must show exactly one form and return
			// Cancel.
			foreach (int entry in new[] { 1, 2, 6 })
			{
				int boxes = 0;
				Assert.Equal(DialogResult.Cancel, Run(() => Do(entry), new FormDriver().On<Form>(f => { boxes++; f.Close(); })));
				Assert.Equal(1, boxes);
			}
			Assert.Equal(string.Empty, JobInfoPrmIO.JobName);
		}

		// The road of the list's row chosen in the road manager.
		private void SelectRoad(int row)
		{
			Run(() => Do(1), new FormDriver()
				.On<RoadSelectForm>(f =>
				{
					foreach (ListViewItem item in f.listView_Road.Items)
					{
						// Only the row at the given index stays selected before OK.
						item.Selected = item.Index == row;
					}
					Click(f.ButtonOK);
				}));
		}

		// The types of the entities on the road layer of the map's plan.
		private List<string> RoadEntities()
		{
			// The plan control is a non-public field of MapAllForm, so it is read by reflection.
			CadControl plan = (CadControl)typeof(MapAllForm).GetField("roadCadControl_Coord", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Map);
			// Keeps only the entities on layer CenterLine, as their type names.
			return Entities(plan).FindAll(e => e.Layer == "CenterLine").ConvertAll(e => e.GetType().Name);
		}

		// Runs a job entry as the ribbon does.
		private DialogResult Do(int entry)
		{
			// Each call builds a fresh MainMenu_Job and runs the entry with the shared data center
			// and a new StationSetup.
			return new MainMenu_Job().AppMenu[entry].Do(new AppInstanceData(m_Dc, new StationSetup()));
		}
	}
}
