/*
 * Turns job data into text lines for the SDR coordinate, HTML log and raw observation exports;
 * Write picks the path by format and appends to the caller's list. Raw output walks each station,
 * looks up point names by coordinate ID and converts radian angles with Dms. Cancellation is
 * checked per point for coordinates and per station for raw data, and progress is reported after
 * each station.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 観測生データ・テキスト座標・HTML ログの出力
	/// <para>生データ（Nikon / APA / 対回 / SDR）：形式名,ジョブ名,測器,ソフト の行に続き、器械点ごとに
	/// ST,器械点名,器械高,後視点名, と観測ごとに SS,視準点名,目標高,水平角,鉛直角,斜距離, の行（角度は度.分秒）。</para>
	/// <para>SDR 座標：点名・N・E・Z・コードを 16 桁ずつに揃えたテキスト。</para>
	/// <para>HTML ログ：ジョブのログの各行を表の一行にした HTML。</para>
	/// </summary>
	internal static class RawFormats
	{
		internal static void Write(DataExchange dx, DataExchangeParam param, ExportFormat format, List<string> lines)
		{
			switch (format)
			{
				case ExportFormat.SDR2xCoordinate:
				case ExportFormat.SDR33Coordinate:
					foreach (DbCoordBase c in param.GlobalList)
					{
						dx.CheckCancel(DataExchangeException.DeExceptionID.Cancel);
						// Name and code are left-aligned and the numbers right-aligned, each
						// padded to 16 characters. TrimEnd drops the padding after the code, so a
						// point with no code ends at its Z column.
						lines.Add(string.Format("{0,-16}{1,16}{2,16}{3,16}{4,-16}", c.PointCtrl.PointName, ExchangeFormats.Meter(c.CoordValue.N, param),
							ExchangeFormats.Meter(c.CoordValue.E, param), ExchangeFormats.Meter(c.CoordValue.Z, param), c.PointCtrl.FCode).TrimEnd());
					}
					break;
				case ExportFormat.LogHTML:
					// The log path and job name come from the parameters, and no period filter
					// applies here, so every log line is written.
					lines.AddRange(LogHtml(param.LogFilePath, param.JobName));
					break;
				default:
					WriteRaw(dx, param, format, lines);
					break;
			}
		}

		private static void WriteRaw(DataExchange dx, DataExchangeParam param, ExportFormat format, List<string> lines)
		{
			// The header begins with the enum name of the format, so a NikonRaw export starts with
			// "NikonRaw,". An empty soft version leaves no trailing space.
			lines.Add(string.Join(",", format.ToString(), param.JobName, param.Instrument, (param.SoftName + " " + param.SoftVersion).Trim()));
			string distance = "M" + ExchangeFormats.Decimals(param.MeasureDistanceRoundMeter);
			List<TblStation> stations = TblStation.SearchDB(param.Connection) ?? new List<TblStation>();
			for (int i = 0; i < stations.Count; i++)
			{
				dx.CheckCancel(DataExchangeException.DeExceptionID.Cancel);
				lines.Add(string.Join(",", "ST", Name(param.Connection, stations[i]["CoordID"]), DbRow.Dist(stations[i]["IH"]).ToString(distance, ExchangeFormats.Invariant),
					Name(param.Connection, stations[i]["BSCoordID"])) + ",");
				foreach (TblTSRawData raw in TblTSRawData.SearchDB(param.Connection, "StationID = @ID", stations[i].ID) ?? new List<TblTSRawData>())
				{
					lines.Add(string.Join(",", "SS", Name(param.Connection, raw["CoordID"]), DbRow.Dist(raw["HT"]).ToString(distance, ExchangeFormats.Invariant),
						Dms(raw["HA"]), Dms(raw["VA"]), DbRow.Dist(raw["SD"]).ToString(distance, ExchangeFormats.Invariant)) + ",");
				}
				// Progress counts finished stations, e.g. 2 of 5 after the second.
				dx.Report(i + 1, stations.Count);
			}
		}

		/// <summary>座標の点名（無ければ空）</summary>
		private static string Name(DBConnection connection, object coordID)
		{
			DbCoordinate coord = coordID == null ? null : DbCoordinate.SearchDB(connection, DbRow.Int(coordID));
			return coord == null ? string.Empty : coord.PointCtrl.PointName;
		}

		/// <summary>ラジアンの角度を度.分秒（例 123.4530）にする</summary>
		private static string Dms(object radian)
		{
			if (radian == null)
			{
				return string.Empty;
			}
			// Radians become whole arc seconds, rounded. The next line folds them into 0 to
			// 1295999 (360 × 3600), so −1 second becomes 1295999 and prints as 359.5959, and
			// 123°45′30″ (445530 s) prints as 123.4530.
			long seconds = (long)Math.Round(Convert.ToDouble(radian) * 180.0 / Math.PI * 3600.0);
			seconds = ((seconds % 1296000) + 1296000) % 1296000;
			return string.Format("{0}.{1:00}{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
		}

		/// <summary>
		/// ジョブのログを HTML の表にする（ログの 1 行が表の 1 行、カンマで列）。
		/// from・to があれば、開始行（T,番号,日時）の日時がその間の記録だけにする。
		/// </summary>
		internal static List<string> LogHtml(string logFilePath, string title, DateTime? from = null, DateTime? to = null)
		{
			var html = new List<string> { "<html>", "<head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(title) + "</title></head>", "<body>", "<table border=\"1\">" };
			// Without a start time every line is kept. With one, nothing is kept until a T line is
			// dated inside the range, and each later line follows the latest such T line. A T line
			// whose date fails to parse leaves the state unchanged.
			bool inPeriod = from == null;
			foreach (string line in File.Exists(logFilePath) ? File.ReadAllLines(logFilePath) : new string[0])
			{
				string[] items = line.Split(',');
				DateTime time;
				if (from != null && items[0] == "T" && items.Length > 2 && DateTime.TryParseExact(items[2], "yyyy/MM/dd HH:mm:ss", ExchangeFormats.Invariant, System.Globalization.DateTimeStyles.None, out time))
				{
					inPeriod = from <= time && time < to;
				}
				if (inPeriod)
				{
					html.Add("<tr><td>" + string.Join("</td><td>", Array.ConvertAll(items, WebUtility.HtmlEncode)) + "</td></tr>");
				}
			}
			html.AddRange(new[] { "</table>", "</body>", "</html>" });
			return html;
		}
	}
}
