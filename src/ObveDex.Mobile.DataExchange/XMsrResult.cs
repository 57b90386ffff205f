/*
 * Holds one computed point of a cross-section measurement, as filled and sorted by
 * XMeasureCalc.CalcXSec.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 単断面の計測点の結果（点名、中心からの離れ、高さ）
	/// </summary>
	public class XMsrResult
	{
		public string PointName { get; set; }

		/// <summary>中心線からの離れ（右が正）</summary>
		public Distance Offset { get; set; }

		/// <summary>高さ</summary>
		public Distance Height { get; set; }
	}
}
