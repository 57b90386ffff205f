/*
 * Holds one measurement set of a cross section and loads every set in the job, joining each to its
 * cross-section row for the name and distance.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 単断面の計測（一つの横断で計測した水糸実測点の組）
	/// </summary>
	public class XMeasurePnts
	{
		/// <summary>
		/// This is the row ID of the measurement set; XMeasureCalc.CalcXSec uses it to find the
		/// set's points.
		/// </summary>
		public int XMeasurePntsID { get; set; }

		public int XSectionID { get; set; }

		/// <summary>横断の名称</summary>
		public string XSectionName { get; set; }

		/// <summary>横断の追加距離</summary>
		public Distance CumulativeDist { get; set; }

		public DateTime MsrDate { get; set; }

		/// <summary>ジョブの単断面の計測の全て</summary>
		public static List<XMeasurePnts> GetListFromDB(DBConnection connection)
		{
			var list = new List<XMeasurePnts>();
			foreach (TblXMeasurePnts row in TblXMeasurePnts.SearchDB(connection) ?? new List<TblXMeasurePnts>())
			{
				var item = new XMeasurePnts();
				item.XMeasurePntsID = row.ID;
				item.XSectionID = DbRow.Int(row["XSectionID"]);
				item.CumulativeDist = Distance.DataEmpty;
				item.XSectionName = string.Empty;
				// A missing measurement date becomes DateTime.MinValue.
				item.MsrDate = row["MsrDate"] == null ? DateTime.MinValue : Convert.ToDateTime(row["MsrDate"]);
				// Each set makes one section lookup. When the section is missing, the name stays
				// empty and the distance stays DataEmpty.
				TblXSection section = TblXSection.ReadFromDB(connection, item.XSectionID);
				if (section != null)
				{
					item.XSectionName = DbRow.Str(section["XSectionName"]) ?? string.Empty;
					item.CumulativeDist = DbRow.Dist(section["CumulativeDist"]);
				}
				list.Add(item);
			}
			return list;
		}
	}
}
