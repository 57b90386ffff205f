using System;

namespace ObveDex.Mobile.Common
{
	public static class DesignSupport
	{
		private static bool checkedField;
		private static bool designModeField;
		
		public static bool IsDesignMode
		{
			get
			{
				// The platform is checked once and cached; there is no locking, but repeated
				// checks give the same result.
				if (checkedField == false)
				{
					CheckDesignMode();
				}
				return designModeField;
			}
		}
		
		private static void CheckDesignMode()
		{
			//いまのところ、Windows CEでなければ、デザイン時のはず
			designModeField = (Environment.OSVersion.Platform != PlatformID.WinCE);
			checkedField = true;
		}
	}
}
