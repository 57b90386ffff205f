/*
 * Holds one polyline vertex: its position, the bulge of the segment to the next vertex, and the
 * vertex flags read from code 70.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	internal class DxfVertex {
		public DxfVertex() {
			this.P = Value3D.Empty;
			this.Bulge = 0;
			this.Flags = DxfVertexFlags.None;
		}

		public DxfVertex(Value3D p) { P = p; Bulge = 0; Flags = DxfVertexFlags.None; }

		public DxfVertex(Value3D p, double bulge, DxfVertexFlags flags) {
			P = p;
			Bulge = bulge;
			Flags = flags;
		}

		public DxfVertex(DxfVertex rhs) {
			P = rhs.P;
			Bulge = rhs.Bulge;
			Flags = rhs.Flags;
		}

		public Value3D P {
			get;
			set;
		}

		/// <summary>
		/// In DXF the bulge is the tangent of a quarter of the arc's included angle: 0 is straight,
		/// 1 a semicircle.
		/// </summary>
		public double Bulge {
			get;
			set;
		}

		public DxfVertexFlags Flags {
			get;
			set;
		}
	} // end of class DxfVertex
} // end of ObveDex.Mobile.BgiManager.DXF
