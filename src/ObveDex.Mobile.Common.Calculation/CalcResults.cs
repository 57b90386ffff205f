namespace ObveDex.Mobile.Common.Calculation
{
	/// <summary>
	/// 2点間の対辺計算(RDM)結果
	/// </summary>
	public class RdmResult
	{
		/// <summary>水平角(計算用の角度)</summary>
		public Angle rHa { get; set; } = Angle.DataEmpty;
		/// <summary>水平距離</summary>
		public Distance rHd { get; set; } = Distance.DataEmpty;
		/// <summary>斜距離</summary>
		public Distance rSd { get; set; } = Distance.DataEmpty;
		/// <summary>高低差</summary>
		public Distance rVd { get; set; } = Distance.DataEmpty;
		/// <summary>勾配(%)(高さがなければ NaN)</summary>
		public double rVp { get; set; } = double.NaN;
		/// <summary>法勾配 1:n の n(高さがなければ NaN)</summary>
		public double rGd { get; set; } = double.NaN;
	}

	/// <summary>
	/// 角度と距離
	/// </summary>
	public class AngleDist
	{
		/// <summary>水平角</summary>
		public Angle HaVal { get; set; } = Angle.DataEmpty;
		/// <summary>水平距離</summary>
		public Distance HdVal { get; set; } = Distance.DataEmpty;
		/// <summary>高低差</summary>
		public Distance VdVal { get; set; } = Distance.DataEmpty;
	}

	/// <summary>
	/// 後方交会の既知点の残差
	/// </summary>
	public struct ResectionResidual
	{
	}
}
