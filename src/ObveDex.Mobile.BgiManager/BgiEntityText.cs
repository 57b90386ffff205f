/*
 * Text entity with a base point, height, anchor, rotation angle and string. A new text is empty,
 * at empty-data coordinates, with height 0, rotation 0 and a bottom-left anchor. The copy
 * constructor assigns every field after the base ones, and BgiData converts Height to Distance
 * when drawing.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiEntityText : BgiEntityBase
    {
        public BgiEntityText()
        {
            BasePoint = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            Height = 0.0;
            Anchor = CadTextEntity.AnchorPosition.BottomLeft;
            RotationAngle = 0;
            Text = "";
        }

        public BgiEntityText(BgiEntityText rhs)
            : base(rhs)
        {
            BasePoint = rhs.BasePoint;
            Height = rhs.Height;
            Anchor = rhs.Anchor;
            RotationAngle = rhs.RotationAngle;
            Text = rhs.Text;
        }

        public Coordinate BasePoint { get; set; }

        public double Height { get; set; }

        public CadTextEntity.AnchorPosition Anchor { get; set; }

        public double RotationAngle { get; set; }

        public string Text { get; set; }

        public override CadEntity.EntityType Type
        {
            get { return (CadEntity.EntityType)CadEntity.EntityType.Text; }
        }
    }
}
