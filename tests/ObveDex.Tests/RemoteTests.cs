/*
 * Tests moving jobs between the office computer and a field device, the recycle folder, sending
 * the current job, ConnectForm's copy of GetProgramVersion, and AutoUpdate's version check. The
 * device is a temporary folder named by RAPI_DEVICE_ROOT, and the computer's job folder is
 * another. The constructor makes both with a job .moj and .log of unique text, and Dispose removes
 * them. Forms are shown modally and driven from their Shown event or a WinForms timer, with
 * private fields and methods reached by reflection through Field and Call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;
using TypeInit = ObveDex.Mobile.App.BaseRemoteJobForm.TypeInit;
using TypeExt = ObveDex.Mobile.App.BaseRemoteJobForm._TypeExt;

namespace ObveDex.Tests
{
	/// <summary>
	/// Field controller and update check (U5, S7, S8): the device is a folder of this machine
	/// (RAPI_DEVICE_ROOT, read by the rapi.dll stand-in); the forms are shown for real (Xvfb).
	/// </summary>
	[Collection("WinForms")]
	public class RemoteTests : TestBase
	{
		/// <summary>
		/// Folder and job names unique to each instance keep separate runs from sharing files.
		/// </summary>
		private readonly string m_Device = Path.Combine(Path.GetTempPath(), "h10-device-" + Guid.NewGuid().ToString("N"));
		private readonly string m_PC = Path.Combine(Path.GetTempPath(), "h10-pc-" + Guid.NewGuid().ToString("N"));
		private readonly string m_Job = "job" + Guid.NewGuid().ToString("N").Substring(0, 8);

		public RemoteTests()
			: base(null, quiet: false)
		{
			Directory.CreateDirectory(Path.Combine(m_Device, "My Documents", "LANDRiV"));
			Directory.CreateDirectory(m_PC);
			// Each file holds the job name, so equal bytes after a round trip show that this job's
			// files came back.
			File.WriteAllText(PC(".moj"), "job database " + m_Job);
			File.WriteAllText(PC(".log"), "job log " + m_Job);
			// The device root is passed through the environment, and the no-device test later
			// points it at a missing folder.
			Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", m_Device);
			SetJobFolder(m_PC);
			JobInfoPrmIO.JobFullPath = string.Empty;
			// No job is current, and the device job path is a Windows path under the device root
			// that matches the My Documents folder made above.
			JobInfoPrmIO.JobCEPath = "\\My Documents\\LANDRiV";
		}

		public override void Dispose()
		{
			// The base is disposed first, then both temporary folders are deleted recursively.
			base.Dispose();
			Directory.Delete(m_Device, true);
			Directory.Delete(m_PC, true);
		}

		/// <summary>
		/// An Xlib call that sets input focus; a revertTo of 2 is Xlib's RevertToParent.
		/// </summary>
		[DllImport("libX11")]
		private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

		private static IntPtr Display
		{
			// Mono's X11 driver keeps its display connection in the private static DisplayHandle
			// of XplatUIX11, read here for XSetInputFocus.
			get { return (IntPtr)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
		}

		private string PC(string ext) { return Path.Combine(m_PC, m_Job + ext); }

		private string Device(string ext) { return Path.Combine(m_Device, "My Documents", "LANDRiV", m_Job + ext); }

		private static T Field<T>(object form, string name)
		{
			// Walks from the runtime type up through its base types, looking only at fields each
			// type declares itself, so private fields of a base form are found too.
			for (Type t = form.GetType(); ; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(form);
			}
		}

		private static void Call(object form, string name, params object[] args)
		{
			for (Type t = form.GetType(); ; t = t.BaseType)
			{
				// Walks the base types the same way, finding a private method declared on any base
				// form.
				MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) { m.Invoke(form, args); return; }
			}
		}

		private static void Select(ListView list, string text)
		{
			foreach (ListViewItem item in list.Items) item.Selected = item.Text == text;
			// Exactly one item must end up selected, so a job name missing from the list fails
			// here.
			Assert.Single(list.SelectedItems.Cast<ListViewItem>());
		}

		// Waits in the shown form until the device has connected (its list is enabled).
		private static void WaitConnected(Form form)
		{
			ListView ce = Field<ListView>(form, "listViewCE");
			// Pumps messages up to 500 times with 20 ms sleeps, about ten seconds, until
			// listViewCE is enabled.
			for (int i = 0; i < 500 && !ce.Enabled; i++) { Application.DoEvents(); Thread.Sleep(20); }
			Assert.True(ce.Enabled, "the device did not connect");
		}

		// Shows the sync form and runs the action once the device has connected.
		private static void ShowConnected(RemoteJobSyncForm form, Action action)
		{
			// The action runs from Shown, inside the modal loop that ShowDialog starts. The form
			// is closed even if the action throws, so ShowDialog returns.
			form.Shown += (s, e) =>
			{
				try { WaitConnected(form); action(); }
				finally { form.Close(); }
			};
			form.ShowDialog();
		}

		[Fact]
		public void JobSyncedToTheDeviceAndBackIsEqual()
		{
			byte[] moj = File.ReadAllBytes(PC(".moj")), log = File.ReadAllBytes(PC(".log"));
			Exception failure = null;
			bool ran = false;
			// The sync form is modal inside the menu entry, so the steps run from a timer that
			// looks for the visible form every 50 ms.
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// The menu's sync form, once it is up.
				RemoteJobSyncForm form = Application.OpenForms.OfType<RemoteJobSyncForm>().FirstOrDefault(f => f.Visible);
				if (form == null) return;
				// The timer is stopped first so the steps run only once.
				timer.Stop();
				ran = true;
				try
				{
					WaitConnected(form);
					Select(Field<ListView>(form, "listViewPC"), m_Job);
					Field<Button>(form, "button_ToCE").PerformClick();
					// Sending to the device copies both files byte for byte.
					Assert.Equal(moj, File.ReadAllBytes(Device(".moj")));
					Assert.Equal(log, File.ReadAllBytes(Device(".log")));

					// The computer's copies are deleted before fetching back, so the final asserts
					// pass only if the files came from the device.
					File.Delete(PC(".moj"));
					File.Delete(PC(".log"));
					Select(Field<ListView>(form, "listViewCE"), m_Job);
					Field<Button>(form, "button_ToPC").PerformClick();
				}
				catch (Exception ex) { failure = ex; }
				finally { form.Close(); }
			};
			timer.Start();
			// Entry 0 of Remote opens the sync form, and Do returns once the timer's steps close
			// it.
			new Remote().AppMenu[0].Do(new AppInstanceData(null));
			timer.Dispose();
			Assert.True(ran, "the sync form did not open");
			// An exception inside the timer handler would not fail the test, so it is kept and
			// rethrown here, after Do returns.
			if (failure != null) throw new Exception(failure.Message, failure);
			Assert.Equal(moj, File.ReadAllBytes(PC(".moj")));
			Assert.Equal(log, File.ReadAllBytes(PC(".log")));
		}

		[Fact]
		public void JobDeletedOnThePCGoesToTheRecycleFolderAndIsRestored()
		{
			byte[] moj = File.ReadAllBytes(PC(".moj"));
			string recycle = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LANDRiV Office", "System", "Recycle");
			var data = new RemoteData();
			bool stuck = false;
			var watch = new System.Windows.Forms.Timer { Interval = 5000 };
			// Every 5 seconds, any ToolProgressForm still open is aborted and stuck is set, so a
			// hung progress window fails the test instead of blocking it.
			watch.Tick += (s, e) => { foreach (Form f in Application.OpenForms.OfType<ToolProgressForm>().ToArray()) { stuck = true; f.DialogResult = DialogResult.Abort; } };
			watch.Start();
			using (var form = new RemoteJobSyncForm(data))
			{
				ShowConnected(form, () =>
				{
					BaseListView pc = Field<BaseListView>(form, "listViewPC");
					Select(pc, m_Job);
					// The .moj and .log get their recycle names one after the other, to the second.
					while (DateTime.Now.Millisecond > 100) Thread.Sleep(5);
					// DeleteModule is private, so it is invoked by reflection on the selected
					// computer-side job.
					Call(form, "DeleteModule", TypeInit.PC, TypeExt.MOJ, pc);
					Assert.False(File.Exists(PC(".moj")) || File.Exists(PC(".log")));
					// Exactly two recycle files carry @PC@ and the job name: the .moj and the
					// .log.
					Assert.Equal(2, Directory.GetFiles(recycle, "*@PC@" + m_Job + ".*").Length);

					using (var bin = new RemoteJobRecycleForm(data, pc, Field<BaseListView>(form, "listViewCE")))
					{
						bin.Shown += (s, e) =>
						{
							Select(Field<ListView>(bin, "listView"), m_Job);
							// A window manager may keep the recycle form active while the files move.
							XSetInputFocus(Display, bin.Handle, 2, IntPtr.Zero);
							// The restore handler is invoked directly, with the recycle form as
							// sender.
							Call(bin, "menuItem_RecycleToPC_Click", bin, EventArgs.Empty);
							bin.Close();
						};
						bin.ShowDialog(form);
					}
				});
			}
			watch.Dispose();
			Assert.False(stuck, "the progress window stayed open");
			Assert.Equal(moj, File.ReadAllBytes(PC(".moj")));
			Assert.True(File.Exists(PC(".log")));
			// After the restore, nothing of the job is left in the recycle folder.
			Assert.Empty(Directory.GetFiles(recycle, "*@PC@" + m_Job + ".*"));
		}

		[Fact]
		public void CurrentJobSentToADeviceWithTheProgramIsEqualAndStaysOpen()
		{
			DataCenter dc = MainDataCenter();
			// The job Sent is created in m_PC, the job folder set in the constructor.
			Assert.True(new JobManagerTool(dc).CreateJob("Sent"));
			new LogRecord(dc.LogWriter, dc.CurrentStation).LogOutValue(1, "before");
			// The program and a code in its registry; the office program asks only that they are there.
			Directory.CreateDirectory(Path.Combine(m_Device, "Program Files", "LANDRiV"));
			// An empty file at the program's path on the device is enough here.
			File.WriteAllText(Path.Combine(m_Device, "Program Files", "LANDRiV", "LANDRiV.exe"), "");
			// The device's .registry file gets one tab-separated line, naming RemoteInfo.RegNomad
			// under HKCU and RemoteInfo.RegAuthoCode with its data.
			File.WriteAllText(Path.Combine(m_Device, ".registry"), "HKCU\\" + RemoteInfo.RegNomad + "\t" + RemoteInfo.RegAuthoCode + "\t1\tstand-in code\n");

			Run(() => new Remote().AppMenu[1].Do(new AppInstanceData(dc, new StationSetup())), new FormDriver()
				.On<Form>(f => f.DialogResult = DialogResult.Yes).Let<ToolProgressForm>());
			foreach (string ext in new[] { ".moj", ".log" })
			{
				string device = Path.Combine(m_Device, "My Documents", "LANDRiV", "Sent" + ext);
				Assert.Equal(File.ReadAllBytes(Path.Combine(m_PC, "Sent" + ext)), File.ReadAllBytes(device));
			}
			// After sending, the job still takes a new point and its log still appends, so the job
			// stayed open.
			AddPoint(dc.DBConnection, "P1", 1, 2);
			new LogRecord(dc.LogWriter, dc.CurrentStation).LogOutValue(2, "after");
			Assert.Contains("after", File.ReadAllText(JobInfoPrmIO.LogFileFullPath));
		}

		[Fact]
		public void SendingTheCurrentJobWithNoDeviceConnectedIsReported()
		{
			// Points the device root at a folder that does not exist.
			Environment.SetEnvironmentVariable("RAPI_DEVICE_ROOT", m_Device + "-absent");
			string shown = null;
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// Message boxes are found by their type name MessageBoxForm. Each box's text is
				// read from its private msgbox_text field, and the box is closed with OK.
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
				{
					shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					box.DialogResult = DialogResult.OK;
				}
			};
			// IsTest is static, so its value is saved here and restored in finally.
			bool test = MesBox.IsTest;
			MesBox.IsTest = false;
			timer.Start();
			try
			{
				using (var form = new BaseRemoteJobForm())
				{
					// With no device, sending the current job shows the connect warning that the
					// final assert compares.
					form.SendCurrentJob(null);
				}
			}
			finally
			{
				timer.Dispose();
				MesBox.IsTest = test;
			}
			Assert.Equal(ObveDex.Mobile.App.Properties.Resources.WarMes_ConnectToCE, shown);
		}

		[Fact]
		public void ConnectFormRunFromTheOfficeProgramsOutputCopiesGetProgramVersionToTheDevice()
		{
			// MainWindow shows ConnectForm; here the library is loaded from the office program's build.
			string office = AppDomain.CurrentDomain.BaseDirectory.Replace("tests/ObveDex.Tests/bin/ObveDex.Tests", "bin/LANDRiVOffice");
			string copied = Path.Combine(m_Device, "Program Files", "LANDRiV", "GetProgramVersion.exe");
			Directory.CreateDirectory(Path.GetDirectoryName(copied));
			// The script shows ConnectForm and pumps events for about two seconds (100 × 20 ms)
			// while it works.
			string show = "new ObveDex.Mobile.App.ConnectForm().Show(); for (int i = 0; i < 100; i++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(20); }";
			// The csharp tool runs the script with references to Windows Forms and the office
			// library, and its standard error goes into the assertion message.
			using (var p = Process.Start(new ProcessStartInfo("csharp", "-r:System.Windows.Forms \"-r:" + Path.Combine(office, "ObveDex.Mobile.dll") + "\" -e \"" + show + "\"") { UseShellExecute = false, RedirectStandardError = true }))
			{
				string err = p.StandardError.ReadToEnd();
				p.WaitForExit();
				Assert.True(File.Exists(copied), err);
			}
		}

		// A program list; the server's also lists another program first.
		private static string Xml(string name, string series, string version, bool server = true)
		{
			string path = Path.Combine(Path.GetTempPath(), "h10-" + Guid.NewGuid().ToString("N") + ".xml");
			// For the server file, a program named Other with version 99.0.0 comes first, so the
			// check must match by name and series, not take the first entry.
			File.WriteAllText(path, "<ProgramInformation>" + (server ? "<Program Name=\"Other\" Series=\"Office\"><Version>99.0.0</Version></Program>" : "")
				+ "<Program Name=\"" + name + "\" Series=\"" + series + "\"><Version>" + version + "</Version>"
				+ "<InstallerPath>http://localhost/setup.exe</InstallerPath></Program></ProgramInformation>");
			return path;
		}

		// The installer AutoUpdate would offer for the server file against the running program's file.
		private static string Offered(string client, string server)
		{
			// CliProgPath, the private static path of the client's list, is swapped for the test
			// file. It is put back in finally, and both temporary files are deleted.
			FieldInfo cli = typeof(AutoUpdate).GetField("CliProgPath", BindingFlags.NonPublic | BindingFlags.Static);
			MethodInfo check = typeof(AutoUpdate).GetMethod("CheckProgramVersion", BindingFlags.NonPublic | BindingFlags.Static);
			object old = cli.GetValue(null);
			try
			{
				cli.SetValue(null, client);
				// CheckProgramVersion takes the server file path, and the installerPath field of
				// its result is read back.
				object info = check.Invoke(null, new object[] { server });
				return (string)info.GetType().GetField("installerPath").GetValue(info);
			}
			finally
			{
				cli.SetValue(null, old);
				File.Delete(client);
				File.Delete(server);
			}
		}

		[Fact]
		public void UpdateIsOfferedOnlyForANewerVersionOfTheSameProgram()
		{
			// 1.2.9 against 1.2.10 counts as newer only when the parts compare as numbers, not as
			// text. Equal and older versions, and a different series, offer no installer.
			Assert.Equal("http://localhost/setup.exe", Offered(Xml("LANDRiV", "Office", "1.2.9", false), Xml("LANDRiV", "Office", "1.2.10")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "1.2.10", false), Xml("LANDRiV", "Office", "1.2.10")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "2.0.0", false), Xml("LANDRiV", "Office", "1.9.9")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "1.0.0", false), Xml("LANDRiV", "NOMAD", "1.0.1")));
		}

		[Fact]
		public void AnInstallerDownloadThatCannotStartIsAFailure()
		{
			// AutoUpdate downloads the installer the server names; an address that is not a URL fails.
			MethodInfo download = typeof(AutoUpdate).GetMethod("ExecDownload", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string), typeof(string), typeof(bool) }, null);
			// The bare name setup.exe as source makes the download return -1.
			Assert.Equal(-1, download.Invoke(new AutoUpdate(), new object[] { "setup.exe", Path.Combine(m_PC, "setup.exe"), true }));
		}
	}
}
