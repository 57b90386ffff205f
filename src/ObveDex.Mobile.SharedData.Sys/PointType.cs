using ObveDex.Mobile.App;

namespace ObveDex.Mobile.SharedData.Sys
{
	/// <summary>
	/// 測量座標の種別(SurveyCoordinate.Type)のフラグ
	/// </summary>
	public enum PointType
	{
		/// <summary>法面の点(切土・盛土の法肩杭: 座標一覧の SS・FS)</summary>
		SideSlopePoint = (int)(CoordinateControl.PointType.SS | CoordinateControl.PointType.FS),
	}
}
