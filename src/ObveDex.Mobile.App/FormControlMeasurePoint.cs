namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 出来形管理の計測点（ジョブのデータベースの FormControlMeasurePnt の一行）
	/// </summary>
	public class FormControlMeasurePoint
	{
		/// <summary>計測点の区分</summary>
		public enum MeasureSectionType
		{
			/// <summary>構成点を対象にした計測点</summary>
			ComposedPoint,
			/// <summary>管理断面の管理対象の構成点を計測した点</summary>
			Management,
			/// <summary>対象の無い計測点</summary>
			Poins
		}

		/// <summary>計測点の行</summary>
		public class MeasurePnt
		{
			/// <summary>対象の構成点ID（対象が無ければ null）</summary>
			public int? TargetPointID { get; set; }
		}

		/// <summary>計測点の行</summary>
		public MeasurePnt DbFormControlMeasurePnt { get; set; }
	}
}
