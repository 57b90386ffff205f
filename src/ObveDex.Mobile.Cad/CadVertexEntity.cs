/*
 * Stores one polyline vertex and the bulge toward the next vertex. Its Path is always empty, so it
 * appears only through its polyline.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// ポリラインの頂点。CadControlに追加すると、直前に追加したポリラインの頂点になる。
	/// </summary>
	public class CadVertexEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="location">位置</param>
		public CadVertexEntity(Coordinate location)
		{
			Location = location;
		}

		public override EntityType Type
		{
			get { return EntityType.Vertex; }
		}

		/// <summary>位置</summary>
		public Coordinate Location { get; set; }

		/// <summary>次の頂点までのふくらみ</summary>
		public double Bulge { get; set; }

		internal override List<PointD> Path(CadControl cad)
		{
			return new List<PointD>();
		}
	}
}
