/*
 * Entry point that finds the installed program through DeviceInfo and, when its executable exists,
 * writes ProgramInformation.xml beside it with its version, series name and serial number.
 */
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	internal class Program
	{
		private static void Main(string[] args)
		{
			DeviceInfo deviceInfo = new DeviceInfo();
			deviceInfo.GetInstalledInformation();
			if (File.Exists(deviceInfo.ModuleFileName))
			{
				var dir = Path.GetDirectoryName(deviceInfo.ModuleFileName);
				string fullPathInformation = Path.Combine(dir, "ProgramInformation.xml");
				System.Reflection.AssemblyName assemblyName;
				GetInformation.GetFileVersion(deviceInfo.ModuleFileName, out assemblyName);
				GetInformation.WriteVersionInfo(fullPathInformation, assemblyName, deviceInfo.SeriesName, deviceInfo.SerialNumber);
			}
		}
	}
}
