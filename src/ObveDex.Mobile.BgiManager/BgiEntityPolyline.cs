/*
 * Polyline entity made of an ordered list of BgiVertex items and a Closed flag, plus the vertex
 * type itself. The polyline copy constructor builds a new list and copies each vertex through
 * BgiVertex's copy constructor, so setting a property on a copied vertex leaves the source's
 * vertices unchanged. A vertex holds its position, a bulge and a VOrder that is -1 until set.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiEntityPolyline : BgiEntityBase
    {
        public BgiEntityPolyline()
        {
            Vertices = new List<BgiVertex>();
            Closed = false;
        }

        public BgiEntityPolyline(BgiEntityPolyline rhs)
            : base(rhs)
        {
            Vertices = new List<BgiVertex>(rhs.Vertices.Count);
            foreach (BgiVertex v in rhs.Vertices)
            {
                Vertices.Add(new BgiVertex(v));
            }

            Closed = rhs.Closed;
        }

        public List<BgiVertex> Vertices { get; set; }

        /// <summary>
        /// When true, BgiData repeats the first vertex at the end when it sends the polyline to the
        /// CAD control.
        /// </summary>
        public bool Closed { get; set; }

        public override CadEntity.EntityType Type
        {
            get { return (CadEntity.EntityType)CadEntity.EntityType.Polyline; }
        }
    }

    //=====================================================================
    public class BgiVertex
    {
        public BgiVertex()
        {
            VOrder = -1;
            P = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
            Bulge = 0.0;
        }

        public BgiVertex(BgiVertex rhs)
        {
            VOrder = rhs.VOrder;
            P = rhs.P;
            Bulge = rhs.Bulge;
        }

        public int VOrder { get; set; }

        public Coordinate P { get; set; }

        public double Bulge { get; set; }
    }
}
