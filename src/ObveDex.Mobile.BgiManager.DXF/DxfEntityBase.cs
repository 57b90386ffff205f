/*
 * Holds the fields and parsing steps shared by every DXF entity reader: colour, line style, layer
 * and the line of the entity's signature. ReadSignature reads the code 0 type pair, and
 * CreateEntity builds the matching object. ReadBody resets the common fields and hands over to the
 * subclass's ReadBodyImpl. OptimizeEntity can then remap unknown layers and drop degenerate
 * shapes.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	internal abstract class DxfEntityBase {
		public DxfEntityBase() {
			this.ColorCode = DxfColorCode.BYLAYER;
			this.LineStyle = DxfLineStyle.BYLAYER;
			this.LayerName = "";
			this.LineOfSignature = -1;
		}

		public DxfEntityBase(DxfEntityBase rhs) {
			this.ColorCode = rhs.ColorCode;
			this.LineStyle = rhs.LineStyle;
			this.LayerName = rhs.LayerName;
			this.LineOfSignature = rhs.LineOfSignature;
		}

		public int LineOfSignature {
			get;
			set;
		}

		public DxfColorCode ColorCode {
			get;
			set;
		}

		public DxfLineStyle LineStyle {
			get;
			set;
		}

		public string LayerName {
			get;
			set;
		}

		public abstract DxfEntityType Type {
			get;
		}

		public virtual DxfEntityType SourceType {
			get {
				return this.Type;
			}
		}

		/// <summary>
		/// Returns the code 0 pair naming the next entity type, or null when ReadPairInSection
		/// returns null. Any other code, or an empty type name, throws ExpectedEntityType.
		/// </summary>
		public static DxfPair ReadSignature(DxfReader dr) {
			DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
			if (pair != null) {
				if (pair.Code != 0 || string.IsNullOrEmpty(pair.Data))
					throw DxfErrorUtility.CreateDxfException(DxfErrorCode.ExpectedEntityType, dr.LineNumber);
			}
			return pair;
		}

		/// <summary>
		/// Resetting colour, style and layer before each read keeps values from an earlier read of
		/// the same object from carrying over. Otherwise a body without a code 8 pair could pass
		/// the subclasses' layer check.
		/// </summary>
		public void ReadBody(DxfReader dr, DxfInfo info) {
			this.ColorCode = DxfColorCode.BYLAYER;
			this.LineStyle = DxfLineStyle.BYLAYER;
			this.LayerName = "";
			this.ReadBodyImpl(dr, info);
		}

		protected abstract void ReadBodyImpl(DxfReader dr, DxfInfo info);

		public static void SkipEntity(DxfReader dr) {
			while (ReadPairInEntity(dr) != null)
				;
		}

		/// <summary>
		/// A code 0 pair starts the next entity, so it is pushed back with UnreadPair and null ends
		/// the caller's loop. The next ReadSignature then reads that pair again.
		/// </summary>
		public static DxfPair ReadPairInEntity(DxfReader dr) {
			DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
			if (pair != null && pair.Code == 0) {
				dr.UnreadPair(pair);
				pair = null;
			}
			return pair;
		}

		/// <summary>
		/// Maps a type name, ignoring case, to a new empty entity. INSERT depends on
		/// info.ExpandBlocks and TEXT on info.ImportText, and null means the type gets no object.
		/// LWPOLYLINE yields a DxfEntityLWPolyline, whose Type is POLYLINE.
		/// </summary>
		public static DxfEntityBase CreateEntity(string entityTypeName, DxfInfo info) {
			switch (entityTypeName.ToUpper()) {
			case "ARC":
				return new DxfEntityArc();
			case "CIRCLE":
				return new DxfEntityCircle();
			case "INSERT":
				return info.ExpandBlocks ? new DxfEntityInsert() : null;
			case "LINE":
				return new DxfEntityLine();
			case "LWPOLYLINE":
				return new DxfEntityLWPolyline();
			case "POINT":
				return new DxfEntityPoint();
			case "POLYLINE":
				return new DxfEntityPolyline();
			case "SPLINE":
				return new DxfEntitySpline();
			case "TEXT":
				return info.ImportText ? new DxfEntityText() : null;
			default:
				return null;
			}
		}

		/// <summary>
		/// Returns null for a degenerate entity: a line with P1 == P2, or a polyline (LWPOLYLINE
		/// included) with fewer than two vertices. It also drops a non-positive radius, an arc with
		/// equal angles, empty text, or an insert naming an unknown block. An arc read with start 0
		/// and end 360 has both angles 0 after normalization and is dropped.
		/// </summary>
		public static DxfEntityBase OptimizeEntity(DxfEntityBase en, DxfInfo info) {
			// An entity whose layer is not in the layer table moves to layer "0". Its BYLAYER
			// style and colour become SOLID and DEFAULT.
			if (!info.TablesSection.Layers.ContainsKey(en.LayerName)) {
				en.LayerName = "0";
				if (en.LineStyle == DxfLineStyle.BYLAYER)
					en.LineStyle = DxfLineStyle.SOLID;
				if (en.ColorCode == DxfColorCode.BYLAYER)
					en.ColorCode = DxfColorCode.DEFAULT;
			}
			if (en.Type == DxfEntityType.LINE) {
				DxfEntityLine le = (DxfEntityLine)en;
				if (le.P1 == le.P2)
					return null;
			}
			else if (en.Type == DxfEntityType.POLYLINE) {
				DxfEntityPolyline pl = (DxfEntityPolyline)en;
				if (pl.Vertices.Count < 2)
					return null;
			}
			else if (en.Type == DxfEntityType.CIRCLE) {
				DxfEntityCircle c = (DxfEntityCircle)en;
				if (c.Radius <= 0)
					return null;
			}
			else if (en.Type == DxfEntityType.ARC) {
				DxfEntityArc a = (DxfEntityArc)en;
				if (a.Radius <= 0 || a.StartAngle == a.EndAngle)
					return null;
			}
			else if (en.Type == DxfEntityType.TEXT) {
				DxfEntityText t = (DxfEntityText)en;
				if (string.IsNullOrEmpty(t.Text))
					return null;
			}
			else if (en.Type == DxfEntityType.INSERT) {
				DxfEntityInsert i = (DxfEntityInsert)en;
				if (!info.BlocksSection.Blocks.ContainsKey(i.BlockName))
					return null;
			}
			return en;
		}

		/// <summary>
		/// Handles the pairs every entity shares: 6 for line style, 8 for layer (non-empty, stored
		/// upper-cased) and 62 for colour. The visibility from a negative colour is discarded.
		/// </summary>
		protected void GetCommonParams(DxfPair pair, DxfInfo info, int lineNumber) {
			switch (pair.Code) {
			case 6:
				this.LineStyle = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetLineStyle(pair.Data, lineNumber);
				break;
			case 8:
				this.LayerName = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetStringValue(pair.Data, true, true, lineNumber);
				break;
			case 62:
				bool visible;
				this.ColorCode = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetColorCode(pair.Data, out visible, lineNumber);
				break;
			}
		}
	} // end of class DxfEntityBase
} // end of ObveDex.Mobile.BgiManager.DXF
