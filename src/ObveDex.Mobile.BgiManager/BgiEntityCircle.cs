/*
 * Circle entity with a center and a double radius. A new circle has empty-data center coordinates
 * and radius 0; the copy constructor copies the base fields, then assigns the center and radius
 * from the source.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiEntityCircle : BgiEntityBase
    {
        public BgiEntityCircle()
        {
            Center = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            Radius = 0.0;
        }

        public BgiEntityCircle(BgiEntityCircle rhs)
            :base (rhs)
        {
            Center = rhs.Center;
            Radius = rhs.Radius;
        }

        public Coordinate Center { get; set; }

        public double Radius { get; set; }

        public override CadEntity.EntityType Type
        {
            get { return (CadEntity.EntityType)CadEntity.EntityType.Circle; }
        }
    }
}
