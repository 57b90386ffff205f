/*
 * Layer of a background drawing: name, color code, line style and visibility, plus LayerID and
 * BgiID, which only this assembly can set. A new layer has LayerID -1, an empty name, color 7,
 * continuous lines and is visible, while BgiID keeps its default of 0. The copy constructor copies
 * every field, including both IDs.
 */
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiLayer
    {
        public BgiLayer()
        {
            LayerID = -1;
            Name = "";
            ColorCode = 7;
            LineStyle = CadEntity.LineStyle.Continuous;
            Visible = true;
        }

        public BgiLayer(BgiLayer rhs)
        {
            LayerID = rhs.LayerID;
            BgiID = rhs.BgiID;
            Name = rhs.Name;
            ColorCode = rhs.ColorCode;
            LineStyle = rhs.LineStyle;
            Visible = rhs.Visible;
        }

        public string Name { get; set; }

        public int ColorCode { get; set; }

        public CadEntity.LineStyle LineStyle { get; set; }

        public bool Visible { get; set; }

        public int LayerID { get; internal set; }

        public int BgiID { get; internal set; }
    }
}
