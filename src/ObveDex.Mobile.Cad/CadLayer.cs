namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// CADコントロールのレイヤー。図形はレイヤー名で所属し、非表示のレイヤーの図形は描かれず選択もされない。
	/// </summary>
	public class CadLayer
	{
		/// <summary>どのコントロールにも最初からあるレイヤーの名前</summary>
		internal const string DefaultLayerName = "0";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">レイヤー名</param>
		/// <param name="colorNumber">色番号(図形の色が0の時に使う)</param>
		/// <param name="lineStyle">線種(図形の線種がByLayerの時に使う)</param>
		/// <param name="visible">表示するか</param>
		public CadLayer(string name, int colorNumber, CadEntity.LineStyle lineStyle, bool visible)
		{
			Name = name;
			ColorNumber = colorNumber;
			LineStyle = lineStyle;
			Visible = visible;
		}

		/// <summary>レイヤー名</summary>
		public string Name { get; private set; }

		/// <summary>色番号</summary>
		public int ColorNumber { get; set; }

		/// <summary>線種</summary>
		public CadEntity.LineStyle LineStyle { get; set; }

		/// <summary>表示するか</summary>
		public bool Visible { get; set; }
	}
}
