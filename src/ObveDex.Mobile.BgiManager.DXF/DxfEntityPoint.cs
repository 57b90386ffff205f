/*
 * Reads a POINT entity's body into one position. It requires X (10), Y (20) and a non-empty layer;
 * Z (30) is optional, and other codes go to the common handler.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	internal class DxfEntityPoint : DxfEntityBase {
		public DxfEntityPoint() {
			this.P = Value3D.Empty;
		}

		public DxfEntityPoint(DxfEntityPoint rhs)
			: base(rhs) {
			this.P = rhs.P;
		}

		public Value3D P {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.POINT;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Value3D p = Value3D.Empty;
			uint flags = 0;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 10:
					p.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 0;
					break;
				case 20:
					p.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 1;
					break;
				case 30:
					p.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			// Bit 0 is code 10 and bit 1 is code 20. If either is missing, the reader throws at
			// the signature line and P stays unchanged.
			if (flags != ((1 << 0) | (1 << 1)) || string.IsNullOrEmpty(LayerName))
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			this.P = p;
		}
	} // end of class DxfEntityPoint
} // end of ObveDex.Mobile.BgiManager.DXF
