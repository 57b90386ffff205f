using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    ///  Defines a DXF block. It is read by CreateFromFile and ReadBody, and then optimized by OptimizeEntities.
    /// </summary>
    internal class DxfBlock
    {
        /// <summary>
        /// The signature line is kept so errors found later in the block header can point back to
        /// where the block started.
        /// </summary>
        public DxfBlock(int lineOfSignature)
        {
            this.LineOfSignature = lineOfSignature;
            this.Entities = new List<DxfEntityBase>();
        }

        public int LineOfSignature { get; private set; }
        public string BlockName { get; set; }
        public string LayerName { get; set; }
        public uint Flags { get; set; }
        public bool IsExternalReference
        {
            // Flag bits 4 and 8 both mark an external reference; for example Flags = 4 or 8 gives
            // true, Flags = 2 gives false.
            get { return ((Flags & 12) != 0); }
        }
        public Value3D BasePoint { get; private set; }
        public List<DxfEntityBase> Entities { get; private set; }

        #region CreateFromFile, ReadBody, SkipBody, OptimizeEntities, ReadInfo, ReadEntitySignature

        public static DxfBlock CreateFromFile(DxfReader dr, DxfInfo info)
        {
            DxfBlock blk = null;

            DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
            if (pair != null)
            {
                // Check BLOCK
                if (pair.Code != 0 || string.Compare(pair.Data, "BLOCK", true) != 0)
                {
                    throw DxfErrorUtility.CreateDxfException(DxfErrorCode.ExpectedBLOCK, dr.LineNumber);
                }

                // Create a new instance
                blk = new DxfBlock(dr.LineNumber);

                // Read the block information
                blk.ReadInfo(dr, info);
            }

            // Return an instance
            return blk;
        }

        public void ReadBody(DxfReader dr, DxfInfo info)
        {
            // Clear the entities before reading
            this.Entities.Clear();

            DxfPair pair;
            while ((pair = ReadEntitySignature(dr)) != null)
            {
                // Attribute Definition not processed
                if (string.Compare(pair.Data, "ATTDEF", true) == 0)
                {
                    DxfEntityBase.SkipEntity(dr);
                    continue;
                }

                // Create entities and read
                DxfEntityBase entity = DxfEntityBase.CreateEntity(pair.Data, info);
                if (entity != null)
                {
                    entity.ReadBody(dr, info);
                    this.Entities.Add(entity);
                }
                else
                {
                    DxfEntityBase.SkipEntity(dr);
                }

                // Update the progress of the information
                info.ProgressPercentage = (int)(((double)dr.Position / (double)dr.Length) * 25);
            }
        }

        /// <summary>
        /// Reads past the block's entities without keeping them, stopping after ENDBLK.
        /// </summary>
        public void SkipBody(DxfReader dr, DxfInfo info)
        {
            // Erased all internal entities
            this.Entities.Clear();

            while (this.ReadEntitySignature(dr) != null)
            {
                DxfEntityBase.SkipEntity(dr);
            }
        }

        /// <summary>
        /// Entities that OptimizeEntity turns into null are dropped; the list is replaced, not
        /// changed in place.
        /// </summary>
        public void OptimizeEntities(DxfInfo info)
        {
            // Collect the optimized entities
            List<DxfEntityBase> newEntities = new List<DxfEntityBase>();
            foreach (DxfEntityBase entity in this.Entities)
            {
                DxfEntityBase newEntity = DxfEntityBase.OptimizeEntity(entity, info);
                if (newEntity != null)
                {
                    newEntities.Add(newEntity);
                }
            }
            this.Entities = newEntities;
        }

        private void ReadInfo(DxfReader dr, DxfInfo info)
        {
            // The Z base point is optional and has no bit in the read mask, so an absent Z keeps
            // its value from Value3D.Empty.
            Value3D baseP = Value3D.Empty;
            this.Flags = 0;

            uint read = 0;
            DxfPair pair;
            // The header ends at the first group code 0, which starts the first entity or ENDBLK.
            while ((pair = DxfSectionBase.ReadPairInSection(dr)) != null && pair.Code != 0)
            {
                switch (pair.Code)
                {
                    case 8:  // Layer name of the block
                        this.LayerName = DxfConvertUtility.GetStringValue(pair.Data, true, true, dr.LineNumber);
                        read |= 1;
                        break;
                    case 2:  // Block name
                        this.BlockName = DxfConvertUtility.GetStringValue(pair.Data, true, true, dr.LineNumber);
                        read |= (1 << 1);
                        break;
                    case 10: // X base point
                        baseP.X = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        read |= (1 << 2);
                        break;
                    case 20: // Y base point
                        baseP.Y = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        read |= (1 << 3);
                        break;
                    case 30: // Z base point
                        baseP.Z = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        break;
                    case 70: // Block types (xref, etc.) flag
                        this.Flags = (uint)DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                        read |= (1 << 4);
                        break;
                }
            }

            // Push the pair back to the reader
            dr.UnreadPair(pair);

            // Check ENDBLK
            if (pair == null)
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingENDBLK, dr.LineNumber);
            }

            // If there are external references, it requires no basepoint
            if (this.IsExternalReference) return;

            // All required parameters must be present
            if (read != 0x1f)
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInBlock, this.LineOfSignature);
            }

            // Set module basepoint
            this.BasePoint = baseP;
        }

        /// <summary>
        /// Returns the next entity signature, or null once ENDBLK has been read; throws if the
        /// block ends without ENDBLK.
        /// </summary>
        private DxfPair ReadEntitySignature(DxfReader dr)
        {
            DxfPair pair = DxfSectionBase.ReadPairInSection(dr);

            // Have reached the end, there is no signature entity
            if (pair == null)
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingENDBLK, dr.LineNumber);
            }

            // A new BLOCK before ENDBLK means ENDBLK is missing
            if (pair.Code == 0 && string.Compare(pair.Data, "BLOCK", true) == 0)
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingENDBLK, dr.LineNumber);
            }

            // The pair must be an entity type
            if (pair.Code != 0 || string.IsNullOrEmpty(pair.Data))
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.ExpectedEntityType, dr.LineNumber);
            }

            // Check whether the BLOCK ends
            if (string.Compare(pair.Data, "ENDBLK", true) == 0)
            {
                // Find the next entity signature
                do
                {
                    pair = DxfSectionBase.ReadPairInSection(dr);
                } while (pair != null && pair.Code != 0);

                // Push the pair back to the reader
                dr.UnreadPair(pair);

                // Then return to null
                pair = null;
            }

            return pair;
        }
        #endregion
    }
}
