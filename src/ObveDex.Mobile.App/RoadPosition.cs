/*
 * Holds one position on a road: station name, cumulative distance, centre and offset coordinates,
 * offset distance and two direction angles. RoadCalc fills it from a RoadPositionInfo, and
 * GetRoadPositionInfo converts it back. Distances and angles that are not set start as DataEmpty,
 * and the coordinates start as new Coordinate objects.
 */
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線上の位置(測点名・累加距離・中心とオフセットの座標)
	/// </summary>
	public class RoadPosition
	{
		/// <summary>測点名</summary>
		public string Name { get; set; } = string.Empty;

		/// <summary>累加距離</summary>
		public Distance CumulativeDist { get; set; } = Distance.DataEmpty;

		/// <summary>中心線上の座標</summary>
		public Coordinate CenterCoord { get; set; } = new Coordinate();

		/// <summary>オフセット位置の座標</summary>
		public Coordinate OffsetCoord { get; set; } = new Coordinate();

		/// <summary>中心線からのオフセット(進行方向右が正)</summary>
		public Distance OffsetDist { get; set; } = Distance.DataEmpty;

		/// <summary>線形要素の弦の方向角</summary>
		public Angle TangentLineAngle { get; set; } = Angle.DataEmpty;

		/// <summary>中心線の接線の方向角</summary>
		public Angle TangentPureAngle { get; set; } = Angle.DataEmpty;

		/// <summary>計算用の位置情報にする</summary>
		public RoadPositionInfo GetRoadPositionInfo()
		{
			// Name is not copied into the calculation info.
			RoadPositionInfo info = new RoadPositionInfo();
			info.CumulativeDist = CumulativeDist;
			info.CenterCoord = CenterCoord;
			info.OffsetCoord = OffsetCoord;
			info.OffsetDist = OffsetDist;
			info.TangentLineAngle = TangentLineAngle;
			info.TangentPureAngle = TangentPureAngle;
			return info;
		}
	}
}
