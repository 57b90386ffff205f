/*
 * Reads the entries of a LAYER table into a dictionary keyed by layer name. Each entry starts with
 * "0 LAYER". ReadLayerBody takes the name (code 2), line type (code 6) and color (code 62) from
 * the pairs up to the next code 0 pair, then pushes that pair back for the next signature check.
 * Layer "0" is always present afterwards and is added with default settings if the file lacks it.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // レイヤーテーブル
    //--------------------------------------------------------------------------
    internal class DxfTableLayer : DxfTableBase
    {
        private Dictionary<string, DxfLayer> layers_ = new Dictionary<string, DxfLayer>();
        public DxfTableLayer()
        {
        }
        public Dictionary<string, DxfLayer> Layers { get { return layers_; } }
        //----------------------------------------------------------------------
        protected  override void ReadAllEntries(DxfReader dr, DxfInfo info)
        {
            layers_.Clear();
            // The loop ends when ReadPairInTable returns null, which happens at ENDTAB.
            while (ReadLayerSignature(dr, info) != null)
            {
                ReadLayerBody(dr, info);
            }
            // Guarantees a layer named "0" exists, built from the DxfLayer defaults: color
            // DEFAULT, solid line, visible.
            if (!layers_.ContainsKey("0"))
            {
                DxfLayer layer = new DxfLayer();
                layer.Name = "0";
                layers_.Add(layer.Name, layer);
            }
        }
        private DxfPair ReadLayerSignature(DxfReader dr, DxfInfo info)
        {
            DxfPair pair = DxfTableBase.ReadPairInTable(dr);
            if (pair != null)
            {
                // Any code 0 entry other than LAYER inside this table is an error.
                if (pair.Code != 0 || String.Compare(pair.Data, "LAYER", true) != 0)
                {
                    throw DxfErrorUtility.CreateDxfException(
                            DxfErrorCode.ExpectedLAYER, dr.LineNumber);
                }
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
            return pair;
        }
        private void ReadLayerBody(DxfReader dr, DxfInfo info)
        {
            DxfLayer layer = new DxfLayer();
            // Remembered so that a missing-name error points at the layer's start rather than at
            // where the body ended.
            int lineNumber = dr.LineNumber;
            DxfPair pair;
            while ((pair = DxfTableBase.ReadPairInTable(dr)) != null && pair.Code != 0)
            {
                switch (pair.Code)
                {
                case 2: // Layer name
                    layer.Name = DxfConvertUtility.GetStringValue(pair.Data, true, true, dr.LineNumber);
                    break;
                case 6: // Line style
                    layer.LineStyle = DxfConvertUtility.GetLineStyle(pair.Data, dr.LineNumber);
                    // A layer must name a concrete line type. BYBLOCK and BYLAYER defer to a block
                    // or layer, so they are rejected as values.
                    if (layer.LineStyle == DxfLineStyle.BYBLOCK || layer.LineStyle == DxfLineStyle.BYLAYER)
                        throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, dr.LineNumber);
                    break;
                case 62:    // Color
                    {
                        Boolean visible;
                        // The same color value also gives the visibility, which is stored
                        // alongside the color code.
                        layer.ColorCode = DxfConvertUtility.GetColorCode(pair.Data, out visible, dr.LineNumber);
                        layer.Visible   = visible;
                        // BYBLOCK and BYLAYER are rejected as layer colors for the same reason as
                        // line types.
                        if (layer.ColorCode == DxfColorCode.BYBLOCK || layer.ColorCode == DxfColorCode.BYLAYER)
                            throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidPairValue, dr.LineNumber);
                        break;
                    }
                default:
                    break;
                }
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
            // Pushes back the code 0 pair that ends the body. At ENDTAB the pair is null and the
            // push-back is ignored.
            dr.UnreadPair(pair);
            if (string.IsNullOrEmpty(layer.Name))
            {
                throw DxfErrorUtility.CreateDxfException(
                        DxfErrorCode.MissingParamsInLayer, lineNumber);
            }
            // If two entries share a name, the later one replaces the earlier one.
            if (layers_.ContainsKey(layer.Name))
                layers_.Remove(layer.Name);
            layers_.Add(layer.Name, layer);
        }
    }
}
