/*
 * Holds a straight or arc segment between two coordinates, with its own pixel width and line style
 * that replace the base drawing values. Path passes both ends and Bulge to AddArc, so a zero Bulge
 * yields two points and any other value yields a sampled arc for the base Draw.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 線図形(Bulgeが0以外なら弧)
	/// </summary>
	public class CadLineEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		public CadLineEntity(Coordinate start, Coordinate end)
		{
			LocationStart = start;
			LocationEnd = end;
			// The width starts at 1 pixel; LineStyle stays ByLayer (0) until it is set.
			LineWidth = 1;
		}

		public override EntityType Type
		{
			get { return EntityType.Line; }
		}

		/// <summary>始点</summary>
		public Coordinate LocationStart { get; set; }

		/// <summary>終点</summary>
		public Coordinate LocationEnd { get; set; }

		/// <summary>ふくらみ(内角の1/4の正接、正は(N, E)系で反時計回り)</summary>
		public double Bulge { get; set; }

		/// <summary>線幅(ピクセル)</summary>
		public int LineWidth { get; set; }

		/// <summary>線種</summary>
		public CadEntity.LineStyle LineStyle { get; set; }

		internal override CadEntity.LineStyle DrawLineStyle
		{
			get { return LineStyle; }
		}

		internal override int DrawLineWidth
		{
			get { return LineWidth; }
		}

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			// If either end has no value, the path stays empty and the base Draw draws nothing.
			if (Exists(LocationStart) && Exists(LocationEnd))
			{
				AddArc(path, ToPoint(LocationStart), ToPoint(LocationEnd), Bulge);
			}
			return path;
		}
	}
}
