using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// <para>Class for Authorization</para>
	/// </summary>
	internal static class AuthCheck
	{
		/// <summary>
		/// Authorization version
		/// </summary>
		private const int AuthorizationVersion = 10;
        /// <summary>
        /// Shuffle pattern table
        /// </summary>
        private readonly static string[] ShufflePattern =
        {
            "SHUFFLE_PATTERN_1", "SHUFFLE_PATTERN_2", "SHUFFLE_PATTERN_3", "SHUFFLE_PATTERN_4", "SHUFFLE_PATTERN_5", "SHUFFLE_PATTERN_6", "SHUFFLE_PATTERN_7", "SHUFFLE_PATTERN_8",
        };

		/// <summary>
		/// <para>Check PassCode</para>
		/// </summary>
		/// <param name="inputPasscode"></param>
		/// <returns></returns>
		public static bool CheckPassCode( string inputPasscode )
		{
			Encript encript = new Encript( ShufflePattern );

			String serialNumber = string.Empty;
			int package = 0;
			int authorizationVersion = 0;

            // Splits the code into serial number, package and authorization version, using the
            // shuffle pattern table.
            encript.ReverseFromPassCode( inputPasscode, ref serialNumber, ref package, ref authorizationVersion );

			// The code passes only if both the decoded serial and the version match. The serial
			// must equal the last six characters of the device serial, and the version must equal
			// AuthorizationVersion (10). On success the decoded package is applied before
			// returning true.
			if ((serialNumber == SerialNumber) && (authorizationVersion == AuthorizationVersion))
			{
				UpdateRegistry( package );
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// <para>Get Default AuthCode</para>
		/// </summary>
		/// <returns></returns>
		public static string GetDefaultAuthCode()
		{
			return string.Empty;
		}
		/// <summary>
		/// Update Package Setting in Registry
		/// </summary>
		/// <param name="newPackage"></param>
		public static void UpdateRegistry( int newPackage )
		{
            // Nothing changes when the package is unchanged. A new package is written to the
            // registry, the cached package is reset, and the main menu goes back to page 0,
            // category 0.
            if( (int)AppPackageTool.Package != newPackage )
			{
				// Authorize PackageNumber Write
				RegistryMgr.SetValue( AppMainData.RegKey_Security, "Package", newPackage );

				// Reset Master Package
                AppPackageTool.Reset();

                // Director Gate Change
                RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "ActivePage", 0);
                // Menu Kind Change
                RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "Category", 0);
            }
		}

		/// <summary>
		/// Get SerialNumber
		/// </summary>
		private static string SerialNumber
		{
			get
			{
				string tmpStr = DeviceInfo.GetSerialNumber();
				string str = tmpStr;

				// Serials shorter than six characters are compared whole. For example, "12345678"
				// gives "345678".
				if (tmpStr.Length >= 6)
				{
					str = tmpStr.Substring( tmpStr.Length - 6 );
				}
				return str;
			}
		}
	}
}
