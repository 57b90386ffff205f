using System;
using System.IO;
using System.Reflection;
using ObveDex.Mobile.App;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// Field controller and update check (U5, S7, S8): the device is a folder of this machine
	/// (RAPI_DEVICE_ROOT, read by the rapi.dll stand-in); the forms are shown for real (Xvfb).
	/// </summary>
	public class RemoteTests
	{
		// A program list; the server's also lists another program first.
		private static string Xml(string name, string series, string version, bool server = true)
		{
			string path = Path.Combine(Path.GetTempPath(), "h10-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(path, "<ProgramInformation>" + (server ? "<Program Name=\"Other\" Series=\"Office\"><Version>99.0.0</Version></Program>" : "")
				+ "<Program Name=\"" + name + "\" Series=\"" + series + "\"><Version>" + version + "</Version>"
				+ "<InstallerPath>http://localhost/setup.exe</InstallerPath></Program></ProgramInformation>");
			return path;
		}

		// The installer AutoUpdate would offer for the server file against the running program's file.
		private static string Offered(string client, string server)
		{
			FieldInfo cli = typeof(AutoUpdate).GetField("CliProgPath", BindingFlags.NonPublic | BindingFlags.Static);
			MethodInfo check = typeof(AutoUpdate).GetMethod("CheckProgramVersion", BindingFlags.NonPublic | BindingFlags.Static);
			object old = cli.GetValue(null);
			try
			{
				cli.SetValue(null, client);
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
			Assert.Equal("http://localhost/setup.exe", Offered(Xml("LANDRiV", "Office", "1.2.9", false), Xml("LANDRiV", "Office", "1.2.10")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "1.2.10", false), Xml("LANDRiV", "Office", "1.2.10")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "2.0.0", false), Xml("LANDRiV", "Office", "1.9.9")));
			Assert.Null(Offered(Xml("LANDRiV", "Office", "1.0.0", false), Xml("LANDRiV", "NOMAD", "1.0.1")));
		}
	}
}
