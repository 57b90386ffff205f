/*
 * Loads the IPs of a centre line and turns them into geometric elements. Each inner IP with a
 * radius and a turn becomes a circular arc, with entry and exit clothoids when A1 or A2 give them
 * a length, and straight lines join the curves. CalcCenterLine walks the IPs in order, keeping a
 * running cumulative distance. AddElement grows the element list and the end-point list together,
 * so element i runs from point i to point i+1. Unless previewing, Store replaces the centre line's
 * element points, elements, method and length in the job.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 中心線（IP 法の平面線形）のデータと、IP から要素（直線・円弧・クロソイド）と要素点を求める計算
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
			// The IPs keep the order of the search, and the calculation treats the first as BP and
			// the last as EP.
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
		/// IP から要素を計算する。各 IP の R で円弧を、A1・A2 があれば前後に緩和曲線（クロソイド）を入れ、
		/// その間を直線でつなぐ（R が 0 の IP は折れ点）。クロソイドが入らなければメッセージを出し、要素なしを返す。
		/// </summary>
		/// <param name="data">中心線</param>
		/// <param name="preview">true なら計算だけでジョブへ書かない</param>
		/// <returns>要素（始点からの順）</returns>
		public static List<DbGmElement> CalcCenterLine(CenterLineData data, bool preview)
		{
			var elements = new List<DbGmElement>();
			var points = new List<KeyValuePair<Coordinate, Distance>>();
			List<IPData> ip = data.IPList;
			// With fewer than two IPs there are no elements and nothing is written.
			if (ip.Count < 2)
			{
				return elements;
			}
			// A centre line without a start distance starts at 0.
			Distance start = data.Horizontal.CumulativeDist.HasValue ? data.Horizontal.CumulativeDist : 0.0;
			double cum = start;
			Coordinate prev = ip[0].Value;
			points.Add(new KeyValuePair<Coordinate, Distance>(prev, cum));
			// These carry the previous IP's turn and exit-clothoid length forward for the
			// egg-clothoid check.
			double lastTurn = 0.0, lastL2 = 0.0;
			for (int i = 1; i < ip.Count; i++)
			{
				Coordinate next = ip[i].Value;
				double r = ip[i].R.HasValue ? (double)ip[i].R : 0.0;
				double a1 = ip[i].A1.HasValue ? (double)ip[i].A1 : 0.0, a2 = ip[i].A2.HasValue ? (double)ip[i].A2 : 0.0;
				// The clothoid length is L = A²/R, so A = 60 and R = 200 give L = 18. Without a
				// radius the length is 0.
				double l1 = r > 0.0 ? a1 * a1 / r : 0.0, l2 = r > 0.0 ? a2 * a2 / r : 0.0;
				double turn = 0.0;
				if (i < ip.Count - 1)
				{
					// The deflection is the change of azimuth, normalised by atan2 of its sine and
					// cosine, so a change from 350° to 10° becomes +20°. The BP and the EP keep a
					// turn of 0.
					turn = Azimuth(next, ip[i + 1].Value) - Azimuth(ip[i - 1].Value, next);
					turn = Math.Atan2(Math.Sin(turn), Math.Cos(turn));
					if (r <= 0.0 && (a1 > 0.0 || a2 > 0.0))
					{
						return Fail(Resources.RoadPlanMessage_InvalidClothoidPrm);
					}
				}
				// A radius with no turn, such as collinear IPs or the EP, falls through to a
				// straight line ending at the IP itself.
				if (r > 0.0 && turn != 0.0)
				{
					// 緩和曲線 (L = A²/R) の移程量と、円の中心の接線方向位置から接線長 (KA〜IP) を求める
					double angle = Math.Abs(turn), side = turn > 0 ? 1.0 : -1.0, x1, y1, shift1, xm1, x2, y2, shift2, xm2;
					Clothoid(l1, r, out x1, out y1, out shift1, out xm1);
					Clothoid(l2, r, out x2, out y2, out shift2, out xm2);
					// This is the tangent length from the transition start to the IP. Without
					// clothoids, shift and xm are 0 and it reduces to r·tan(θ/2), so r = 100 and θ
					// = 90° give 100.
					double t1 = xm1 + (r + shift2 - (r + shift1) * Math.Cos(angle)) / Math.Sin(angle);
					double t2 = xm2 + (r + shift1 - (r + shift2) * Math.Cos(angle)) / Math.Sin(angle);
					// The two clothoids turn (l1+l2)/2r together, and if that exceeds the
					// deflection no arc is left.
					if ((l1 + l2) / (2 * r) > angle)
					{
						return Fail(Resources.MessageIPCalcHairpinConvexClothoidError);
					}
					// Two successive same-direction curves with a clothoid between them fail when
					// the previous curve's end plus this tangent overruns the leg between the IPs.
					if (turn * lastTurn > 0.0 && (l1 > 0.0 || lastL2 > 0.0) && Length(ip[i - 1].Value, prev) + t1 > Length(ip[i - 1].Value, next))
					{
						return Fail(Resources.RoadPlanMessage_CannotCalcEggClothoid);
					}
					// bc and ec are the tangent points, lying t1 back along the incoming leg and
					// t2 forward along the outgoing leg.
					Coordinate bc = Along(next, ip[i - 1].Value, t1), ec = Along(next, ip[i + 1].Value, t2);
					double az1 = Azimuth(ip[i - 1].Value, next), az2 = Azimuth(next, ip[i + 1].Value);
					// The clothoid ends are offset x along the leg and y sideways, and side = +1
					// puts y to the right of the heading, toward a clockwise bend.
					Coordinate kc1 = new Coordinate(bc.N + x1 * Math.Cos(az1) - side * y1 * Math.Sin(az1), bc.E + x1 * Math.Sin(az1) + side * y1 * Math.Cos(az1));
					Coordinate kc2 = new Coordinate(ec.N - x2 * Math.Cos(az2) - side * y2 * Math.Sin(az2), ec.E - x2 * Math.Sin(az2) + side * y2 * Math.Cos(az2));
					DirectionType direction = turn > 0 ? DirectionType.CW : DirectionType.CCW;
					// Straights are stored as CW with zero radii and parameter.
					cum = AddElement(elements, points, LineElementType.StraightLine, prev, bc, cum, Length(prev, bc), DirectionType.CW, 0.0, 0.0, 0.0);
					if (l1 > 0.0)
					{
						cum = AddElement(elements, points, LineElementType.Clothoid, bc, kc1, cum, l1, direction, 0.0, r, a1);
					}
					// The arc length is r·θ less half of each clothoid, so r = 200, θ = 0.5 and l1
					// = l2 = 18 give 100 − 18 = 82.
					cum = AddElement(elements, points, LineElementType.CurveLine, kc1, kc2, cum, r * angle - (l1 + l2) / 2, direction, r, r, 0.0);
					if (l2 > 0.0)
					{
						cum = AddElement(elements, points, LineElementType.Clothoid, kc2, ec, cum, l2, direction, r, 0.0, a2);
					}
					// The next leg starts from the end of the curve, not from the IP.
					prev = ec;
				}
				else
				{
					cum = AddElement(elements, points, LineElementType.StraightLine, prev, next, cum, Length(prev, next), DirectionType.CW, 0.0, 0.0, 0.0);
					prev = next;
				}
				lastTurn = r > 0.0 ? turn : 0.0;
				lastL2 = l2;
			}
			if (!preview)
			{
				// cum − start is the total length that Store writes to the horizontal.
				Store(data, elements, points, cum - start);
			}
			return elements;
		}

		private static double AddElement(List<DbGmElement> elements, List<KeyValuePair<Coordinate, Distance>> points, LineElementType type,
			Coordinate from, Coordinate to, double cum, double length, DirectionType direction, double r1, double r2, double a)
		{
			DbGmElement element = new DbGmElement();
			element.LineType = type;
			element.CumulativeDist = cum;
			element.Length = length;
			element.Direction = direction;
			element.R1 = r1;
			element.R2 = r2;
			element.A = a;
			elements.Add(element);
			// Each element adds its end point, so the point list always holds one more entry than
			// the element list.
			points.Add(new KeyValuePair<Coordinate, Distance>(to, cum + length));
			return cum + length;
		}

		/// <summary>クロソイドの要素が入らないことを知らせ、要素なし（ジョブへ書かない）とする</summary>
		private static List<DbGmElement> Fail(string message)
		{
			MesBox.Show(message, MessageBoxIcon.Warning);
			return new List<DbGmElement>();
		}

		/// <summary>長さ l・終点半径 r のクロソイドの終点 (接線方向 x, 接線から y)、移程量 shift、円の中心の接線方向位置 xm</summary>
		private static void Clothoid(double l, double r, out double x, out double y, out double shift, out double xm)
		{
			// x = l (1 - τ²/10 + τ⁴/216 - …), y = l (τ/3 - τ³/42 + τ⁵/1320 - …)、τ = l / 2r
			double tau = l / (2 * r), term = l, sign = 1.0;
			x = 0.0;
			y = 0.0;
			// Each round adds one x term and one y term. term holds l·τ^k/k!, it is divided by
			// 4n+1 or 4n+3, and the sign flips every round.
			for (int n = 0; n < 15; n++)
			{
				x += sign * term / (4 * n + 1);
				term *= tau / (2 * n + 1);
				y += sign * term / (4 * n + 3);
				term *= tau / (2 * n + 2);
				sign = -sign;
			}
			// shift is the offset of the shifted circle from the tangent, and xm is the
			// along-tangent position of the circle centre. Both are 0 when l is 0.
			shift = y + r * Math.Cos(tau) - r;
			xm = x - r * Math.Sin(tau);
		}

		/// <summary>前の要素点（座標・点名）と要素を消して要素点・要素を書き、平面線形を計算済み（IP 座標法）にする</summary>
		private static void Store(CenterLineData data, List<DbGmElement> elements, List<KeyValuePair<Coordinate, Distance>> points, double length)
		{
			int id = data.Horizontal.HorizontalID;
			foreach (DbElementPnt old in DbElementPnt.GetElementPntListFromDB(data.Connection, id))
			{
				// The old coordinates are deleted first, while the ElementPnt rows that find them
				// still exist.
				old.DeleteCoordinateFromDB(data.Connection);
			}
			// The table names come from the fixed array and the key is a parameter. Both deletes
			// run in the connection's current transaction.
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
				// The first point takes the BP's name and the last the EP's name, while the rest
				// become EM1, EM2 and so on.
				string name = i == 0 ? data.IPList[0].Name : i == points.Count - 1 ? data.IPList[data.IPList.Count - 1].Name : "EM" + i;
				var coord = new DbCoordinate();
				coord.CoordValue = points[i].Key;
				coord.PointType = PointTypeT.ElementPoint;
				coord.PointCtrl.PointName = name;
				coord.AddToDB(data.Connection);
				// The CoordID read after AddToDB keys both the element-point row and the element
				// ends.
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
				// Element i joins points i and i+1.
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

			// The method and length are updated both in the database and on the in-memory objects,
			// so callers see them without rereading.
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
			// Atan2(ΔE, ΔN) gives 0 for north and π/2 for east.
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
