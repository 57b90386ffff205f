using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 路線上の位置（累加距離・中心座標・接線方向角・オフセット）
	/// </summary>
	public class RoadPositionInfo
	{
		/// <summary>累加距離</summary>
		public Distance CumulativeDist { get; set; }

		/// <summary>中心線上の座標</summary>
		public Coordinate CenterCoord { get; set; }

		/// <summary>オフセット位置の座標</summary>
		public Coordinate OffsetCoord { get; set; }

		/// <summary>中心線からのオフセット（進行方向右が正）</summary>
		public Distance OffsetDist { get; set; }

		/// <summary>線形要素の弦（始点→終点）の方向角</summary>
		public Angle TangentLineAngle { get; set; }

		/// <summary>その位置での中心線の接線の方向角</summary>
		public Angle TangentPureAngle { get; set; }
	}
}
