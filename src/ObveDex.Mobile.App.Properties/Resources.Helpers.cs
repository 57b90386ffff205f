/*
 * Turns IconType and BitMapType values into resource objects and turns measured values into
 * display strings. LoadIcon and LoadBitMap look the enum value up in a name table and fall back to
 * the member's own name. The formatters read the distance unit, angle unit, vertical-angle zero
 * direction and coordinate order and label style on every call, through ConstantData, RegistryMgr,
 * AnglePrmIO and CoordinatePrmIO, so a changed setting shows on the next call. The distance, area,
 * temperature, pressure and ratio formatters return an empty string when the value is missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App.Properties
{
	/// <summary>
	/// リソースの読込み(IconType・BitMapType から同じ意味のアイコン・画像)と、
	/// 値の表示用文字列(設定の距離・角度単位、座標の並びとラベル)。AppResources からも使う。
	/// </summary>
	internal partial class Resources
	{
		/// <summary>リソースでの名前が IconType の名前と違うアイコン(ほかは IconType の名前で読む)</summary>
		private static readonly Dictionary<IconType, string> IconNames = new Dictionary<IconType, string>
		{
			{ IconType.ApplicationQuit, "MainMenu_Close" },
			{ IconType.CogoArea, "MainMenu_CogoArea" },
			{ IconType.CogoOffsetPoint, "MainMenu_CogoOffsetPoint" },
			{ IconType.Common_VersionInfo, "MainMenu_info" },
			{ IconType.FileFolderOpen, "FileOpen" },
			{ IconType.Folder, "FolderVga" },
			{ IconType.List, "SelectList" },
			{ IconType.Map, "SelectMap" },
			{ IconType.MenuApp, "MainMenu_AppSettings" },
			{ IconType.MenuCommSettings, "MainMenu_CommSettings" },
			{ IconType.MenuCoordinateData, "MainMenu_CoordinateData" },
			{ IconType.MenuDataIn, "MainMenu_DataIn" },
			{ IconType.MenuDataIO, "MainMenu_DataIO" },
			{ IconType.MenuDataOut, "MainMenu_DataOut" },
			{ IconType.MenuDesign, "MainMenu_DesignCenterData" },
			{ IconType.MenuDesignData, "MainMenu_DesignData" },
			{ IconType.MenuDesignVertical, "MainMenu_DesignVerticalData" },
			{ IconType.MenuFormCtrl, "MainMenu_FormCtrlSettings" },
			{ IconType.MenuFormCtrlControl, "ObservationFormCtrl_ControlData" },
			{ IconType.MenuFormCtrlRegion, "ObservationFormCtrl_RegioData" },
			{ IconType.MenuFormCtrlUser, "ObservationFormCtrl_UserData" },
			{ IconType.MenuInitialSettings, "MainMenu_InitialSettings" },
			{ IconType.MenuJobManage, "MainMenu_JobManager" },
			{ IconType.MenuLogB, "MainMenu_Log" },
			{ IconType.MenuMeasureCollect, "ObservationCollectionData" },
			{ IconType.MenuObservationData, "ObservationData" },
			{ IconType.MenuRegCode, "MainMenu_RegCode" },
			{ IconType.MenuRegString, "MainMenu_RegString" },
			{ IconType.MenuRoadManager, "MainMenu_RoadManager" },
			{ IconType.MenuTsuikai, "ObservationTsuikai" },
			{ IconType.MenuXSection, "MainMenu_DesignXSectionData" },
			{ IconType.MenuXSectionSurvey, "ObservationXSectionData" },
			{ IconType.Menu_Attribute, "Attribute" },
			{ IconType.Menu_BasicSurveyInput, "SurveyBasicMeasure" },
			{ IconType.Menu_Center, "MainMenu_DesignCenterData" },
			{ IconType.Menu_Cogo2D, "MainMenu_Cogo" },
			{ IconType.Menu_Cogo2D_2Line, "MainMenu_CogoIntersection2L" },
			{ IconType.Menu_Cogo2D_4P, "MainMenu_CogoIntersection4P" },
			{ IconType.Menu_Cogo2D_Area, "MainMenu_CogoArea" },
			{ IconType.Menu_Cogo2D_CircleCircle, "MainMenu_CogoIntersectionCC" },
			{ IconType.Menu_Cogo2D_LineCircle, "MainMenu_CogoIntersectionCL" },
			{ IconType.Menu_Cogo2D_Offset, "MainMenu_CogoOffsetPoint" },
			{ IconType.Menu_Coord, "MainMenu_CoordinateData" },
			{ IconType.Menu_DataExport, "MainMenu_DataOut" },
			{ IconType.Menu_DataImport, "MainMenu_DataIn" },
			{ IconType.Menu_DataIn, "MainMenu_DataIO" },
			{ IconType.Menu_DesignData, "MainMenu_DesignData" },
			{ IconType.Menu_FormCtrlInput, "SurveyFormCtrl" },
			{ IconType.Menu_FormCtrl_AreaInput, "ObservationFormCtrl_RegioData" },
			{ IconType.Menu_FormCtrl_ControlInput, "ObservationFormCtrl_ControlData" },
			{ IconType.Menu_FormCtrl_UserInput, "ObservationFormCtrl_UserData" },
			{ IconType.Menu_Initialize, "MainMenu_InitialSettings" },
			{ IconType.Menu_JobConvert, "MainMenu_JobConvert" },
			{ IconType.Menu_JobList, "MainMenu_Job" },
			{ IconType.Menu_JobLog, "MainMenu_Log" },
			{ IconType.Menu_Others, "MainMenu_Utility" },
			{ IconType.Menu_Printer_Setting, "MainMenu_Print" },
			{ IconType.Menu_RegStr, "MainMenu_RegString" },
			{ IconType.Menu_Remote, "MainMenu_Sync" },
			{ IconType.Menu_Road, "MainMenu_RoadManager" },
			{ IconType.Menu_SurveyData, "ObservationData" },
			{ IconType.Menu_Vertical, "MainMenu_DesignVerticalData" },
			{ IconType.Menu_XSection, "MainMenu_DesignXSectionData" },
			{ IconType.Menu_XSectionCheckMeasruingInput, "SurveyXSection_WH" },
			{ IconType.Menu_XSectionInput, "SurveyXSection" },
			{ IconType.Menu_XSectionManualInput, "ObservationXSectionData" },
			{ IconType.Menu_XSectionRoadSelectInput, "SurveyXSection_Road" },
			{ IconType.Open, "FileOpen" },
			{ IconType.Red_Point, "PointRed" },
			{ IconType.SkyBluePO, "PointSkyBlue" },
			{ IconType.StakeoutPoint, "StakeoutCoordPoint" },
			{ IconType.YellowEM, "PointYellow" },
		};

		/// <summary>リソースでの名前が BitMapType の名前と違う画像</summary>
		private static readonly Dictionary<BitMapType, string> BitMapNames = new Dictionary<BitMapType, string>
		{
			{ BitMapType.DataExchange, "DataExchange_Import" },
			{ BitMapType.logo_Export, "DataExchange_Export" },
		};

		/// <summary>アイコンを読む</summary>
		internal static Icon LoadIcon(IconType type)
		{
			string name;
			// Several IconType values share one resource: Menu_Road and MenuRoadManager both load
			// "MainMenu_RoadManager". Values absent from the table load the resource named exactly
			// like the enum member.
			if (!IconNames.TryGetValue(type, out name))
			{
				name = type.ToString();
			}
			return (Icon)ResourceManager.GetObject(name, resourceCulture);
		}

		/// <summary>画像を読む</summary>
		internal static Bitmap LoadBitMap(BitMapType type)
		{
			string name;
			// Only DataExchange and logo_Export are renamed; every other BitMapType is read under
			// its own member name.
			if (!BitMapNames.TryGetValue(type, out name))
			{
				name = type.ToString();
			}
			return (Bitmap)ResourceManager.GetObject(name, resourceCulture);
		}

		#region 文字列の加工
		/// <summary>ラベルの文字列の後ろにコロンを付ける(付いていればそのまま)</summary>
		internal static string ConvertColon(string text)
		{
			// Text that already ends in the Colon resource is left as is, so calling this twice
			// adds only one colon.
			return text.EndsWith(Colon) ? text : text + Colon;
		}

		/// <summary>点名の前に '+' を付ける</summary>
		internal static string AddPlus(string pointName)
		{
			return "+" + pointName;
		}

		/// <summary>フォルダのパスをラベルの幅に収まるよう中ほどを "..." で詰める</summary>
		internal static string GetFolderPath(string path, Label label)
		{
			if (string.IsNullOrEmpty(path))
			{
				return string.Empty;
			}
			string text = path;
			// Each pass removes one more character from the middle and puts "..." there, until the
			// text fits the label width or cut reaches Length - 4. Example: for a 20-character
			// path with cut 3, head is (20 - 3) / 2 = 8, so 8 characters, then "...", then the 9
			// from index 11.
			for (int cut = 1; cut < path.Length - 4 && TextRenderer.MeasureText(text, label.Font).Width > label.Width; cut++)
			{
				int head = (path.Length - cut) / 2;
				// The cut is always taken from the original path, not from the previous shortened
				// text, so head and tail stay centred on the original.
				text = path.Substring(0, head) + "..." + path.Substring(head + cut);
			}
			return text;
		}
		#endregion

		#region 距離・角度などの表示
		/// <summary>設定の距離単位(レジストリ Settings\Unit の Distance)</summary>
		private static DistanceUnit DistanceUnitSetting
		{
			get { return ConstantData.DistanceUnit; }
		}

		/// <summary>設定の角度単位(レジストリ Settings\Unit の Angle、既定は DMS)</summary>
		private static AngleUnit AngleUnitSetting
		{
			// The stored int is cast straight to AngleUnit; a missing value reads as 0.
			get { return (AngleUnit)(int)RegistryMgr.GetValue("Settings\\Unit", "Angle", 0); }
		}

		/// <summary>距離単位の表記</summary>
		private static string DistanceUnitString
		{
			get
			{
				// Only the two feet units have their own suffix; every other unit setting shows
				// "m".
				switch (DistanceUnitSetting)
				{
					case DistanceUnit.IFeet: return "ft";
					case DistanceUnit.UFeet: return "usft";
				}
				// UnitStr is the area unit in metres (AreaForm)
				return "m";
			}
		}

		/// <summary>距離(設定の単位、mm 桁、単位付き)</summary>
		internal static string ToString(Distance value)
		{
			return ToString(value, true);
		}

		/// <summary>距離(設定の単位、mm 桁)</summary>
		/// <param name="unit">単位を付けるか</param>
		internal static string ToString(Distance value, bool unit)
		{
			return ToString(value, 0.001, unit);
		}

		/// <summary>距離(設定の単位)</summary>
		/// <param name="resolution">表示の刻み(0.001 なら小数3桁)</param>
		/// <param name="unit">単位を付けるか</param>
		internal static string ToString(Distance value, double resolution, bool unit)
		{
			if (!value.HasValue)
			{
				return string.Empty;
			}
			// Turns the step into a digit count: 0.001 gives 3, 0.01 gives 2, 1 gives 0, and a
			// step of 10 gives -1, which is clamped to 0.
			int digits = Math.Max(0, (int)Math.Round(-Math.Log10(resolution)));
			// Builds a format such as "M3" or "I2", a letter for metres, international feet or US
			// survey feet followed by the digit count, which Distance.ToString interprets.
			string format = (DistanceUnitSetting == DistanceUnit.IFeet) ? "I" : (DistanceUnitSetting == DistanceUnit.UFeet) ? "U" : "M";
			string text = value.ToString(format + digits);
			return unit ? text + " " + DistanceUnitString : text;
		}

		/// <summary>面積(設定の距離単位の2乗、小数3桁、単位付き)</summary>
		internal static string ToStringArea(Distance area)
		{
			return ToStringArea(area, true);
		}

		/// <summary>面積(設定の距離単位の2乗、小数3桁)</summary>
		/// <param name="unit">単位を付けるか</param>
		internal static string ToStringArea(Distance area, bool unit)
		{
			if (!area.HasValue)
			{
				return string.Empty;
			}
			// scale is one unit of Distance expressed in the chosen unit, and area grows with its
			// square; for metres it stays 1 and the value prints unchanged.
			double scale = 1.0;
			if (DistanceUnitSetting == DistanceUnit.IFeet)
			{
				scale = new Distance(1.0).ToIFeet();
			}
			else if (DistanceUnitSetting == DistanceUnit.UFeet)
			{
				scale = new Distance(1.0).ToUFeet();
			}
			// Always three decimals, whatever step ToString(Distance) uses; the "2" after the unit
			// gives suffixes such as "m2".
			string text = ((double)area * scale * scale).ToString("f3");
			return unit ? text + " " + DistanceUnitString + "2" : text;
		}

		/// <summary>角度(設定の単位)</summary>
		internal static string ToString(Angle value)
		{
			return ToStringAngle(value, 0);
		}

		/// <summary>角度(設定の単位で1桁多く)</summary>
		internal static string ToStringAngleMax(Angle value)
		{
			return ToStringAngle(value, 1);
		}

		/// <summary>角度(DMS は ddd.mmss、度・gon は小数4桁、mil は2桁、rad は5桁に extra 桁を足す)</summary>
		private static string ToStringAngle(Angle value, int extra)
		{
			// Each unit has its own format letter and base digit count, and extra adds one digit
			// for ToStringAngleMax, so Degree becomes "D5" instead of "D4".
			switch (AngleUnitSetting)
			{
				case AngleUnit.Degree: return value.ToString("D" + (4 + extra));
				case AngleUnit.Gon: return value.ToString("G" + (4 + extra));
				case AngleUnit.Mil: return value.ToString("M" + (2 + extra));
				case AngleUnit.Radian: return value.ToString("R" + (5 + extra));
			}
			// DMS and any unit value not listed above use "S" with only the extra digits: "S0"
			// normally and "S1" for the max form.
			return value.ToString("S" + extra);
		}

		/// <summary>水平角(後視の入力角からの角度、後視がなければ観測値のまま)</summary>
		internal static string ToStringHA(Angle value, Angle bsInputAngle)
		{
			// Subtracts the backsight input angle and normalizes, so the result reads relative to
			// the backsight; if either angle has no value, the raw observation is shown.
			if (value.HasValue && bsInputAngle.HasValue)
			{
				value = new Angle(value - bsInputAngle).Normalization();
			}
			return ToString(value);
		}

		/// <summary>鉛直角(天頂0で持つ値を、設定が水平0なら高度角にする)</summary>
		internal static string ToStringVA(Angle value)
		{
			// The angle setting is read from the registry on every call.
			AnglePrmIO prm = new AnglePrmIO();
			prm.Read();
			// Angles are held as zenith angles; with the horizontal-zero setting the value shown
			// is π/2 minus it, so a zenith angle of 80° shows as 10°.
			if (value.HasValue && prm.V0Direction == AngleV0Direction.Horizontal)
			{
				value = new Angle(Math.PI / 2.0 - value);
			}
			return ToString(value);
		}

		/// <summary>水平距離(斜距離と天頂角から)</summary>
		internal static string ConvertHD(TSRawData rawData)
		{
			// Both slope distance and vertical angle are needed; without either there is no text.
			if (!rawData.SlopeDistance.HasValue || !rawData.VerticalAngle.HasValue)
			{
				return string.Empty;
			}
			// Horizontal distance is slope distance times the sine of the zenith angle: 100 at a
			// zenith of 90° gives 100, at 60° about 86.603.
			return ToString(new Distance((double)rawData.SlopeDistance * Math.Sin(rawData.VerticalAngle)));
		}

		/// <summary>温度(℃、小数1桁)</summary>
		internal static string ToString(Temperature value)
		{
			// Temperature and pressure always show in °C and hPa with one decimal, independent of
			// the unit settings.
			return value.HasValue ? ((double)value).ToString("f1") + " °C" : string.Empty;
		}

		/// <summary>気圧(hPa、小数1桁)</summary>
		internal static string ToString(Pressure value)
		{
			return value.HasValue ? ((double)value).ToString("f1") + " hPa" : string.Empty;
		}

		/// <summary>プリズム定数(mm)</summary>
		internal static string ToString_PrismConst(Distance value)
		{
			// Multiplied by 1000 to show millimetres; "0.#" drops a zero fraction, so -0.03 shows
			// as "-30 mm" and 0.0305 as "30.5 mm".
			return value.HasValue ? ((double)value * 1000.0).ToString("0.#") + " mm" : string.Empty;
		}

		/// <summary>勾配(%、小数3桁)</summary>
		internal static string ToString_rVp(double percent)
		{
			// Only NaN counts as missing here; infinities are formatted.
			return double.IsNaN(percent) ? string.Empty : percent.ToString("f3") + "%";
		}

		/// <summary>法勾配(1:n、n は小数3桁)</summary>
		internal static string ToString_rGd(double ratio)
		{
			// NaN and infinity give empty text; the sign is dropped, so -1.5 and 1.5 both show
			// "1:1.500".
			return (double.IsNaN(ratio) || double.IsInfinity(ratio)) ? string.Empty : "1:" + Math.Abs(ratio).ToString("f3");
		}

		/// <summary>横断編集の法勾配(1:n、n は向きの符号付き)</summary>
		internal static string ToString_rGdEx(double ratio)
		{
			// Same as ToString_rGd but keeps the sign, so -1.5 shows "1:-1.500".
			return (double.IsNaN(ratio) || double.IsInfinity(ratio)) ? string.Empty : "1:" + ratio.ToString("f3");
		}

		/// <summary>観測日</summary>
		internal static string ToStringDate(DateTime time)
		{
			// The invariant culture keeps "/" and ":" as literal characters; with the current
			// culture they would become its own date and time separators.
			return time.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
		}

		/// <summary>観測時刻</summary>
		internal static string ToStringTime(DateTime time)
		{
			return time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
		}
		#endregion

		#region 座標の並びとラベル(座標設定 CoordinatePrmIO)
		/// <summary>
		/// Reads the coordinate settings afresh on each call, so code that formats many values can
		/// read once and use the overloads that take a CoordinatePrmIO.
		/// </summary>
		private static CoordinatePrmIO ReadCoordinatePrm()
		{
			CoordinatePrmIO prm = new CoordinatePrmIO();
			prm.Read();
			return prm;
		}

		/// <summary>表示順で1番目の座標値(順序 0: N、1: E)</summary>
		internal static Distance GetCoordinateFirst(Coordinate coord)
		{
			return GetCoordinateFirst(coord, ReadCoordinatePrm());
		}

		/// <summary>表示順で1番目の座標値(順序 0: N、1: E)</summary>
		internal static Distance GetCoordinateFirst(Coordinate coord, CoordinatePrmIO prm)
		{
			// Order 0 shows N first; any other value shows E first.
			return (prm.Order == 0) ? coord.N : coord.E;
		}

		/// <summary>表示順で2番目の座標値</summary>
		internal static Distance GetCoordinateSecond(Coordinate coord)
		{
			return GetCoordinateSecond(coord, ReadCoordinatePrm());
		}

		/// <summary>表示順で2番目の座標値</summary>
		internal static Distance GetCoordinateSecond(Coordinate coord, CoordinatePrmIO prm)
		{
			return (prm.Order == 0) ? coord.E : coord.N;
		}

		/// <summary>3番目の座標値(高さ)</summary>
		internal static Distance GetCoordinateThird(Coordinate coord)
		{
			// Height is always third, whatever Order is.
			return coord.Z;
		}

		/// <summary>測量座標の表示順で1番目の座標値</summary>
		internal static Distance GetCoordinateFirst(SurveyCoordinate coord)
		{
			return GetCoordinateFirst(coord.Coordinate);
		}

		/// <summary>測量座標の表示順で2番目の座標値</summary>
		internal static Distance GetCoordinateSecond(SurveyCoordinate coord)
		{
			return GetCoordinateSecond(coord.Coordinate);
		}

		/// <summary>測量座標の3番目の座標値(高さ)</summary>
		internal static Distance GetCoordinateThird(SurveyCoordinate coord)
		{
			return GetCoordinateThird(coord.Coordinate);
		}

		/// <summary>N 軸のラベル(ラベル表示 0: N、1: X)</summary>
		private static string LabelN(CoordinatePrmIO prm, bool diff)
		{
			// DspLabel 0 chooses the N/E/Z names and any other value X/Y/H; diff selects the
			// matching difference label, such as dN or dX.
			return (prm.DspLabel == 0) ? (diff ? Coordinate_dN : Coordinate_N) : (diff ? Coordinate_dX : Coordinate_X);
		}

		/// <summary>E 軸のラベル(ラベル表示 0: E、1: Y)</summary>
		private static string LabelE(CoordinatePrmIO prm, bool diff)
		{
			return (prm.DspLabel == 0) ? (diff ? Coordinate_dE : Coordinate_E) : (diff ? Coordinate_dY : Coordinate_Y);
		}

		/// <summary>高さのラベル(ラベル表示 0: Z、1: H)</summary>
		private static string LabelZ(CoordinatePrmIO prm, bool diff)
		{
			return (prm.DspLabel == 0) ? (diff ? Coordinate_dZ : Coordinate_Z) : (diff ? Coordinate_dH : Coordinate_H);
		}

		/// <summary>表示順で1番目の座標のラベル</summary>
		internal static string GetLabelFirst()
		{
			return GetLabelFirst(false);
		}

		/// <summary>表示順で1番目の座標のラベル</summary>
		/// <param name="colon">コロンを付けるか</param>
		internal static string GetLabelFirst(bool colon)
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			// Follows the same Order rule as GetCoordinateFirst, so each label matches the value
			// shown beside it.
			string label = (prm.Order == 0) ? LabelN(prm, false) : LabelE(prm, false);
			return colon ? ConvertColon(label) : label;
		}

		/// <summary>表示順で2番目の座標のラベル</summary>
		internal static string GetLabelSecond()
		{
			return GetLabelSecond(false);
		}

		/// <summary>表示順で2番目の座標のラベル</summary>
		/// <param name="colon">コロンを付けるか</param>
		internal static string GetLabelSecond(bool colon)
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			string label = (prm.Order == 0) ? LabelE(prm, false) : LabelN(prm, false);
			return colon ? ConvertColon(label) : label;
		}

		/// <summary>高さのラベル</summary>
		internal static string GetLabelThird()
		{
			return GetLabelThird(false);
		}

		/// <summary>高さのラベル</summary>
		/// <param name="colon">コロンを付けるか</param>
		internal static string GetLabelThird(bool colon)
		{
			string label = LabelZ(ReadCoordinatePrm(), false);
			return colon ? ConvertColon(label) : label;
		}

		/// <summary>表示順で1番目の座標差のラベル</summary>
		internal static string GetLabelFirstDiff()
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			return (prm.Order == 0) ? LabelN(prm, true) : LabelE(prm, true);
		}

		/// <summary>表示順で2番目の座標差のラベル</summary>
		internal static string GetLabelSecondDiff()
		{
			CoordinatePrmIO prm = ReadCoordinatePrm();
			return (prm.Order == 0) ? LabelE(prm, true) : LabelN(prm, true);
		}

		/// <summary>高さの差のラベル</summary>
		internal static string GetLabelThirdDiff()
		{
			return LabelZ(ReadCoordinatePrm(), true);
		}

		/// <summary>図の縦軸(N 軸)のラベル</summary>
		internal static string GetLabelFirstAxis()
		{
			// Axis labels ignore Order: the vertical axis is always N (or X) and the horizontal
			// axis always E (or Y).
			return LabelN(ReadCoordinatePrm(), false);
		}

		/// <summary>図の横軸(E 軸)のラベル</summary>
		internal static string GetLabelSecondAxis()
		{
			return LabelE(ReadCoordinatePrm(), false);
		}

		/// <summary>座標系の名前(方位の基準 0: 測量座標系、ほか: 数学座標系)</summary>
		internal static string CoordinateSystem
		{
			// Azimuth 0 names the survey system; any other value names the math system.
			get { return (ReadCoordinatePrm().Azimuth == 0) ? CoordinateSystem_Survey : CoordinateSystem_Math; }
		}

		/// <summary>器械へのバックアップの名前</summary>
		internal static string GetLabelEQUBackupName()
		{
			return EQUBackupName;
		}

		/// <summary>USB メモリへのバックアップの名前</summary>
		internal static string GetLabelUSBBackupName()
		{
			return USBBackupName;
		}
		#endregion
	}
}
