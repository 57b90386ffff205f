using System.Drawing;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 点図形の記号。記号を持たない点は小さな四角で描かれる。
	/// </summary>
	public class PointSymbol
	{
		/// <summary>記号の形</summary>
		public enum SymbolShape
		{
			Cross,
			Circle,
			Square,
			Triangle,
		}

		/// <summary>既定の記号(図形の色の十字)</summary>
		public PointSymbol()
			: this(SymbolShape.Cross, Color.Empty)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="shape">形</param>
		/// <param name="color">色(Emptyは図形の色)</param>
		public PointSymbol(SymbolShape shape, Color color)
		{
			Shape = shape;
			Color = color;
		}

		/// <summary>形</summary>
		public SymbolShape Shape { get; set; }

		/// <summary>色(Emptyは図形の色)</summary>
		public Color Color { get; set; }
	}
}
