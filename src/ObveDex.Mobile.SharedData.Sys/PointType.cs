namespace ObveDex.Mobile.SharedData.Sys
{
	/// <summary>
	/// 測量座標の種別(SurveyCoordinate.Type の下位バイト)のフラグ
	/// </summary>
	public enum PointType
	{
		/// <summary>
		/// 法面の点(最上位ビット。ジョブの座標では PointTypeT.InvisiblePoint と同じビットで、どちらも選択点として表示しない)
		/// </summary>
		SideSlopePoint = 0x80,
	}
}
