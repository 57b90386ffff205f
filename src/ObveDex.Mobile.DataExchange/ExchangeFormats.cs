/*
 * Turns a job's coordinates into CSV, SIMA or APA lines and reads such lines back into new
 * coordinates. Road, cross-section and other formats go to RoadFormats, CrossFormats and
 * RawFormats. Writing walks param.GlobalList with one line-building function per format, checking
 * for cancel and reporting progress per point. Reading parses each line on its own: a line with no
 * name or an unparsable number is added to the error list, and the remaining lines still go
 * through. The helpers at the end map X/Y to N/E by the coordinate order and format numbers with
 * the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 入出力形式の書き方と読み方（各形式は自分が書いたものを読める）
	/// <para>CSV（.csv）：IoOrder の項目順（Pt 点名, N, E, Z, Cd コード, note 備考, - 空欄）のカンマ区切り。距離は設定の単位。</para>
	/// <para>SIMA 座標（.sim）：G00 ヘッダ、A00〜A99 の間に A01,番号,点名,X,Y,H,[コード], の行。</para>
	/// <para>APA（.xyz）：点名,X,Y,H,コード の行。</para>
	/// <para>X・Y は左座標系で X=N, Y=E、右座標系で X=E, Y=N。SIMA と APA の距離はメートル。</para>
	/// </summary>
	internal static class ExchangeFormats
	{
		/// <summary>
		/// Invariant culture keeps '.' as the decimal point whatever the device locale.
		/// </summary>
		internal static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>形式に従ってジョブのデータを行にする</summary>
		internal static void Write(DataExchange dx, DataExchangeParam param, ExportFormat format, List<string> lines)
		{
			switch (format)
			{
				case ExportFormat.CSVCoordinate:
				case ExportFormat.CSVCrossCoordinate:
				case ExportFormat.CSVCoordinateGrid:
					WriteCoordinates(dx, param, lines, c => WriteCsv(param, c));
					break;
				case ExportFormat.SIMACoordinate:
				case ExportFormat.SIMACoordinateXSecMeasure:
				case ExportFormat.SIMACrossRoadCoordinate:
					lines.Add("G00,01," + param.JobName + ",");
					lines.Add("Z00,座標データ,");
					lines.Add("A00,");
					int number = 0;
					// The captured counter is incremented before each line, so the first A01 line
					// gets number 1.
					WriteCoordinates(dx, param, lines, c => WriteSima(param, ++number, c));
					lines.Add("A99,");
					break;
				case ExportFormat.APA:
					WriteCoordinates(dx, param, lines, c => string.Join(",", c.PointCtrl.PointName, XY(param, c.CoordValue, true), XY(param, c.CoordValue, false), Meter(c.CoordValue.Z, param), Code(param, c)));
					break;
				case ExportFormat.SIMARoad:
				case ExportFormat.RXLRoad:
				case ExportFormat.RoadXML:
					RoadFormats.Write(param, format, lines);
					break;
				case ExportFormat.SIMACrossRawData:
				case ExportFormat.SIMACrossResult:
				case ExportFormat.SIMACrossRoadResult:
				case ExportFormat.XSections:
					CrossFormats.Write(dx, param, format, lines);
					break;
				default:
					RawFormats.Write(dx, param, format, lines);
					break;
			}
		}

		/// <summary>形式に従って行をジョブへ書く（読めない行は errors へ）</summary>
		internal static void Read(DataExchange dx, DataExchangeParam param, ImportFormat format, string[] lines, List<ErrorInfo> errors)
		{
			switch (format)
			{
				case ImportFormat.CSV:
				case ImportFormat.SIMA_Coordinate:
				case ImportFormat.APA:
					// Line numbers passed on are 1-based to match ErrorInfo.
					for (int i = 0; i < lines.Length; i++)
					{
						dx.CheckCancel(DataExchangeException.DeExceptionID.UserCancel);
						ReadCoordinate(param, format, lines[i], i + 1, errors);
						dx.Report(i + 1, lines.Length);
					}
					break;
				default:
					RoadFormats.Read(param, format, lines, errors);
					break;
			}
		}

		#region 座標
		private static void WriteCoordinates(DataExchange dx, DataExchangeParam param, List<string> lines, Func<DbCoordBase, string> line)
		{
			for (int i = 0; i < param.GlobalList.Count; i++)
			{
				dx.CheckCancel(DataExchangeException.DeExceptionID.Cancel);
				lines.Add(line(param.GlobalList[i]));
				dx.Report(i + 1, param.GlobalList.Count);
			}
		}

		private static string WriteCsv(DataExchangeParam param, DbCoordBase c)
		{
			// The letter picks the unit and the digit count comes from the rounding, e.g. UFeet
			// with "0.001" gives "U3".
			string prefix = param.UnitDistance == DistanceUnit.IFeet ? "I" : param.UnitDistance == DistanceUnit.UFeet ? "U" : "M";
			string format = prefix + Decimals(param.CoordinateRoundMeter);
			var fields = new List<string>();
			foreach (string item in param.IoOrder.Split(','))
			{
				switch (item)
				{
					case "Pt": fields.Add(c.PointCtrl.PointName); break;
					case "N": fields.Add(c.CoordValue.N.ToString(format, Invariant)); break;
					case "E": fields.Add(c.CoordValue.E.ToString(format, Invariant)); break;
					case "Z": fields.Add(c.CoordValue.Z.ToString(format, Invariant)); break;
					case "Cd": fields.Add(Code(param, c)); break;
					// Tokens other than the five, such as "-" or "note", keep their column but
					// stay empty.
					default: fields.Add(string.Empty); break;
				}
			}
			return string.Join(",", fields);
		}

		private static string WriteSima(DataExchangeParam param, int number, DbCoordBase c)
		{
			string line = string.Join(",", "A01", number.ToString(), c.PointCtrl.PointName, XY(param, c.CoordValue, true), XY(param, c.CoordValue, false), Meter(c.CoordValue.Z, param)) + ",";
			string code = Code(param, c);
			return code.Length == 0 ? line : line + code + ",";
		}

		/// <summary>一行の座標をジョブへ加える</summary>
		private static void ReadCoordinate(DataExchangeParam param, ImportFormat format, string line, int lineNumber, List<ErrorInfo> errors)
		{
			// Blank lines are skipped without an error.
			if (line.Trim().Length == 0)
			{
				return;
			}
			string[] f = line.Split(',');
			// N and E start null, so a missing field fails TryDistance; Z starts empty, which
			// makes the height optional.
			string name = string.Empty, code = string.Empty, n = null, e = null, z = string.Empty;
			DistanceUnit unit = DistanceUnit.Meter;
			switch (format)
			{
				case ImportFormat.CSV:
					unit = param.UnitDistance;
					string[] order = param.IoOrder.Split(',');
					// Columns past the shorter of the order list and the line are ignored.
					for (int i = 0; i < order.Length && i < f.Length; i++)
					{
						switch (order[i])
						{
							case "Pt": name = f[i].Trim(); break;
							case "N": n = f[i]; break;
							case "E": e = f[i]; break;
							case "Z": z = f[i]; break;
							case "Cd": code = f[i].Trim(); break;
						}
					}
					break;
				case ImportFormat.SIMA_Coordinate:
					// Header and frame lines such as G00, A00 and A99 are skipped silently.
					if (f[0] != "A01")
					{
						return;
					}
					// With PnToPt checked, the point number in field 1 becomes the name instead of
					// the name in field 2.
					name = At(f, param.PnToPt == System.Windows.Forms.CheckState.Checked ? 1 : 2);
					SetXY(param, At(f, 3), At(f, 4), ref n, ref e);
					z = At(f, 5);
					code = At(f, 6);
					break;
				default:
					name = At(f, 0);
					SetXY(param, At(f, 1), At(f, 2), ref n, ref e);
					z = At(f, 3);
					code = At(f, 4);
					break;
			}

			Distance dn, de, dz = Distance.DataEmpty;
			if (name.Length == 0 || !TryDistance(n, unit, out dn) || !TryDistance(e, unit, out de)
				|| (z.Trim().Length != 0 && !TryDistance(z, unit, out dz)))
			{
				// An empty name is reported as InvalidCharacter and any unparsable N, E or Z as
				// OverRange; e.g. "P1,abc,2.0" in Pt,N,E order gives OverRange for P1.
				errors.Add(new ErrorInfo(name, lineNumber, name.Length == 0 ? DataExchangeException.DeExceptionID.InvalidCharacter : DataExchangeException.DeExceptionID.OverRange));
				return;
			}
			AddCoordinate(param.Connection, name, code, new Coordinate(dn, de, dz), PointTypeT.Undefined);
		}

		/// <summary>座標をジョブへ加える</summary>
		internal static DbCoordinate AddCoordinate(DBConnection connection, string name, string code, Coordinate value, int pointType)
		{
			var coord = new DbCoordinate();
			coord.CoordValue = value;
			coord.PointType = pointType;
			coord.PointCtrl.PointName = name;
			coord.PointCtrl.FCode = code;
			coord.AddToDB(connection);
			return coord;
		}
		#endregion

		#region 値の文字列
		/// <summary>丸めの文字列（"0.001" など）の小数桁数</summary>
		internal static int Decimals(string round)
		{
			// E.g. for "0.001" the dot is at 1 and the length is 5, so 5 - 1 - 1 = 3; "1" or null
			// gives 0.
			int dot = (round ?? string.Empty).IndexOf('.');
			return dot < 0 ? 0 : round.Length - dot - 1;
		}

		internal static string Meter(Distance value, DataExchangeParam param)
		{
			// Always formats in meters, using the coordinate rounding's decimals.
			return value.ToString("M" + Decimals(param.CoordinateRoundMeter), Invariant);
		}

		/// <summary>X（x が true）または Y の値</summary>
		internal static string XY(DataExchangeParam param, Coordinate c, bool x)
		{
			// X is N exactly when the order is Left; e.g. with Right, x = true gives E.
			return Meter((param.CoordinateOrder == CoordinateOrder.Left) == x ? c.N : c.E, param);
		}

		internal static void SetXY(DataExchangeParam param, string x, string y, ref string n, ref string e)
		{
			// The inverse of XY: with Left, x goes to N and y to E; with Right, x goes to E and y
			// to N.
			n = param.CoordinateOrder == CoordinateOrder.Left ? x : y;
			e = param.CoordinateOrder == CoordinateOrder.Left ? y : x;
		}

		private static string Code(DataExchangeParam param, DbCoordBase c)
		{
			// DspCode 0 suppresses codes; a null code is written as empty.
			return param.DspCode == 0 ? string.Empty : (c.PointCtrl.FCode ?? string.Empty);
		}

		internal static string At(string[] fields, int index)
		{
			// A missing field reads as an empty string, and present fields are trimmed.
			return index < fields.Length ? fields[index].Trim() : string.Empty;
		}

		/// <summary>数値の文字列を距離にする（数値でなければ false）</summary>
		internal static bool TryDistance(string text, DistanceUnit unit, out Distance value)
		{
			double number;
			value = Distance.DataEmpty;
			// Null or non-numeric text returns false with the value left as DataEmpty.
			if (text == null || !double.TryParse(text.Trim(), NumberStyles.Float, Invariant, out number))
			{
				return false;
			}
			// The "R" round-trip string carries the parsed number unchanged into Distance.Parse
			// with the given unit.
			value = Distance.Parse(number.ToString("R", Invariant), unit);
			return true;
		}
		#endregion
	}
}
