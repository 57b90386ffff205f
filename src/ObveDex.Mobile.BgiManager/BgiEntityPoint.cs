/*
 * Point entity with one coordinate P, which is empty-data by default; the copy constructor assigns
 * P after copying the base fields.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiEntityPoint : BgiEntityBase
    {
        public BgiEntityPoint()
        {
            P = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
        }

        public BgiEntityPoint(BgiEntityPoint rhs)
            : base(rhs)
        {
            P = rhs.P;
        }

        public Coordinate P { get; set; }

        public override CadEntity.EntityType Type
        {
            get { return (CadEntity.EntityType)CadEntity.EntityType.Point; }
        }
    }
}
