/*
 * Reads an LWPOLYLINE body into the inherited vertex list; its vertices sit inline as coordinate
 * pairs rather than as separate VERTEX entities. After the loop, the elevation from code 38
 * becomes the Z of every vertex. A code 42 bulge attaches to the vertex completed most recently.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System.Collections.Generic;
	using System.Linq;
	internal class DxfEntityLWPolyline : DxfEntityPolyline {
		public DxfEntityLWPolyline() { }

		public DxfEntityLWPolyline(DxfEntityLWPolyline rhs)
			: base(rhs) {
		}

		/// <summary>
		/// Type stays POLYLINE from the base class, so OptimizeEntity treats this object as a
		/// polyline; SourceType reports the LWPOLYLINE kind it was read from.
		/// </summary>
		public override DxfEntityType SourceType
		{
			get
			{
				return DxfEntityType.LWPOLYLINE;
			}
		}
		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Vertices.Clear();	// 頂点は改めて読み込む
			List<DxfVertex> vertices = new List<DxfVertex>();
			Value3D p = Value3D.Empty;
			Flags = DxfPolylineFlags.None;
			polylineHeight_ = Value3D.EmptyValue;
			// A vertex needs an X pair and a Y pair back to back, in either order. After 10 only
			// 20 is accepted next, and after 20 only 10; anything else between them throws
			// InvalidCoordinateOrder.
			bool isBeginreadVertex = false;
			bool needX = false, needY = false;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				if (isBeginreadVertex) {
					if (pair.Code == 10 && !needX || pair.Code == 20 && !needY) {
						if (pair.Code == 10)
							p.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						else
							p.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						DxfVertex v = new DxfVertex(p);
						vertices.Add(v);
						isBeginreadVertex = needX = needY = false;
					}
					else
						throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidCoordinateOrder, dr.LineNumber);
				}
				else
				{
					switch (pair.Code) {
					case 10:
						p.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						isBeginreadVertex =
							needX = true;
						break;
					case 20:
						p.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						isBeginreadVertex =
							needY = true;
						break;
					case 38:
						polylineHeight_ = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						break; // 省略可
					case 42:
						// A bulge that comes before any vertex is ignored. Otherwise it overwrites
						// the last completed vertex's bulge, so it must follow that vertex's
						// coordinates.
						if (vertices.Count > 0)
							vertices.Last().Bulge = 
								ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
						break; // 省略可
					case 70:
						Flags = (DxfPolylineFlags)ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
						break; // 省略可
					default:
						GetCommonParams(pair, info, dr.LineNumber);
						break;
					}
				}
			}
			//　ポリラインの高さ（Z座標）を各点に代入
			foreach (DxfVertex v in vertices)
			{
				Value3D v_p = v.P;
				v_p.Z = polylineHeight_;
				v.P = v_p;
			}
			// 終点のbulgeが0以外だとなぜかおかしくなるので0にしておく
			if ((Flags & DxfPolylineFlags.Closed) != DxfPolylineFlags.Closed && vertices.Count > 0) {
				vertices.Last().Bulge = 0;
			}
			// The vertex count is not checked here; OptimizeEntity drops results with fewer than
			// two vertices. An X or Y left without its partner at the end of the body is not
			// added.
			Vertices = vertices;
		}
	} // end of class DxfEntityLWPolyline
} // end of ObveDex.Mobile.BgiManager.DXF
