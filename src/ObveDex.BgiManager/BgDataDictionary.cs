namespace ObveDex.BgiManager
{
	/// <summary>
	/// 背景データの値の辞書
	/// </summary>
	public static class BgDataDictionary
	{
		/// <summary>
		/// 構築形状の属性(DbBuildForm.Attributes のビット)
		/// </summary>
		public enum BuildFormAttribute
		{
			/// <summary>展開図に描画しない</summary>
			Disable_DrawingDevelopment = 0x01,
		}
	}
}
