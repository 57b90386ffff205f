/*
 * Drives entries of the settings menu through their real forms, then checks what each entry saved:
 * the comm port and baud rate, initial parameters and a new job file, registry values for the
 * start page, an edited string and a code list path, and job files converted to databases. Each
 * test calls Do, which picks one item from a new MainMemu_Settings and passes its Do(m_App) call
 * to Run. Run gets a FormDriver whose handlers are chained in the order the test expects the
 * forms. The constructor sets the job folder to m_Dir and clears the job first, so each test
 * starts with no job open.
 */
using System;
using System.Collections.Generic;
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
	public class UtilityTests : TestBase
	{
		/// <summary>
		/// Main data center that the menu instance and the job tool in U6 both work on.
		/// </summary>
		private readonly DataCenter m_Dc;
		private readonly AppInstanceData m_App;

		public UtilityTests()
			: base("Utility", key: "UtilityTests")
		{
			// Job files then land in m_Dir, where U1 looks for First.moj and U6 for the converted
			// .db files.
			JobInfoPrmIO.JobPath = m_Dir;
			m_Dc = MainDataCenter();
			// With no job open, U1 can assert that the job label starts empty.
			JobManager.Clear(m_Dc);
			m_App = new AppInstanceData(m_Dc, null);
		}

		private DialogResult Do(Func<MainMemu_Settings, AppMenuItem> entry, FormDriver driver)
		{
			return Run(() => entry(new MainMemu_Settings()).Do(m_App), driver);
		}

		[Fact]
		public void CommSettings_KeepsAPortThatCantOpen_AndTheOneThatOpensIsWhatCommPrmIOReads()
		{
			// Needs at least one serial port on the machine; with none, indexing the empty array
			// throws IndexOutOfRangeException.
			string port = System.IO.Ports.SerialPort.GetPortNames()[0];
			Do(m => m.AppMenu[0], new FormDriver()
				.On<CommPrmForm>(f =>
				{
					// The handler chain expects the form a second time after this OK; the 38400
					// typed here is still asserted after only the port is changed.
					Find<ComboBox>(f, "comboBox_Port").Text = "COM7";
					Find<ComboBox>(f, "comboBox_BaudRate").Text = "38400";
					Click(f.ButtonOK);
				})
				.On<CommPrmForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_Port").Text = port;
					Click(f.ButtonOK);
				}));

			CommPrmIO prm = new CommPrmIO();
			prm.Read();
			Assert.Equal(port, prm.PortName);
			Assert.Equal(38400, prm.BaudRate);
			// Closes the port that the accepted setting opened on the shared static instance.
			DataCenterStaticInstance.GetInstance().CommObject.Close();
		}

		[Fact]
		public void U1_InitialSettings_SavesUnitsOrderAngleAndCorrection_AndCreatesAJob()
		{
			Do(m => m.AppMenu[1], new FormDriver()
				.On<InitialPrmForm>(f =>
				{
					Assert.Equal(string.Empty, f.label_Job.Text);
					// The index is cast from the enum, so the combo's items are taken to follow
					// the enum's order.
					f.comboBox_Distance.SelectedIndex = (int)DistanceUnit.UFeet;
					f.comboBox_Order.SelectedIndex = 1;
					f.comboBox_V0.SelectedIndex = (int)AngleV0Direction.Horizontal;
					f.checkBox_Meteorological.Checked = false;
					// Opens JobManagerForm; once the job is made, the label shows its name and the
					// button is disabled.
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
			// The unchecked box is saved as 0.
			Assert.Equal(0, correction.Meteorological);
			Assert.True(File.Exists(Path.Combine(m_Dir, "First.moj")));
		}

		[Fact]
		public void U2_FormCtrlSettings_SavesTheStartCategoryAndPage()
		{
			Do(m => m.AppMenu[2].ChildMenu[0], new FormDriver().On<FormCtrlSettingForm>(f =>
			{
				f.comboBox_Category.SelectedIndex = 4;
				f.numericUpDown_Page.Value = 2;
				Click(f.ButtonOK);
			}));

			// The third argument, 0, is what GetValue returns when the value is absent.
			Assert.Equal(4, RegistryMgr.GetValue(@"App\Main", "Category", 0));
			Assert.Equal(2, RegistryMgr.GetValue(@"App\Main", "ActivePage", 0));
		}

		[Fact]
		public void U3_RegString_SavesTheStringEdited()
		{
			Do(m => m.AppMenu[3], new FormDriver().On<EditRegStringForm>(f =>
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
			// Preset to the first file; after the empty file is refused, the check at 142 finds
			// this path unchanged.
			RegistryMgr.SetValue(@"Settings\CodeList", "FullPath", first);
			List<string> listed = new List<string>();

			Do(m => m.AppMenu[4], new FormDriver()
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
			// The tree holds a group node, then its code nodes; "B2 remark" joins the code with
			// its remark, and the XML comment adds no node.
			Assert.Equal(new[] { "Group", "B2 remark" }, listed);
		}

		[Fact]
		public void U6_JobConvert_ConvertsTheJobsOfAFolderToDbFilesWithTheSameRowsAndKeys()
		{
			JobManagerTool tool = new JobManagerTool(m_Dc);
			// Each job gets rows "Deleted" and its own name, then row 1 is deleted; for One, only
			// ID 2 with Name "One" remains.
			foreach (string name in new[] { "One", "Two" })
			{
				Assert.True(tool.CreateJob(name));
				foreach (string road in new[] { "Deleted", name })
				{
					TblHorizontal horizontal = new TblHorizontal();
					horizontal["Name"] = road;
					Assert.True(ColumnTable<TblHorizontal>.AddToDB(m_Dc.DBConnection, new List<TblHorizontal> { horizontal }));
				}
				Assert.True(ColumnTable<TblHorizontal>.DeleteFromDB(m_Dc.DBConnection, 1));
			}
			// Clears the job left open after the last CreateJob.
			JobManager.Clear(m_Dc);

			Do(m => m.AppMenu[5], new FormDriver()
				.On<JobConvertFormO>(f =>
				{
					ListView list = Find<ListView>(f, "listViewPC");
					// Only One and Two exist at this point; Bad.moj is written later.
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
					// The converted file must keep the surviving row's key: for Two, the single
					// result is "2 Two".
					Assert.Equal(new[] { "2 " + name }, ColumnTable<TblHorizontal>.SearchDB(db).Select(h => h.ID + " " + h["Name"]));
				}
				finally
				{
					db.Close();
				}
			}

			// a job that is no database fails: the error is shown, not taken for a cancel
			File.WriteAllText(Path.Combine(m_Dir, "Bad.moj"), "not a job");
			// For this run, the form handled after the progress form must have the caption
			// "Error".
			MesBox.IsTest = false;
			string shown = null;
			Do(m => m.AppMenu[5], new FormDriver()
				.On<JobConvertFormO>(f =>
				{
					foreach (ListViewItem item in Find<ListView>(f, "listViewPC").Items)
					{
						// Selects only the Bad job, so this conversion fails on it alone.
						item.Selected = item.Text == "Bad";
					}
					Click(Find<Button>(f, "button_Convert"));
				})
				.Let<JobConvertProgressForm>()
				.On<Form>(f => { shown = f.Text; f.Close(); })
				.On<JobConvertFormO>(f => f.Close()));
			Assert.Equal("Error", shown);
			// A failed conversion leaves no database file behind.
			Assert.False(File.Exists(Path.Combine(m_Dir, "Bad.db")));
		}

		private string WriteCodeFile(string name, string code)
		{
			string path = Path.Combine(m_Dir, name);
			// the comment is skipped on loading, not taken for a node
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><codeList><!-- codes --><group name=\"Group\"><code remark=\"remark\">" + code + "</code></group></codeList>");
			return path;
		}

		// The open-file dialog: the path typed into its file name box, then Open.
		private static void OpenFile(Form dialog, string path)
		{
			// The file name box is taken to be the first editable combo box (not DropDownList);
			// the button is matched by the text "Open".
			All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
			Click(All(dialog).OfType<Button>().First(b => b.Text == "Open"));
		}

		private static IEnumerable<Control> All(Control parent)
		{
			// Depth-first, each control before its children, so nested controls of the dialog are
			// reached too.
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
				{
					yield return d;
				}
			}
		}
	}
}
