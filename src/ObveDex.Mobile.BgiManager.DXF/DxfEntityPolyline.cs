/*
 * Reads an old-style POLYLINE into a list of vertices; its header pairs are followed by separate
 * VERTEX entities and a closing SEQEND. ReadBodyImpl reads the header with ReadInfo. It then
 * collects vertices with ReadVertices, or, for mesh flags, skips everything up to SEQEND.
 * polylineHeight_ carries the header's elevation into each new vertex, and ReadVertices fills
 * remaining missing Z values from neighbouring vertices.
 */
namespace ObveDex.Mobile.BgiManager.DXF {
	using System;
	using System.Collections.Generic;
	internal class DxfEntityPolyline : DxfEntityBase {
		/// <summary>
		/// Holds the elevation from the header's code 30, or Value3D.EmptyValue when it is absent.
		/// ReadVertex uses it as each vertex's starting Z, and the LWPOLYLINE reader fills it from
		/// code 38.
		/// </summary>
		protected double polylineHeight_;

		public DxfEntityPolyline() {
			this.polylineHeight_ = Value3D.EmptyValue;
			this.Vertices = new List<DxfVertex>();
			this.Flags = DxfPolylineFlags.None;
		}

		public DxfEntityPolyline(DxfEntityPolyline rhs)
			: base(rhs) {
			this.polylineHeight_ = rhs.polylineHeight_;
			// Vertices are cloned one by one because DxfVertex is a mutable class; this way,
			// changing a copy's vertex does not alter the source.
			this.Vertices = new List<DxfVertex>(rhs.Vertices.Count);
			foreach (DxfVertex vertex in rhs.Vertices)
			{
				this.Vertices.Add(new DxfVertex(vertex));
			}
			this.Flags = rhs.Flags;
		}

		public List<DxfVertex> Vertices {
			get;
			set;
		}

		public DxfPolylineFlags Flags {
			get;
			set;
		}

		public override DxfEntityType Type {
			get {
				return DxfEntityType.POLYLINE;
			}
		}

		protected override void ReadBodyImpl(DxfReader dr, DxfInfo info) {
			this.Vertices.Clear();	// 旧互換の LWPOLYLINE が複数よまれることがあり、Vertices が累積するのを防ぐ。
			ReadInfo(dr, info);
			// Mesh polylines produce no vertices. Their VERTEX entities are still consumed, so in
			// both branches reading ends after SEQEND.
			if ((Flags & (DxfPolylineFlags.PolyMesh3D | DxfPolylineFlags.PolyMesh3DClosedN | DxfPolylineFlags.PolyFaceMesh)) == 0)
				ReadVertices(dr, info);
			else
				SkipUntilSEQEND(dr);
		}

		private void ReadInfo(DxfReader dr, DxfInfo info) {
			uint flags = 0;
			Flags = DxfPolylineFlags.None;
			polylineHeight_ = Value3D.EmptyValue;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 10:
				// Header X and Y are parsed only to validate them and are then discarded, but both
				// are still required.
				case 20:
					DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					flags |= 1u << (pair.Code == 10 ? 0 : 1);
					break;
				case 30:
					polylineHeight_ = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 70:
					Flags = (DxfPolylineFlags)DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
					break; // 省略可
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			if (flags != ((1 << 0) | (1 << 1)) || string.IsNullOrEmpty(LayerName))
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
		}

		/// <summary>
		/// Each pair here must be code 0. VERTEX reads one vertex, and SEQEND drains its own pairs
		/// and stops. Any other entity, or the end of the section, throws MissingSEQEND.
		/// </summary>
		private void ReadVertices(DxfReader dr, DxfInfo info) {
			// Bulges of 3D polylines are stored as 0, so their segments stay straight.
			bool ignoreBulge = ((Flags & DxfPolylineFlags.Polyline3D) == DxfPolylineFlags.Polyline3D);
			bool finish = false;
			while (!finish) {
				DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
				if (pair == null)
					throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingSEQEND, dr.LineNumber);
				if (pair.Code != 0)
					throw DxfErrorUtility.CreateDxfException(DxfErrorCode.UnexpectedKeyword, dr.LineNumber);
				if (string.Compare(pair.Data, "VERTEX", true) == 0)
					ReadVertex(dr, info, ignoreBulge);
				else if (string.Compare(pair.Data, "SEQEND", true) == 0) {
					finish = true;
					DxfEntityBase.SkipEntity(dr);
				}
				else
					throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingSEQEND, dr.LineNumber);
			}
			// A vertex without Z takes the Z of the nearest earlier vertex that has one, and
			// vertices before the first Z take that first Z. Z values none, 3, none, 7, none
			// become 3, 3, 3, 7, 7. With no Z anywhere, nothing changes.
			int firstZIndex = Vertices.FindIndex((v => { return v.P.HasZ; }));
			if (firstZIndex >= 0) {
				double lastZ = Vertices[firstZIndex].P.Z;
				for (int i = 0; i < Vertices.Count; i++) {
					if (Vertices[i].P.HasZ)
						lastZ = Vertices[i].P.Z;
					else {
						Value3D p = Vertices[i].P;
						p.Z = lastZ;
						Vertices[i].P = p;
					}
				}
			}
		}

		/// <summary>
		/// Common pairs inside a VERTEX also go through GetCommonParams, so a vertex's layer,
		/// colour or line style replaces the polyline's own.
		/// </summary>
		private void ReadVertex(DxfReader dr, DxfInfo info, bool ignoreBulge) {
			Value3D p = Value3D.Empty;
			p.Z = polylineHeight_;
			double bulge = 0;
			DxfVertexFlags flags = DxfVertexFlags.None;
			uint f = 0;
			for (DxfPair pair; (pair = DxfEntityBase.ReadPairInEntity(dr)) != null;) {
				switch (pair.Code) {
				case 10:
					p.X = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					f |= 1 << 0;
					break;
				case 20:
					p.Y = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					f |= 1 << 1;
					break;
				case 30:
					p.Z = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 42:
					bulge = ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
					break; // 省略可
				case 70:
					flags = (DxfVertexFlags)ObveDex.Mobile.BgiManager.DXF.DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
					break; // 省略可
				default:
					GetCommonParams(pair, info, dr.LineNumber);
					break;
				}
			}
			// A vertex missing X or Y fails at the polyline's signature line, not at the vertex's
			// line.
			if (f != ((1 << 0) | (1 << 1))) {
				throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
			}
			// Vertices flagged as mesh vertices are read but not added.
			if ((flags & (DxfVertexFlags.PolyMesh3D | DxfVertexFlags.PolyFaceMesh)) == 0) {
				DxfVertex v = new DxfVertex(p, ignoreBulge ? 0 : bulge, flags);
				Vertices.Add(v);
			}
		}

		/// <summary>
		/// Non-zero pairs, such as vertex coordinates, are skipped. Any code 0 other than VERTEX or
		/// SEQEND throws MissingSEQEND.
		/// </summary>
		private static void SkipUntilSEQEND(DxfReader dr) {
			bool finish = false;
			while (!finish) {
				DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
				if (pair == null)
					throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingSEQEND, dr.LineNumber);
				if (pair.Code == 0) {
					if (string.Compare(pair.Data, "SEQEND", true) == 0) {
						finish = true;
						DxfEntityBase.SkipEntity(dr);
					}
					else if (string.Compare(pair.Data, "VERTEX", true) != 0)
						throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingSEQEND, dr.LineNumber);
				}
			}
		}
	} // end of class DxfEntityPolyline
} // end of ObveDex.Mobile.BgiManager.DXF
