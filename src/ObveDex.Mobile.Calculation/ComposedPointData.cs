using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 横断の構成点の計算データ（中心線からの距離と高さ）
	/// </summary>
	public class ComposedPointData
	{
		/// <summary>データベースの構成点</summary>
		public DbComposedPnt ComposedPnt { get; set; }

		/// <summary>構成点コード</summary>
		public string Code { get; set; }

		/// <summary>中心線からの距離</summary>
		public Distance CLLength { get; set; }

		/// <summary>高さ</summary>
		public Distance Height { get; set; }
	}
}
