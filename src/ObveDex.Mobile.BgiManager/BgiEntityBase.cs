/*
 * Common fields for every background entity: draw order, color, line style, owning layer, source
 * kind and an internal ID. The default constructor sets order and ID to -1, color to 0 and line
 * style to ByLayer. The copy constructor copies each field and shares the same BgiLayer object
 * rather than copying it. BgiData switches on Type to pick the concrete class.
 */
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.BgiManager
{
    public abstract class BgiEntityBase
    {
        public BgiEntityBase()
        {
            EOrder = -1;
            ColorCode = 0;
            LineStyle = CadEntity.LineStyle.ByLayer;
            Layer = null;
            SourceType = SrcEntityType.None;

            EntityID = -1;
        }

        public BgiEntityBase(BgiEntityBase rhs)
        {
            EOrder = rhs.EOrder;
            ColorCode = rhs.ColorCode;
            LineStyle = rhs.LineStyle;
            Layer = rhs.Layer;
            SourceType = rhs.SourceType;

            EntityID = rhs.EntityID;
        }

        public int EOrder { get; set; }

        public int ColorCode { get; set; }

        public CadEntity.LineStyle LineStyle { get; set; }

        public BgiLayer Layer { get; set; }

        public SrcEntityType SourceType { get; set; }

        public abstract CadEntity.EntityType Type { get; }

        internal int EntityID { get; set; }
    }
}
