using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.AppCmn.Settings;
using ObveDex.Mobile.AppCmn.StnSetup;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The utility tab (comm settings, U1 to U4, U6): each entry runs from
	/// new MainMemu_Settings().AppMenu[i].Do(...), its forms shown for real (Xvfb) and driven by a timer.
	/// </summary>
	[Collection("WinForms")]
	public class UtilityTests : IDisposable
	{
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ObveDexUtility" + Guid.NewGuid().ToString("N"));
		private readonly Container m_Components = new Container();
		private readonly DataCenter m_Dc;
		private readonly AppInstanceData m_App;
		private readonly string m_Root = RegistryMgr.RegistryRoot;
		private readonly bool m_IsTest = MesBox.IsTest;

		public UtilityTests()
		{
			Directory.CreateDirectory(m_Dir);
			MesBox.IsTest = true;
			RegistryMgr.RegistryRoot = @"Software\ObveDex\UtilityTests\";
			JobInfoPrmIO.JobPath = m_Dir;
			m_Dc = new DataCenterComponent(m_Components).DataCenter;
			JobManager.Clear(m_Dc);
			m_App = new AppInstanceData(m_Dc, null);
		}

		public void Dispose()
		{
			JobManager.Clear(m_Dc);
			m_Components.Dispose();
			MesBox.IsTest = m_IsTest;
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObveDex\UtilityTests", false);
			RegistryMgr.RegistryRoot = m_Root;
			Directory.Delete(m_Dir, true);
		}

		private DialogResult Do(Func<MainMemu_Settings, AppMenuItem> entry, Driver driver)
		{
			using (driver)
			{
				driver.Start();
				DialogResult result = entry(new MainMemu_Settings()).Do(m_App);
				if (driver.Error != null)
				{
					throw new Exception("Form step failed", driver.Error);
				}
				Assert.True(driver.Left == 0, "Form steps not reached: " + driver.Left);
				return result;
			}
		}

		[Fact]
		public void CommSettings_ThePortChosenIsWhatCommPrmIOReads()
		{
			Do(m => m.AppMenu[0], new Driver().On<CommPrmForm>(f =>
			{
				Find<ComboBox>(f, "comboBox_Port").Text = "COM7";
				Find<ComboBox>(f, "comboBox_BaudRate").Text = "38400";
				Click(f.ButtonOK);
			}));

			CommPrmIO prm = new CommPrmIO();
			prm.Read();
			Assert.Equal("COM7", prm.PortName);
			Assert.Equal(38400, prm.BaudRate);
		}

		[Fact]
		public void U1_InitialSettings_SavesUnitsOrderAngleAndCorrection_AndCreatesAJob()
		{
			Do(m => m.AppMenu[1], new Driver()
				.On<InitialPrmForm>(f =>
				{
					Assert.Equal(string.Empty, f.label_Job.Text);
					f.comboBox_Distance.SelectedIndex = (int)DistanceUnit.UFeet;
					f.comboBox_Order.SelectedIndex = 1;
					f.comboBox_V0.SelectedIndex = (int)AngleV0Direction.Horizontal;
					f.checkBox_Meteorological.Checked = false;
					Click(f.button_NewJob);
				})
				.On<JobManagerForm>(f => { f.textBox_NewJob.Text = "First"; Click(f.ButtonOK); })
				.On<InitialPrmForm>(f =>
				{
					Assert.Equal("First", f.label_Job.Text);
					Assert.False(f.button_NewJob.Enabled);
					Click(f.ButtonOK);
				}));

			CoordinatePrmIO coordinate = new CoordinatePrmIO();
			coordinate.Read();
			AnglePrmIO angle = new AnglePrmIO();
			angle.Read();
			CorrectionPrmIO correction = new CorrectionPrmIO();
			correction.Read();
			Assert.Equal(DistanceUnit.UFeet, ConstantData.DistanceUnit);
			Assert.Equal(1, coordinate.Order);
			Assert.Equal(AngleV0Direction.Horizontal, angle.V0Direction);
			Assert.Equal(0, correction.Meteorological);
			Assert.True(File.Exists(Path.Combine(m_Dir, "First.moj")));
		}

		[Fact]
		public void U2_FormCtrlSettings_SavesTheStartCategoryAndPage()
		{
			Do(m => m.AppMenu[2].ChildMenu[0], new Driver().On<FormCtrlSettingForm>(f =>
			{
				f.comboBox_Category.SelectedIndex = 4;
				f.numericUpDown_Page.Value = 2;
				Click(f.ButtonOK);
			}));

			Assert.Equal(4, RegistryMgr.GetValue(@"App\Main", "Category", 0));
			Assert.Equal(2, RegistryMgr.GetValue(@"App\Main", "ActivePage", 0));
		}

		[Fact]
		public void U3_RegString_SavesTheStringEdited()
		{
			Do(m => m.AppMenu[3], new Driver().On<EditRegStringForm>(f =>
			{
				f.textBox_RegString[2].Text = "STA.";
				Click(f.ButtonOK);
			}));

			Assert.Equal("STA.", RegString.GetRegString(2));
		}

		[Fact]
		public void U4_RegCode_ImportsACodeFileAndListsIt_AndRefusesAnEmptyOne()
		{
			string first = WriteCodeFile("first.xml", "A1");
			string second = WriteCodeFile("second.xml", "B2");
			string empty = Path.Combine(m_Dir, "empty.xml");
			File.WriteAllText(empty, string.Empty);
			RegistryMgr.SetValue(@"Settings\CodeList", "FullPath", first);
			List<string> listed = new List<string>();

			Do(m => m.AppMenu[4], new Driver()
				.On<CodeListSelectForm>(f => Click(Find<Button>(f, "button_Fourth")))
				.On<Form>(f => OpenFile(f, empty))
				.On<CodeListSelectForm>(f =>
				{
					Assert.Equal(first, RegistryMgr.GetValue(@"Settings\CodeList", "FullPath", string.Empty));
					Click(Find<Button>(f, "button_Fourth"));
				})
				.On<Form>(f => OpenFile(f, second))
				.On<CodeListSelectForm>(f =>
				{
					foreach (TreeNode group in Find<TreeView>(f, "treeView_Code").Nodes)
					{
						listed.Add(group.Text);
						listed.AddRange(group.Nodes.Cast<TreeNode>().Select(n => n.Text));
					}
					Click(f.ButtonOK);
				}));

			Assert.Equal(second, RegistryMgr.GetValue(@"Settings\CodeList", "FullPath", string.Empty));
			Assert.Equal(new[] { "Group", "B2 remark" }, listed);
		}

		[Fact]
		public void U6_JobConvert_ConvertsTheJobsOfAFolderToDbFilesWithTheSameRows()
		{
			JobManagerTool tool = new JobManagerTool(m_Dc);
			foreach (string name in new[] { "One", "Two" })
			{
				Assert.True(tool.CreateJob(name));
				TblHorizontal horizontal = new TblHorizontal();
				horizontal["Name"] = name;
				Assert.True(ColumnTable<TblHorizontal>.AddToDB(m_Dc.DBConnection, new List<TblHorizontal> { horizontal }));
			}
			JobManager.Clear(m_Dc);

			Do(m => m.AppMenu[5], new Driver()
				.On<JobConvertFormO>(f =>
				{
					ListView list = Find<ListView>(f, "listViewPC");
					Assert.Equal(2, list.Items.Count);
					foreach (ListViewItem item in list.Items)
					{
						item.Selected = true;
					}
					Click(Find<Button>(f, "button_Convert"));
				})
				.Let<JobConvertProgressForm>()
				.On<Form>(f => f.Close())
				.On<JobConvertFormO>(f => f.Close()));

			foreach (string name in new[] { "One", "Two" })
			{
				DBConnection db = new DBConnection();
				db.Open(Path.Combine(m_Dir, name + ".db"), DBConnection.DataBaseType.SQLight);
				try
				{
					Assert.Equal(new[] { name }, ColumnTable<TblHorizontal>.SearchDB(db).Select(h => (string)h["Name"]));
				}
				finally
				{
					db.Close();
				}
			}
		}

		private string WriteCodeFile(string name, string code)
		{
			string path = Path.Combine(m_Dir, name);
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><codeList><group name=\"Group\"><code remark=\"remark\">" + code + "</code></group></codeList>");
			return path;
		}

		// The open-file dialog: the path typed into its file name box, then Open.
		private static void OpenFile(Form dialog, string path)
		{
			All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
			Click(All(dialog).OfType<Button>().First(b => b.Text == "Open"));
		}

		private static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
				{
					yield return d;
				}
			}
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
		/// Drives the modal forms from a timer of the test thread: each step runs once the last form
		/// opened is of its type; a form no step expects, or 20 s gone, is an error (the forms are closed).
		/// </summary>
		private sealed class Driver : IDisposable
		{
			private readonly Queue<KeyValuePair<Type, Action<Form>>> m_Steps = new Queue<KeyValuePair<Type, Action<Form>>>();
			private readonly HashSet<Form> m_Seen = new HashSet<Form>();
			private readonly List<Type> m_Let = new List<Type>();
			private readonly Timer m_Timer = new Timer { Interval = 200 };
			private DateTime m_Limit;

			public Exception Error { get; private set; }

			public int Left
			{
				get { return m_Steps.Count; }
			}

			public Driver On<T>(Action<T> action) where T : Form
			{
				m_Steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
				return this;
			}

			// Forms of this type run by themselves (no step, no error).
			public Driver Let<T>() where T : Form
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
				Form last = Application.OpenForms.Count == 0 ? null : Application.OpenForms[Application.OpenForms.Count - 1];
				if (last == null || !last.Visible || m_Let.Contains(last.GetType()))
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
						m_Steps.Dequeue().Value(last);
					}
					catch (Exception ex)
					{
						Error = ex;
					}
					return;
				}
				if (Error == null && !m_Seen.Contains(last))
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
