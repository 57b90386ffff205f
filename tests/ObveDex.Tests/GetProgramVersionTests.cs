/*
 * Runs the GetProgramVersion executable under mono and reads DeviceInfo directly, both against a
 * program folder made at the root of this machine's file system. A copy of the assembly that
 * defines DeviceInfo is placed there as the installed program, so its version is known. The tests
 * then check the XML that is written, or that none is written, and the values DeviceInfo reports.
 * Both tests lock on the class type and delete the shared folder in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// GetProgramVersion: the device-information program as ConnectForm runs it on the field
	/// controller, with the device's root at this machine's root (MONO_IOMAP=all).
	/// </summary>
	public class GetProgramVersionTests
	{
		private const string ProgramDir = "/Program Files/LANDRiV";

		private static string RunProgram()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GetProgramVersion.exe");
			// Standard error is captured so that a non-zero exit puts the program's message into
			// the assertion.
			var info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
			// MONO_IOMAP=all lets mono resolve the program's Windows-style paths, with either
			// separator and any case, on this file system.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var p = Process.Start(info))
			{
				string err = p.StandardError.ReadToEnd();
				p.WaitForExit();
				Assert.True(p.ExitCode == 0, err);
			}
			// Returns where the program writes its result, and callers load that file themselves.
			return Path.Combine(ProgramDir, "ProgramInformation.xml");
		}

		[Fact]
		public void InstalledProgramGetsItsVersionWrittenOrNothingWithoutOne()
		{
			// Locking on the type keeps the two tests from creating and deleting the shared folder
			// at the same time.
			lock (typeof(GetProgramVersionTests))
			{
				Directory.CreateDirectory(ProgramDir);
				string xml = Path.Combine(ProgramDir, "ProgramInformation.xml");
				try
				{
					// A managed program of a known version stands where DeviceInfo looks first.
					File.Copy(typeof(DeviceInfo).Assembly.Location, Path.Combine(ProgramDir, "LANDRiV.exe"), true);
					File.Delete(xml);
					RunProgram();
					var program = XDocument.Load(xml).Root.Element("Program");
					Assert.Equal("ObveDex.Mobile", (string)program.Attribute("Name"));
					Assert.Equal("PC", (string)program.Attribute("Series"));
					Assert.Equal("1.0.0", (string)program.Element("Version"));
					Assert.Equal("STANDIN000", (string)program.Element("SerialNumber"));

					// With no program installed nothing is written.
					File.Delete(Path.Combine(ProgramDir, "LANDRiV.exe"));
					File.Delete(xml);
					RunProgram();
					Assert.False(File.Exists(xml));
				}
				finally
				{
					Directory.Delete(ProgramDir, true);
				}
			}
		}

		[Fact]
		public void DeviceInfoReadsTheInstalledProgramsFileVersionAndSeries()
		{
			lock (typeof(GetProgramVersionTests))
			{
				Directory.CreateDirectory(ProgramDir);
				try
				{
					var none = new DeviceInfo();
					Assert.False(none.GetInstalledInformation());
					// Without the program, SeriesName is the empty string and Version stays null.
					Assert.Equal(string.Empty, none.SeriesName);
					Assert.Null(none.Version);

					File.Copy(typeof(DeviceInfo).Assembly.Location, Path.Combine(ProgramDir, "LANDRiV.exe"), true);
					var info = new DeviceInfo();
					Assert.True(info.GetInstalledInformation());
					// The version comes from the file's version resource through Win32API.
					Assert.Equal(new Version(1, 0, 0, 0), info.Version);
					Assert.Equal(DeviceInfo.Type.None, info.SeriesType);
					Assert.Equal("PC", info.SeriesName);
					Assert.Equal(DeviceInfo.Group.Const, info.ProgramGroup);
					Assert.Equal("LANDRiV", info.ProgramName);
				}
				finally
				{
					Directory.Delete(ProgramDir, true);
				}
			}
		}
	}
}
