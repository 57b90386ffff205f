/*
 * Holds one background drawing as a list of layers and a list of geometric entities, and replays
 * it into a CadControl. The copy constructor copies each layer and then each entity, choosing the
 * entity's copy constructor from its Type. ToCadData sends all layers before any entity, so every
 * layer name an entity refers to has already been passed to the control.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.BgiManager
{
    public class BgiData
    {
        public BgiData()
        {
            Layers = new List<BgiLayer>();
            Entities = new List<BgiEntityBase>();
        }

        /// <summary>
        /// Throws NotSupportedException for an entity whose Type is not one of the five handled
        /// kinds. Each copied entity keeps the Layer reference of its source entity, which points
        /// into rhs.Layers rather than into the new Layers list.
        /// </summary>
        public BgiData(BgiData rhs)
        {
            //==============================
            // Layerの生成
            //==============================
            Layers = new List<BgiLayer>(rhs.Layers.Count);
            foreach (BgiLayer layer in rhs.Layers)
            {
                Layers.Add(new BgiLayer(layer));
            }

            //==============================
            // Entityの生成
            //==============================
            Entities = new List<BgiEntityBase>(rhs.Entities.Count);
            foreach (BgiEntityBase entity in rhs.Entities)
            {
                BgiEntityBase add_item;

                switch (entity.Type)
                {
                    case CadEntity.EntityType.Point:
                        add_item = new BgiEntityPoint((BgiEntityPoint)entity);
                        break;
                    case CadEntity.EntityType.Circle:
                        add_item = new BgiEntityCircle((BgiEntityCircle)entity);
                        break;
                    case CadEntity.EntityType.Line:
                        add_item = new BgiEntityLine((BgiEntityLine)entity);
                        break;
                    case CadEntity.EntityType.Text:
                        add_item = new BgiEntityText((BgiEntityText)entity);
                        break;
                    case CadEntity.EntityType.Polyline:
                        add_item = new BgiEntityPolyline((BgiEntityPolyline)entity);
                        break;
                    default:
                        throw new System.NotSupportedException();
                }
                Entities.Add(add_item);
            }
        }

        /// <summary>
        /// The setter is internal, so code outside this assembly can change the list only through
        /// its contents.
        /// </summary>
        public List<BgiLayer> Layers { get; internal set; }

        public List<BgiEntityBase> Entities { get; internal set; }

        public void ToCadData(CadControl cad)
        {
            ToCadLayer(cad);
            ToCadEntity(cad);
        }

        /// <summary>
        /// A layer named "0" is passed to EditLayer and every other layer to AddLayer; name, color,
        /// line style and visibility go to the CadLayer unchanged.
        /// </summary>
        private void ToCadLayer(CadControl cad)
        {
            foreach (BgiLayer layer in Layers)
            {
                var cad_layer = new CadLayer(layer.Name, layer.ColorCode, layer.LineStyle, layer.Visible);
                if (cad_layer.Name == "0")
                {
                    cad.EditLayer(cad_layer);
                }
                else
                {
                    cad.AddLayer(cad_layer);
                }
            }
        }

        /// <summary>
        /// Each entity's Layer must be set, because its Name is read for every kind; entities of
        /// any other type match no case and are skipped without error.
        /// </summary>
        private void ToCadEntity(CadControl cad)
        {
            foreach (BgiEntityBase entity in Entities)
            {
                switch (entity.Type)
                {
                    case CadEntity.EntityType.Point:
                        var point = (BgiEntityPoint)entity;
                        // A point carries only its layer and color; an empty string is passed as
                        // the constructor's second argument and no line style is set.
                        var p_entity = new CadPointEntity(point.P, "");
                        p_entity.Layer = point.Layer.Name;
                        p_entity.ColorNumber = point.ColorCode;
                        cad.AddEntity(p_entity);
                        break;
                    case CadEntity.EntityType.Circle:
                        var circle = (BgiEntityCircle)entity;
                        // The double radius is converted to Distance for the CAD constructor.
                        var c_entity = new CadCircleEntity(circle.Center, (Distance)circle.Radius);
                        c_entity.Layer = circle.Layer.Name;
                        c_entity.ColorNumber = circle.ColorCode;
                        c_entity.LineStyle = circle.LineStyle;
                        cad.AddEntity(c_entity);
                        break;
                    case CadEntity.EntityType.Line:
                        var line = (BgiEntityLine)entity;
                        var l_entity = new CadLineEntity(line.P1, line.P2);
                        l_entity.Layer = line.Layer.Name;
                        l_entity.ColorNumber = line.ColorCode;
                        l_entity.LineStyle = line.LineStyle;
                        l_entity.Bulge = line.Bulge;
                        cad.AddEntity(l_entity);
                        break;
                    case CadEntity.EntityType.Text:
                        var text = (BgiEntityText)entity;
                        // Text gets no line style; its height is converted to Distance, and the
                        // rotation and anchor are copied as they are.
                        var t_entity = new CadTextEntity(text.BasePoint, text.Text, (Distance)text.Height);
                        t_entity.Layer = text.Layer.Name;
                        t_entity.ColorNumber = text.ColorCode;
                        t_entity.Rotation = text.RotationAngle;
                        t_entity.Anchor = text.Anchor;
                        cad.AddEntity(t_entity);
                        break;
                    case CadEntity.EntityType.Polyline:
                        var polyline = (BgiEntityPolyline)entity;
                        // A polyline goes to the control as a header entity, then one vertex
                        // entity per vertex, added in that order; each vertex takes the header's
                        // layer and color and keeps its own bulge.
                        var pl_entity = new CadPolylineEntity();
                        pl_entity.Layer = polyline.Layer.Name;
                        pl_entity.ColorNumber = polyline.ColorCode;
                        pl_entity.LineStyle = polyline.LineStyle;
                        cad.AddEntity(pl_entity);
                        foreach (BgiVertex v in polyline.Vertices)
                        {
                            var v_entity = new CadVertexEntity(v.P);
                            v_entity.Layer = pl_entity.Layer;
                            v_entity.ColorNumber = pl_entity.ColorNumber;
                            v_entity.Bulge = v.Bulge;
                            cad.AddEntity(v_entity);
                        }
                        // A closed polyline gets one extra vertex at the first vertex's position,
                        // with that vertex's bulge, so three vertices become four vertex entities
                        // that end where they began; Vertices[0] is read here, so a closed
                        // polyline needs at least one vertex.
                        if (polyline.Closed)
                        {
                            var header_v = polyline.Vertices[0];
                            var v_entity = new CadVertexEntity(header_v.P);
                            v_entity.Layer = pl_entity.Layer;
                            v_entity.ColorNumber = pl_entity.ColorNumber;
                            v_entity.Bulge = header_v.Bulge;
                            cad.AddEntity(v_entity);
                        }
                        break;
                }
            }
        }
    }
}
