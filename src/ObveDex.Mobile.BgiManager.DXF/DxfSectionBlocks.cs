/*
 * Reads the blocks section into a dictionary keyed by block name, and can run an optimization pass
 * over every block.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // ブロックセクション
    //--------------------------------------------------------------------------
    internal class DxfSectionBlocks : DxfSectionBase
    {
        public DxfSectionBlocks()
        {
            Blocks = new Dictionary<string, DxfBlock>();
        }
        public Dictionary<string, DxfBlock> Blocks { get; private set; }

        public void OptimizeEntities(DxfInfo info)
        {
            foreach (KeyValuePair<string, DxfBlock> pair in Blocks)
                pair.Value.OptimizeEntities(info);
        }
        //----------------------------------------------------------------------
        protected override void ReadAllEntries(DxfReader dr, DxfInfo info)
        {
            Blocks.Clear();
            DxfBlock block;
            // CreateFromFile returns null when no further block begins. Each block's body is read
            // completely before the next block is looked for.
            while ((block = DxfBlock.CreateFromFile(dr, info)) != null)
            {
                block.ReadBody(dr, info);
                // A later block with the same name replaces the earlier one instead of causing a
                // duplicate-key exception.
                if (Blocks.ContainsKey(block.BlockName))
                    Blocks.Remove(block.BlockName);
                Blocks.Add(block.BlockName, block);
            }
        }
    }
}
