/*
 * Reads an INSERT entity's body into the block name, insertion point, per-axis scale and rotation
 * in radians. Block name (2), insertion X and Y (10, 20) and a layer are required. Z, scale (41 to
 * 43) and rotation (50) are optional, with scale defaulting to 1 on each axis.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	internal class DxfEntityInsert : DxfEntityBase {
		public DxfEntityInsert() {
			this.BlockName = "";
			this.InsertionPoint = Value3D.Empty;
			this.ScaleFactor = new Value3D(1, 1, 1);
			this.RotationAngle = 0;
		}

		public DxfEntityInsert(DxfEntityInsert rhs)
			: base(rhs) {
			this.BlockName = rhs.BlockName;
			this.InsertionPoint = rhs.InsertionPoint;
			this.ScaleFactor = rhs.ScaleFactor;
			this.RotationAngle = rhs.RotationAngle;
		}

		public string BlockName {
			get;
			set;
		}

		public Value3D InsertionPoint {
			get;
			set;
		}

		public Value3D ScaleFactor {
			get;
			set;
		}

		public double RotationAngle {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.INSERT;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Value3D center = Value3D.Empty;
			// Each axis defaults to 1 on its own, so a body with only 41=2 scales X by 2 and
			// leaves Y and Z at 1.
			Value3D scaleFactor = new Value3D(1, 1, 1);
			uint flags = 0;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 2:
					// BlockName is stored upper-cased and written to the property during the loop,
					// as RotationAngle is. Either one keeps an earlier value when its pair is
					// absent. OptimizeEntity drops inserts whose name is not a key in the blocks
					// table.
					BlockName = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetStringValue(pair.Data, true, true, dr.LineNumber);
					flags |= 1 << 0;
					break;
				case 10:
					center.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 1;
					break;
				case 20:
					center.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1 << 2;
					break;
				case 30:
					center.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 41:
					scaleFactor.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 42:
					scaleFactor.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 43:
					scaleFactor.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 50:
					RotationAngle = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetAngle(pair.Data, dr.LineNumber);
					break; // 省略可
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			// Bits 0 to 2 stand for codes 2, 10 and 20.
			if (flags != ((1 << 0) | (1 << 1) | (1 << 2)) || String.IsNullOrEmpty(LayerName)) {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			}
			this.InsertionPoint = center;
			this.ScaleFactor = scaleFactor;
		}
	} // end of class DxfEntityInsert
} // end of ObveDex.Mobile.BgiManager.DXF
