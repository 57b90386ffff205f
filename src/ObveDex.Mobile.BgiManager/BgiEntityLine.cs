/*
 * Line entity from P1 to P2, with a Bulge value that BgiData passes to the CAD line. A new line
 * has empty-data end points and bulge 0; the copy constructor assigns both points and the bulge
 * after the base fields.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiEntityLine : BgiEntityBase
    {
        public BgiEntityLine()
        {
            P1 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            P2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            Bulge = 0.0;
        }

        public BgiEntityLine(BgiEntityLine rhs)
            : base(rhs)
        {
            P1 = rhs.P1;
            P2 = rhs.P2;
            Bulge = rhs.Bulge;
        }

        public Coordinate P1 { get; set; }

        public Coordinate P2 { get; set; }

        public double Bulge { get; set; }

        public override CadEntity.EntityType Type
        {
            get { return (CadEntity.EntityType)CadEntity.EntityType.Line; }
        }
    }
}
