namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 格子点・メッシュ点の計測（格子点の選択は行わないため、中身を持たない）
	/// </summary>
	public class GridMeasurePnts
	{
	}
}
