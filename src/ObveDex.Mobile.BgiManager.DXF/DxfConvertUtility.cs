/*
 * Converts the text of DXF pair values into strings, integers, doubles, radians, line styles and
 * colour codes. Each parse failure or out-of-range value becomes a DXF exception with code
 * InvalidPairValue. Overloads without a line number pass -1 to the full overload. The entity
 * readers call the full overloads with dr.LineNumber so that errors point at the pair being read.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	internal static class DxfConvertUtility {
		public static string GetStringValue(string src, bool disableEmpty, bool toUpper) {
			return ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetStringValue(src: src, disableEmpty: disableEmpty, toUpper: toUpper, lineNumber: -1);
		}

		/// <summary>
		/// With disableEmpty set, null or empty text is rejected before any upper-casing.
		/// Upper-casing follows the current culture's rules.
		/// </summary>
		public static string GetStringValue(string src, bool disableEmpty, bool toUpper, int lineNumber) {
			if (disableEmpty && string.IsNullOrEmpty(src))
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			if (toUpper)
				src = src.ToUpper();
			return src;
		}

		public static int GetInteger(string src) {
			return ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetInteger(src: src, lineNumber: -1);
		}

		public static int GetInteger(string src, int lineNumber) {
			// Any exception from int.Parse, whether from bad format, overflow or null, is replaced
			// by InvalidPairValue, so callers see one error type.
			try {
				return int.Parse(src);
			}
			catch {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			}
		}

		public static double GetDouble(string src) {
			return ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(src: src, lineNumber: -1);
		}

		/// <summary>
		/// double.Parse uses the invariant culture, so the decimal separator is always a point
		/// whatever the thread's culture.
		/// </summary>
		public static double GetDouble(string src, int lineNumber) {
			try {
				return double.Parse(src, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			}
		}

		/// <summary>
		/// Reduces the angle in degrees to the range 0 up to but not including 360, then converts
		/// it to radians, so the result lies in [0, 2π). Example: "-450" gives -(450 % 360) = -90,
		/// plus 360 is 270, which returns about 4.712; "720" gives 0.
		/// </summary>
		public static double GetAngle(string src, int lineNumber) {
			double d1 = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(src, lineNumber);
			d1 = (((d1 <= -360.0) ? (-(-d1 % 360.0)) : ((d1 >= 360.0) ? (d1 % 360.0) : d1)));
			if (d1 < 0.0)
				d1 += 360.0;
			return (d1 * Math.PI) / 180.0;
		}

		public static DxfLineStyle GetLineStyle(string name) {
			return ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetLineStyle(name: name, lineNumber: -1);
		}

		public static DxfLineStyle GetLineStyle(string name, int lineNumber) {
			if (string.IsNullOrEmpty(name))
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			// Names are matched by substring in this order, so the order decides overlaps:
			// "DASHDOT2" is tested for DASHDOT before DOT and becomes DASHDOT. BYBLOCK and BYLAYER
			// must match the whole name, ignoring case.
			if (name.IndexOf("CONTINUOUS", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.SOLID;
			else if (name.IndexOf("BORDER", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.BORDER;
			else if (name.IndexOf("CENTER", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.CENTER;
			else if (name.IndexOf("DASHDOT", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.DASHDOT;
			else if (name.IndexOf("DASHED", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.DASHED;
			else if (name.IndexOf("DIVIDE", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.DIVIDE;
			else if (name.IndexOf("DOT", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.DOT;
			else if (name.IndexOf("HIDDEN", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.HIDDEN;
			else if (name.IndexOf("PHANTOM", StringComparison.OrdinalIgnoreCase) >= 0)
				return DxfLineStyle.PHANTOM;
			else if (string.Compare(name, "BYBLOCK", true) == 0)
				return DxfLineStyle.BYBLOCK;
			else if (string.Compare(name, "BYLAYER", true) == 0)
				return DxfLineStyle.BYLAYER;
			// Any other non-empty name falls back to SOLID.
			return DxfLineStyle.SOLID;
		}

		public static DxfColorCode GetColorCode(string s, out bool visible) {
			return ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetColorCode(s: s, visible: out visible, lineNumber: -1);
		}

		public static DxfColorCode GetColorCode(string s, out bool visible, int lineNumber) {
			int value = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetInteger(s);
			// A negative colour number marks a hidden entity: "-5" yields visible false and colour
			// 5. After taking the absolute value, anything above 256 is rejected, so colour codes
			// run from 0 to 256.
			visible = (value >= 0);
			value = Math.Abs(value);
			if (value > 256)
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			return (DxfColorCode)value;
		}
	} // end of class DxfConvertUtility
} // end of ObveDex.Mobile.BgiManager.DXF
