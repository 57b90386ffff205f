/*
 * Reads the entities section into a list, skipping entity types that CreateEntity does not return
 * an object for. A later pass replaces the list with optimized entities.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // エンティティセクション
    //--------------------------------------------------------------------------
#pragma warning disable 169
    internal class DxfSectionEntities : DxfSectionBase
    {
        public DxfSectionEntities()
        {
            Entities = new List<DxfEntityBase>();
        }
        public List<DxfEntityBase> Entities { get; private set; }

        public void OptimizeEntities(DxfInfo info)
        {
            List<DxfEntityBase> result = new List<DxfEntityBase>();
            foreach (DxfEntityBase entity in Entities)
            {
                // OptimizeEntity may return null, which drops that entity. The list is rebuilt
                // rather than edited while it is being enumerated.
                DxfEntityBase entity2 = DxfEntityBase.OptimizeEntity(entity, info);
                if (entity2 != null)
                    result.Add(entity2);
            }
            Entities = result;
        }
        //----------------------------------------------------------------------
        protected override void ReadAllEntries(DxfReader dr, DxfInfo info)
        {
            Entities.Clear();
            DxfPair pair;
            while ((pair = DxfEntityBase.ReadSignature(dr)) != null)
            {
                // A null result means the type is not handled. SkipEntity then consumes its pairs
                // so the next signature can be found.
                DxfEntityBase entity = DxfEntityBase.CreateEntity(pair.Data, info);
                if (entity != null)
                {
                    // Records the line reached after the signature pair, so later errors can point
                    // to where the entity began.
                    entity.LineOfSignature = dr.LineNumber;
                    entity.ReadBody(dr, info);
                    Entities.Add(entity);
                }
                else
                    DxfEntityBase.SkipEntity(dr);
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
        }
    }
#pragma warning restore
}
