using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.AppCmn.RoadManager;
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
	public class JobTabTests : IDisposable
	{
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ObveDexJob" + Guid.NewGuid().ToString("N"));
		private readonly Container m_Components = new Container();
		private readonly RoadCadComponent m_RoadCad;
		private readonly DataCenter m_Dc;
		private readonly EventHandler m_SetTitle;
		private readonly bool m_IsTest = MesBox.IsTest;
		private readonly string m_OldPath = JobInfoPrmIO.JobPath, m_OldJob = JobInfoPrmIO.JobFullPath;
		private string m_Title;

		public JobTabTests()
		{
			Directory.CreateDirectory(m_Dir);
			MesBox.IsTest = true;
			JobInfoPrmIO.JobPath = m_Dir;

			// MainWindow: the components, the road-data event that sets the title, the job cleared.
			m_RoadCad = new RoadCadComponent(m_Components);
			m_Dc = new DataCenterComponent(m_Components).DataCenter;
			m_SetTitle = (s, e) => m_Title = JobInfoPrmIO.JobName;
			m_RoadCad.RoadDataSetuped += m_SetTitle;
			m_Dc.CoordinateControlList.CadControl = m_RoadCad.RoadCadControl;
			JobManager.Clear(m_Dc);
			JobInfoPrmIO.WriteCurrentJobKey();
		}

		public void Dispose()
		{
			m_RoadCad.RoadDataSetuped -= m_SetTitle;
			JobManager.Clear(m_Dc);
			m_Components.Dispose();
			JobInfoPrmIO.JobPath = m_OldPath;
			JobInfoPrmIO.JobFullPath = m_OldJob;
			MesBox.IsTest = m_IsTest;
			Directory.Delete(m_Dir, true);
		}

		[Fact]
		public void J1_JobManager_CreatesAJobAndSelectsAnExistingOne()
		{
			Assert.True(new JobManagerTool(m_Dc).CreateJob("Old"));

			DialogResult created = Run(() => Do(0), new Driver()
				.On<JobManagerForm>(f => { f.textBox_NewJob.Text = "New"; Click(f.button_New); }));
			Assert.Equal(DialogResult.OK, created);
			Assert.True(File.Exists(Path.Combine(m_Dir, "New.moj")));
			Assert.Equal("New", m_Title);
			Assert.Equal(JobType.JobTypeNone, m_Dc.JobInfo.JobType);

			DialogResult opened = Run(() => Do(0), new Driver()
				.On<JobManagerForm>(f =>
				{
					Assert.Equal(2, f.listView_Job.Items.Count);
					Assert.Equal("New", f.listView_Job.SelectedItems[0].Text);
					foreach (ListViewItem item in f.listView_Job.Items)
					{
						item.Selected = item.Text == "Old";
					}
					Click(f.ButtonOK);
				}));
			Assert.Equal(DialogResult.OK, opened);
			Assert.Equal("Old", JobInfoPrmIO.JobName);
			Assert.Equal("Old", m_Title);
			Assert.True(new JobManagerTool(m_Dc).IsSelected_JobInfo());
			Assert.True(File.Exists(JobInfoPrmIO.LogFileFullPath));
		}

		[Fact]
		public void J2_RoadManager_LoadsTheRoadChosen()
		{
			new JobManagerTool(m_Dc).CreateJob("Road");
			TblHorizontal horizontal = new TblHorizontal();
			horizontal["Name"] = "R1";
			Assert.True(ColumnTable<TblHorizontal>.AddToDB(m_Dc.DBConnection, new List<TblHorizontal> { horizontal }));
			TblAlignment alignment = new TblAlignment();
			alignment["HorizontalID"] = 1;
			alignment["Name"] = "R1";
			Assert.True(ColumnTable<TblAlignment>.AddToDB(m_Dc.DBConnection, new List<TblAlignment> { alignment }));
			m_Title = null;

			JobManagerTool tool = new JobManagerTool(m_Dc);
			Assert.False(tool.CheckSelected_JobRoad());
			Assert.True(tool.CheckSelected_JobInfoEx());
			Run(() => Do(1), new Driver()
				.On<RoadSelectForm>(f => { f.listView_Road.Items[0].Selected = true; Click(f.ButtonOK); }));

			Assert.Equal("R1", m_Dc.Horizontal.Name);
			Assert.Equal("Road", m_Title);
			Assert.True(tool.CheckSelected_JobRoad());
		}

		[Fact]
		public void J3_CoordinateList_AddsACoordinateAndListsIt()
		{
			new JobManagerTool(m_Dc).CreateJob("Coord");
			int listed = -1;

			Run(() => Do(2), new Driver()
				.On<ListViewCoordinate>(f => Click(Find<Button>(f, "button_First")))
				.On<InputManualCoordinateForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_Name").Text = "P1";
					Find<ComboBoxDistance>(f, "comboBox_N").Data = 100.0;
					Find<ComboBoxDistance>(f, "comboBox_E").Data = 200.0;
					Find<ComboBoxDistance>(f, "comboBox_Z").Data = 10.0;
					Click(f.ButtonOK);
				})
				.On<ListViewCoordinate>(f => { listed = Find<BaseVirtualListView>(f, "virtualListView").ItemsCount; Click(f.ButtonOK); },
					f => Find<BaseVirtualListView>(f, "virtualListView").ItemsCount > 0));

			Assert.Equal(1, listed);
			DbCoordinate stored = Assert.Single(DbCoordinate.GetListFromDB(m_Dc.DBConnection));
			Assert.Equal("P1", stored.PointCtrl.PointName);
			Assert.Equal(200.0, (double)stored.CoordValue.E, 3);
			Assert.Contains(m_Dc.CoordinateControlList.ListUDF, c => c.PointCtrl.PointName == "P1");
		}

		[Fact]
		public void J17_Log_ShowsWhatWasWrittenAndLogsOnAfterwards()
		{
			new JobManagerTool(m_Dc).CreateJob("Log");
			LogRecord record = new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation);
			record.LogStart(1);
			record.LogOutValue(2, "written");
			record.LogEnd();
			string shown = null;

			Run(() => Do(6), new Driver()
				.On<LogView>(f => { shown = f.textBox_Log.Text; Click(f.ButtonOK); }));
			new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation).LogOutValue(3, "after");

			Assert.Contains("written", shown);
			Assert.Contains("after", File.ReadAllText(JobInfoPrmIO.LogFileFullPath));
		}

		[Fact]
		public void NoJob_EachEntryShowsOneWarningAndOpensNothing()
		{
			MesBox.IsTest = false;
			foreach (int entry in new[] { 1, 2, 6 })
			{
				int boxes = 0;
				Assert.Equal(DialogResult.Cancel, Run(() => Do(entry), new Driver().On<Form>(f => { boxes++; f.Close(); })));
				Assert.Equal(1, boxes);
			}
			Assert.Equal(string.Empty, JobInfoPrmIO.JobName);
		}

		// Runs a job entry as the ribbon does.
		private DialogResult Do(int entry)
		{
			return new MainMenu_Job().AppMenu[entry].Do(new AppInstanceData(m_Dc, new StationSetup()));
		}

		// Runs the job with the driver going and fails on the driver's error or time-out.
		private static DialogResult Run(Func<DialogResult> job, Driver driver)
		{
			DialogResult result;
			using (driver)
			{
				driver.Start();
				result = job();
			}
			if (driver.Error != null)
			{
				throw new Exception("Form step failed", driver.Error);
			}
			Assert.True(driver.Left == 0, "Form steps not reached: " + driver.Left);
			return result;
		}

		private static void Click(Button button)
		{
			button.BeginInvoke((Action)button.PerformClick);
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Drives the modal forms of a job from a timer of the test thread: each step runs once the
		/// last visible form opened is of its type. A form no step expects, or 20 s gone, is an error: the
		/// open forms are then closed.
		/// </summary>
		private sealed class Driver : IDisposable
		{
			private readonly Queue<KeyValuePair<Type, Action<Form>>> m_Steps = new Queue<KeyValuePair<Type, Action<Form>>>();
			private readonly Queue<Func<Form, bool>> m_Ready = new Queue<Func<Form, bool>>();
			private readonly HashSet<Form> m_Seen = new HashSet<Form>();
			private readonly Timer m_Timer = new Timer { Interval = 200 };
			private DateTime m_Limit;

			public Exception Error { get; private set; }

			public int Left
			{
				get { return m_Steps.Count; }
			}

			// The step runs on a form of type T once ready (if given) holds for it.
			public Driver On<T>(Action<T> action, Func<T, bool> ready = null) where T : Form
			{
				m_Steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
				m_Ready.Enqueue(f => ready == null || ready((T)f));
				return this;
			}

			public void Start()
			{
				m_Limit = DateTime.Now.AddSeconds(20);
				m_Timer.Tick += Tick;
				m_Timer.Start();
			}

			public void Dispose()
			{
				m_Timer.Dispose();
			}

			private void Tick(object sender, EventArgs e)
			{
				Form last = null;
				foreach (Form form in Application.OpenForms)
				{
					if (form.Visible)
					{
						last = form;
					}
				}
				if (last == null)
				{
					return;
				}
				if (Error == null && DateTime.Now > m_Limit)
				{
					Error = new TimeoutException("Open at the time limit: " + last.GetType().Name);
				}
				if (Error == null && m_Steps.Count > 0 && m_Steps.Peek().Key.IsInstanceOfType(last))
				{
					m_Seen.Add(last);
					try
					{
						if (m_Ready.Peek()(last))
						{
							m_Ready.Dequeue();
							m_Steps.Dequeue().Value(last);
						}
					}
					catch (Exception ex)
					{
						Error = ex;
					}
					return;
				}
				if (Error == null && !m_Seen.Contains(last) && !(last is MesBoxTimerForm))
				{
					Error = new InvalidOperationException("Form no step expects: " + last.GetType().Name + " " + last.Text);
				}
				if (Error != null)
				{
					last.Close();
				}
			}
		}
	}
}
