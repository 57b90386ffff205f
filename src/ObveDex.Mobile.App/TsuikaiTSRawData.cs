using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 対回観測の観測値（方向点の点名と水平角に、対回番号と望遠鏡の正反を加えたもの）
	/// </summary>
	public class TsuikaiTSRawData : TSRawData
	{
		/// <summary>対回番号（1 から）</summary>
		public int SetNo { get; set; }

		/// <summary>望遠鏡 1:正、2:反</summary>
		public int Face { get; set; }
	}
}
