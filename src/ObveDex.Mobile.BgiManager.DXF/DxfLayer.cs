/*
 * Holds one layer from a LAYER table: its name, color, line style, visibility and ID.
 */
namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // レイヤー情報
    //--------------------------------------------------------------------------
    internal class DxfLayer
    {
        public DxfLayer()
        {
            // The layer table treats an empty name as missing, so this default must be replaced by
            // a code 2 pair.
            Name      = "";
            ColorCode = DxfColorCode.DEFAULT;
            LineStyle = DxfLineStyle.SOLID;
            Visible   = true;
            // The ID starts at -1.
            ID        = -1;
        }
        public string Name { get; set; }
        public DxfColorCode ColorCode { get; set; }
        public DxfLineStyle LineStyle { get; set; }
        public bool Visible { get; set; }
        public int ID { get; set; }
    }
}
