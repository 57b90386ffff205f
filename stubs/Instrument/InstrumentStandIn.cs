// Stand-in for the total station that TSControl talks to on the field controller. No instrument is
// connected to the office program: this keeps the instrument's reported identity and the settings
// sent to it in memory, so the project's code that reads or sets them runs.
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Communications
{
	internal static class InstrumentStandIn
	{
		/// <summary>Model name reported by the instrument (none connected: empty).</summary>
		public static string Name = string.Empty;

		/// <summary>EDM type reported by the instrument (none connected: empty).</summary>
		public static string EDM = string.Empty;

		/// <summary>Accuracy grade reported by the instrument.</summary>
		public static TSControl.JPGradeType JPGrade = TSControl.JPGradeType.None;

		/// <summary>Guide light state last sent to the instrument.</summary>
		public static TSControl.LumiguideSwitch Lumiguide = TSControl.LumiguideSwitch.OFF;

		/// <summary>Vertical angle zero direction last sent to the instrument.</summary>
		public static AngleV0Direction VA0Direction;
	}
}
