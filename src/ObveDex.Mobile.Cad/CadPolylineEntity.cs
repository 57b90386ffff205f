/*
 * A chain of segments whose vertices, filled in by the control, live in Vertices. Path gives each
 * neighbouring pair and the first vertex's Bulge to AddArc, so shared end points are added once.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// ポリライン図形。頂点はこの図形の後に続けて追加されるCadVertexEntityで、各頂点のBulgeは次の頂点までの区間に効く。
	/// </summary>
	public class CadPolylineEntity : CadEntity
	{
		private readonly List<CadVertexEntity> m_Vertices = new List<CadVertexEntity>();

		public override EntityType Type
		{
			get { return EntityType.Polyline; }
		}

		/// <summary>線種</summary>
		public CadEntity.LineStyle LineStyle { get; set; }

		/// <summary>頂点(CadControl.AddEntityが追加する)</summary>
		internal List<CadVertexEntity> Vertices
		{
			get { return m_Vertices; }
		}

		internal override CadEntity.LineStyle DrawLineStyle
		{
			get { return LineStyle; }
		}

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			for (int i = 0; i + 1 < m_Vertices.Count; i++)
			{
				// A pair with a missing location adds nothing, and the next valid pair starts from
				// its own first point.
				if (Exists(m_Vertices[i].Location) && Exists(m_Vertices[i + 1].Location))
				{
					AddArc(path, ToPoint(m_Vertices[i].Location), ToPoint(m_Vertices[i + 1].Location), m_Vertices[i].Bulge);
				}
			}
			return path;
		}
	}
}
