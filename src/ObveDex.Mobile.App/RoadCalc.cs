/*
 * Converts between plane coordinates and positions on the selected road alignment. CalcAsBuilt
 * passes a coordinate and a range of cumulative distances to RoadCalculator.SearchPoint.
 * CalcCoordinate passes a cumulative distance and an offset to RoadCalculator.CalcCoordinate. Both
 * read the element lists ListEM and ListGM and the AlignmentValid flag from the DataCenter. Each
 * non-null result goes through ToRoadPosition, which turns it into a RoadPosition named after the
 * station at its cumulative distance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 選択中の路線での道路計算
	/// 座標から累加距離とオフセット（出来形）を、累加距離とオフセットから座標を求める。
	/// </summary>
	public static class RoadCalc
	{
		/// <summary>
		/// 座標から路線全体で累加距離とオフセットを求める
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="coord">座標</param>
		/// <param name="mode">求まらないときにメッセージを表示する</param>
		/// <returns>路線上の位置（求まらなければ null）</returns>
		public static RoadPosition CalcAsBuilt(DataCenter dc, Coordinate coord, bool mode)
		{
			// The whole-road range runs from the road's starting cumulative distance to that value
			// plus the road's length. For example, a start of 100 m and a length of 250 m search
			// from 100 m to 350 m.
			Distance start = dc.Horizontal.CumulativeDist;
			return CalcAsBuilt(dc, coord, start, start + dc.Horizontal.Length, mode);
		}

		/// <summary>
		/// 座標から累加距離の範囲内で累加距離とオフセットを求める
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="coord">座標</param>
		/// <param name="cumulativeBP">範囲始点の累加距離</param>
		/// <param name="cumulativeEP">範囲終点の累加距離</param>
		/// <param name="mode">求まらないときにメッセージを表示する</param>
		/// <returns>路線上の位置（求まらなければ null）</returns>
		public static RoadPosition CalcAsBuilt(DataCenter dc, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, bool mode)
		{
			// The bounds are put in order before the search, so callers may pass them either way
			// round. BP 300 with EP 120 searches from 120 to 300, and equal bounds pass through as
			// they are.
			RoadPositionInfo info = RoadCalculator.SearchPoint(coord,
				cumulativeBP < cumulativeEP ? cumulativeBP : cumulativeEP,
				cumulativeBP < cumulativeEP ? cumulativeEP : cumulativeBP,
				dc.CoordinateControlList.ListEM,
				dc.CoordinateControlList.ListGM,
				dc.AlignmentValid);
			if (info == null)
			{
				// With mode false the caller only gets null and must deal with the out-of-range
				// case itself.
				if (mode)
				{
					MesBox.Show(Properties.Resources.CommonMessage_OverRange, MessageBoxIcon.Warning);
				}
				return null;
			}
			return ToRoadPosition(dc, info);
		}

		/// <summary>
		/// 累加距離とオフセットから座標を求める
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="cumulativeDist">累加距離</param>
		/// <param name="offset">オフセット（進行方向右が正）</param>
		/// <returns>路線上の位置（線形の範囲外なら null）</returns>
		public static RoadPosition CalcCoordinate(DataCenter dc, Distance cumulativeDist, Distance offset)
		{
			// The PVI point list is passed only when a vertical is loaded and its ID is nonzero;
			// RoadPlan.SetupDesignData leaves ID 0 for a road with no stored vertical, and
			// RoadCalculator then receives null.
			List<DbPVIPnt> pviPnts = (dc.Vertical != null && dc.Vertical.VerticalID != 0) ? dc.PVIPntList : null;
			RoadPositionInfo info = RoadCalculator.CalcCoordinate(cumulativeDist, offset,
				dc.CoordinateControlList.ListEM,
				dc.CoordinateControlList.ListGM,
				pviPnts,
				dc.AlignmentValid,
				false);
			return info == null ? null : ToRoadPosition(dc, info);
		}

		/// <summary>
		/// Copies every field of the calculation result and adds the station name that
		/// XSectionControl.GetCenterName gives for the result's cumulative distance.
		/// RoadPosition.GetRoadPositionInfo copies the other way, without the name.
		/// </summary>
		private static RoadPosition ToRoadPosition(DataCenter dc, RoadPositionInfo info)
		{
			RoadPosition position = new RoadPosition();
			position.Name = XSectionControl.GetCenterName(dc, info.CumulativeDist);
			position.CumulativeDist = info.CumulativeDist;
			position.CenterCoord = info.CenterCoord;
			position.OffsetCoord = info.OffsetCoord;
			position.OffsetDist = info.OffsetDist;
			position.TangentLineAngle = info.TangentLineAngle;
			position.TangentPureAngle = info.TangentPureAngle;
			return position;
		}
	}
}
