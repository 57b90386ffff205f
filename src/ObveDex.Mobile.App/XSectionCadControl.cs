/*
 * Draws one cross section onto its own CAD layer and shows detail popups for picked points and
 * lines. SetupData rebuilds the "section" layer and copies the section's composed points into
 * m_cpList. It then draws the segments, which also fill the m_Max/m_Min extents, followed by the
 * points and icons, and finally the center lines, which read and widen those extents. Entity
 * selection fills label_Title and label_Info row by row and records m_InfoType. The mouse-up
 * handler and the timer tick use m_InfoType to decide whether the popup is shown or hidden. A
 * press and release that both fall inside the bottom label open a message box with the full
 * section name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断編集で表示するCadを制御するUserControlクラスです。
    /// </summary>
    public class XSectionCadControl : BaseCadControl
    {
        // 断面データ
        private XSection m_XSection;
        // 情報の表示タイプ
        private enum InfoType
        {
            /// <summary>
            /// unknown is set whenever SetInfoVisible(false) hides the popup; PointType and
            /// LineType are set once point or line text has been filled in.
            /// </summary>
            unknown,

            /// <summary>
            /// 点
            /// </summary>
            PointType,

            /// <summary>
            /// 線
            /// </summary>
            LineType
        };
        /// <summary>
        /// Read by the mouse-up handler and the timer tick: LineType with a hidden panel means the
        /// next tick shows the popup, and any other state means the next tick hides it.
        /// </summary>
        private InfoType m_InfoType;
        // 断面拡大表示レイヤ名称
        private const string Const_SectionLayerName = "section";

        // 断面拡大表示レイヤ
        private CadLayer m_LayerSection;

        // 横断面名ラベルが押下されたか
        private bool m_TapedFlag;

        /// <summary>
        /// Cadコントロール上の選択した「点/線」の詳細情報の表示状態を設定/取得します。
        /// </summary>
        private bool m_infoVisible = false;

        /// <summary>
        /// Cadコントロール上の選択した「点/線」の詳細情報が消えるまでの時間を設定/取得します。
        /// </summary>
        private int m_InfoInterval = 1000;

        /// <summary>
        /// Cadコントロール上の選択した「線」の詳細情報の表示位置を設定/取得します。
        /// </summary>
        private System.Drawing.Point m_InfoLineLocation = new System.Drawing.Point(60, 0);

        /// <summary>
        /// Cadコントロール上の選択した「線」の詳細情報の表示サイズを設定/取得します。
        /// </summary>
        private System.Drawing.Size m_InfoLintSize = new System.Drawing.Size(118, 78);

        /// <summary>
        /// Cadコントロール上の選択した「点」の詳細情報の表示位置を設定/取得します。
        /// </summary>
        private System.Drawing.Point m_InfoPointLoacion = new System.Drawing.Point(50, 0);

        /// <summary>
        /// Cadコントロール上の選択した「点」の詳細情報の表示サイズを設定/取得します。
        /// </summary>
        private System.Drawing.Size m_InfoPointSize = new System.Drawing.Size(160, 85);

        /// <summary>
        /// 管理断面の色を変更するかを設定/取得します。
        /// </summary>
        private bool m_changeColor = true;

        /// <summary>
        /// 画面下部：横断面名ラベルの表示状態を取得します。
        /// </summary>
        private bool m_LabelXSectionVisible = true;

        /// <summary>
        /// セットする横断面名を取得します。
        /// </summary>
        private string m_XSectionName = string.Empty;

        // 断面情報リスト(ポップアップ機能用)
        private List<ComposedPoint> m_cpList = new List<ComposedPoint>();

        // X,Y最大最小を求める
        double m_MaxHeight = double.NegativeInfinity;
        /// <summary>
        /// The extents hold raw Height and raw CLLength values, before CLLengthDirection is
        /// applied; the infinite starting values let the first Max/Min call take any point's value.
        /// </summary>
        double m_MinHeight = double.PositiveInfinity;
        double m_MaxWidth = double.NegativeInfinity;
        double m_MinWidth = double.PositiveInfinity;

        #region プロパティ

        /// <summary>
        /// Cad上の選択した「点/線」の詳細情報の表示状態を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「点/線」の詳細情報の表示状態を設定します。")]
        [DefaultValue(false)]
        public bool InfoVisible
        {
            get { return m_infoVisible; }
            set { m_infoVisible = value; }
        }

        /// <summary>
        /// Cad上の選択した「点/線」の詳細情報が消えるまでの時間を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「点/線」の詳細情報が消えるまでの時間を設定します。")]
        [DefaultValue(1000)]
        public int InfoInterval
        {
            get { return m_InfoInterval; }
            set { m_InfoInterval = value; }
        }

        /// <summary>
        /// Cad上の選択した「線」の詳細情報の表示位置を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「線」の詳細情報の表示位置を設定します。")]
        [DefaultValue(typeof(Point), "60, 0")]
        public System.Drawing.Point InfoLineLocation
        {
            get { return m_InfoLineLocation; }
            set { m_InfoLineLocation = value; }
        }

        /// <summary>
        /// Cad上の選択した「線」の詳細情報の表示サイズを設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「線」の詳細情報の表示サイズを設定します。")]
        [DefaultValue(typeof(Point), "118, 78")]
        public System.Drawing.Size InfoLineSize
        {
            get { return m_InfoLintSize; }
            set { m_InfoLintSize = value; }
        }

        /// <summary>
        /// Cad上の選択した「点」の詳細情報の表示位置を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「点」の詳細情報の表示位置を設定します。")]
        [DefaultValue(typeof(Point), "50, 0")]
        public System.Drawing.Point InfoPointLocation
        {
            get { return m_InfoPointLoacion; }
            set { m_InfoPointLoacion = value; }
        }

        /// <summary>
        /// Cad上の選択した「点」の詳細情報の表示サイズを設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad上の選択した「点」の詳細情報の表示サイズを設定します。")]
        [DefaultValue(typeof(Size), "160, 85")]
        public System.Drawing.Size InfoPointSize
        {
            get { return m_InfoPointSize; }
            set { m_InfoPointSize = value; }
        }

        /// <summary>
        /// 管理断面の色を変更するかを設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("管理断面の色を設定します。")]
        [DefaultValue(true)]
        public bool ChangeControlSectColor
        {
            get { return m_changeColor; }
            set { m_changeColor = value; }
        }

        /// <summary>
        /// 断面レイヤー.
        /// </summary>
        [Browsable(false)]
        public string LayerName_XSection
        {
            get { return Const_SectionLayerName; }
        }

        /// <summary>
        /// 取得したい横断面名を表示するラベル.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.Label Label_XSection
        {
            get { return label_XSection; }
        }

        /// <summary>
        /// Cad画面下部：横断面名ラベル表示位置を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad画面下部：横断面名ラベル表示位置を設定します。")]
        [DefaultValue(typeof(Point), "62, 82")]
        public System.Drawing.Point LabelXSectionLocation
        {
            // No backing field is used: the value lives in label_XSection itself, and the
            // constructor sets it to (62, 82) to match the DefaultValue.
            get { return label_XSection.Location; }
            set { label_XSection.Location = value; }
        }

        /// <summary>
        /// Cad画面下部：横断面名ラベルの表示状態を設定/取得します。
        /// </summary>
        [Category("Appearance")]
        [Description("Cad画面下部：横断面名ラベルの表示状態を設定します。")]
        [DefaultValue(true)]
        public bool LabelXSectionVisible
        {
            get { return m_LabelXSectionVisible; }
            set
            {
                m_LabelXSectionVisible = value;
                // The field and the label's Visible are set together; IsInside checks the label's
                // Visible, so hiding the label also stops the name message box.
                label_XSection.Visible = value;
            }
        }

        /// <summary>
        /// ラベルテキストの設定を行います.
        /// </summary>
        /// <param name="input">横断面名</param>
        public void SetLabelXSectionText(string input)
        {
            // The unconverted input is kept for the tap message box, while the label shows the
            // text returned by LabelTool.ConvertTextEnd for the form that holds the label.
            m_XSectionName = input;
            LabelTool lblt = new LabelTool(Win32API.FindForm(label_XSection), label_XSection);
            label_XSection.Text = lblt.ConvertTextEnd(input);
        }

        /// <summary>
        /// ポップアップ表示の内容を設定します。
        /// </summary>
        /// <param name="textTitle">[Label_Title]に対するテキスト</param>
        /// <param name="textInfo">[Label_Info]に対するテキスト</param>
        /// <param name="sizeTitle">[Lavel_Title]に対するサイズ</param>
        /// <param name="sizeInfo">[Label_Info]に対するサイズ</param>
        /// <param name="location">[Panel_Info]に対する位置</param>
        public void SetPopupInfo(string textTitle, string textInfo, System.Drawing.Size sizeTitle, System.Drawing.Size sizeInfo, System.Drawing.Point location)
        {
            // 表示名称
            label_Title.Text = textTitle;
            label_Info.Text = textInfo;

            // 表示位置
            label_Title.Size = sizeTitle;
            label_Info.Size = sizeInfo;
            // The panel is as wide as both labels side by side and as tall as the title label;
            // setting Size raises panel_Info.Resize, which lays the two labels out again.
            this.panel_Info.Size = new System.Drawing.Size(sizeTitle.Width + sizeInfo.Width, sizeTitle.Height);
            this.panel_Info.Location = location;
        }

        /// <summary>
        /// ポップアップタイマーを開始します。
        /// </summary>
        public void StartPopupTimer()
        {
            // Marking the popup as a line popup makes the next tick show the panel if it is
            // hidden; the current timer.Interval is kept.
            m_InfoType = InfoType.LineType;
            timer.Enabled = true;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです.
        /// </summary>
        public XSectionCadControl()
        {
            InitializeComponent();

            // 初期化
            this.timer.Enabled = false;
            // The popup stays hidden and the timer stays off until an entity is selected.
            this.panel_Info.Visible = false;
            this.m_changeColor = true;
            this.MenuItemAzimuth = false;
            this.MenuItemNameType = false;
            LabelXSectionLocation = new System.Drawing.Point(62, 82);
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 横断面データを設定して描画します
        /// </summary>
        /// <param name="xSec"></param>
        public void SetupData(XSection xSec)
        {
            // Draws without control-point icons and with color 1 for a control section.
            this.SetupData(xSec, false, false);
        }

        /// <summary>
        /// 横断面データを設定して描画します
        /// </summary>
        public void SetupData(XSection xSec, bool iconDisp, bool black)
        {
            // 前回作成したレイヤーをカレントに戻す
            DeleteLayer_Section();

            // Section
            CreateLayer_Section();

            // The layer is already recreated at this point, so a null or empty section leaves an
            // empty section layer, and m_XSection keeps whatever an earlier call stored.
            if (xSec == null) return;
            if (xSec.ComposedPoints == null) return;
            if (xSec.ComposedPoints.Count == 0) return;

            m_XSection = xSec;

            // m_cpList is a separate list holding the same ComposedPoint references; segment data
            // handles index into it later.
            m_cpList.Clear();
            for (int count = 0; count < m_XSection.ComposedPoints.Count; ++count)
            {
                m_cpList.Add(m_XSection.ComposedPoints[count]);
            }

            // Order matters: DrawXSection fills the extents that DrawCenterLine reads, and
            // AdjustPointSize and ZoomExtent run only after all entities exist.
            DrawXSection(black);
            DrawComposedPoint(iconDisp);
            DrawCenterLine();

            AdjustPointSize();
            ZoomExtent();
        }

        /// <summary>
        /// 詳細情報の表示状態を設定します
        /// </summary>
        /// <param name="enable">表示するか否か</param>
        public void SetInfoVisible(bool enable)
        {
            // The timer is stopped first so that a pending tick cannot show or hide the panel
            // again right after this call.
            timer.Enabled = false;
            panel_Info.Visible = enable;
            panel_Info.BringToFront();
            if (!enable)
            {
                // With unknown, the next mouse-up restarts the timer, and that tick simply hides
                // the panel again.
                m_InfoType = InfoType.unknown;
            }
        }

        /// <summary>
        /// ラベル操作
        /// </summary>
        /// <param name="e"></param>
        /// <param name="isPoint"></param>
        public bool SetLavelText(CadControl.SelectEntityEventArgs e, ref bool isPoint)
        {
            if (e != null)
            {
                // This placeholder has an empty name, so when no point entity is in the selection
                // the code falls through to line handling; a point entity whose name is empty is
                // treated the same way.
                CadPointEntity pt = new CadPointEntity(new Coordinate(), string.Empty);
                foreach (CadEntity ent in e.EntityList)
                {
                    if (ent.Type == CadEntity.EntityType.Point)
                    {
                        pt = (CadPointEntity)ent;
                        break;
                    }
                }

                if (pt.Name != string.Empty)
                {
                    isPoint = true;
                    return SetLabelTextPoint(pt);
                }

                // isPoint is false even when line handling finds nothing and returns false.
                isPoint = false;
                return SetLabelTextXSection(e);
            }
            // A null argument leaves isPoint untouched.
            return false;
        }

        /// <summary>
        /// この横断編集に設定していたデータを破棄する
        /// </summary>
        public void DeleteSetupData()
        {
            // Only the layer and the label text are cleared; m_XSection, m_cpList and
            // m_XSectionName keep their values.
            DeleteLayer_Section();
            label_XSection.Text = "";
        }

        /// <summary>
        /// 区間長,高低差,区間幅,勾配率,勾勾率(縦断面)
        /// </summary>
        /// <param name="composedPointBase"></param>
        /// <param name="composedPoint"></param>
        /// <returns></returns>
        public static XSectionLineInfo CalcXSectionLineInfo(ComposedPoint composedPointBase, ComposedPoint composedPoint)
        {
            return XSectionLineInfo.CalcXSectionLineInfo(composedPointBase, composedPoint);
        }

        /// <summary>
        /// 構成点から座標（距離半径方向２次元）に変換
        /// </summary>
        /// <param name="pnt">構成点</param>
        /// <returns>座標（距離半径方向２次元）</returns>
        public Coordinate ConvertCoordinate(ComposedPoint pnt)
        {
            // A null point gives a default Coordinate; unlike the drawing code, an empty Height is
            // passed through here as it is and is not replaced with 0.0.
            if (pnt == null) return new Coordinate();

            Distance Height = pnt.Height;
            Distance CLLength = pnt.CLLength;

            // Coordinates are built as (height, horizontal offset); for NS/NH sections the offset
            // is mirrored, so a CLLength of 3.5 is placed at -3.5.
            return new Coordinate(Height, CLLengthDirection * CLLength);
        }
        #endregion

        #region 拡大図用レイヤー
        /// <summary>
        /// 拡大図用、レイヤ作成します.
        /// </summary>
        private void CreateLayer_Section()
        {
            // Because SetupData always deletes the layer first, each SetupData call gets a freshly
            // created layer.
            if (m_LayerSection == null)
            {
                m_LayerSection = CreateCadLayer(Const_SectionLayerName, true);
                AddLayer(m_LayerSection);
            }
        }

        /// <summary>
        /// 拡大図用、レイヤを削除します.
        /// </summary>
        private void DeleteLayer_Section()
        {
            if (m_LayerSection != null)
            {
                DeleteLayer(m_LayerSection.Name);
                // Clearing the reference lets CreateLayer_Section build a new layer on the next
                // setup.
                m_LayerSection = null;
            }
        }
        #endregion

        #region 横断面描画

        /// <summary>
        /// 横断面の線を描画
        /// </summary>
        private void DrawXSection(bool black)
        {
            // The extents are reset on every draw so that values from a previously shown section
            // do not carry over.
            m_MaxHeight = double.NegativeInfinity;
            m_MinHeight = double.PositiveInfinity;
            m_MaxWidth = double.NegativeInfinity;
            m_MinWidth = double.PositiveInfinity;
            if (m_cpList.Count > 0)
            {
                // The extents are seeded from the raw Height, not the 0.0 that is used for drawing
                // an empty height.
                m_MinHeight = m_MaxHeight = m_cpList[0].Height;
                m_MaxWidth = m_MinWidth = m_cpList[0].CLLength;
            }

            // n points give n-1 segments; with a single point no segment is drawn, and the extents
            // stay at that point's seeded values.
            for (int i = 0; i < m_cpList.Count - 1; i++)
            {
                ComposedPoint Pt0 = m_cpList[i];
                Distance Height0 = Pt0.Height;
                // An empty height is drawn at 0.0 so that the segment still has a position.
                if (Height0 == Distance.DataEmpty) Height0 = 0.0;
                Coordinate Pos0 =
                new Coordinate(Height0, CLLengthDirection * Pt0.CLLength);

                ComposedPoint Pt1 = m_cpList[i + 1];
                Distance Height1 = Pt1.Height;
                if (Height1 == Distance.DataEmpty) Height1 = 0.0;
                Coordinate Pos1 =
                    new Coordinate(Height1, CLLengthDirection * Pt1.CLLength);

                int color;
                // A control section is drawn with color 1 unless black is requested; every other
                // case uses color 0.
                if (m_XSection.ControlSect == true)
                {
                    if (black == true)
                    {
                        color = 0;
                    }
                    else
                    {
                        color = 1;
                    }
                }
                else
                {
                    color = 0;
                }
                // CLLengthが始点＜終点の場合は、離れた地点が見えないように描画を途中で中断する
                if (IsDrawXSection(i) == true)
                {
                    // The segment index i is stored as the line's data handle, and
                    // SetLabelTextXSection later uses it to find m_cpList[i] and m_cpList[i + 1].
                    DrawStraightLine(Pos0, Pos1, i, color, m_LayerSection);
                }

                // Each pass adds Pt0, and the last pass also adds Pt1, so every point counts; with
                // 3 points, i=0 adds P0 and i=1 adds P1 and P2. Skipped segments are counted too.
                m_MaxHeight = Math.Max(m_MaxHeight, Pt0.Height);
                m_MinHeight = Math.Min(m_MinHeight, Pt0.Height);
                m_MaxWidth = Math.Max(m_MaxWidth, Pt0.CLLength);
                m_MinWidth = Math.Min(m_MinWidth, Pt0.CLLength);

                if (i == m_cpList.Count - 2)
                {
                    m_MaxHeight = Math.Max(m_MaxHeight, Pt1.Height);
                    m_MinHeight = Math.Min(m_MinHeight, Pt1.Height);
                    m_MaxWidth = Math.Max(m_MaxWidth, Pt1.CLLength);
                    m_MinWidth = Math.Min(m_MinWidth, Pt1.CLLength);
                }
            }
        }


        /// <summary>
        /// 横断面の線を描くか否か
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private bool IsDrawXSection(int i)
        {
            // A segment is skipped only when CLLength decreases across two points with different
            // BuildFormIDs; for example, 5.0 followed by 2.0 with different IDs draws nothing,
            // while the same step with equal IDs is drawn.
            if (m_cpList[i].CLLength > m_cpList[i + 1].CLLength)
            {
                if (m_cpList[i].ComposedPnt.BuildFormID != m_cpList[i + 1].ComposedPnt.BuildFormID)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 点描画

        /// <summary>
        /// 編集した構成点を表示
        /// </summary>
        private void DrawComposedPoint(bool iconDisp)
        {
            // The point index is used as the handle, and the point is named by its Code, which
            // SetLabelTextPoint later matches against the picked entity's name.
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)
            {
                ComposedPoint Pt = m_XSection.ComposedPoints[i];
                Distance Height = Pt.Height;
                if (Height == Distance.DataEmpty) Height = 0.0;
                Coordinate Pos =
                    new Coordinate(Height, CLLengthDirection * Pt.CLLength);
                DrawPoint(Pos, Pt.Code, i, m_LayerSection);

                if (iconDisp == true)
                {
                    DrawIcon(Pt);
                }
            }
        }

        /// <summary>
        /// 断面内のアイコンを描画する
        /// </summary>
        /// <param name="pt"></param>
        private void DrawIcon(ComposedPoint pt)
        {
            Icon icon = null;

            // MeasuredFormCtrl takes precedence over Control; a point with neither flag gets no
            // icon.
            if (pt.MeasuredFormCtrl)
            {
                icon = AppResources.LoadIcon(IconType.CtrlMeasured);
            }
            else if (pt.Control)
            {
                icon = AppResources.LoadIcon(IconType.CtrlMissing);
            }

            if (icon != null)
            {
                // Like the points, the icon position applies CLLengthDirection to the offset
                // and draws an empty height at 0.0.
                Distance Height = pt.Height;
                if (Height == Distance.DataEmpty) Height = 0.0;
                Coordinate Pos = new Coordinate(Height, CLLengthDirection * pt.CLLength);
                DrawIcon(Pos, icon, m_LayerSection);
            }
        }

        /// <summary>
        /// CLLengthの方向
        /// </summary>
        public Distance CLLengthDirection
        {
            get
            {
                // NS and NH sections mirror the offset axis. This reads m_XSection, so it needs a
                // section already stored by SetupData.
                if (IsStructureTypeRiver)
                {
                    return -1.0;
                }
                return 1.0;
            }
        }

        /// <summary>
        /// 工種が河川堤防（新設・補強）なら
        /// </summary>
        private bool IsStructureTypeRiver
        {
            get
            {
                if (m_XSection.StructureType == StructureType.NS ||
                    m_XSection.StructureType == StructureType.NH)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 中心線
        /// </summary>
        private void DrawCenterLine()
        {
            List<ComposedPoint> cpList = m_XSection.ComposedPoints;
            if (cpList == null || cpList.Count == 0)
            {
                return;
            }

            // Non-finite height extents fall back to 0.0 so that the center line has finite end
            // points; the width extents are not checked here.
            if (double.IsInfinity(m_MaxHeight) || double.IsNaN(m_MaxHeight))
            {
                m_MaxHeight = 0.0;
            }
            if (double.IsInfinity(m_MinHeight) || double.IsNaN(m_MinHeight))
            {
                m_MinHeight = 0.0;
            }

            // When the data is flatter than the control, the height range is widened around its
            // middle to match the control's aspect. For example, a 400-wide, 200-high control
            // gives 0.5; widths -10..10 and heights 1..3 give 0.1, so the heights become -3..7.
            double controlXYRatio = this.ClientSize.Height / (double)this.ClientSize.Width;
            double xLength = m_MaxWidth - m_MinWidth;
            double dataXYRatio = 0.0;
            // With a zero width range, dataXYRatio stays 0.0; the widening step then adds nothing,
            // and the zero-range check below applies instead.
            if (xLength != 0)
            {
                dataXYRatio = (m_MaxHeight - m_MinHeight) / xLength;
            }
            if (!(controlXYRatio <= dataXYRatio))
            {
                double middleY = (m_MaxHeight + m_MinHeight) / 2.0;
                m_MaxHeight = middleY + xLength * controlXYRatio / 2.0;
                m_MinHeight = middleY - xLength * controlXYRatio / 2.0;
            }

            // A still-empty height range is opened by a quarter of the client height in data
            // units; for example, a height of 200 widens 5.0 to 5.0 ± 50.
            if (m_MaxHeight - m_MinHeight == 0.0)
            {
                m_MaxHeight += this.ClientSize.Height / 4.0;
                m_MinHeight -= this.ClientSize.Height / 4.0;
            }

            // The center line is vertical at offset 0.0 and spans the adjusted height range.
            DrawStraightLine(new Coordinate(m_MaxHeight, 0.0), new Coordinate(m_MinHeight, 0.0), m_LayerSection);
            // Only the first YAxis point with a non-zero CLLength gets a dash-dot line at its
            // mirrored offset; when there is none, only the center line is drawn.
            ComposedPoint cp = cpList.Find(delegate (ComposedPoint cp1)
            {
                return (cp1.LocationType == LocationType.YAxis
                    && cp1.CLLength != 0.0);
            });
            if (cp != null)
            {
                CadLineEntity le =
                    DrawStraightLine(new Coordinate(m_MaxHeight, CLLengthDirection * cp.CLLength),
                                     new Coordinate(m_MinHeight, CLLengthDirection * cp.CLLength), m_LayerSection);
                le.LineStyle = CadEntity.LineStyle.DashDot;
            }
        }

        #endregion

        #region イベント
        /// <summary>
        /// マウスボタンダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xSectionCadControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A press only records that the tap started on the label; with mode true, IsInside
                // never returns true, so nothing is shown on press.
                ShowXSectionMessage(e, true);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// マウスボタンアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xSectionCadControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // A hidden line popup that is still waiting is cancelled by the release; in every
                // other case the timer restarts with InfoInterval, and that tick hides the panel.
                if (m_InfoType == InfoType.LineType && panel_Info.Visible == false)
                {
                    // ポップアップを一旦消す
                    this.SetInfoVisible(false);
                }
                else
                {
                    timer.Interval = InfoInterval;
                    timer.Enabled = true;
                }

                ShowXSectionMessage(e, false);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// 横断面名ポップアップメッセージの表示を行います.
        /// </summary>
        /// <param name="e">MouseイベントArgs</param>
        /// <param name="mode">押下時のイベント処理かどうか</param>
        private void ShowXSectionMessage(System.Windows.Forms.MouseEventArgs e, bool mode)
        {
            if (IsInside(e, mode))
            {
                // ShowDialog blocks this handler until the message form closes; the form shows the
                // stored full name, not the label's converted text.
                MesBoxTimerForm mesForm = new MesBoxTimerForm(m_XSectionName, Properties.Resources.XSectionTitle, 1500, System.Windows.Forms.MessageBoxIcon.None);
                mesForm.ShowDialog();
            }
        }

        /// <summary>
        /// 領域内か否か
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsInside(System.Windows.Forms.MouseEventArgs e, bool mode)
        {
            // The message is shown only when both the press and the release fall inside the label.
            // Dragging off the label, releasing elsewhere, or releasing in PinStroke or
            // NoOperationAndPinStroke mode clears the flag instead.
            if (IsInside(e))
            {
                if (mode == true)
                {
                    m_TapedFlag = mode;
                }
                else
                {
                    if (m_TapedFlag)
                    {
                        switch (OperationMode)
                        {
                            case ObveDex.Mobile.Cad.CadControl.OpeMode.PinStroke:
                            case ObveDex.Mobile.Cad.CadControl.OpeMode.NoOperationAndPinStroke:
                                break;
                            default:
                                // On this path the flag is left set; the next press inside the
                                // label sets it again.
                                return true;
                        }
                    }
                    m_TapedFlag = false;
                }
            }
            else
            {
                m_TapedFlag = false;
            }
            return false;
        }

        /// <summary>
        /// 指定された位置が横断面名ラベル領域内か否か
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool IsInside(System.Windows.Forms.MouseEventArgs e)
        {
            // A hidden label never counts as hit.
            if (label_XSection.Visible == false)
            {
                return false;
            }
            int x = e.X;
            int y = e.Y;
            int xMin = label_XSection.Location.X;
            int yMin = label_XSection.Location.Y;
            int yHeight = label_XSection.Size.Height;
            int xWidth = label_XSection.Size.Width;
            // Both edges are inclusive, so a label at (62, 82) sized 100x20 accepts x from 62 to
            // 162 and y from 82 to 102.
            if ((xMin <= x) && (x <= xMin + xWidth) &&
                (yMin <= y) && (y <= yMin + yHeight))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 領域を離れたら
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xSectionCadControl_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // This handler is also wired to Validated and GotFocus, so gaining focus hides the
                // popup as well.
                this.SetInfoVisible(false);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ネットワークCad上でエンティティ選択時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // Any selection first hides the previous popup and resets m_InfoType; when
                // InfoVisible is false, nothing more happens.
                SetInfoVisible(false);

                if (this.InfoVisible == true)
                {
                    bool isPoint = false;
                    
                    // メッセージを表示
                    if (SetLavelText(e, ref isPoint) == true)
                    {
                        if (isPoint == true)
                        {
                            // A point popup is shown at once. A line popup waits 500 ms for the
                            // tick, which shows it because m_InfoType is LineType and the panel is
                            // hidden.
                            this.panel_Info.Visible = true;
                        }
                        else
                        {
                            timer.Interval = 500;
                            timer.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 点選択
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool SetLabelTextPoint(CadPointEntity pt)
        {
            //表示に必要なデータを取り出す
            //横断編集　基本情報設定フォームでは横断データがセットされていないので、条件式を追加
            if (m_XSection == null || pt == null) return false;

            // クリックされた点
            ComposedPoint pnt = null;
            // The first point whose Code equals the entity name is used, so with duplicate codes
            // the earlier point wins.
            for (int i = 0; i < m_XSection.ComposedPoints.Count; i++)
            {
                if (m_XSection.ComposedPoints[i].Code == pt.Name)
                {
                    pnt = m_XSection.ComposedPoints[i];
                    break;
                }
            }

            if (pnt != null)
            {
                // 表示名称
                label_Title.Text = string.Empty;
                // Each title row pairs with the info row in the same position: name, CL length,
                // height relative to the center, then the third, first and second coordinate
                // parts.
                AddToTitle = Resources.PointName;
                AddToTitle = Resources.XSectionLabelCLLength;
                AddToTitle = Resources.XSectionLabelCLHeight;
                AddToTitle = Resources.XSectionLabelElevation;
                AddToTitle = AppResources.GetLabelFirst();
                AddToTitle = AppResources.GetLabelSecond();

                // 表示情報
                label_Info.Text = string.Empty;
                AddToInfo = pnt.Code;
                AddToInfo = AppResources.ToString(pnt.CLLength);
                Distance centerZ = m_XSection.CenterCoordinate.Z;
                if (centerZ == Distance.DataEmpty) centerZ = 0.0;
                // The height is shown relative to the section center; an empty center Z counts as
                // 0.0, so a height of 12.3 with a center of 10.0 shows 2.3.
                AddToInfo = AppResources.ToString(pnt.Height - centerZ);
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateThird(pnt.Coordinate));
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateFirst(pnt.Coordinate));
                AddToInfo = AppResources.ToString(AppResources.GetCoordinateSecond(pnt.Coordinate));

                // 表示位置
                this.panel_Info.Location =
                    new System.Drawing.Point(base.ChangeSizeX(InfoPointLocation.X),
                                              base.ChangeSizeY(InfoPointLocation.Y));
                // Position and size are scaled through the base ChangeSizeX/ChangeSizeY, and the
                // size change triggers panel_Info_Resize.
                this.panel_Info.Size =
                    new System.Drawing.Size(base.ChangeSizeX(InfoPointSize.Width),
                                            base.ChangeSizeY(InfoPointSize.Height));

                m_InfoType = InfoType.PointType;

                return true;
            }

            // When no code matches, the labels and m_InfoType are left unchanged.
            return false;
        }

        /// <summary>
        /// 線選択
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool SetLabelTextXSection(CadControl.SelectEntityEventArgs e)
        {
            // 選択された地点の情報を取り出す
            CadLineEntity pl = new CadLineEntity(new Coordinate(), new Coordinate());

            // The placeholder line is used when the selection holds no line entity; the range
            // check below decides whether its data handle can be used.
            foreach (CadEntity ent in e.EntityList)
            {
                if (ent.Type == CadEntity.EntityType.Line)
                {
                    pl = (CadLineEntity)ent;
                    break;
                }
            }

            // 最初に見つかったF点の座標情報を使う
            for (int i = 0; i < m_cpList.Count; ++i)
            {
                // The first point whose code starts with "F" and has a usable handle supplies the
                // reference offset; when there is no such point, the method returns false.
                if (m_cpList[i].Code.StartsWith("F"))
                {
                    if (pl.DataHandle >= 0 && pl.DataHandle < m_cpList.Count)
                    {
                        // The F point's CLLength is compared with the CLLength at the segment's
                        // start point.
                        SetLabelTextXSection(pl, m_cpList[i].CLLength, m_cpList[pl.DataHandle].CLLength);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ラベルテキストの設定(横断面)
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="clOffset0"></param>
        /// <param name="clOffset1"></param>
        private void SetLabelTextXSection(CadLineEntity pl, double clOffset0, double clOffset1)
        {
            XSectionLineInfo info;
            // When the F point lies beyond the segment start, the end point becomes the base. For
            // example, with F at 10.0 and the segment starting at 4.0, the base is m_cpList[handle
            // + 1].
            if (clOffset0 > clOffset1)
            {
                info = CalcXSectionLineInfo(m_cpList[pl.DataHandle + 1], m_cpList[pl.DataHandle]);

                // On a null result, the labels and m_InfoType are left unchanged, yet the caller
                // still returns true; the 500 ms tick then finds unknown and only hides the panel.
                if (null == info) return;
            }
            else
            {
                info = CalcXSectionLineInfo(m_cpList[pl.DataHandle], m_cpList[pl.DataHandle + 1]);

                if (null == info) return;
            }

            XSectionLineInfoEx xSectionLineInfoEx = new XSectionLineInfoEx(info);

            // 表示名称
            label_Title.Text = string.Empty;
            // The five title rows pair in order with the five info rows: length, height
            // difference, slope, slope ratio and width.
            AddToTitle = Resources.XSectionLabelLength;
            AddToTitle = Resources.XSectionLabelHeight;
            AddToTitle = Resources.XSectionLabelSlope;
            AddToTitle = Resources.XSectionLabelSlopeRatio;
            AddToTitle = Resources.XSectionLabelWidth;

            // 表示情報
            label_Info.Text = string.Empty;
            AddToInfo = xSectionLineInfoEx.LengthStr;
            AddToInfo = xSectionLineInfoEx.HeightStr;
            AddToInfo = xSectionLineInfoEx.SlopeStr;
            AddToInfo = xSectionLineInfoEx.SlopeRatioStr;
            AddToInfo = xSectionLineInfoEx.LineWidthStr;

            // 表示位置
            this.panel_Info.Location =
                new System.Drawing.Point(base.ChangeSizeX(InfoLineLocation.X),
                                          base.ChangeSizeY(InfoLineLocation.Y));
            this.panel_Info.Size =
                new System.Drawing.Size(base.ChangeSizeX(InfoLineSize.Width),
                                        base.ChangeSizeY(InfoLineSize.Height));

            // LineType lets the next tick show the popup while the panel is still hidden.
            m_InfoType = InfoType.LineType;
        }

        /// <summary>
        /// 詳細データ表示をセットする
        /// </summary>
        private string AddToTitle
        {
            set
            {
                // Each assignment appends one row followed by CRLF, so callers must clear Text
                // first; the last row also ends with CRLF.
                label_Title.Text += value;
                label_Title.Text += "\r\n";
            }
        }

        /// <summary>
        /// 詳細データ表示をセットする
        /// </summary>
        private string AddToInfo
        {
            set
            {
                label_Info.Text += value;
                label_Info.Text += "\r\n";
            }
        }

        /// <summary>
        /// タイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // This shows a waiting line popup; every other state, including a visible popup,
                // hides it and stops the timer through SetInfoVisible.
                if (m_InfoType == InfoType.LineType && panel_Info.Visible == false)
                {
                    // ポップアップを出す
                    this.SetInfoVisible(true);
                }
                else
                {
                    SetInfoVisible(false);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 領域サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_Info_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // The title keeps its width and fills the panel height; the info label starts at
                // the title's right edge and takes the panel's size.
                this.label_Title.Location = new System.Drawing.Point(0, 0);
                this.label_Title.Size = new System.Drawing.Size(this.label_Title.Width, this.panel_Info.Height);

                this.label_Info.Location = new System.Drawing.Point(this.label_Title.Width, 0);
                this.label_Info.Size = new System.Drawing.Size(this.panel_Info.Width, this.panel_Info.Height);
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region サイズ、リソース変更
        /// <summary>
        /// ハンドル消去メソッド
        /// </summary>
        /// <param name="e">イベントに関連するデータが格納されている System.EventArgs。</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                base.OnHandleDestroyed(e);

                if (this.timer != null)
                {
                    // Stopping the timer keeps ticks from touching the popup after the handle is
                    // gone.
                    this.timer.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// ディスプレイ性能向上変更時のイベント
        /// </summary>
        /// <returns>　変更時：true　変更なし：false　</returns>
        protected override bool OnReLocation()
        {
            bool relocation = base.OnReLocation();

            // The label is moved only when the base reports a change, by passing its current
            // location through DPITool.NewLocation.
            if (relocation)
            {
                this.label_XSection.Location
                    = ObveDex.Mobile.Common.DPITool.NewLocation(
                     new System.Drawing.Point(this.label_XSection.Location.X, this.label_XSection.Location.Y));
                return true;
            }

            return false;
        }

        // ----以下デザイナから作成したコード----
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Panel panel_Info;
        private System.Windows.Forms.Label label_Title;
        /// <summary>
        /// A single timer drives both the delayed showing of a line popup and the automatic hiding;
        /// its Interval is switched between 500 and InfoInterval.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label label_XSection;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XSectionCadControl));
            this.label_Info = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer();
            this.panel_Info = new System.Windows.Forms.Panel();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_XSection = new System.Windows.Forms.Label();
            this.panel_Info.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.label_Info, "label_Info");
            this.label_Info.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label_Info.Name = "label_Info";
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.panel_Info.Controls.Add(this.label_Title);
            this.panel_Info.Controls.Add(this.label_Info);
            resources.ApplyResources(this.panel_Info, "panel_Info");
            this.panel_Info.Name = "panel_Info";
            this.panel_Info.Resize += new EventHandler(this.panel_Info_Resize);
            resources.ApplyResources(this.label_Title, "label_Title");
            this.label_Title.BackColor = System.Drawing.SystemColors.HighlightText;
            this.label_Title.Name = "label_Title";
            resources.ApplyResources(this.label_XSection, "label_XSection");
            this.label_XSection.Name = "label_XSection";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label_XSection);
            this.Controls.Add(this.panel_Info);
            this.Name = "XSectionCadControl";
            resources.ApplyResources(this, "$this");
            this.Validated += new EventHandler(this.xSectionCadControl_LostFocus);
            this.GotFocus += new EventHandler(this.xSectionCadControl_LostFocus);
            this.SelectEntity += new CadControl.SelectEntityHandler(this.OnSelectEntity);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xSectionCadControl_MouseDown);
            this.LostFocus += new EventHandler(this.xSectionCadControl_LostFocus);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xSectionCadControl_MouseUp);
            this.Controls.SetChildIndex(this.panel_Info, 0);
            this.Controls.SetChildIndex(this.label_XSection, 0);
            this.panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
