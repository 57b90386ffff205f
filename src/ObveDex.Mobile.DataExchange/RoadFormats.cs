/*
 * Moves plane road alignments between the job database and SIMA, RXL and GTR text, and writes
 * intermediate points as XML. Export reads one alignment into the private Road and IP classes
 * through Load and formats it. Import parses every road from the lines into the same classes,
 * collecting per-line errors, and only then stores each road with Store. A road with bad IP lines
 * is still stored, holding just the IPs that parsed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 路線形（IP 法の平面線形：IP の座標と各 IP の R・A1・A2）の入出力
	/// <para>SIMA 路線（.sim）：A00〜A99 に IP の A01 行、D00,番号,路線名,始点追加距離, から D99, までに D01,番号,IP 点名,R,A1,A2, の行。</para>
	/// <para>RXL（.rxl）：&lt;RXL&gt;&lt;Road Name StartDist&gt;&lt;IP Name X Y H R A1 A2/&gt;…&lt;/Road&gt;&lt;/RXL&gt; の XML。</para>
	/// <para>中間点 XML（RoadXML）：&lt;RoadXML&gt;&lt;Point Name CumulativeDist X Y H/&gt;…&lt;/RoadXML&gt;。</para>
	/// <para>GTR（.gtr）：GTR,路線名,始点追加距離 の行に続く IP 点名,X,Y,H,R,A1,A2 の行（次の GTR 行で次の路線）。</para>
	/// 取り込んだ路線は平面線形の方法を Function とし、要素は CenterLineData.CalcCenterLine で計算する。
	/// </summary>
	internal static class RoadFormats
	{
		/// <summary>路線</summary>
		private class Road
		{
			public string Name = string.Empty;
			public Distance StartDist = 0.0;
			public readonly List<IP> IPs = new List<IP>();
		}

		/// <summary>路線の IP</summary>
		private class IP
		{
			public string Name;
			public Coordinate Value;
			public Distance R, A1, A2;
		}

		#region 出力
		internal static void Write(DataExchangeParam param, ExportFormat format, List<string> lines)
		{
			if (format == ExportFormat.RoadXML)
			{
				var points = new XElement("RoadXML");
				// Only intermediate points in the global list are written; other entries are
				// skipped, and no alignment is read for this format.
				foreach (DbIntermediatePnt mid in param.GlobalList.OfType<DbIntermediatePnt>())
				{
					points.Add(new XElement("Point", new XAttribute("Name", mid.PointCtrl.PointName), new XAttribute("CumulativeDist", Num(mid.CumulativeDist)),
						new XAttribute("X", ExchangeFormats.XY(param, mid.CoordValue, true)), new XAttribute("Y", ExchangeFormats.XY(param, mid.CoordValue, false)),
						new XAttribute("H", ExchangeFormats.Meter(mid.CoordValue.Z, param))));
				}
				// XDocument.ToString gives indented text; splitting on newline and trimming
				// carriage returns turns it into separate lines without line endings.
				lines.AddRange(new XDocument(points).ToString().Split('\n').Select(l => l.TrimEnd('\r')));
				return;
			}
			Road road = Load(param.Connection, param.HolizontalID);
			if (format == ExportFormat.RXLRoad)
			{
				var root = new XElement("Road", new XAttribute("Name", road.Name), new XAttribute("StartDist", Num(road.StartDist)));
				foreach (IP ip in road.IPs)
				{
					root.Add(new XElement("IP", new XAttribute("Name", ip.Name),
						new XAttribute("X", ExchangeFormats.XY(param, ip.Value, true)), new XAttribute("Y", ExchangeFormats.XY(param, ip.Value, false)),
						new XAttribute("H", ExchangeFormats.Meter(ip.Value.Z, param)),
						new XAttribute("R", Num(ip.R)), new XAttribute("A1", Num(ip.A1)), new XAttribute("A2", Num(ip.A2))));
				}
				lines.AddRange(new XDocument(new XElement("RXL", root)).ToString().Split('\n').Select(l => l.TrimEnd('\r')));
				return;
			}
			lines.Add("G00,03," + param.JobName + ",");
			lines.Add("Z00,路線データ,");
			lines.Add("A00,");
			// A01 rows number the IPs from 1 and put the point name in the third field, which is
			// the key ReadSima looks up when a D01 row names the same point.
			for (int i = 0; i < road.IPs.Count; i++)
			{
				Coordinate c = road.IPs[i].Value;
				lines.Add(string.Join(",", "A01", (i + 1).ToString(), road.IPs[i].Name, ExchangeFormats.XY(param, c, true), ExchangeFormats.XY(param, c, false), ExchangeFormats.Meter(c.Z, param)) + ",");
			}
			lines.Add("A99,");
			// The D00 row carries the name and start distance in fields 2 and 3, the positions
			// ReadSima passes to NewRoad.
			lines.Add("D00,1," + road.Name + "," + Num(road.StartDist) + ",");
			for (int i = 0; i < road.IPs.Count; i++)
			{
				lines.Add(string.Join(",", "D01", (i + 1).ToString(), road.IPs[i].Name, Num(road.IPs[i].R), Num(road.IPs[i].A1), Num(road.IPs[i].A2)) + ",");
			}
			lines.Add("D99,");
		}

		/// <summary>ジョブの平面線形を読む</summary>
		private static Road Load(DBConnection connection, int horizontalID)
		{
			var road = new Road();
			// If the alignment is missing, the road keeps an empty name and zero start, and its PI
			// rows are still read.
			DbHorizontal horizontal = DbHorizontal.SearchDB(connection, horizontalID);
			if (horizontal != null)
			{
				road.Name = horizontal.Name ?? string.Empty;
				road.StartDist = horizontal.CumulativeDist.HasValue ? horizontal.CumulativeDist : 0.0;
			}
			foreach (TblPI row in TblPI.SearchDB(connection, "HorizontalID = @ID", horizontalID) ?? new List<TblPI>())
			{
				DbCoordinate coord = DbCoordinate.SearchDB(connection, DbRow.Int(row["CoordID"]));
				IP ip = new IP();
				ip.Name = coord.PointCtrl.PointName;
				ip.Value = coord.CoordValue;
				ip.R = DbRow.Dist(row["R"]);
				ip.A1 = DbRow.Dist(row["A1"]);
				ip.A2 = DbRow.Dist(row["A2"]);
				road.IPs.Add(ip);
			}
			return road;
		}

		private static string Num(Distance value)
		{
			return value.ToString("M4", ExchangeFormats.Invariant);
		}
		#endregion

		#region 入力
		internal static void Read(DataExchangeParam param, ImportFormat format, string[] lines, List<ErrorInfo> errors)
		{
			var roads = new List<Road>();
			if (format == ImportFormat.RXL)
			{
				ReadRxl(param, lines, errors, roads);
			}
			else if (format == ImportFormat.GTR)
			{
				for (int i = 0; i < lines.Length; i++)
				{
					string[] f = lines[i].Split(',');
					if (ExchangeFormats.At(f, 0) == "GTR")
					{
						// A GTR row opens a new road. IP rows before the first GTR row, and blank
						// lines, are ignored without an error.
						roads.Add(NewRoad(f, 1, errors, i + 1));
					}
					else if (lines[i].Trim().Length != 0 && roads.Count != 0)
					{
						// IP rows are name, X, Y and H, then R, A1 and A2 from field 4, and they
						// go to the most recently opened road.
						AddIP(param, roads[roads.Count - 1], f[0].Trim(), ExchangeFormats.At(f, 1), ExchangeFormats.At(f, 2), ExchangeFormats.At(f, 3), f, 4, errors, i + 1);
					}
				}
			}
			else
			{
				ReadSima(param, lines, errors, roads);
			}
			// Storing happens after all lines are parsed, so an error on one line does not stop
			// earlier or later roads from being written.
			foreach (Road road in roads)
			{
				Store(param.Connection, road);
			}
		}

		private static void ReadSima(DataExchangeParam param, string[] lines, List<ErrorInfo> errors, List<Road> roads)
		{
			// A01 rows are gathered by point name, and a later row with the same name replaces the
			// earlier one. A D01 row can only use points from A01 rows above it.
			var points = new Dictionary<string, string[]>();
			Road road = null;
			for (int i = 0; i < lines.Length; i++)
			{
				string[] f = lines[i].Split(',');
				switch (f[0].Trim())
				{
					case "A01":
						points[ExchangeFormats.At(f, 2)] = f;
						break;
					case "D00":
						road = NewRoad(f, 2, errors, i + 1);
						roads.Add(road);
						break;
					case "D01":
						string[] p;
						string name = ExchangeFormats.At(f, 2);
						// A D01 row before any D00 row, or one naming a point with no A01 row, is
						// recorded as a format error and skipped.
						if (road == null || !points.TryGetValue(name, out p))
						{
							errors.Add(new ErrorInfo(name, i + 1, DataExchangeException.DeExceptionID.FormatError));
							break;
						}
						AddIP(param, road, name, ExchangeFormats.At(p, 3), ExchangeFormats.At(p, 4), ExchangeFormats.At(p, 5), f, 3, errors, i + 1);
						break;
				}
			}
		}

		private static void ReadRxl(DataExchangeParam param, string[] lines, List<ErrorInfo> errors, List<Road> roads)
		{
			// The lines are rejoined and parsed with line info so each IP error can report the
			// line of its element. Malformed XML throws from Parse instead of being added to
			// errors.
			XDocument doc = XDocument.Parse(string.Join("\n", lines), LoadOptions.SetLineInfo);
			foreach (XElement element in doc.Root.Elements("Road"))
			{
				var road = new Road();
				road.Name = (string)element.Attribute("Name") ?? string.Empty;
				Distance start;
				// Unlike NewRoad, an unreadable StartDist here leaves zero without recording an
				// error.
				if (ExchangeFormats.TryDistance((string)element.Attribute("StartDist"), DistanceUnit.Meter, out start))
				{
					road.StartDist = start;
				}
				roads.Add(road);
				foreach (XElement ip in element.Elements("IP"))
				{
					// R, A1 and A2 are packed into a three-field array so AddIP can read them from
					// index 0, as it does for text rows.
					string[] f = { (string)ip.Attribute("R"), (string)ip.Attribute("A1"), (string)ip.Attribute("A2") };
					AddIP(param, road, (string)ip.Attribute("Name") ?? string.Empty, (string)ip.Attribute("X"), (string)ip.Attribute("Y"), (string)ip.Attribute("H"),
						f, 0, errors, ((IXmlLineInfo)ip).LineNumber);
				}
			}
		}

		/// <summary>路線名と始点追加距離（f[index], f[index + 1]）から路線を作る</summary>
		private static Road NewRoad(string[] f, int index, List<ErrorInfo> errors, int lineNumber)
		{
			var road = new Road();
			road.Name = ExchangeFormats.At(f, index);
			Distance start;
			if (ExchangeFormats.TryDistance(ExchangeFormats.At(f, index + 1), DistanceUnit.Meter, out start))
			{
				road.StartDist = start;
			}
			else if (ExchangeFormats.At(f, index + 1).Length != 0)
			{
				errors.Add(new ErrorInfo(road.Name, lineNumber, DataExchangeException.DeExceptionID.FormatError));
			}
			return road;
		}

		/// <summary>IP（X, Y, H と f[index] から R, A1, A2）を路線に加える</summary>
		private static void AddIP(DataExchangeParam param, Road road, string name, string x, string y, string h, string[] f, int index, List<ErrorInfo> errors, int lineNumber)
		{
			string n = null, e = null;
			// SetXY decides from the parameters which of the given X and Y texts become northing
			// and easting.
			ExchangeFormats.SetXY(param, x, y, ref n, ref e);
			Distance dn = Distance.DataEmpty, de = Distance.DataEmpty, dz = Distance.DataEmpty;
			var ip = new IP();
			ip.Name = name;
			ip.R = 0.0;
			ip.A1 = 0.0;
			ip.A2 = 0.0;
			// The checks stop at the first failure: an empty name, an unreadable northing or
			// easting, a height that is present but unreadable, or a non-empty R, A1 or A2 that is
			// not a number. A blank height stays DataEmpty, and blank R, A1 and A2 stay 0.
			bool ok = name.Length != 0 && ExchangeFormats.TryDistance(n, DistanceUnit.Meter, out dn) && ExchangeFormats.TryDistance(e, DistanceUnit.Meter, out de)
				&& (string.IsNullOrEmpty(h) || ExchangeFormats.TryDistance(h, DistanceUnit.Meter, out dz))
				&& Optional(ExchangeFormats.At(f, index), ref ip.R) && Optional(ExchangeFormats.At(f, index + 1), ref ip.A1) && Optional(ExchangeFormats.At(f, index + 2), ref ip.A2);
			if (!ok)
			{
				// The failed IP is left out of the road, and the road itself is kept.
				errors.Add(new ErrorInfo(name, lineNumber, DataExchangeException.DeExceptionID.FormatError));
				return;
			}
			ip.Value = new Coordinate(dn, de, dz);
			road.IPs.Add(ip);
		}

		/// <summary>空なら 0 のまま、数値なら値にする（数値でなければ false）</summary>
		private static bool Optional(string text, ref Distance value)
		{
			return text.Length == 0 || ExchangeFormats.TryDistance(text, DistanceUnit.Meter, out value);
		}

		/// <summary>路線（平面線形・路線・IP）をジョブへ書く</summary>
		private static void Store(DBConnection connection, Road road)
		{
			var horizontal = new TblHorizontal();
			horizontal["Name"] = road.Name;
			// Every imported road is marked as the Function method.
			horizontal["Method"] = (int)HorizontalMethod.Function;
			horizontal["CumulativeDist"] = (double)road.StartDist;
			// The horizontal row is written first because the alignment, road and PI rows below
			// take its ID.
			TblHorizontal.AddToDB(connection, new List<TblHorizontal> { horizontal });

			var alignment = new TblAlignment();
			alignment["HorizontalID"] = horizontal.ID;
			alignment["Name"] = road.Name;
			alignment["StartDist"] = (double)road.StartDist;
			TblAlignment.AddToDB(connection, new List<TblAlignment> { alignment });

			var row = new TblRoad();
			row["HorizontalID"] = horizontal.ID;
			row["Name"] = road.Name;
			TblRoad.AddToDB(connection, new List<TblRoad> { row });

			var pis = new List<TblPI>();
			foreach (IP ip in road.IPs)
			{
				var pi = new TblPI();
				pi["HorizontalID"] = horizontal.ID;
				// Each IP adds a new intersection point coordinate with an empty code, and the PI
				// row is linked to that coordinate's ID.
				pi["CoordID"] = ExchangeFormats.AddCoordinate(connection, ip.Name, string.Empty, ip.Value, PointTypeT.IntersectionPoint).CoordID;
				pi["R"] = (double)ip.R;
				pi["A1"] = (double)ip.A1;
				pi["A2"] = (double)ip.A2;
				pis.Add(pi);
			}
			// All PI rows are written in one call, in the road's IP order.
			TblPI.AddToDB(connection, pis);
		}
		#endregion
	}
}
