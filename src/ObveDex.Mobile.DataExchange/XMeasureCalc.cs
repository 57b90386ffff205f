/*
 * Builds the result list for one cross-section measurement. Each stored measure point gives its
 * offset and height, and its name comes from the coordinate of its raw observation. The list is
 * then sorted by offset in ascending order.
 */
using System.Collections.Generic;
using ObveDex.Mobile.App;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 単断面の計測結果の計算（計測点を中心線からの離れの順に並べる）
	/// </summary>
	public class XMeasureCalc
	{
		private readonly App.DataCenter m_Dc;

		public XMeasureCalc(App.DataCenter dc)
		{
			m_Dc = dc;
		}

		/// <summary>単断面の計測点の結果（離れの順）</summary>
		public List<XMsrResult> CalcXSec(XMeasurePnts xmsrPnts)
		{
			var list = new List<XMsrResult>();
			foreach (TblXMeasurePnt row in TblXMeasurePnt.SearchDB(m_Dc.DBConnection, "XMeasurePntsID = @ID", xmsrPnts.XMeasurePntsID) ?? new List<TblXMeasurePnt>())
			{
				string name = string.Empty;
				DbTSRawData raw = DbTSRawData.SearchDB(m_Dc.DBConnection, DbRow.Int(row["TSRawID"]));
				// The name stays empty when the raw observation, its coordinate ID or the
				// coordinate is missing.
				if (raw != null && raw.CoordID.HasValue)
				{
					DbCoordinate coord = DbCoordinate.SearchDB(m_Dc.DBConnection, raw.CoordID.Value);
					name = coord == null ? string.Empty : coord.PointCtrl.PointName;
				}
				XMsrResult result = new XMsrResult();
				result.PointName = name;
				result.Offset = DbRow.Dist(row["CLOffset"]);
				result.Height = DbRow.Dist(row["H"]);
				list.Add(result);
			}
			// List.Sort is not stable, so points with equal offsets may come out in any order.
			list.Sort((a, b) => ((double)a.Offset).CompareTo(b.Offset));
			return list;
		}
	}
}
