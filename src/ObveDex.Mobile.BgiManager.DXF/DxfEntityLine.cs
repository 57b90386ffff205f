/*
 * Reads a LINE entity's body into its two endpoints. It requires start X and Y (10, 20), end X and
 * Y (11, 21) and a layer; both Z values (30, 31) are optional.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	internal class DxfEntityLine : DxfEntityBase {
		public DxfEntityLine() {
			this.P1 = Value3D.Empty;
			this.P2 = Value3D.Empty;
		}

		public DxfEntityLine(DxfEntityLine rhs)
			: base(rhs) {
			this.P1 = rhs.P1;
			this.P2 = rhs.P2;
		}

		public Value3D P1 {
			get;
			set;
		}

		public Value3D P2 {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.LINE;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Value3D p1 = Value3D.Empty;
			Value3D p2 = Value3D.Empty;
			// Bits 0 to 3 stand for codes 10, 20, 11 and 21.
			uint flags = 0;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 10:
					p1.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 0;
					break;
				case 20:
					p1.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 1;
					break;
				case 30:
					p1.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 11:
					p2.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 2;
					break;
				case 21:
					p2.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 3;
					break;
				case 31:
					p2.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			if (flags != ((1 << 0) | (1 << 1) | (1 << 2) | (1 << 3)) || string.IsNullOrEmpty(LayerName)) {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			}
			// When only one end has a Z, the other end takes it, so both ends lie at the same
			// height: 30=5 with no 31 gives both ends Z 5.
			if (p1.HasZ && !p2.HasZ)
				p2.Z = p1.Z;
			else if (!p1.HasZ && p2.HasZ)
				p1.Z = p2.Z;
			// Zero-length lines pass this check; OptimizeEntity drops them later.
			this.P1 = p1;
			this.P2 = p2;
		}
	} // end of class DxfEntityLine
} // end of ObveDex.Mobile.BgiManager.DXF
