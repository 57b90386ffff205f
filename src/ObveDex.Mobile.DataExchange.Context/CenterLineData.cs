using System;
using System.Collections.Generic;
using System.Data.Common;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 中心線（IP 法の平面線形）のデータと、IP から要素（直線・円弧）と要素点を求める計算
	/// </summary>
	public class CenterLineData
	{
		/// <summary>中心線の IP（点名・座標・R・A1・A2）</summary>
		public class IPData
		{
			public int CoordID { get; set; }
			public string Name { get; set; }
			public Coordinate Value { get; set; }
			public Distance R { get; set; }
			public Distance A1 { get; set; }
			public Distance A2 { get; set; }
		}

		public CenterLineData(DBConnection connection, DbHorizontal horizontal)
		{
			Connection = connection;
			Horizontal = horizontal;
			Method = horizontal.Method;
			foreach (TblPI row in TblPI.SearchDB(connection, "HorizontalID = @ID", horizontal.HorizontalID) ?? new List<TblPI>())
			{
				DbCoordinate coord = DbCoordinate.SearchDB(connection, DbRow.Int(row["CoordID"]));
				IPData ip = new IPData();
				ip.CoordID = coord.CoordID;
				ip.Name = coord.PointCtrl.PointName;
				ip.Value = coord.CoordValue;
				ip.R = DbRow.Dist(row["R"]);
				ip.A1 = DbRow.Dist(row["A1"]);
				ip.A2 = DbRow.Dist(row["A2"]);
				IPList.Add(ip);
			}
		}

		public DBConnection Connection { get; private set; }

		public DbHorizontal Horizontal { get; private set; }

		/// <summary>平面線形の方法（Function は要素が未計算）</summary>
		public HorizontalMethod Method { get; set; }

		/// <summary>BP, IP1, …, EP</summary>
		public List<IPData> IPList { get; } = new List<IPData>();

		/// <summary>
		/// IP から要素を計算する。各 IP の R で円弧（BC〜EC）を入れ、その間を直線でつなぐ（R が 0 の IP は折れ点）。
		/// A1・A2 は保持するが、緩和曲線は入れない。
		/// </summary>
		/// <param name="data">中心線</param>
		/// <param name="preview">true なら計算だけでジョブへ書かない</param>
		/// <returns>要素（始点からの順）</returns>
		public static List<DbGmElement> CalcCenterLine(CenterLineData data, bool preview)
		{
			var elements = new List<DbGmElement>();
			var points = new List<KeyValuePair<Coordinate, Distance>>();
			List<IPData> ip = data.IPList;
			if (ip.Count < 2)
			{
				return elements;
			}
			Distance start = data.Horizontal.CumulativeDist.HasValue ? data.Horizontal.CumulativeDist : 0.0;
			double cum = start;
			Coordinate prev = ip[0].Value;
			points.Add(new KeyValuePair<Coordinate, Distance>(prev, cum));
			for (int i = 1; i < ip.Count; i++)
			{
				Coordinate next = ip[i].Value;
				double r = ip[i].R.HasValue ? (double)ip[i].R : 0.0;
				double turn = 0.0;
				if (i < ip.Count - 1)
				{
					turn = Azimuth(next, ip[i + 1].Value) - Azimuth(ip[i - 1].Value, next);
					turn = Math.Atan2(Math.Sin(turn), Math.Cos(turn));
				}
				if (r > 0.0 && turn != 0.0)
				{
					double t = r * Math.Tan(Math.Abs(turn) / 2);
					Coordinate bc = Along(next, ip[i - 1].Value, t), ec = Along(next, ip[i + 1].Value, t);
					cum = AddElement(elements, points, LineElementType.StraightLine, prev, bc, cum, Length(prev, bc), DirectionType.CW, 0.0);
					cum = AddElement(elements, points, LineElementType.CurveLine, bc, ec, cum, r * Math.Abs(turn), turn > 0 ? DirectionType.CW : DirectionType.CCW, r);
					prev = ec;
				}
				else
				{
					cum = AddElement(elements, points, LineElementType.StraightLine, prev, next, cum, Length(prev, next), DirectionType.CW, 0.0);
					prev = next;
				}
			}
			if (!preview)
			{
				Store(data, elements, points, cum - start);
			}
			return elements;
		}

		private static double AddElement(List<DbGmElement> elements, List<KeyValuePair<Coordinate, Distance>> points, LineElementType type,
			Coordinate from, Coordinate to, double cum, double length, DirectionType direction, double r)
		{
			DbGmElement element = new DbGmElement();
			element.LineType = type;
			element.CumulativeDist = cum;
			element.Length = length;
			element.Direction = direction;
			element.R1 = r;
			element.R2 = r;
			element.A = 0.0;
			elements.Add(element);
			points.Add(new KeyValuePair<Coordinate, Distance>(to, cum + length));
			return cum + length;
		}

		/// <summary>要素点・要素を書き、平面線形を計算済み（IP 座標法）にする</summary>
		private static void Store(CenterLineData data, List<DbGmElement> elements, List<KeyValuePair<Coordinate, Distance>> points, double length)
		{
			int id = data.Horizontal.HorizontalID;
			foreach (string table in new[] { "GmElement", "ElementPnt" })
			{
				using (DbCommand command = data.Connection.SqlConnection.CreateCommand())
				{
					command.Transaction = data.Connection.Transaction;
					command.CommandText = "DELETE FROM " + table + " WHERE HorizontalID = @HorizontalID";
					DbParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@HorizontalID";
					parameter.Value = id;
					command.Parameters.Add(parameter);
					command.ExecuteNonQuery();
				}
			}

			var ids = new List<int>();
			var rows = new List<TblElementPnt>();
			for (int i = 0; i < points.Count; i++)
			{
				string name = i == 0 ? data.IPList[0].Name : i == points.Count - 1 ? data.IPList[data.IPList.Count - 1].Name : "EM" + i;
				var coord = new DbCoordinate();
				coord.CoordValue = points[i].Key;
				coord.PointType = PointTypeT.ElementPoint;
				coord.PointCtrl.PointName = name;
				coord.AddToDB(data.Connection);
				ids.Add(coord.CoordID);
				var row = new TblElementPnt();
				row["HorizontalID"] = id;
				row["CoordID"] = coord.CoordID;
				row["CumulativeDist"] = (double)points[i].Value;
				row["PointType"] = PointTypeT.ElementPoint;
				rows.Add(row);
			}
			TblElementPnt.AddToDB(data.Connection, rows);

			var gm = new List<TblGmElement>();
			for (int i = 0; i < elements.Count; i++)
			{
				DbGmElement e = elements[i];
				e.StartPntID = ids[i];
				e.EndPntID = ids[i + 1];
				var row = new TblGmElement();
				row["HorizontalID"] = id;
				row["LineType"] = (int)e.LineType;
				row["StartPntID"] = e.StartPntID;
				row["EndPntID"] = e.EndPntID;
				row["CumulativeDist"] = (double)e.CumulativeDist;
				row["Length"] = (double)e.Length;
				row["Direction"] = (int)e.Direction;
				row["R1"] = (double)e.R1;
				row["R2"] = (double)e.R2;
				row["A"] = (double)e.A;
				gm.Add(row);
			}
			TblGmElement.AddToDB(data.Connection, gm);

			TblHorizontal horizontal = TblHorizontal.ReadFromDB(data.Connection, id);
			horizontal["Method"] = (int)HorizontalMethod.IPCoord;
			horizontal["Length"] = length;
			horizontal.UpdateToDB(data.Connection);
			data.Method = HorizontalMethod.IPCoord;
			data.Horizontal.Method = HorizontalMethod.IPCoord;
			data.Horizontal.Length = length;
		}

		/// <summary>方向角（北から時計回り、ラジアン）</summary>
		private static double Azimuth(Coordinate from, Coordinate to)
		{
			return Math.Atan2(to.E - from.E, to.N - from.N);
		}

		private static double Length(Coordinate from, Coordinate to)
		{
			return Math.Sqrt(Math.Pow(to.N - from.N, 2) + Math.Pow(to.E - from.E, 2));
		}

		/// <summary>from から to の方へ distance 進んだ点</summary>
		private static Coordinate Along(Coordinate from, Coordinate to, double distance)
		{
			double a = Azimuth(from, to);
			return new Coordinate(from.N + distance * Math.Cos(a), from.E + distance * Math.Sin(a));
		}
	}
}
