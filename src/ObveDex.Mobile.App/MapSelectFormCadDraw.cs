/*
 * Draws preview geometry for a coordinate-geometry calculation on a CAD map while the user picks a
 * point. Draw takes the picked coordinate and CadDraw from the event and clears and recreates a
 * layer named after the CogoData's CogoType. It then dispatches to one routine per calculation
 * type. Each routine puts the picked coordinate in the input slot numbered nPoint, takes the other
 * inputs from CogoData, and draws point icons plus lines or circles for whichever inputs have 2D
 * values. Line and circle entities are kept in fields so a redraw can delete the previous entity
 * on the same layer before adding its replacement. DeleteLayer removes the layer later, through
 * either the CadDraw from the last Draw or one passed in.
 */
using System;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    internal class MapSelectFormCadDraw
    {
        #region フィールド
        /// <summary>
        /// Drawing surface from the most recent Draw event; it stays null until Draw is first
        /// called, which the parameterless DeleteLayer checks for.
        /// </summary>
        private CadDraw m_CadDraw = null;

        /// <summary>
        /// 地図上の選択点 
        /// </summary>
        private SurveyCoordinate m_SelectPnt = null;

        /// <summary>
        /// App.CogoData
        /// </summary>
        private CogoData m_Data = null;

        /// <summary>
        /// Entities from the previous call, passed back to DrawLine or DrawCircle so they can be
        /// deleted before a replacement is drawn; a field becomes null whenever its inputs lacked
        /// values on the last draw.
        /// </summary>
        private CadLineEntity m_LineEntity1 = null;
        private CadLineEntity m_LineEntity2 = null;
        private CadCircleEntity m_CircleEntity1 = null;
        private CadCircleEntity m_CircleEntity2 = null;
        #endregion

        /// <summary>
        /// The CogoType of this data decides both the layer name and the drawing routine on every
        /// call.
        /// </summary>
        public MapSelectFormCadDraw(CogoData data)
        {
            m_Data = data;
        }

        /// <summary>
        /// 地図上にポイントを描画する
        /// </summary>
        /// <param name="e">地図選択時のイベント</param>
        /// <param name="nPoint">現点番</param>
        internal void Draw(MapSelectFormEventArgs e, int nPoint)
        {
            // Both are replaced on every call, so the helpers always draw on the surface supplied
            // by the current event.
            m_SelectPnt = e.svyCoord;
            m_CadDraw = e.cadDraw;

            // 図面レイヤ削除/作成
            string strLayerName = GetLayerName();
            // Deleting and recreating the layer wipes everything the previous call drew for this
            // CogoType, so the preview shows only the current state.
            m_CadDraw.DeleteLayer(strLayerName);
            m_CadDraw.CreateLayer(strLayerName);


            // Offset reuses the Perpendicurars routine but has its own layer name; any type not
            // listed here, including distance-distance, falls through to Draw_4Point.
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineLine: //交点計算:線線
                    Draw_LineLine(nPoint);
                    break;
                case CogoType.CrossPoint_LineCircle: //交点計算:線円
                    Draw_LineCircle(nPoint);
                    break;
                case CogoType.CrossPoint_CircleCircle: //交点計算:円円
                    Draw_CircleCircle(nPoint);
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars: //交点計算:線垂線
                    Draw_Perpendicurars(nPoint);
                    break;
                case CogoType.Offset: //オフセット
                    Draw_Perpendicurars(nPoint);
                    break;
                case CogoType.AngleDistance_Angle: // 逆計算:角度距離
                    Draw_AngleDistance_Angle(nPoint);
                    break;
                case CogoType.AngleDistance_Coord: // 逆計算:角度距離
                    Draw_AngleDistance_Distance(nPoint);
                    break;
                default:              // 距離・距離
                    Draw_4Point(nPoint);
                    break;
            }
        }

        /// <summary>
        /// 距離・距離のポイントを描画
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_4Point(int nPoint)
        {

            // nPoint picks which input slot (1-4) the map point replaces; e.g. nPoint 3 draws P1,
            // P2 and P4 from CogoData with P3 at the picked position. A value outside 1-4 draws
            // only stored data.
            Coordinate CoordP1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordP2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate CoordP3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Coordinate CoordP4 = (nPoint == 4) ? m_SelectPnt.Coordinate : m_Data.CoordP4.Coordinate;

            DrawPoint(CoordP1);
            DrawPoint(CoordP2);
            DrawPoint(CoordP3);
            DrawPoint(CoordP4);
            // Lines join P1-P2 and P3-P4; a line whose ends lack 2D values comes back null.
            m_LineEntity1 =  DrawLine(CoordP1, CoordP2, m_LineEntity1);
            m_LineEntity2 =  DrawLine(CoordP3, CoordP4, m_LineEntity2);
        }

        /// <summary>
        /// 線線ポイントを描画
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_LineLine(int nPoint)
        {
            //現在のコードの値で表示
            Coordinate CoordP1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordP2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate CoordP3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Coordinate CoordP4 = (nPoint == 4) ? m_SelectPnt.Coordinate : m_Data.CoordP4.Coordinate;

            // The angles are only used for a line whose CogoWay is not Coordinate, where the line
            // is set by its start point and a direction instead of a second point.
            Angle Ang1 = m_Data.AngleP2;
            Angle Ang2 = m_Data.AngleP4;

            DrawPoint(CoordP1);
            // A line's second point gets an icon only when that line is defined by two
            // coordinates.
            if (m_Data.CogoWay1 == CogoWay.Coordinate)
            {
                DrawPoint(CoordP2);
            }
            DrawPoint(CoordP3);
            if (m_Data.CogoWay2 == CogoWay.Coordinate)
            {
                DrawPoint(CoordP4);
            }
            // Angle-based lines go through the angle overload of DrawLine, which stretches them
            // across the current viewport.
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(CoordP1, CoordP2, m_LineEntity1) : DrawLine(CoordP1, Ang1, m_LineEntity1);
            m_LineEntity2 = (m_Data.CogoWay2 == CogoWay.Coordinate) ? DrawLine(CoordP3, CoordP4, m_LineEntity2) : DrawLine(CoordP3, Ang2, m_LineEntity2);
        }

        /// <summary>
        /// 線円ポイントを描画
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_LineCircle(int nPoint)
        {
            //現在のコードの値で表示
            Coordinate CoordLine1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordLine2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            // Slot 3 is the circle centre here, so picking point 3 moves the centre while the
            // radius stays at Radius1.
            Coordinate CoordCirle1 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordC1.Coordinate;
            Angle Ang1 = m_Data.AngleP2;
            Distance Rad1 = m_Data.Radius1;

            DrawPoint(CoordLine1);
            if (m_Data.CogoWay1 == CogoWay.Coordinate)
            {
                DrawPoint(CoordLine2);
            }
            DrawPoint(CoordCirle1);
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(CoordLine1, CoordLine2, m_LineEntity1) : DrawLine(CoordLine1, Ang1, m_LineEntity1 );
            // No circle is drawn when the centre or Radius1 has no value.
            m_CircleEntity1 = DrawCircle(CoordCirle1, Rad1,m_CircleEntity1);
        }

        /// <summary>
        /// 円円ポイントを描画
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_CircleCircle(int nPoint)
        {
            //現在のコードの値で表示
            Coordinate CoordC1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordC1.Coordinate;
            // Slots 1 and 2 are the two centres; the radii always come from CogoData.
            Coordinate CoordC2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordC2.Coordinate;
            Distance Rad1 = m_Data.Radius1;
            Distance Rad2 = m_Data.Radius2;

            DrawPoint(CoordC1);
            DrawPoint(CoordC2);
            m_CircleEntity1 = DrawCircle(CoordC1, Rad1, m_CircleEntity1);
            m_CircleEntity2 = DrawCircle(CoordC2, Rad2, m_CircleEntity2);
        }

        /// <summary>
        /// 線垂線ポイントを描画
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_Perpendicurars(int nPoint)
        {
            //現在のコードの値で表示
            Coordinate CoordP1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordP2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate CoordP3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Angle Ang1 = m_Data.AngleP2;

            DrawPoint(CoordP1);
            if (m_Data.CogoWay1 == CogoWay.Coordinate)
            {
                DrawPoint(CoordP2);
            }
            DrawPoint(CoordP3);
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(CoordP1, CoordP2, m_LineEntity1) : DrawLine(CoordP1, Ang1, m_LineEntity1);

            // The perpendicular needs the first line's direction, so it is skipped when that line
            // could not be drawn.
            if (m_LineEntity1 != null)
            {
                // The direction is recomputed from the drawn entity's endpoints, and a quarter
                // turn (π/2) is added to draw a line through P3 at right angles to it.
                Angle angle = BasicCalc2D.CalcDirAngByCoord(m_LineEntity1.LocationStart, m_LineEntity1.LocationEnd);
                m_LineEntity2 = DrawLine(CoordP3, angle + (Angle)(Math.PI / 2), m_LineEntity2);
            }
        }

        /// <summary>
        /// 逆計算:角度距離
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_AngleDistance_Angle(int nPoint)
        {
            Coordinate CoordP1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordP2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate CoordP3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;

            DrawPoint(CoordP1);
            DrawPoint(CoordP2);
            // With AngleWay dHA, P3 is drawn and joined to P1 as a second line; any other way
            // shows only the P1-P2 line.
            if (m_Data.AngleWay == AngleWay.dHA)
            {
                DrawPoint(CoordP3);
            }
            m_LineEntity1 = DrawLine(CoordP1, CoordP2, m_LineEntity1);
            if (m_Data.AngleWay == AngleWay.dHA)
            {
                m_LineEntity2 = DrawLine(CoordP1, CoordP3, m_LineEntity2);
            }
        }

        /// <summary>
        /// 逆計算:角度距離
        /// </summary>
        /// <param name="nPoint"></param>
        private void Draw_AngleDistance_Distance(int nPoint)
        {
            // Only P1 and P2 are used, and nothing beyond P1's icon is drawn unless AngleWay is
            // dHA.
            Coordinate CoordP1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate CoordP2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;

            DrawPoint(CoordP1);
            if (m_Data.AngleWay == AngleWay.dHA)
            {
                DrawPoint(CoordP2);
            }
            if (m_Data.AngleWay == AngleWay.dHA)
            {
                m_LineEntity1 = DrawLine(CoordP1, CoordP2, m_LineEntity1);
            }
        }

        /// <summary>
        /// Points with no 2D value are skipped rather than drawn.
        /// </summary>
        private void DrawPoint(Coordinate coord)
        {
            if (coord.IsExist2D())
            {
                m_CadDraw.DrawIcon(IconType.GrnWht4, coord);
            }
        }

        /// <summary>
        /// Returns null when either end lacks a 2D value, and then the previous entity is left in
        /// place. Otherwise the previous line is deleted only if it sits on the current type's
        /// layer, and a new line is drawn and returned.
        /// </summary>
        private CadLineEntity DrawLine(Coordinate coord1, Coordinate coord2, CadLineEntity PrevLineEntity)
        {
            CadLineEntity LineEntity = null;

            if (coord1.IsExist2D() && coord2.IsExist2D())
            {
                if (PrevLineEntity != null && PrevLineEntity.Layer == GetLayerName())
                {
                    m_CadDraw.DeleteLine(PrevLineEntity);
                }

                LineEntity =  m_CadDraw.DrawLine(coord1, coord2);
            }
            return LineEntity;
        }

        /// <summary>
        /// Draws a line through coord at the given angle, cut to the current viewport by
        /// intersecting it with two opposite edges of the view rectangle.
        /// </summary>
        private CadLineEntity DrawLine(Coordinate coord, Angle angle, CadLineEntity PrevLineEntity)
        {
            if (!coord.IsExist2D() || !angle.HasValue)
                return null;

            // The viewport is read as two opposite corners; when they are less than 0.01 apart
            // there is no room to draw, so null is returned.
            Coordinate[] viewport = m_CadDraw.GetCurrentViewport();
            if (viewport[0].CalcHorizontalDistance(viewport[1]) < 0.01)
                return null;

            // 表示領域の頂点座標
            Coordinate[] rectCoords = new Coordinate[]
            {
                    new Coordinate(viewport[0].N,viewport[0].E,Distance.DataEmpty),
                    new Coordinate(viewport[1].N,viewport[0].E,Distance.DataEmpty),
                    new Coordinate(viewport[0].N,viewport[1].E,Distance.DataEmpty),
                    new Coordinate(viewport[1].N,viewport[1].E,Distance.DataEmpty)
            };

            // 指定された座標から想定される直線をラインとして引くを表示領域の外枠の線と交わる座標を取り出す
            Line2D line2d1 = null;
            Line2D line2d2 = null;
            // Corners 0-2 and 1-3 share an N value, while corners 0-1 and 2-3 share an E value. An
            // angle within π/4 of 0 or of π uses the constant-N edge pair, and any other angle
            // uses the constant-E pair; e.g. an angle of 0.3 rad intersects edges 0-2 and 1-3.
            if (Math.Abs((double)angle) < (Math.PI / 4) || Math.Abs((double)(angle - (Angle)Math.PI)) < (Math.PI / 4))
            {
                line2d1 = new Line2D(rectCoords[0], rectCoords[2]);
                line2d2 = new Line2D(rectCoords[1], rectCoords[3]);
            }
            else
            {
                line2d1 = new Line2D(rectCoords[0], rectCoords[1]);
                line2d2 = new Line2D(rectCoords[2], rectCoords[3]);
            }

            // The two intersection points become the ends of the segment; if either is left
            // without a 2D value, the coordinate overload returns null and draws nothing.
            Line2D line2d = new Line2D(coord, (double)angle);
            Coordinate coord1 = default(Coordinate);
            Coordinate coord2 = default(Coordinate);
            BasicCalc2D.GetIntersect2L(line2d1, line2d, ref coord1);
            BasicCalc2D.GetIntersect2L(line2d2, line2d, ref coord2);

            return DrawLine(coord1, coord2, PrevLineEntity);
        }

        /// <summary>
        /// Works like the two-point DrawLine: it returns null when the centre or radius lacks a
        /// value, and otherwise deletes the previous circle if it sits on the current layer, then
        /// returns the new one.
        /// </summary>
        private CadCircleEntity DrawCircle(Coordinate center, Distance radius, CadCircleEntity PrevCircleEntity)
        {
             CadCircleEntity circleEntity = null;

            if (center.IsExist2D() && radius.HasValue)
            {
                if (PrevCircleEntity != null && PrevCircleEntity.Layer == GetLayerName())
                {
                    m_CadDraw.DeleteCircle(PrevCircleEntity);
                }

                circleEntity = m_CadDraw.DrawCircle(center, radius);
            }
            return circleEntity;
        }

        /// <summary>
        /// レイヤー名を取得する
        /// </summary>
        /// <returns></returns>
        private string GetLayerName()
        {
            // Each CogoType has its own layer, so Draw clears only the current type's layer and
            // leaves the others alone; AngleDistance_Coord maps to the layer
            // AngleDistance_Distance, matching its drawing routine.
            string strLayer = "Point4";
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineLine: //交点計算:線線
                    strLayer = "LineLine";
                    break;
                case CogoType.CrossPoint_LineCircle: //交点計算:線円
                    strLayer = "LineCircle";
                    break;
                case CogoType.CrossPoint_CircleCircle: //交点計算:円円
                    strLayer = "CircleCircle";
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars: //交点計算:線垂線
                    strLayer = "Perpendicurars";
                    break;
                case CogoType.Offset: //オフセット
                    strLayer = "Offset";
                    break;
                case CogoType.AngleDistance_Angle: // 逆計算:角度距離　
                    strLayer = "AngleDistance_Angle";
                    break;
                case CogoType.AngleDistance_Coord: // 逆計算:角度距離　
                    strLayer = "AngleDistance_Distance";
                    break;
                default:              // 距離・距離
                    strLayer = "Point4";
                    break;
            }
            return strLayer;
        }

        /// <summary>
        /// レイヤーを削除する
        /// </summary>
        internal void DeleteLayer()
        {
            //現在のコードの値で表示
            string strLayerName = GetLayerName();
            // Uses the CadDraw remembered from the last Draw, so nothing happens if Draw was never
            // called.
            if (m_CadDraw != null)
            {
                m_CadDraw.DeleteLayer(strLayerName);
            }
        }

        /// <summary>
        /// 終了時のレイヤー削除
        /// </summary>
        /// <param name="cadDraw"></param>
        internal void DeleteLayer(CadDraw cadDraw)
        {
            //現在のコードの値で表示
            string strLayerName = GetLayerName();
            // Needs no earlier Draw call because the surface comes from the caller; the layer name
            // still follows the current CogoType.
            if (cadDraw != null)
            {
                cadDraw.DeleteLayer(strLayerName);
            }
        }
    }
}
