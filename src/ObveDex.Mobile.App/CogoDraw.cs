/*
 * Draws fixed explanatory diagrams for the coordinate-geometry screens onto a DrawDraw surface.
 * Draw reads the CogoType of a CogoData, plus its way selectors (CogoWay1, CogoWay2, AngleWay and,
 * for line-line, Page), and passes a small mode number to one private routine per diagram. Each
 * private routine first sets both DrawDraw offsets to zero. It then issues labels, points, lines,
 * circles, arcs and north marks at hardcoded coordinates. Draw_Line_Offset is internal and called
 * on its own. It sets only OffsetY, so OffsetX and OffsetY are the only state these routines
 * share.
 */
using System.Drawing;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Holds no fields; every diagram routine is static and works only through the DrawDraw it is
    /// given.
    /// </summary>
    class CogoDraw
    {
        

        /// <summary>
        /// Empty; an instance carries no state, so callers can use the static members directly.
        /// </summary>
        public CogoDraw()
        {

        }



        // 描画
        public static void Draw(DrawDraw draw, CogoData data)
        {
            // nullは何もしない
            if (data == null) { return; }

            // タイプによって描画
            switch (data.CogoType)
            {
                // The four-point case reuses the line-line diagram and always passes mode 0, the
                // layout with four labelled end points.
                case CogoType.CrossPoint_4Point:
                    // 2直線 2点計算　と同じだが、点が４つになる
                    Draw_Line_Line_Closs(draw, 0);
                    break;
                case CogoType.CrossPoint_LineLine:
                    // The page picks which way field counts: page 0 reads CogoWay1 and any other
                    // page reads CogoWay2. A zero way gives mode 0 (four points), anything else
                    // gives mode 1 (two points with angles); e.g. Page 1 with CogoWay2 = 2 gives
                    // mode 1.
                    if ((data.Page == 0) ? data.CogoWay1 == 0 : data.CogoWay2 == 0) 
                    {
                        Draw_Line_Line_Closs(draw, 0);
                    }
                    else
                    {
                        Draw_Line_Line_Closs(draw, 1);
                    }
                    break;
                case CogoType.CrossPoint_LineCircle:
                    // Way 0 gives the three-point layout; any nonzero way gives mode 1, where the
                    // line is given by P1 and an angle instead of a second point.
                    if (data.CogoWay1 == 0)
                    {
                        Draw_Circle_Line(draw, 0);
                    }
                    else
                    {
                        Draw_Circle_Line(draw, 1);
                    }
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    Draw_Circle_Circle(draw);
                    break;
                // Same selection as the line-circle case: CogoWay1 zero means two points define
                // the line, nonzero means a point and an angle.
                case CogoType.CrossPoint_Line_Perpendicurars:
                    if (data.CogoWay1 == 0)
                    {
                        Draw_Line_Virtical_Closs(draw, 0);
                    }
                    else
                    {
                        Draw_Line_Virtical_Closs(draw, 1);
                    }
                    break;
                // Way 0 shows the baseline through two points; any other way shows it as one point
                // plus an angle.
                case CogoType.Offset:
                    if (data.CogoWay1 == 0)
                    {
                        Draw_Offset(draw, 0);
                    }
                    else
                    {
                        Draw_Offset(draw, 1);
                    }
                    break;
                case CogoType.AngleDistance_Angle:
                    // AngleWay 0 draws the single-line angle diagram in mode 0; any other AngleWay
                    // draws the two-line angle diagram, which takes no mode.
                    if (data.AngleWay == 0)
                    {
                        Draw_HA(draw, 0);
                    }
                    else
                    {
                        Draw_dHA(draw);
                    }
                    break;
                case CogoType.AngleDistance_Coord:
                    // Both routines are reached here only with mode 0, so none of their labels
                    // gets the 表示有り point type.
                    if (data.AngleWay == 0)
                    {
                        Draw_HA_PtCalc(draw, 0);
                    }
                    else
                    {
                        Draw_dHAPtCalc(draw, 0);
                    }
                    break;
                // Road, Areas and any unknown type fall through without drawing anything or
                // resetting the offsets.
                case CogoType.Road:
                case CogoType.Areas:
                default:
                    break;
            }

        }


        #region 交点計算　円×円

        /// <summary>
        /// Two circles of radius 40 centred at (27,50) and (90,27), whose centres are about 67
        /// apart, so they cross. The two 表示有り points lie on both circles; e.g. (51,18) is 40 from
        /// the first centre and about 40.0 from the second.
        /// </summary>
        static private void Draw_Circle_Circle(DrawDraw draw)
        {
            // Zeroed because Draw_Line_Offset may have left OffsetY at -10 on the same surface,
            // which would shift every hardcoded coordinate below.
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            draw.DrawString(10, 50, Properties.Resources.Draw_R1);
            draw.DrawString(90, 55, Properties.Resources.Draw_R2);

            draw.DrawPoint(66, 60, DrawDraw.PointType.表示有り);
            draw.DrawPoint(51, 18, DrawDraw.PointType.表示有り);

            int x1 = 27;
            int y1 = 50;
            int x2 = 90;
            int y2 = 27;
            int r = 40;

            draw.DrawCircle(x1, y1, r);
            draw.DrawCircle(x2, y2, r);

            // Radius arrows from each centre; (27,50) to (8,15) has length about 39.8, close to r.
            draw.DrawLineArrow(x1, y1, 8, 15);
            draw.DrawLineArrow(x2, y2, 108, 62);

            draw.DrawPoint(x1, y1);
            draw.DrawPoint(x2, y2);

            draw.DrawString(x1, y1, AppResources.Draw_P1, DrawDraw.TextPosition.上側);
            draw.DrawString(x2, y2, AppResources.Draw_P2, DrawDraw.TextPosition.右側);

        }



        #endregion



        #region 交点計算　円×線

        /// <summary>
        /// Circle of radius 40 at p3 (85,20) cut by the line p1–p2. Mode 0 labels three points and
        /// marks p2. Mode 1 drops p2, relabels the centre as P2, and adds an angle at P1.
        /// </summary>
        static private void Draw_Circle_Line(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            Point p1 = new Point(20, 15);
            Point p2 = new Point(110, 74);
            Point p3 = new Point(85, 20);

            if (mode == 0)
            {
                draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.左側);
                draw.DrawString(p2, AppResources.Draw_P2, DrawDraw.TextPosition.左側);
                draw.DrawString(p3, AppResources.Draw_P3, DrawDraw.TextPosition.右側);
            }
            else
            {
                draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.左側);
                draw.DrawString(p3, AppResources.Draw_P2, DrawDraw.TextPosition.右側);
                draw.DrawString(35, 50, Properties.Resources.Draw_A1);
                draw.DrawNorth(p1, 50);
                // The start angle 33 matches the slope of p1→p2, atan(59/90) ≈ 33°, so the arc
                // begins on the drawn line.
                draw.DrawArcArrow(p1, 20, 33, 90);
            }

            draw.DrawString(90, 50, AppResources.Draw_Radius);

            // Both points lie on the line and the circle; e.g. (88,60) is about 40.1 from p3, and
            // the line at x = 88 has y ≈ 59.6.
            draw.DrawPoint(47, 32, DrawDraw.PointType.表示有り);
            draw.DrawPoint(88, 60, DrawDraw.PointType.表示有り);

            draw.DrawCircle(p3, 40);
            draw.DrawLine(p1, p2);
            draw.DrawLineArrow(p3.X, p3.Y, 106, 54);

            draw.DrawPoint(p1);
            draw.DrawPoint(p3);
            if (mode == 0)
            {
                draw.DrawPoint(p2);
            }
        }
        #endregion

        #region 交点計算　線×垂直

        /// <summary>
        /// Line p5–p6 with a perpendicular dropped from p3 to its foot p4 (60,40). p4 is on the
        /// line: y = 15 + (60−10)/2 = 40. Mode 1 replaces the second end point P2 with an angle
        /// from north at P1.
        /// </summary>
        static private void Draw_Line_Virtical_Closs(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            Point p1 = new Point(20, 20); // 視準点
            Point p2 = new Point(100, 60);
            Point p3 = new Point(43, 70);
            Point p4 = new Point(60, 40);
            Point p5 = new Point(10, 15);
            Point p6 = new Point(110, 65);

            // P1
            draw.DrawString(p1.X + 5, p1.Y, AppResources.Draw_P1);
            // P3
            draw.DrawString(p3, AppResources.Draw_P3, DrawDraw.TextPosition.下側);
            // 交点
            draw.DrawString(p4.X + 10, p4.Y - 3, Properties.Resources.Draw_CrossPoint);

            if (mode == 0)
            {
                draw.DrawString(p2.X + 5, p2.Y, AppResources.Draw_P2);
            }
            else
            {
                draw.DrawString(22, 45, Properties.Resources.Draw_A1, DrawDraw.TextPosition.下側);
                draw.DrawNorth(p1);
                // 27 matches the line direction (100,50): atan(0.5) ≈ 26.6°.
                draw.DrawArcArrow(p1, 20, 27, 90);
            }

            draw.DrawLine(p5, p6);
            draw.DrawLine(p3, p4);

            draw.DrawPoint(p1);
            draw.DrawPoint(p3);
            draw.DrawPoint(p4, DrawDraw.PointType.表示有り);
            if (mode == 0)
            {
                draw.DrawPoint(p2);
            }

            // 垂直表示
            draw.DrawLine(56, 48, 64, 52);
            draw.DrawLine(64, 52, 68, 44);
        }


        #endregion

        #region 交点計算　線×線


        /// <summary>
        /// Two crossing lines p1–p2 and p3–p4. In mode 0 they are the diagonals of the box 25..95 ×
        /// 10..70 and meet at its centre p5 (60,40). In mode 1 each line is given by one point and
        /// an angle.
        /// </summary>
        static private void Draw_Line_Line_Closs(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            Point p1 = new Point(25, 70);
            Point p2 = new Point(95, 10);
            Point p3 = new Point(95, 70);
            Point p4 = new Point(25, 10);
            Point p5 = new Point(60, 40);

            if (mode == 0)
            {
                draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.左側);
                draw.DrawString(p2, AppResources.Draw_P2, DrawDraw.TextPosition.下側);
                draw.DrawString(p3, AppResources.Draw_P3, DrawDraw.TextPosition.下側);
                draw.DrawString(p4, AppResources.Draw_P4, DrawDraw.TextPosition.左側);
                draw.DrawString(p5, Properties.Resources.Draw_CrossPoint, DrawDraw.TextPosition.上側);
            }
            else 
            {
                // Point is a struct, so these edits change only the local copies. Raising p2 to y
                // = 20 moves the crossing: solving both lines gives x ≈ 63.2 and y ≈ 42.7, hence
                // p5 = (63,43).
                p2.Y = 20;
                p5.X = 63;
                p5.Y = 43;

                // In mode 1, P1 is drawn at p4 and P3 at p2. The other ends, p1 and p3, get no
                // point marks.
                draw.DrawString(p4, AppResources.Draw_P1, DrawDraw.TextPosition.左側);
                draw.DrawString(40, 45, Properties.Resources.Draw_A1);
                draw.DrawString(p2, AppResources.Draw_P3, DrawDraw.TextPosition.下側);
                draw.DrawString(90, 10, Properties.Resources.Draw_A3, DrawDraw.TextPosition.左側);
                draw.DrawString(p5, Properties.Resources.Draw_CrossPoint, DrawDraw.TextPosition.上側);
            }
            draw.DrawLine(p1, p2);
            draw.DrawLine(p3, p4);

            if (mode == 0)
            {
                draw.DrawPoint(p1);
                draw.DrawPoint(p2);
                draw.DrawPoint(p3);
                draw.DrawPoint(p4);
                draw.DrawPoint(p5, DrawDraw.PointType.表示有り);
            }
            else
            {
                // Each labelled point gets its own north mark and angle arc. The second arc starts
                // at 142, which points from p2 back along its line toward p1.
                draw.DrawNorth(p2);
                draw.DrawNorth(p4);
                draw.DrawArcArrow(p4, 20, 38, 90);
                draw.DrawArcArrow(p2, 10, 142, 90);

                draw.DrawPoint(p2);
                draw.DrawPoint(p4);
                draw.DrawPoint(p5, DrawDraw.PointType.表示有り);
            }
        }


        #endregion

        #region 角度距離　水平

        /// <summary>
        /// Single line from P1 to P2. Mode 0 adds the HA label, a north mark and an arc starting at
        /// 16°, which is the line direction atan(20/70) ≈ 16°.
        /// </summary>
        static private void Draw_HA(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;


            Point p1 = new Point(25, 20);
            Point p2 = new Point(95, 40);
            draw.DrawString(p1, AppResources.Draw_P1);
            draw.DrawString(p2, AppResources.Draw_P2);
            if (mode == 0)
            {
                draw.DrawString(50, 55, Properties.Resources.Draw_HA);
            }

            draw.DrawLine(p1, p2);

            if (mode == 0)
            {
                draw.DrawNorth(p1, 50);
                draw.DrawArcArrow(p1, 20, 16, 90);
            }

            draw.DrawPoint(p1);
            draw.DrawPoint(p2);
        }

        #endregion
        #region 角度距離　水平　ポイント計算

        /// <summary>
        /// Same line as Draw_HA, but p2 is the computed point and is drawn with 表示有り. Mode 1 gives
        /// that point type to the P1 label, and mode 2 gives it to the HA label, the bracket and
        /// the length label. Any mode outside 0–2 skips every label but still draws the lines.
        /// </summary>
        static private void Draw_HA_PtCalc(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;


            Point p1 = new Point(25, 20);
            Point p2 = new Point(95, 40);
            switch (mode)
            {
                case 0:
                    draw.DrawString(p1, AppResources.Draw_P1);
                    draw.DrawString(50, 55, Properties.Resources.Draw_HA);
                    draw.DrawParenthesis(p1, p2, 10);
                    draw.DrawString(65, 25, AppResources.Draw_Length);
                    draw.DrawString(p2, Properties.Resources.Draw_Point, DrawDraw.TextPosition.上側);
                    break;
                case 1:
                    draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.右側, DrawDraw.PointType.表示有り);
                    draw.DrawString(50, 55, Properties.Resources.Draw_HA);
                    draw.DrawParenthesis(p1, p2, 10);
                    draw.DrawString(65, 25, AppResources.Draw_Length);
                    draw.DrawString(p2, Properties.Resources.Draw_Point, DrawDraw.TextPosition.上側);
                    break;
                case 2:
                    draw.DrawString(p1, AppResources.Draw_P1);
                    draw.DrawString(50, 55, Properties.Resources.Draw_HA, DrawDraw.TextPosition.右側, DrawDraw.PointType.表示有り);
                    draw.DrawParenthesis(p1, p2, 10, DrawDraw.PointType.表示有り);
                    draw.DrawString(65, 25, AppResources.Draw_Length, DrawDraw.TextPosition.右側, DrawDraw.PointType.表示有り);
                    draw.DrawString(p2, Properties.Resources.Draw_Point, DrawDraw.TextPosition.上側);
                    break;
            }

            draw.DrawNorth(p1, 50);
            draw.DrawLine(p1, p2);
            draw.DrawArcArrow(p1, 20, 16, 90);

            draw.DrawPoint(p1);
            draw.DrawPoint(p2, DrawDraw.PointType.表示有り);
        }

        #endregion

        #region 角度距離　方向角

        /// <summary>
        /// Angle between two lines from P1. The arc runs from −18 to 18, matching the directions to
        /// p3 (−18.4°) and p2 (+18.4°) from atan(20/60), so it spans the gap between them.
        /// </summary>
        static private void Draw_dHA(DrawDraw draw)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;


            Point p1 = new Point(30, 40);
            Point p2 = new Point(90, 60);
            Point p3 = new Point(90, 20);
            Point p4 = new Point(70, 40);

            double r = 25;
            draw.DrawString(p1, AppResources.Draw_P1);
            draw.DrawString(p2, AppResources.Draw_P2, DrawDraw.TextPosition.上側);
            draw.DrawString(p3, AppResources.Draw_P3, DrawDraw.TextPosition.右側);
            draw.DrawString(p4, Properties.Resources.Draw_dHA, DrawDraw.TextPosition.中央);

            draw.DrawLine(p1, p2);
            draw.DrawLine(p1, p3);
            draw.DrawPoint(p1);
            draw.DrawPoint(p2);
            draw.DrawPoint(p3);
            draw.DrawArcArrow(p1, r, -18, 18);
        }

        #endregion
        #region 角度距離　方向角　ポイント計算

        /// <summary>
        /// Same geometry as Draw_dHA, but p3 becomes the computed point with a length bracket from
        /// p1. The mode chooses which labels get 表示有り, and every other label stays 表示無し.
        /// </summary>
        static private void Draw_dHAPtCalc(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;


            Point p1 = new Point(30, 40);
            Point p2 = new Point(90, 60);
            Point p3 = new Point(90, 20);
            Point p4 = new Point(70, 40);

            double r = 25;            

            DrawDraw.PointType point1 = DrawDraw.PointType.表示無し; 
            DrawDraw.PointType point2 = DrawDraw.PointType.表示無し; 
            DrawDraw.PointType point3 = DrawDraw.PointType.表示無し;
            DrawDraw.PointType point4 = DrawDraw.PointType.表示無し;

            switch (mode) 
            {
                case 1: point1 = DrawDraw.PointType.表示有り; break;
                case 2: point2 = DrawDraw.PointType.表示有り; break;
                // Mode 3 highlights two labels at once: point3 goes to the length label at
                // (55,30), and point4 goes to the angle label at p4.
                case 3: point3 = point4 = DrawDraw.PointType.表示有り; break;
                case 0: 
                default:             
                    break;
            }

            draw.DrawParenthesis(p1, p3, 10);
            draw.DrawString(p1.X - 10, p1.Y, AppResources.Draw_P1, DrawDraw.TextPosition.右側, point1);
            draw.DrawString(p2, AppResources.Draw_P2, DrawDraw.TextPosition.上側, point2);
            draw.DrawString(p3, Properties.Resources.Draw_Point, DrawDraw.TextPosition.右側);
            draw.DrawString(p4, Properties.Resources.Draw_dHA, DrawDraw.TextPosition.中央, point4);
            draw.DrawString(55, 30, AppResources.Draw_Length, DrawDraw.TextPosition.右側, point3);

            draw.DrawLine(p1, p2);
            draw.DrawLine(p1, p3);
            draw.DrawPoint(p1);
            draw.DrawPoint(p2);
            draw.DrawPoint(p3, DrawDraw.PointType.表示有り);
            draw.DrawArcArrow(p1, r, -18, 18);
        }

        #endregion

        #region オフセット

        /// <summary>
        /// Baseline p1–p2 with an offset point px. Its foot py (76,48) is on the line, y = 20 +
        /// 56/2 = 48, and px−py = (16,−32) is perpendicular to the line direction (2,1). The
        /// brackets show the length along the line and the width across it.
        /// </summary>
        static private void Draw_Offset(DrawDraw draw, int mode)
        {
            draw.OffsetX = 0;
            draw.OffsetY = 0;

            Point p1 = new Point(20, 20);
            Point p2 = new Point(100, 60);
            Point px = new Point(92, 16);
            Point py = new Point(76, 48);

            if (mode == 0)
            {
                draw.DrawString(p1.X + 5, p1.Y, AppResources.Draw_P1);
                draw.DrawString(p2.X + 5, p2.Y, AppResources.Draw_P2, DrawDraw.TextPosition.上側);
                draw.DrawParenthesis(p1, py, 15, DrawDraw.PointType.表示無し);
                draw.DrawParenthesis(py, px, 10, DrawDraw.PointType.表示無し);
                draw.DrawString(92, 45, AppResources.Draw_Width);
                draw.DrawString(40, 55, AppResources.Draw_Length);                    
            }
            else
            {
                draw.DrawString(p1, AppResources.Draw_P1, DrawDraw.TextPosition.左側);
                draw.DrawString(35, 55, Properties.Resources.Draw_A1);
                // In mode 1 the first bracket uses DrawParenthesis's default point type instead of
                // 表示無し, and p2 is not marked.
                draw.DrawParenthesis(p1, py, 15);
                draw.DrawParenthesis(py, px, 10, DrawDraw.PointType.表示無し);
                draw.DrawString(92, 45, AppResources.Draw_Width);
                draw.DrawString(55, 30, AppResources.Draw_Length);
                draw.DrawNorth(p1, 50);
                draw.DrawArcArrow(p1, 20, 27, 90);
            }

            draw.DrawLine(p1, p2);
            draw.DrawLine(px, py);

            draw.DrawPoint(p1);
            draw.DrawPoint(px, DrawDraw.PointType.表示有り);
            if (mode == 0)
            {
                draw.DrawPoint(p2);
            }

            // 垂直表示
            draw.DrawLine(68, 44, 72, 36);
            draw.DrawLine(72, 36, 80, 40);
        }
        #endregion

        #region 起点からのオフセット（線形面積）

        /// <summary>
        /// 起点からのオフセット
        /// </summary>
        /// <param name="draw"></param>
        /// <param name="mode">falseは面積が高さ指定の場合、trueは面積が幅指定の場合</param>
        internal static void Draw_Line_Offset(DrawDraw draw, bool mode)
        {
            // Only the vertical offset is set, and it shifts the whole picture up by 10. Any
            // OffsetX left from an earlier caller stays as it was.
            draw.OffsetY = (mode) ? -10 : 0; 

            Point p1 = new Point(20, 50);
            Point p2 = new Point(95, 75);

            draw.DrawString(-2, p1.Y, AppResources.Draw_P1, DrawDraw.TextPosition.下側);
            draw.DrawLineArrow(p1, p2, DrawDraw.LineWidth.細線);
            draw.DrawString(70, 60, Properties.Resources.Draw_Ang, DrawDraw.TextPosition.下側);
            // 18.4349 is atan(25/75) in degrees, the direction of p1→p2, so the arc spans from the
            // dotted horizontal to the drawn line.
            draw.DrawArcArrow(p1, 50, 0, 18.4349);

            Point p3 = new Point(110, 50);
            draw.DrawLineDot(p1, p3);
            draw.DrawPoint(p1, DrawDraw.PointType.表示有り);
            draw.DrawString(83, 36, Properties.Resources.Draw_Ofs, DrawDraw.TextPosition.下側);
            // Offset arrow from the reference line at y = 50 up to the parallel line at y = 26,
            // with a small square corner at (80,45).
            draw.DrawLineArrow(85, 50, 85, 26);
            draw.DrawLine(80, 50, 80, 45);
            draw.DrawLine(80, 45, 85, 45);

            Point py = new Point(20, 26);
            Point px = new Point(110, 26);
            draw.DrawLineArrow(py, px);

            // The height-specified layout adds line P2 from (85,10) to (30,70). It crosses y = 26
            // at x ≈ 70.3, which is why the double-ringed crossing point pw sits at (71,26).
            if (!mode)
            {
                Point p4 = new Point(85, 10);
                Point p5 = new Point(30, 70);
                draw.DrawString(80, 10, AppResources.Draw_P2, DrawDraw.TextPosition.下側);
                draw.DrawLineArrow(p4, p5, DrawDraw.LineWidth.細線);
                Point pw = new Point(71, 26);
                draw.DrawPoint(pw, DrawDraw.PointType.表示有り);
                draw.DrawCircle(pw, 3);
                draw.DrawCircle(pw, 4);
                draw.DrawString(58, 25, Properties.Resources.Draw_CrossPoint);
            }

        }

        #endregion
    }
}
