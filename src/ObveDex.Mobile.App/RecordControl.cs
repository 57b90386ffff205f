/*
 * Searches the measure points of the as-built control records by section type. It also finds the
 * composed points marked as management targets. Each query reads the tables again through the
 * DataCenter's connection; nothing is cached between calls.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形管理の記録（計測点と管理対象の構成点）の検索
	/// </summary>
	public class RecordControl
	{
		private readonly DataCenter m_DataCenter;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public RecordControl(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
		}

		/// <summary>管理対象の構成点の数</summary>
		public static int GetCountFormCtrlTargetPnt(DataCenter dataCenter)
		{
			// A null filter counts every row of the target table.
			return TblFormCtrlTargetPnt.Count(dataCenter.DBConnection, null);
		}

		/// <summary>区分の計測点の数</summary>
		public static int GetCountMeasurePoint(DataCenter dataCenter, FormControlMeasurePoint.MeasureSectionType type)
		{
			// Builds a temporary instance only to run the list query, then returns its size.
			return new RecordControl(dataCenter).GetRecordMeasurePointList(type).Count;
		}

		/// <summary>構成点が管理対象か</summary>
		public bool CheckMeasurePointControlByComposedPoint(ComposedPoint composedPoint)
		{
			// Reads the whole target table on each call.
			return GetTargetComposedPntIDs().Contains(composedPoint.ComposedPntID);
		}

		/// <summary>構成点を対象にした区分の計測点（無ければ null）</summary>
		public FormControlMeasurePoint FindMeasurePointByComposedPointID(int composedPntID, FormControlMeasurePoint.MeasureSectionType type)
		{
			// List.Find returns null when no measure point of the type targets this composed
			// point.
			return GetRecordMeasurePointList(type).Find(p => p.DbFormControlMeasurePnt.TargetPointID == composedPntID);
		}

		/// <summary>構成点を対象にした計測点</summary>
		public List<FormControlMeasurePoint> GetRecordMeasurePointListEx()
		{
			return GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType.ComposedPoint);
		}

		/// <summary>区分の計測点（記録順）</summary>
		public List<FormControlMeasurePoint> GetRecordMeasurePointList(FormControlMeasurePoint.MeasureSectionType type)
		{
			// The target IDs are loaded only for Management, the one type that needs them.
			List<int> targets = type == FormControlMeasurePoint.MeasureSectionType.Management ? GetTargetComposedPntIDs() : null;
			List<FormControlMeasurePoint> list = new List<FormControlMeasurePoint>();
			// A null search result is treated as an empty table, giving an empty list.
			foreach (TblFormControlMeasurePnt row in TblFormControlMeasurePnt.SearchDB(m_DataCenter.DBConnection) ?? new List<TblFormControlMeasurePnt>())
			{
				object target = row["TargetPointID"];
				// Both a null TargetPointID and a value of 0 mean no target. For example, a row
				// with 0 counts as a free point of type Poins.
				int? targetID = (target == null || DbRowValue(target) == 0) ? (int?)null : DbRowValue(target);
				// Poins keeps rows without a target and ComposedPoint keeps rows with one.
				// Management keeps rows whose target is in the target table: with targets {3, 7},
				// a row targeting 7 is kept and one targeting 5 is not.
				bool match = type == FormControlMeasurePoint.MeasureSectionType.Poins ? !targetID.HasValue
					: type == FormControlMeasurePoint.MeasureSectionType.ComposedPoint ? targetID.HasValue
					: targetID.HasValue && targets.Contains(targetID.Value);
				if (match)
				{
					// Each result carries only its TargetPointID; no other column of the row is
					// copied.
					FormControlMeasurePoint.MeasurePnt pnt = new FormControlMeasurePoint.MeasurePnt();
					pnt.TargetPointID = targetID;
					FormControlMeasurePoint point = new FormControlMeasurePoint();
					point.DbFormControlMeasurePnt = pnt;
					list.Add(point);
				}
			}
			return list;
		}

		private List<int> GetTargetComposedPntIDs()
		{
			List<int> ids = new List<int>();
			foreach (TblFormCtrlTargetPnt row in TblFormCtrlTargetPnt.SearchDB(m_DataCenter.DBConnection) ?? new List<TblFormCtrlTargetPnt>())
			{
				ids.Add(DbRowValue(row["ComposedPntID"]));
			}
			return ids;
		}

		private static int DbRowValue(object value)
		{
			// A null value reads as 0, which callers treat as no ID.
			return value == null ? 0 : System.Convert.ToInt32(value);
		}
	}
}
