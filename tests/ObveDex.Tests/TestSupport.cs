using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The harness the test classes share: a temporary folder, what they change of the program's
	/// global state (MesBox.IsTest, the registry root, the job folder) put back afterwards, a data
	/// center set up as MainWindow sets it up, the forms driven from a timer, and a job's road.
	/// </summary>
	public abstract class TestBase : IDisposable
	{
		protected readonly string m_Dir;
		protected readonly Container m_Components = new Container();
		private readonly bool m_IsTest = MesBox.IsTest;
		private readonly string m_Root = RegistryMgr.RegistryRoot;
		private readonly string m_Key;
		private readonly bool m_SetsMesBox;
		private bool m_SetsJobFolder;
		private string m_OldPath, m_OldJob;
		private DataCenter m_MainDc;

		/// <summary>
		/// A folder named after <paramref name="name"/> (none if null); warnings and errors not shown
		/// if <paramref name="quiet"/>; the registry under Software\ObveDex\<paramref name="key"/> (if
		/// given), deleted afterwards.
		/// </summary>
		protected TestBase(string name, bool quiet = true, string key = null)
		{
			if (name != null)
			{
				m_Dir = Path.Combine(Path.GetTempPath(), "ObveDex" + name + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(m_Dir);
			}
			m_SetsMesBox = quiet;
			if (quiet)
			{
				MesBox.IsTest = true;
			}
			if (key != null)
			{
				m_Key = @"Software\ObveDex\" + key;
				RegistryMgr.RegistryRoot = m_Key + @"\";
			}
		}

		public virtual void Dispose()
		{
			if (m_MainDc != null)
			{
				JobManager.Clear(m_MainDc);
			}
			m_Components.Dispose();
			if (m_SetsJobFolder)
			{
				JobInfoPrmIO.JobPath = m_OldPath;
				JobInfoPrmIO.JobFullPath = m_OldJob;
			}
			if (m_Key != null)
			{
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(m_Key, false);
				RegistryMgr.RegistryRoot = m_Root;
			}
			if (m_SetsMesBox)
			{
				MesBox.IsTest = m_IsTest;
			}
			if (m_Dir != null)
			{
				Directory.Delete(m_Dir, true);
			}
		}

		/// <summary>The job folder set (the folder and the job open put back afterwards).</summary>
		protected void SetJobFolder(string folder)
		{
			m_SetsJobFolder = true;
			m_OldPath = JobInfoPrmIO.JobPath;
			m_OldJob = JobInfoPrmIO.JobFullPath;
			JobInfoPrmIO.JobPath = folder;
		}

		/// <summary>The data center as MainWindow makes it (its job cleared afterwards).</summary>
		protected DataCenter MainDataCenter()
		{
			m_MainDc = new DataCenterComponent(m_Components).DataCenter;
			return m_MainDc;
		}

		/// <summary>A new job database (SQLite unless told) in the test folder.</summary>
		protected DBConnection CreateDB(string name, DBConnection.DataBaseType type = DBConnection.DataBaseType.SQLight)
		{
			return DBConverter.CreateDB(Path.Combine(m_Dir, name), type);
		}

		#region the forms

		// Clicks the button from the message loop, as the user does (a click may open a dialog).
		protected static void Click(Button button)
		{
			button.BeginInvoke((Action)button.PerformClick);
		}

		protected static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		// Runs the job with the driver going and fails on the driver's error or time-out.
		protected static DialogResult Run(Func<DialogResult> job, FormDriver driver)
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

		// The entities a CAD view holds.
		protected static List<CadEntity> Entities(CadControl cad)
		{
			return (List<CadEntity>)typeof(CadControl).GetField("m_Entities", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cad);
		}

		#endregion

		#region the road

		// A coordinate of a road's element point.
		protected static int AddPoint(DBConnection db, string name, double n, double e)
		{
			var point = new DbCoordinate { CoordValue = new Coordinate(n, e), PointType = PointTypeT.ElementPoint };
			point.PointCtrl.PointName = name;
			point.AddToDB(db);
			return point.CoordID;
		}

		private protected static TblElementPnt ElementPnt(int coordID, double cumulativeDist)
		{
			var row = new TblElementPnt();
			row["HorizontalID"] = 1;
			row["CoordID"] = coordID;
			row["CumulativeDist"] = cumulativeDist;
			row["PointType"] = PointTypeT.ElementPoint;
			return row;
		}

		private protected static TblGmElement Element(LineElementType type, int start, int end, double cumulativeDist, double length, double radius)
		{
			var row = new TblGmElement();
			row["HorizontalID"] = 1;
			row["LineType"] = (int)type;
			row["StartPntID"] = start;
			row["EndPntID"] = end;
			row["CumulativeDist"] = cumulativeDist;
			row["Length"] = length;
			row["Direction"] = (int)DirectionType.CW;
			row["R1"] = radius;
			return row;
		}

		private protected static void AddRows<T>(DBConnection db, params T[] rows) where T : ColumnTable<T>, new()
		{
			Assert.True(ColumnTable<T>.AddToDB(db, new List<T>(rows)));
		}

		/// <summary>The road R1 of the job: a straight of the length given northwards from BP (0, 0) to EP.</summary>
		protected static void AddStraightRoad(DataCenter dc, double length)
		{
			int bp = AddPoint(dc.DBConnection, "BP", 0, 0), ep = AddPoint(dc.DBConnection, "EP", length, 0);
			AddRows(dc.DBConnection, ElementPnt(bp, 0), ElementPnt(ep, length));
			AddRows(dc.DBConnection, Element(LineElementType.StraightLine, bp, ep, 0, length, 0));
			dc.Horizontal = new DbHorizontal { HorizontalID = 1, Name = "R1", CumulativeDist = 0.0, Length = length };
			dc.CoordinateControlList.InitialCoordinate(dc, false);
		}

		/// <summary>
		/// The road R1 of the job: a straight of 100 m northwards, then a right-hand arc of radius
		/// 100 m over a quarter turn.
		/// </summary>
		protected static void AddCurvedRoad(DataCenter dc)
		{
			int a = AddPoint(dc.DBConnection, "BP", 0, 0), b = AddPoint(dc.DBConnection, "KA1", 100, 0), c = AddPoint(dc.DBConnection, "KE1", 200, 100);
			double arc = Math.PI / 2 * 100;
			AddRows(dc.DBConnection, ElementPnt(a, 0), ElementPnt(b, 100), ElementPnt(c, 100 + arc));
			AddRows(dc.DBConnection, Element(LineElementType.StraightLine, a, b, 0, 100, 0), Element(LineElementType.CurveLine, b, c, 100, arc, 100));
			dc.Horizontal = new DbHorizontal { HorizontalID = 1, Name = "R1", CumulativeDist = 0.0, Length = 100 + arc };
			dc.CoordinateControlList.InitialCoordinate(dc, false);
		}

		/// <summary>
		/// A SIMA road file: a 90 degree right turn at IP1 with a radius of 50 m (X is north, Y is
		/// east), length 100 + 25 pi.
		/// </summary>
		protected static void WriteSimaRoad(string path)
		{
			File.WriteAllLines(path, new[] { "G00,03,JOB,", "A00,", "A01,1,BP,0.0,0.0,,", "A01,2,IP1,100.0,0.0,,", "A01,3,EP,100.0,100.0,,", "A99,",
				"D00,1,R1,0.0,", "D01,1,BP,0,,,", "D01,2,IP1,50,,,", "D01,3,EP,0,,,", "D99," });
		}

		/// <summary>
		/// A SIMA road file imported, its centre line computed as ImportForm then does: the road's
		/// horizontal alignment as stored.
		/// </summary>
		protected static DbHorizontal ImportSimaRoad(DataCenter dc, string path)
		{
			Assert.Empty(Import(dc, path, ImportFormat.SIMA_Road));
			List<DbAlignment> alignments = DbAlignment.GetAlignmentListFromDB(dc.DBConnection);
			DbHorizontal horizontal = DbHorizontal.SearchDB(dc.DBConnection, alignments[alignments.Count - 1].AlignmentID);
			Assert.Equal(HorizontalMethod.Function, horizontal.Method);
			CenterLine centerLine = new CenterLine(dc, horizontal, new BaseListView());
			centerLine.InitialListViewData();
			centerLine.CenterLineData.Method = HorizontalMethod.Function;
			CenterLineData.CalcCenterLine(centerLine.CenterLineData, false);
			return DbHorizontal.SearchDB(dc.DBConnection, horizontal.HorizontalID);
		}

		/// <summary>As ImportProgressForm runs the import, collecting the rejected lines.</summary>
		protected static List<ErrorInfo> Import(DataCenter dc, string path, ImportFormat format)
		{
			var errors = new List<ErrorInfo>();
			var param = new DataExchangeParam { FilePath = path, Connection = dc.DBConnection };
			var dx = new DataExchange();
			dx.DataExchangeFinalizeEvent += new DataExchangeFinalizeHandler(list => errors.AddRange(list));
			dx.Import(param, StreamType.File, format, new ProgressReportDelegate((done, next) => { }), new ProgressTimerEnableDelegate(enable => { }));
			return errors;
		}

		#endregion
	}

	/// <summary>
	/// Drives the modal forms of a job from a timer of the test thread: each step runs once the
	/// last visible form opened is of its type. A form no step expects, or 20 s gone, is an error: the
	/// open forms are then closed.
	/// </summary>
	public sealed class FormDriver : IDisposable
	{
		private readonly Queue<KeyValuePair<Type, Action<Form>>> m_Steps = new Queue<KeyValuePair<Type, Action<Form>>>();
		private readonly Queue<Func<Form, bool>> m_Ready = new Queue<Func<Form, bool>>();
		private readonly HashSet<Form> m_Seen = new HashSet<Form>();
		private readonly List<Type> m_Let = new List<Type>();
		private readonly Timer m_Timer = new Timer { Interval = 200 };
		private DateTime m_Limit;

		public Exception Error { get; private set; }

		public int Left
		{
			get { return m_Steps.Count; }
		}

		// The step runs on a form of type T once ready (if given) holds for it; a step on any Form
		// runs on a form no step has run on yet.
		public FormDriver On<T>(Action<T> action, Func<T, bool> ready = null) where T : Form
		{
			m_Steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
			m_Ready.Enqueue(f => ready == null || ready((T)f));
			return this;
		}

		// Forms of this type run by themselves (no step, no error).
		public FormDriver Let<T>() where T : Form
		{
			m_Let.Add(typeof(T));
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
			if (last == null || m_Let.Contains(last.GetType()))
			{
				return;
			}
			if (Error == null && DateTime.Now > m_Limit)
			{
				Error = new TimeoutException("Open at the time limit: " + last.GetType().Name);
			}
			if (Error == null && m_Steps.Count > 0 && m_Steps.Peek().Key.IsInstanceOfType(last) && (m_Steps.Peek().Key != typeof(Form) || !m_Seen.Contains(last)))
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
