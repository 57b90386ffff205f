using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// TSの観測生データ
	/// </summary>
	public class TSRawData
	{
		/// <summary>点名</summary>
		public string PointName { get; set; } = string.Empty;

		/// <summary>コード</summary>
		public string PointCode { get; set; } = string.Empty;

		/// <summary>水平角</summary>
		public Angle HorizontalAngle { get; set; } = Angle.DataEmpty;

		/// <summary>鉛直角(天頂0)</summary>
		public Angle VerticalAngle { get; set; } = Angle.DataEmpty;

		/// <summary>斜距離</summary>
		public Distance SlopeDistance { get; set; } = Distance.DataEmpty;

		/// <summary>目標高</summary>
		public Distance TargetHeight { get; set; } = Distance.DataEmpty;

		/// <summary>プリズム定数</summary>
		public Distance PrismConst { get; set; } = Distance.DataEmpty;

		/// <summary>観測日時</summary>
		public DateTime TimeStamp { get; set; }
	}
}
