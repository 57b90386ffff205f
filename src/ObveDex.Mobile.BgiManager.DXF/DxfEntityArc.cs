/*
 * Reads an ARC entity's body from the DXF pair stream into a centre, a radius and start and end
 * angles in radians. ReadBodyImpl gathers pairs until the next code 0 pair. It requires centre X
 * and Y, the radius, both angles and a non-empty layer, and only then copies the values into the
 * properties.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	internal class DxfEntityArc : DxfEntityBase {
		public DxfEntityArc() {
			this.Center = Value3D.Empty;
			this.Radius = 0;
			this.StartAngle = 0;
			this.EndAngle = 0;
		}

		/// <summary>
		/// Copies the common fields through the base copy constructor, then copies the arc's own
		/// values.
		/// </summary>
		public DxfEntityArc(DxfEntityArc rhs)
			: base(rhs) {
			this.Center = rhs.Center;
			this.Radius = rhs.Radius;
			this.StartAngle = rhs.StartAngle;
			this.EndAngle = rhs.EndAngle;
		}

		public Value3D Center {
			get;
			set;
		}

		public double Radius {
			get;
			set;
		}

		public double StartAngle {
			get;
			set;
		}

		public double EndAngle {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.ARC;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			Value3D center = Value3D.Empty;
			double radius = 0.0;
			double startAngle = 0.0;
			double endAngle = 0.0;
			// Codes 10, 20, 40, 50 and 51 set bits 0 to 4, one bit per required pair. A repeated
			// code overwrites its value and sets the same bit again.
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
				case 50:
					startAngle = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetAngle(pair.Data, dr.LineNumber);
					flags |= 1 << 3;
					break;
				case 51:
					endAngle = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetAngle(pair.Data, dr.LineNumber);
					flags |= 1 << 4;
					break;
				default:
					// Codes 6, 8 and 62 set line style, layer and colour; any other code is
					// ignored.
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			// All five bits must be set. LayerName can only come from a code 8 pair in this body,
			// because ReadBody clears it first. The error is reported at the entity's signature
			// line, not at the current pair.
			if (flags != ((1 << 0) | (1 << 1) | (1 << 2) | (1 << 3) | (1 << 4)) || String.IsNullOrEmpty(LayerName)) {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			}
			// Properties change only after validation succeeds, so a throw leaves the previous
			// values in place.
			this.Center = center;
			this.Radius = radius;
			this.StartAngle = startAngle;
			this.EndAngle = endAngle;
		}

		/// <summary>
		/// Rejects zero and negative radii while the pair is parsed.
		/// </summary>
		private double GetRadius(string src, int lineNumber) {
			double value = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(src, lineNumber);
			if (value <= 0)
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, lineNumber);
			return value;
		}
	} // end of class DxfEntityArc
} // end of ObveDex.Mobile.BgiManager.DXF
