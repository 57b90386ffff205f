/*
 * Reads the tables section, loading the LAYER table into a layer table object and skipping every
 * other table type.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // テーブルセクション
    //--------------------------------------------------------------------------
    internal class DxfSectionTables : DxfSectionBase
    {
        /// <summary>
        /// This layer table object is created once per sections object. Its ReadAllEntries clears
        /// the dictionary, and Layers exposes that same dictionary.
        /// </summary>
        private DxfTableLayer layerTable_ = new DxfTableLayer();
        public DxfSectionTables()
        {
        }
        public Dictionary<string, DxfLayer> Layers { get { return layerTable_.Layers; } }
        //----------------------------------------------------------------------
        protected override void ReadAllEntries(DxfReader dr, DxfInfo info)
        {
            DxfPair pair;
            while ((pair = DxfTableBase.ReadTableSignature(dr)) != null)
            {
                // ReadTableSignature returns the code 2 pair, so Data holds the table type. The
                // ToUpper comparison makes "layer" match as well.
                if (pair.Data.ToUpper() == "LAYER")
                    layerTable_.Load(dr, info);
                else
                    DxfTableBase.Skip(dr, info);
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
        }
    }
}
