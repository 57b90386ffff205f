/*
 * Reads a CIRCLE entity's body into a centre and a positive radius. It requires centre X (10), Y
 * (20), radius (40) and a non-empty layer; centre Z (30) is optional.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	internal class DxfEntityCircle : DxfEntityBase {
		public DxfEntityCircle() {
			this.Center = Value3D.Empty;
			this.Radius = 0;
		}

		public DxfEntityCircle(DxfEntityCircle rhs)
			: base(rhs) {
			this.Center = rhs.Center;
			this.Radius = rhs.Radius;
		}

		public Value3D Center {
			get;
			set;
		}

		public double Radius {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.CIRCLE;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Value3D center = Value3D.Empty;
			double radius = 0.0;
			// Bits 0 to 2 record codes 10, 20 and 40. If any is missing, MissingParamsInEntity is
			// raised at the signature line.
			uint flags = 0;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 10:
					center.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 0;
					break;
				case 20:
					center.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 1;
					break;
				case 30:
					center.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 40:
					radius = GetRadius(pair.Data, dr.LineNumber);
					flags |= 1 << 2;
					break;
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			if (flags != ((1 << 0) | (1 << 1) | (1 << 2)) || String.IsNullOrEmpty(LayerName)) {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			}
			// Assigned only after validation, so a failed read leaves the earlier values.
			this.Center = center;
			this.Radius = radius;
		}

		/// <summary>
		/// Zero or negative radius throws InvalidPairValue here, as in the arc reader.
		/// </summary>
		private double GetRadius(string src, int lineNumber) {
			double value = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(src, lineNumber);
			if (value <= 0)
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			return value;
		}
	} // end of class DxfEntityCircle
} // end of ObveDex.Mobile.BgiManager.DXF
