/*
 * Draws the as-built development view: a dotted center line along cumulative distance with its
 * control points, and, for each composed-point code, a green line joining its scaled center-line
 * offsets across consecutive cross sections. SetupData rebuilds both owned layers. It then either
 * draws from the global cross-section list or, when that list is empty, draws only the center line
 * between the stored control points. The offset scale computed during setup is kept in a static
 * field, which DrawXSection later reads to place a red marker for a chosen cross section on the
 * second layer. DrawDevelopment instead copies the drawing and layers from another control held by
 * a component.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形展開図
    /// </summary>
    public class DevelopmentCadControl : RoadCadControl
    {
        #region 出来形展開図固有の定数
        /// <summary>出来形展開図の線レイヤ名</summary>
        private const string Const_DevelopmentName = "DevelopmentName";

        /// <summary>出来形展開図の断面図位置レイヤ名</summary>
        private const string Const_XSectionName = "DevelopmentXSectionName";
        #endregion

        #region 出来形展開図固有の変数
        /// <summary>出来形展開図の線レイヤ</summary>
        private CadLayer m_LayerDevelopment = null;

        /// <summary>出来形展開図の断面図位置レイヤ</summary>
        private CadLayer m_LayerXSection = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DevelopmentCadControl()
        {
            // InitializeComponent creates developmentCadComponent, which the one-argument
            // DrawDevelopment copies from, so it must run before that method is used.
            InitializeComponent();
            MenuItemAzimuth = false;
        }
        #endregion

        #region プロパティ（出来形展開図固有）
        /// <summary>
        /// 出来形展開図の線レイヤ
        /// </summary>
        internal CadLayer LayerDevelopment
        {
            // A null layer reference means the layer does not exist in the CAD; the Create and
            // Delete methods below keep this field and the CAD's layer list in step.
            get { return m_LayerDevelopment; }
            set { m_LayerDevelopment = value; }
        }
        /// <summary>
        /// 出来形展開図の断面図位置レイヤ
        /// </summary>
        internal CadLayer LayerXSection
        {
            get { return m_LayerXSection; }
            set { m_LayerXSection = value; }
        }
        #endregion

        #region パブリック メソッド（出来形展開図固有）
        /// <summary>
        /// レイヤ情報（出来形展開図の線）を削除する
        /// </summary>
        internal void DeleteLayer_Development()
        {
            if (LayerDevelopment != null)
            {
                // The CAD layer is removed by name, then the reference is cleared so
                // CreateLayer_Development builds a fresh one on its next call.
                DeleteLayer(LayerDevelopment.Name);
                LayerDevelopment = null;
            }
        }

        /// <summary>
        /// 出来形展開図の線レイヤを作成する
        /// </summary>
        internal void CreateLayer_Development()
        {
            if (LayerDevelopment == null)
            {
                // The layer is created only when absent, so a second call adds no second layer;
                // deleting first, as SetupData does, is what forces a fresh, empty layer.
                LayerDevelopment = CreateCadLayer(Const_DevelopmentName, false);
                AddLayer(LayerDevelopment);
            }
        }

        /// <summary>
        /// 出来形展開図の線レイヤの表示/非表示を設定する
        /// </summary>
        internal bool VisibleDevelopment
        {
            set
            {
                // Without a layer the setter does nothing; EditLayer is needed so the changed
                // Visible flag takes effect in the CAD.
                if (LayerDevelopment != null)
                {
                    LayerDevelopment.Visible = value;
                    EditLayer(LayerDevelopment);
                }
            }
        }

        /// <summary>
        /// レイヤ情報（出来形展開図の断面図位置）を削除する
        /// </summary>
        public void DeleteLayer_XSection()
        {
            if (LayerXSection != null)
            {
                // Same pattern as the development layer: remove by name, then clear the reference
                // so the layer can be recreated.
                DeleteLayer(LayerXSection.Name);
                LayerXSection = null;
            }
        }
        /// <summary>
        /// 出来形展開図の断面図位置レイヤを作成する
        /// </summary>
        internal void CreateLayer_XSection()
        {
            if (LayerXSection == null)
            {
                LayerXSection = CreateCadLayer(Const_XSectionName, false);
                AddLayer(LayerXSection);
            }
        }

        /// <summary>
        /// 出来形展開図の断面図位置レイヤの表示/非表示を設定する
        /// </summary>
        internal bool VisibleXSection
        {
            set
            {
                // Does nothing until the marker layer exists; EditLayer applies the new flag.
                if (LayerXSection != null)
                {
                    LayerXSection.Visible = value;
                    EditLayer(LayerXSection);
                }
            }
        }
        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 指定されたデータセンタに格納された全てのデータから、
        /// CADの作図に必要なデータを取り出して、作図を行う
        /// </summary>
        /// <param name="dc">データセンタ</param>
        public void SetupData(DataCenter dc)
        {
            // DataCenter must be set first, because the drawing steps below read its horizontal
            // alignment and control point lists.
            this.DataCenter = dc;

            //出来形展開図の線レイヤを削除し、再生成
            DeleteLayer_Development();
            CreateLayer_Development();

            //断面図位置レイヤを削除し、再生成
            DeleteLayer_XSection();
            CreateLayer_XSection();

            double rate = 1;

            // A null or empty list falls through to drawing only the center line from control
            // points, and m_Rate is then left at its previous value.
            List<XSectionData> xsecEdit = XSectionControlEx.GetGlobalXSectionDataList();

            if (xsecEdit != null && xsecEdit.Count > 0)
            {
                List<DevelopmentData> developmentdataList = SetupDevelopmentDataList(xsecEdit, out rate);
                // Stored in the static m_Rate so DrawXSection can scale its marker with the same
                // factor as these lines.
                m_Rate = rate;
                DrawComposedLine(developmentdataList, rate);
            }
            else
            {
                SetupCoordinateDataList();
            }

            //出来形展開図の線レイヤを表示
            VisibleDevelopment = true;

            //作図データ全体のマージンを設定
            SetExtentMargin(10);

            //ポイントサイズを調整
            AdjustPointSize();
        }

        /// <summary>
        /// 指定された横断面図リストから、
        /// 出来形展開図の作図に必要なデータを取り出して、中心線の作図を行う
        /// </summary>
        /// <param name="xsecEdit">横断面図リスト</param>
        /// <param name="rate">オフセットの縮尺率</param>
        /// <returns>DevelopmentData型のList</returns>
        private List<DevelopmentData> SetupDevelopmentDataList(List<XSectionData> xsecEdit, out double rate)
        {
            // The out parameter gets a default first; the real value is computed only after all
            // sections have been scanned.
            rate = 1;

            List<DevelopmentData> dataList = new List<DevelopmentData>();
            // These start values are replaced by the first section's distance and offset; the
            // distance range and the largest absolute center-line offset over every composed point
            // are gathered in one pass.
            double maxLen = double.MinValue;
            double minLen = double.MaxValue;
            double maxOffset = double.MinValue;
            foreach (XSectionData xsec in xsecEdit)
            {
                //最大累加距離、最小累加距離を取得
                maxLen = Math.Max(maxLen, xsec.XSection.CumulativDist);
                minLen = Math.Min(minLen, xsec.XSection.CumulativDist);

                List<DbComposedPnt> cp = new List<DbComposedPnt>();
                foreach (ComposedPoint point in xsec.XSection.ComposedPoints)
                {
                    cp.Add(point.ComposedPnt);
                }

                foreach (DbComposedPnt point in cp)
                {
                    // The absolute value is taken so points left and right of the center line
                    // count alike, e.g. offsets -12 and 8 give 12.
                    maxOffset = Math.Max(maxOffset, Math.Abs(point.CLOffset));
                }

                DevelopmentData data = new DevelopmentData(xsec, cp);
                dataList.Add(data);
            }

            //中心線始終点を確定
            if (DataCenter.Horizontal.HorizontalID != 0)     
            {
                // When a horizontal alignment is set (nonzero ID), its start and end distances
                // replace the range taken from the sections. The rate below then follows that
                // range: it is half the range divided by the largest offset, e.g. 100 to 300 with
                // a largest offset of 10 gives 200 * 0.5 / 10 = 10, so that offset is drawn 100
                // units off the axis.
                maxLen = DataCenter.Horizontal.CumulativeDist + DataCenter.Horizontal.Length;
                minLen = DataCenter.Horizontal.CumulativeDist;
            }
            //Rateを求める
            rate = (maxLen - minLen) * 0.5 / maxOffset;
            //累加距離の始終点とレイヤ形状から、中心線のCAD線、制御点を作画
            DrawCenterLine(maxLen, minLen);

            return dataList;
        }

        /// <summary>
        /// 出来形展開図の中心線CAD要素配置メソッド。
        /// </summary>
        /// <param name="maxCumulative">最大累加距離</param>
        /// <param name="minCumulative">最小累加距離</param>
        private void DrawCenterLine(double maxCumulative, double minCumulative)
        {
            //ラインスペースを求める
            double space = (maxCumulative - minCumulative) * 0.05;
            
            //中線を作画
            Coordinate start = new Coordinate(minCumulative - space, 0);
            // The line extends 5% of the range past each end: for 100 to 300, space is 10, so it
            // runs from 90 to 310 at y 0, the axis the offsets are measured from.
            Coordinate end = new Coordinate(maxCumulative + space, 0);
            CadLineEntity centerLine = new CadLineEntity(start, end);
            centerLine.LineStyle = CadEntity.LineStyle.Dotted;
            centerLine.Layer = LayerDevelopment.Name;
            AddEntity(centerLine);
            
            //中線に「CL」ラベルを付与
            CadTextEntity textEntity = new CadTextEntity(end, "CL", space);
            textEntity.Layer = LayerDevelopment.Name;
            // Middle-left anchoring puts the CL text just right of the line's end, centered on the
            // axis.
            textEntity.Anchor = CadTextEntity.AnchorPosition.MiddleLeft;
            AddEntity(textEntity);
            
            //制御中心点を作画
            foreach (DbIntermediatePnt PointMid in DataCenter.CoordinateControlList.ListMid)
            {
                //マップ対象エリア内の制御中心点のみ
                if (PointMid.CumulativeDist < minCumulative ||
                    PointMid.CumulativeDist > maxCumulative)
                {
                    // The bounds are inclusive, so a point at exactly the minimum or maximum
                    // distance is still drawn.
                    continue;
                }

                // Control points sit on the axis at their cumulative distance, labeled with their
                // point name.
                DrawPoint(new Coordinate(PointMid.CumulativeDist, 0), PointMid.PointCtrl.PointName, (int)BaseColor.Undefine, LayerDevelopment);
            }

            //制御起終点を作画
            foreach (CoordinateControlList.ElementPnt elem in DataCenter.CoordinateControlList.ListEMDist)
            {
                //マップ対象エリア内の制御起終点のみ
                if (elem.CumulativDist < minCumulative ||
                    elem.CumulativDist > maxCumulative)
                {
                    continue;
                }

                // Start and end points are filtered and drawn the same way, labeled with their
                // element name.
                DrawPoint(new Coordinate(elem.CumulativDist, 0), elem.Name, (int)BaseColor.Undefine, LayerDevelopment);
            }
        }

        /// <summary>
        /// Joins each section to the next in list order, which is the order of the global list,
        /// since no sort is done here. With fewer than two sections nothing is drawn, and because
        /// each pair labels only its start section, the last section gets no label.
        /// </summary>
        private void DrawComposedLine(List<DevelopmentData> dataList, double rate)
        {
            DevelopmentData start = null;
            DevelopmentData end = null;
            if (dataList.Count > 0)
            {
                start = dataList[0];
                for (int i = 1; i < dataList.Count; i++)
                {
                    end = dataList[i];
                    DrawComposedSameCodeLine(start, end, rate, CadControl.BaseColor.Green);
                    start = end;
                }
            }
        }

        /// <summary>
        /// For one pair of adjacent sections, draws a line for every composed-point code present in
        /// both, with y equal to center-line offset times rate, then labels the start section on
        /// the axis.
        /// </summary>
        private void DrawComposedSameCodeLine(DevelopmentData start, DevelopmentData end, double rate , CadControl.BaseColor color)
        {
            if (start == null || end == null) { return; }
            // The reference check keeps a section from being joined to itself.
            if (start == end) { return; }

            for (int pointIdx = 0; pointIdx < start.ComposedPntList.Count; pointIdx++)
            {
                DbComposedPnt point = start.ComposedPntList[pointIdx];
                // Only the first point in the end section with the same code is matched; a code
                // missing from the end section draws nothing.
                DbComposedPnt endcp = end.ComposedPntList.Find(delegate(DbComposedPnt cp) { return cp.CPCode == point.CPCode; });

                if (endcp != null)
                {
                    // A pair with both offsets zero lies on the center line already drawn, so it
                    // is skipped.
                    if (point.CLOffset != 0 || endcp.CLOffset != 0)
                    {
                        // The build form's attribute is consulted only with schema version 0; for
                        // any other version every matched pair is drawn.
                        if (DataCenter.DBConnection.GetSchemaVersion() == 0)
                        {
                            DbBuildForm bf = end.XSecData.BuildForm.Find(delegate (DbBuildForm q) { return q.BuildFormID == endcp.BuildFormID; });

                            if (bf != null)
                            {
                                int b_attr = bf.Attributes;
                                //属性'展開図描画をしない(0x01)'がセットされている場合は、線を描画しない
                                if ((b_attr & (int)ObveDex.BgiManager.BgDataDictionary.BuildFormAttribute.Disable_DrawingDevelopment)
                                    == (int)ObveDex.BgiManager.BgDataDictionary.BuildFormAttribute.Disable_DrawingDevelopment)
                                {
                                    // Skips only this code; the loop continues with the next
                                    // point.
                                    continue;
                                }
                            }
                        }
                        //枝の線を引く
                        Coordinate st = new Coordinate(start.CumulativeDist, point.CLOffset * rate);
                        // E.g. a start at 100 with offset 3.5, an end at 120 with offset 4 and a
                        // rate of 10 give a line from (100, 35) to (120, 40).
                        Coordinate en = new Coordinate(end.CumulativeDist, endcp.CLOffset * rate);
                        DrawStraightLine(st, en, (int)color, LayerDevelopment);
                    }
                }
            }
            Coordinate st1 = new Coordinate((double)start.CumulativeDist, 0);
            string name = XSectionControlEx.GetXsectionName(start.CumulativeDist);
            // The section name for the start distance comes from XSectionControlEx and is placed
            // on the axis.
            DrawPoint(st1, name, (int)BaseColor.Undefine, LayerDevelopment);
        }

        /// <summary>
        /// 出来形展開図で取り扱うリストへのデータのセットアップを行う
        /// </summary>
        private List<BaseListForm.CoordinateAllList> SetupCoordinateDataList()
        {
            // Gathers element and intermediate control points, sorts them by cumulative distance
            // and draws the center line over their span.
            List<BaseListForm.CoordinateAllList> coordinateAllList = new List<BaseListForm.CoordinateAllList>();
            coordinateAllList.Clear();

            AddAllList(coordinateAllList, DataCenter.CoordinateControlList.ListEM);
            AddAllList(coordinateAllList, DataCenter.CoordinateControlList.ListMid);

            //累加距離でソートする
            Sort(coordinateAllList);

            // 始点、制御中心点、終点が登録されていない場合は、
            // 基準高図は描画しない
            if (coordinateAllList.Count < 2)
            {
                // With fewer than two points there is no span, so nothing is drawn and null is
                // returned.
                return null;
            }
            // After the ascending sort the first entry has the smallest distance and the last the
            // largest, so maxCumulative here holds the smallest and minCumulative the largest.
            // Passed in this order, DrawCenterLine still receives the largest as its maximum.
            double maxCumulative = coordinateAllList[0].CumulativeDist;
            double minCumulative = coordinateAllList[coordinateAllList.Count - 1].CumulativeDist;
            DrawCenterLine(minCumulative, maxCumulative);

            return coordinateAllList;
        }

        /// <summary>
        /// 全ての座標リストに座標情報を追加する
        /// </summary>
        /// <param name="data">追加先リスト</param>
        /// <param name="coordList">追加元リスト</param>
        private void AddAllList(List<BaseListForm.CoordinateAllList> data , List<DbElementPnt> coordList)
        {
            for (int index = 0; index < coordList.Count; index++)
            {
                DbCoordBase coordBase = coordList[index];
                AddToListAll(data, coordBase, BaseListForm.CoordinateAllList.PointTypeTElementPnt);
                // AddToListAll always appends, so the last entry is the one just added; its
                // DataEmpty distance is replaced with the element point's _CumulativeDist.
                data[data.Count - 1].CumulativeDist = coordList[index]._CumulativeDist;
            }
        }

        /// <summary>
        /// 全ての座標リストに座標情報を追加する
        /// </summary>
        /// <param name="data">追加先リスト</param>
        /// <param name="coordList">追加元リスト</param>
        private void AddAllList(List<BaseListForm.CoordinateAllList> data, List<DbIntermediatePnt> coordList)
        {
            for (int index = 0; index < coordList.Count; index++)
            {
                DbCoordBase coordBase = coordList[index];
                AddToListAll(data, coordBase, BaseListForm.CoordinateAllList.PointTypeTIntermediatePnt);
                // Same as the overload above, but the distance comes from the intermediate point's
                // CumulativeDist.
                data[data.Count - 1].CumulativeDist = coordList[index].CumulativeDist;
            }
        }

        /// <summary>
        /// 全ての座標リストに座標情報を追加する
        /// </summary>
        /// <param name="data">追加先リスト</param>
        /// <param name="coord">追加元データ</param>
        /// <param name="pointTypeT">点種（T）</param>
        private void AddToListAll(List<BaseListForm.CoordinateAllList> data, DbCoordBase coord , int pointTypeT)
        {
            BaseListForm.CoordinateAllList cord = new BaseListForm.CoordinateAllList();
            cord.CoordBase = coord;
            cord.PointType = coord.PointType;
            cord.PointTypeT = pointTypeT;
            // DataEmpty marks the distance as unset until the calling AddAllList overwrites it.
            cord.CumulativeDist = Distance.DataEmpty;

            data.Add(cord);
        }

        /// <summary>
        /// 座標系リストの情報を累加距離でソートする
        /// </summary>
        /// <param name="data">ソート対象データ</param>
        private void Sort(List<BaseListForm.CoordinateAllList> data)
        {
            // CompareDistance returns 1 when x is greater, so the list ends up in ascending
            // distance order.
            data.Sort(delegate(BaseListForm.CoordinateAllList x, BaseListForm.CoordinateAllList y) {return CompareDistance(x.CumulativeDist, y.CumulativeDist);});
        }

        /// <summary>
        /// 距離の大小を比較する
        /// </summary>
        /// <param name="a">比較対象１</param>
        /// <param name="b">比較対象２</param>
        /// <returns>0:a=b, 1:a>b, -1:a<b</returns>
        private int CompareDistance(Distance a, Distance b)
        {
            // Relies on Distance's own == and > operators.
            if (a == b)
            {
                return 0;           //等しい
            }

            if (a > b)
            {
                return 1;           //a>b
            }

            return -1;              //a<b
        }

        /// <summary>
        /// 製品データにより複合ポイントを描画する
        /// </summary>
        /// <param name="listData">製品データリスト</param>
        /// <param name="color">描画色</param>
        private void DrawComposedLine(List<BaseListForm.CoordinateAllList> listData, CadControl.BaseColor color)
        {
            // Draws straight segments on the axis between consecutive entries; a null list, fewer
            // than two entries, or equal first and last distances draw nothing.
            if (listData == null)
            {
                return;
            }
            if (listData.Count < 2 || listData[0].CumulativeDist == listData[listData.Count - 1].CumulativeDist)
            {
                return;
            }

            //線分を描画
            for (int index = 0; index < listData.Count; index++)
            {
                Coordinate st = new Coordinate(listData[index].CumulativeDist, 0);

                // The first test is always true, so only the bound check matters: the last entry
                // starts no segment.
                if (0 <= index + 1 && index + 1 < listData.Count)
                {
                    Coordinate en = new Coordinate(listData[index + 1].CumulativeDist, 0);
                    DrawStraightLine(st, en, (int)color, LayerDevelopment);
                }
            }
            // Only the first entry is labeled, using the name XSectionControlEx gives for its
            // distance.
            Coordinate st1 = new Coordinate((double)listData[0].CumulativeDist, 0);
            string name = XSectionControlEx.GetXsectionName(listData[0].CumulativeDist);
            DrawPoint(st1, name, (int)BaseColor.Undefine, LayerDevelopment);
        }

        /// <summary>
        /// 出来形展開図の作画指示を行う
        /// </summary>
        /// <param name="instance">画面で使用しているデータインスタンス</param>
        public void DrawDevelopment(DataCenter instance)
        {
            // Copies from the component built in InitializeComponent.
            SetInstance(instance, developmentCadComponent);

            //レイヤ表示
            VisibleDevelopment = true;
        }

        /// <summary>
        /// 出来形展開図の作画指示を行う
        /// </summary>
        /// <param name="instance">画面で使用しているデータインスタンス</param>
        /// <param name="developmentCadComp">出来形展開図のコンポーネント</param>
        public void DrawDevelopment(DataCenter instance, DevelopmentCadComponent developmentCadComp)
        {
            // Same as above, but copies from the component the caller supplies.
            SetInstance(instance, developmentCadComp);

            //レイヤ表示
            VisibleDevelopment = true;
        }

        /// <summary>
        /// インスタンスをセットする
        /// </summary>
        /// <param name="instance">画面で使用しているデータインスタンス</param>
        /// <param name="input">出来形展開図のコンポーネント</param>
        private void SetInstance(DataCenter instance, DevelopmentCadComponent input)
        {
            this.DataCenter = instance;
            // Duplicate takes the other control's drawing; the layer references are then set from
            // CopyLayer so the layer members here have layers to act on.
            Duplicate(input.DevelopmentCadControl);

            //出来形展開図の線レイヤをコピー
            if (input.DevelopmentCadControl.LayerDevelopment != null)
            {
                // A null source layer leaves this control's current reference unchanged.
                LayerDevelopment = CopyLayer(input.DevelopmentCadControl.LayerDevelopment);
            }

            //出来形展開図の断面図位置レイヤをコピー
            if (input.DevelopmentCadControl.LayerXSection != null)
            {
                LayerXSection = CopyLayer(input.DevelopmentCadControl.LayerXSection);
            }
        }

        /// <summary>
        /// 出来形展開図上の指定された断面図の中心を表す縦軸を作画する
        /// </summary>
        /// <param name="xSection">断面図</param>
        public void DrawXSection(XSection xSection)
        {
            // 断面図位置レイヤを削除し、再生成
            DeleteLayer_XSection();
            // Recreating the layer clears any earlier marker, even when the checks below then
            // return without drawing.
            CreateLayer_XSection();

            // 断面図データが描画可能な状態になっているかをチェック
            if (xSection == null || xSection.ComposedPoints == null || xSection.BuildForm == null)
            {
                return;
            }

            // 複合ポイントテーブルを製品IDごとにデータを抽出して、線分を求める
            for (int i = 0; i < xSection.BuildForm.Count; i++)
            {
                int buildFormID = xSection.BuildForm[i].BuildFormID;

                // One marker is drawn per build form, from that form's composed points only.
                List<ComposedPoint> composedPoints = FindComposedPoints(xSection.ComposedPoints, buildFormID);

                if (composedPoints != null)
                {
                    Coordinate st = new Coordinate();
                    Coordinate en = new Coordinate();
                    // Skipped when fewer than two points match or the section's distance is unset.
                    if (CalcXSectionMapPosition(xSection.CumulativDist, composedPoints, out st, out en))
                    {
                        // 断面位置を示す線を作画
                        CadLineEntity line = DrawStraightLine(st, en, (int)BaseColor.Red, LayerXSection);
                        // The marker is drawn 3 wide in red, and the layer is made visible only
                        // once some marker has been drawn.
                        line.LineWidth = 3;
                        // 断面位置レイヤの表示/非表示を設定
                        VisibleXSection = true;
                    }
                }
            }
        }

        /// <summary>
        /// 指定された複合ポイントリストから、指定された製品IDのデータを抽出する
        /// </summary>
        /// <param name="composedPoints">複合ポイントリスト</param>
        /// <param name="buildFormID">製品ID</param>
        /// <returns>抽出した複合ポイントリスト</returns>
        private static List<ComposedPoint> FindComposedPoints(List<ComposedPoint> composedPoints, int buildFormID)
        {
            // An ID of 0 yields null, so that build form is skipped; otherwise the result may be
            // empty, which CalcXSectionMapPosition rejects.
            if (composedPoints == null || buildFormID == 0)
            {
                return null;
            }

            List<ComposedPoint> results = composedPoints.FindAll(delegate(ComposedPoint cp) { return cp.BuildFormID == buildFormID; });

            return results;
        }

        /// <summary>
        /// 断面位置を示す線の始終点を算出する
        /// </summary>
        /// <param name="cumulativDist">累加距離</param>
        /// <param name="composedPoints">製品IDを絞り込んだ複合ポイント</param>
        /// <param name="st">始点（マップ位置）</param>
        /// <param name="ed">終点（マップ位置）</param>
        /// <returns>true:算出成功、false:算出失敗</returns>
        private static bool CalcXSectionMapPosition(Distance cumulativDist, List<ComposedPoint> composedPoints, out Coordinate st, out Coordinate ed)
        {
            // The out values get a default so every return path leaves them set.
            st = new Coordinate();
            ed = new Coordinate();

            // ポイントが2個以上取得できない場合は作図しない
            if (composedPoints == null || composedPoints.Count < 2)
            {
                return false;
            }

            // ポイントが必ず製品ID毎に左側の製品と右側の製品が別々に取得される前提で処理。
            if (cumulativDist == Distance.DataEmpty)
            {
                return false;
            }

            // The marker spans from the first to the last point's CLLength, in list order, scaled
            // by the static m_Rate from the last SetupData; e.g. CLLength values of -5 and -2 with
            // m_Rate 10 at distance 150 give (150, -50) to (150, -20).
            Distance lenSt = composedPoints[0].CLLength;
            Distance lenEd = composedPoints[composedPoints.Count-1].CLLength;
            st = new Coordinate(cumulativDist, lenSt*m_Rate);
            ed = new Coordinate(cumulativDist, lenEd*m_Rate);

            return true;
        }

        #endregion

        #region コンポーネント デザイナ
        private System.ComponentModel.IContainer components;
        private DevelopmentCadComponent developmentCadComponent;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the container and the DevelopmentCadComponent registered in it; Dispose releases
        /// both through components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.developmentCadComponent = new DevelopmentCadComponent(this.components);
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DevelopmentCadControl";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 出来形展開図に必要な情報を管理するクラス
        /// </summary>
        internal class DevelopmentData
        {
            /// <summary>
            /// Pairs one cross section with its composed points; CumulativeDist reads through the
            /// section, so XSecData must not be null when it is read.
            /// </summary>
            private XSectionData m_XsecData;
            private List<DbComposedPnt> m_ComposedPntList;

            /// <summary>
            /// 情報の追加(factory)
            /// </summary>
            /// <param name="xsecform">横断面図データ</param>
            /// <param name="composedList">複合ポイントデータ</param>
            public DevelopmentData(XSectionData xsecform, List<DbComposedPnt> composedList)
            {
                m_XsecData = xsecform;
                m_ComposedPntList = composedList;
            }

            /// <summary>
            /// 横断面図
            /// </summary>
            public XSectionData XSecData
            {
                get { return m_XsecData; }
                set { m_XsecData = value; }
            }

            /// <summary>
            /// 複合ポイント
            /// </summary>
            public List<DbComposedPnt> ComposedPntList
            {
                get { return m_ComposedPntList; }
                set { m_ComposedPntList = value; }
            }

            /// <summary>
            /// 累加距離
            /// </summary>
            public Distance CumulativeDist
            { get { return m_XsecData.XSection.CumulativDist; } }
        }

        /// <summary>
        /// Static, so one value is shared by every DevelopmentCadControl. It starts at 1 and is
        /// replaced only when SetupData finds sections, and a later SetupData on any instance
        /// changes the scale DrawXSection uses on all of them.
        /// </summary>
        private static double m_Rate = 1;
    }
}
