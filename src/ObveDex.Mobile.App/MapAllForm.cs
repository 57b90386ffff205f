/*
 * Shows three CAD views in tabs: the road plan with coordinates, the vertical profile and the
 * development view, all drawn from one DataCenter. Drawing happens in OnPageLoad or DrawData, and
 * Initialize or OnPageLoad must run first because they create m_CadDraw, which the load, close and
 * circle-layer code use. Tapping a point on the road plan shows its coordinates in label_Coord,
 * and mouse-up, focus loss or the next timer tick hides that label. The dashed "MaxCircle" layer
 * marks the measuring range around the instrument. Showing it saves a viewport, and the next Paint
 * zooms back to that viewport. The static zoom area and rotation are shared by every instance, so
 * one screen can restore the view that another screen saved.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using static ObveDex.Mobile.Cad.CadControl;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路平面図画面、道路縦断図画面が利用する
    /// </summary>
    public partial class MapAllForm : BaseFormNextPrev
    {
        #region メンバ変数

        /// <summary>
        /// 共通データ
        /// </summary>
        private DataCenter m_DataCenter;

        /// <summary>
        /// CADコントロール
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// CADコントロール以外のgap
        /// </summary>
        private Size m_InitialCadGaps;

        /// <summary>
        /// XSection
        /// </summary>
        private XSection m_XSection;

        /// <summary>
        /// CADのズーム範囲設定
        /// </summary>
        private static Coordinate[] m_ZoomAreas;

        /// <summary>
        /// CAD回転情報
        /// </summary>
        private static Rotation m_Rotation;

        /// <summary>
        /// CADコントロールが描画した場合
        /// </summary>
        private bool m_OnPaintFlag;

        /// <summary>
        /// 道路平面図の円形領域を描いたときの領域
        /// </summary>
        private Coordinate[] m_ViewPort;

        /// <summary>
        /// 道路平面図の円形領域を描いたときのレイヤ
        /// </summary>
        private const string m_LayerName = "MaxCircle";

        #endregion

        #region プロパティ

        /// <summary>
        /// タブ全体を格納するPanelを返します
        /// </summary>
        public Panel Panel
        {
            // panel_Top holds tabControl, so the caller gets all three tabs in one panel.
            get { return panel_Top; }
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="instance">CommonDataのインスタンス</param>
        public void Initialize(DataCenter instance)
        {
            //インスタンスを設定
            m_DataCenter = instance;

            //タブのレイアウトを設定
            this.SetTabAlignment(tabControl);

            //CADUserMenuを設定する
            this.roadCadControl_Coord.AddUserMenuItems_XSection(true);
            // The menu items must be added before m_CadDraw is built on the control, which is why
            // the CadDraw is constructed only after these two calls.
            this.roadCadControl_Coord.AddUserMenuItems_Coordinate(true);
            m_CadDraw = new CadDraw(this.roadCadControl_Coord);

            // Only the vertical button strip is told of its parent change here; the coordinate and
            // development strips are left as InitializeComponent set them.
            cadButtonControl_Vertical.DoParentChanged();
            // Each press of the rotate button stores the current viewport and rotation as the
            // shared default, so the next OnPageLoad reopens the plan rotated the same way.
            cadButtonControl_Coord.RotateButton_Click += new
                EventHandler(RotationButton_Click);

            // This hides the help menu through the BaseForm type rather than through this
            // instance.
            BaseForm.HelpMenuVisible = false;
        }

        /// <summary>
        /// 指定されたデータで各図面を描画する
        /// </summary>
        /// <param name="roadCadComp"></param>
        /// <param name="developmentCadComp"></param>
        public void DrawData(RoadCadComponent roadCadComp, DevelopmentCadComponent developmentCadComp)
        {
            // Drawing path for callers that supply prepared components; it calls base.OnPageLoad
            // directly, so this form's own OnPageLoad drawing and circle setup are skipped.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Initialize must already have run, since the draw calls below read m_DataCenter.
                base.OnPageLoad();

                // 道路中心線
                this.roadCadControl_Coord.DrawXSectionAll(m_DataCenter, roadCadComp);

                // 道路平面図
                this.roadCadControl_Coord.DrawCoordinate(m_DataCenter, roadCadComp);

                // 道路縦断図
                this.verticalCadControl.SetupData(m_DataCenter);
                // The vertical scale rate is reset only after SetupData has loaded the profile
                // data.
                this.cadButtonControl_Vertical.SetInitVerticalRate();

                // 展開図
                developmentCadControl.DrawDevelopment(m_DataCenter, developmentCadComp);
            }
            catch (Exception e)
            {
                // The cursor is restored before the message box so that the wait cursor does not
                // stay up during the dialog.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(e);
            }
            // This also runs after a caught exception, so the cursor is always returned to
            // default.
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region CALLBACKメソッド

        /// <summary>
        /// 「戻る」ボタンのクリックイベントに対するCALLBACKメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // The back button stores the current view as the default and then closes.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 道路平面図のオブジェクトを選択された時のイベントに対するハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_Coord_SelectEntity(object sender, SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }

        /// <summary>
        /// 道路平面図のマウスアップ時のイベントに対するハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_Coord_MouseUp(object sender, MouseEventArgs e)
        {
            Event_RoadCadControl_MouseUp(sender, e);
        }

        /// <summary>
        /// 道路平面図のフォーカス移動イベントに対するハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_Coord_LostFocus(object sender, EventArgs e)
        {
            Event_RoadCadControl_LostFocus(sender, e);
        }

        /// <summary>
        /// 道路平面図の描画イベントに対するハンドラ(円形となるように調整)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_Coord_Paint(object sender, PaintEventArgs e)
        {
            Event_RoadCadControl_Coord_Paint(sender, e);
        }

        /// <summary>
        /// 道路平面図のCADのMenuItemに対するクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void roadCadControl_Coord_MenuItemMaxCircleClick(object sender, EventArgs e)
        {
            Event_RoadCadControl_Coord_MenuItemMaxCircleClick(sender, e);
        }

        /// <summary>
        /// 道路平面図座標表示用タイマーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            Event_Timer_Tick(sender, e);
        }

        #region resize

        /// <summary>
        /// 画面ロードイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Load(object sender, System.EventArgs e)
        {
            Event_MapAllForm_Load(sender, e);
        }

        /// <summary>
        /// 画面リサイズイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Resize(object sender, System.EventArgs e)
        {
            Event_MapAllForm_Resized(sender, e);
        }

        /// <summary>
        /// Topパネルのリサイズイベントメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_Top_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The tabs follow panel_Top because panel_Top is the tab control's parent.
                ChangeMapSize(this.panel_Top.Size.Width, this.panel_Top.Size.Height);
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 各タブページサイズを変更する
        /// </summary>
        /// <param name="width">親の幅</param>
        /// <param name="height">親の高さ</param>
        private void ChangeMapSize(int width, int height)
        {
            // タブページのサイズを変更
            this.tabControl.Size = new Size(width, height);

            // Height also subtracts the margin's width, so both sizes shrink by the same amount.
            // For example, a 480x600 tab control with a margin width of 6 and ChangeSizeX(2)
            // returning 2 gives 472x592 pages.
            int tabPageWidth = tabControl.Width - (tabControl.Margin.Size.Width + DPITool.ChangeSizeX(2));
            int tabPageHeight = tabControl.Height - (tabControl.Margin.Size.Width + DPITool.ChangeSizeX(2));

            Size newSize = new Size(tabPageWidth, tabPageHeight);
            this.tabPage_Coord.Size = newSize;
            this.tabPage_Vertical.Size = newSize;
            this.tabPage_Develop.Size = newSize;

            // 各CADのサイズを変更
            int cadWidth = newSize.Width - cadButtonControl_Coord.Width;
            // Continuing that example with a 40-pixel button strip, the CAD controls become 432
            // wide and 592-24=568 tall.
            int cadHeight = newSize.Height - DPITool.ChangeSizeX(24);
            this.roadCadControl_Coord.Size = new Size(cadWidth, cadHeight);
            // The vertical view is a further 26 scaled pixels shorter, 542 in the example, which
            // leaves room inside panel_Vertical.
            this.verticalCadControl.Size = new Size(cadWidth, cadHeight - DPITool.ChangeSizeX(26));
            this.developmentCadControl.Size = new Size(cadWidth, cadHeight);

            // The development button strip is brought forward so that the resized CAD control does
            // not cover it.
            cadButtonControl_Develop.BringToFront();
        }

        #endregion

        /// <summary>
        /// Formの処理を継承先から呼び出す場合
        /// </summary>
        public void CallOnActivated()
        {
            // Exposes the protected OnActivated so outside callers can re-enable the plan layers
            // and redraw stations.
            this.OnActivated();
        }

        #endregion

        #region DeleteLayer

        /// <summary>
        /// レイヤを非表示に戻す
        /// </summary>
        private void UnVisibleLayer()
        {
            // 道路レイヤを非表示に戻す
            roadCadControl_Coord.VisibleRoadLayer = false;

            //座標レイヤを非表示に戻す
            roadCadControl_Coord.VisibleCoorinateLayer = false;

            // MaxCircleレイヤを非表示に戻す
            m_CadDraw.DeleteLayer(m_LayerName);
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MapAllForm()
        {
            // Leaves m_DataCenter null, so Initialize must be called before any drawing or
            // loading.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance"></param>
        public MapAllForm(DataCenter instance)
        {
            // Sets only the data; m_CadDraw is still null until OnPageLoad or Initialize runs.
            InitializeComponent();

            m_DataCenter = instance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSection"></param>
        public MapAllForm(DataCenter instance, XSection xSection)
        {
            InitializeComponent();

            //インスタンスを設定
            m_DataCenter = instance;

            // 距離標設定
            this.XSection = xSection;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// CloseメソッドでXSectionを使うのでプロパティで参照できるようにする
        /// </summary>
        public XSection XSection
        {
            // The getter is private, so outside code can assign the XSection but cannot read it
            // back; DrawXSection reads it when the page loads.
            private get { return m_XSection; }
            set { m_XSection = value; }
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 画面終了時の処理
        /// </summary>
        public new void Close()
        {
            // Hides the road and coordinate layers and deletes the MaxCircle layer before closing.
            // Because this method hides rather than overrides the base Close, the reset runs only
            // when it is called through a MapAllForm reference.
            UnVisibleLayer();
            base.Close();
        }

        /// <summary>
        /// OKメソッドをオーバーライド
        /// </summary>
        public new void CloseOK()
        {
            // Same layer reset as Close, before the base OK close.
            UnVisibleLayer();
            base.CloseOK();
        }

        /// <summary>
        /// まとめてクローズをオーバーライド
        /// </summary>
        /// <param name="mode">true:左右用(決定) ,false: 横用(メニュー) </param>
        public new void CloseAll(bool mode)
        {
            // Same layer reset as Close, applied before closing every form together.
            UnVisibleLayer();
            base.CloseAll(mode);
        }

        #endregion

        #region staticメソッド

        /// <summary>
        /// 初期のズーム設定をクリア
        /// </summary>
        public static void Clear()
        {
            // Clearing the static zoom area makes ZoomDefaultWindow do nothing until
            // SetDefaultArea stores a new one.
            if (m_ZoomAreas != null)
            {
                m_ZoomAreas = null;
            }
        }

        /// <summary>
        /// 初期のズーム設定を登録
        /// </summary>
        public void SetDefaultArea()
        {
            // Stored in static fields, so the viewport and rotation outlive this instance and are
            // shared with any later MapAllForm.
            m_ZoomAreas = this.roadCadControl_Coord.GetCurrentViewport();
            // 回転情報を取得する
            m_Rotation = this.roadCadControl_Coord.CurrentRotation;
        }

        /// <summary>
        /// 道路平面図を初期のズーム位置に戻す
        /// </summary>
        private void ZoomDefaultWindow()
        {
            // At least two corner coordinates are needed for ZoomWindow; with none saved, the plan
            // keeps whatever zoom the draw calls left.
            if (m_ZoomAreas != null && m_ZoomAreas.Length >= 2)
            {
                this.roadCadControl_Coord.ZoomWindow(m_ZoomAreas);
                // 回転情報を設定する
                this.roadCadControl_Coord.SetRotation(m_Rotation);
            }
        }

        /// <summary>
        ///  図形回転情報
        /// </summary>
        public static Rotation CadControlRotation
        {
            // Static, so setting this changes the rotation that every instance restores in
            // ZoomDefaultWindow.
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        /// <summary>
        /// Removes the XSection layer from the development view only; the road plan keeps its own
        /// XSection drawing.
        /// </summary>
        public void DeleteXSectionAtDevelopment()
        {
            developmentCadControl.DeleteLayer_XSection();
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// 戻るボタンのイベントメソッド
        /// </summary>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default area is saved before Close runs, so the view is captured while the
                // layers are still visible.
                SetDefaultArea();
                Close();
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 道路平面図のFTR、PTが選択すると座標を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_SelectEntity(object sender, SelectEntityEventArgs e)
        {
            try
            {
                // Only point entities are checked; entities of other types and null entries are
                // skipped.
                foreach (CadEntity en in e.EntityList)
                {
                    if (en != null)
                        if (en.Type == CadEntity.EntityType.Point)
                        {
                            CadPointEntity entity = new CadPointEntity(new Coordinate(), "");
                            entity = (CadPointEntity)en;

                            // The loop stops at the first point that maps to a survey coordinate,
                            // so a single label shows even when several points are selected.
                            if (SelectEntity_Point(entity))
                                break;
                        }
                }
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 座標を表示する
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool SelectEntity_Point(CadPointEntity pt)
        {
            // 属性を取得
            FindSurveyCoordinate find = new FindSurveyCoordinate(m_DataCenter);
            // A null result means the point has no matching survey coordinate, and the caller then
            // tries the next entity.
            SurveyCoordinate coord = find.Find(pt);

            // Any label already showing is hidden and its timer stopped before the new text and
            // position are applied.
            if (coord != null)
            {
                // 表示中の場合は中止
                this.StopTimer();

                // 座標の表示
                this.label_Coord.Text = this.GetLabelText(coord);
                this.label_Coord.Location =
                    this.GetLabelLocation(pt);
                this.label_Coord.Visible = true;

                // Returns true only when a label was shown, which ends the caller's loop.
                return true;
            }

            return false;
        }

        /// <summary>
        /// ラベル表示する座標データを取得する
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private string GetLabelText(SurveyCoordinate coord)
        {
            string text = "";

            // 項番
            string pointName = string.Format("{0}:{1}\n",
                Resources.PointName, coord.PointName);
            // The point-name line is passed with the length of its caption to LabelTool for
            // conversion to fit label_Coord.
            pointName = new LabelTool(this, this.label_Coord).ConvertText(
                pointName, Resources.PointName.Length);

            // 座標
            string first = string.Format("{0}:{1}\n",
                AppResources.GetLabelFirst(),
                AppResources.ToString(
                AppResources.GetCoordinateFirst(coord), false));

            string second = string.Format("{0}:{1}\n",
                AppResources.GetLabelSecond(),
                AppResources.ToString(
                AppResources.GetCoordinateSecond(coord), false));

            string third = string.Format("{0}:{1}\n",
                AppResources.GetLabelThird(),
                AppResources.ToString(
                AppResources.GetCoordinateThird(coord), false));

            // Every line ends in a newline, so the label text always finishes with one.
            text = pointName + first + second;

            // 標高が測定されている場合は表示する
            if (coord.Coordinate.Z != Distance.DataEmpty)
            {
                text += third;
            }

            return text;
        }

        /// <summary>
        /// ラベル表示位置を算出する
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private Point GetLabelLocation(CadPointEntity pt)
        {
            // 道路平面図の右下位置
            Point rightbottomLocation = new Point(
                this.roadCadControl_Coord.Location.X + this.roadCadControl_Coord.Width,
                this.roadCadControl_Coord.Location.Y + this.roadCadControl_Coord.Height);

            // タップした座標の位置
            Point ptScreen = this.roadCadControl_Coord.CoordinateToDevice(pt.Location);

            // タップした位置＋ラベルの大きさ
            Point ptRightbottom = new Point(
                ptScreen.X + this.label_Coord.Width + 5,
                ptScreen.Y + this.label_Coord.Height + 5);

            // 右下位置までに表示可能か判定する（横）
            int offsetX = 0;
            // For example, with the plan at (0,0) sized 400x300, a 100x60 label and a tap at
            // (350,200), the right edge 350+105=455 passes 400, so offsetX is -105. Because 0 <=
            // 200-65, offsetY is -65, and the label lands at (245,135).
            int offsetY = 0;
            // The label goes to the right of the tap when it fits inside the plan's right edge,
            // and otherwise to the left.
            if (ptRightbottom.X <= rightbottomLocation.X)
            {
                offsetX = 5;
            }
            else
            {
                offsetX = -(this.label_Coord.Width + 5);
            }

            // 右下位置までに表示可能か判定する（縦）
            int offsetHeight = this.label_Coord.Height + 5;
            // The label goes above the tap when there is room below the plan's top, and otherwise
            // 5 pixels below.
            if (this.roadCadControl_Coord.Location.Y <= ptScreen.Y - offsetHeight)
            {
                offsetY = -offsetHeight;
            }
            else
            {
                offsetY = 5;
            }

            // 2015/11/24 障害対応 Start
            int pX = ptScreen.X + offsetX;
            // Only the left edge is clamped; the vertical position is used as computed.
            if (pX < 0)
            {
                pX = 0;
            }
            // 2015/11/24 End

            return new Point(pX,
                    ptScreen.Y + offsetY);
        }

        /// <summary>
        /// 道路平面図のマウスアップ時
        /// 座標を非表示にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Starts the 1000 ms timer; its first tick hides the coordinate label, so the
                // label stays about one second after release.
                timer.Enabled = true;
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 道路平面図がフォーカスを失った場合
        /// 座標を非表示にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Hides the label at once instead of waiting for the timer.
                this.StopTimer();
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 道路平面図の座標表示を削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Only one tick is needed, because StopTimer disables the timer as well as hiding
                // the label.
                StopTimer();
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// タイマーオフ
        /// </summary>
        private void StopTimer()
        {
            if (this.timer.Enabled)
            {
                this.timer.Enabled = false;
            }
            // The label is hidden whether or not the timer was running.
            this.label_Coord.Visible = false;
        }

        /// <summary>
        /// 道路平面図を描いた場合のイベントメソッド(円形となるように調整)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_Coord_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The flag is cleared before zooming, so the ZoomWindow call happens on only one
                // paint after SaveCurrentViewPort, and any repaint that the zoom itself triggers
                // does not zoom again.
                if (m_OnPaintFlag)
                {
                    m_OnPaintFlag = false;
                    this.roadCadControl_Coord.ZoomWindow(m_ViewPort);
                }
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// 道路平面図のCADのMenuItemに対するクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RoadCadControl_Coord_MenuItemMaxCircleClick(object sender, EventArgs e)
        {
            try
            {
                // 「最大点距」がクリックされた場合、レイヤを表示する
                bool visible = (bool)sender;
                // The CAD control passes the menu item's new checked state as sender, which is why
                // sender is cast to bool.
                if (visible)
                {
                    // 新たにセットアップされた場合、レイヤを再度作成する
                    if (IsDrawCircle)
                    {
                        // The viewport is saved before the circle is redrawn, because drawing the
                        // circle zooms to extents; the next Paint then returns to the saved view.
                        this.SaveCurrentViewPort();
                        this.DrawCircleFromInstrument();
                    }
                    // The layer is shown only when the circle conditions still hold, even though
                    // the menu item was checked.
                    m_CadDraw.VisibleLayer(m_LayerName, IsDrawCircle);
                }
                else
                {
                    // Unchecking hides the layer, reruns the activation setup and zooms the plan
                    // to its full extent.
                    m_CadDraw.VisibleLayer(m_LayerName, visible);
                    this.OnActivated();
                    this.roadCadControl_Coord.ZoomExtent();
                }
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        #region resize

        /// <summary>
        /// CADコントロール以外のウィンドウのgapを保存する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MapAllForm_Load(object sender, System.EventArgs e)
        {
            // This stores how much larger the form is than the plan control; for example, a
            // 480x640 form with a 432x568 control gives a gap of 48x72. m_CadDraw must exist by
            // now, otherwise the error is only shown.
            try
            {
                // CADコントロール以外のウィンドウのgapを計算
                this.m_InitialCadGaps.Width = base.Size.Width - m_CadDraw.CadControl.Size.Width;
                this.m_InitialCadGaps.Height = base.Size.Height - m_CadDraw.CadControl.Size.Height;
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        /// <summary>
        /// CADブロックのサイズをリサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MapAllForm_Resized(object sender, System.EventArgs e)
        {
            try
            {
                Size newSize = new Size();

                // With the 48x72 gap, resizing the form to 800x600 makes the plan control 752x528.
                newSize.Width = this.Size.Width - m_InitialCadGaps.Width;
                newSize.Height = this.Size.Height - m_InitialCadGaps.Height;
                // Resize can fire before Initialize or OnPageLoad has built m_CadDraw, so nothing
                // is resized in that case.
                if (m_CadDraw != null)
                {
                    m_CadDraw.CadControl.Size = newSize;
                }
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        #endregion

        /// <summary>
        /// 回転ボタンが押された場合の処理
        /// </summary>
        /// <param name="e"></param>
        private void RotationButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This is the handler that Initialize attaches to the rotate button; it saves the
                // rotated view as the default.
                SetDefaultArea();
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
        }

        #endregion

        #region OnActivatedメソッド

        /// <summary>
        /// アクティブになったときのイベントメソッド
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The base activation runs first, and the layer flags below are then forced on
                // each time the form is activated.
                base.OnActivated();

                // 座標レイヤを表示
                roadCadControl_Coord.VisibleCoorinateLayer = true;

                // 道路中心線を表示
                roadCadControl_Coord.VisibleCenterLine = true;

                // 道路平面図・道路縦断図用
                // XSection・始点・終点ライン・終点の距離標
                // 中点ライン・始点～終点直線上の座標値を表示
                roadCadControl_Coord.VisibleXSectionAll = true;
                // These flags together turn on the XSection lines, the start and end points, the
                // midpoint and the IP coordinates on the plan.
                roadCadControl_Coord.VisibleCoordinateMid = true;

                // 2015/11/24 IP表示対応 Start
                roadCadControl_Coord.VisibleCoordinateIP = true;
                // 2015/11/24 End

                roadCadControl_Coord.DrawStation(m_DataCenter);

                // MaxCircleレイヤを表示
                this.VisibleCircleLayer = IsDrawCircle;
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 最大点距レイヤを表示する
        /// </summary>
        private bool VisibleCircleLayer
        {
            set
            {
                // Showing the layer zooms to extents and saves that viewport, so the next Paint
                // re-applies it; hiding only changes the visibility.
                if (value)
                {
                    this.roadCadControl_Coord.ZoomExtent();
                    this.SaveCurrentViewPort();
                }
                m_CadDraw.VisibleLayer(m_LayerName, value);
            }
        }

        /// <summary>
        /// 道路平面図の初期の領域を保存する
        /// </summary>
        private void SaveCurrentViewPort()
        {
            // DoEvents lets pending paint and zoom messages finish first, so the viewport that is
            // read matches the current screen.
            Application.DoEvents();
            m_ViewPort = this.roadCadControl_Coord.GetCurrentViewport();
            // The flag asks the next Paint to zoom back to m_ViewPort.
            m_OnPaintFlag = true;
        }

        #endregion

        #region OnPageLoadメソッド

        /// <summary>
        /// 画面表示時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Tab alignment, menu items and the CadDraw are set up again here, so this path
                // works even if Initialize was never called.
                base.OnPageLoad();

                // 2011/4/20 Ver2.01 testing対応 追加------------------------
                this.SetTabAlignment(tabControl);
                // ----------------------------------------------------------

                // 2016/1/22 CADUserMenuを設定する
                roadCadControl_Coord.AddUserMenuItems_XSection(true);
                roadCadControl_Coord.AddUserMenuItems_Coordinate(true);

                // 2016/1/22 CADUserMenuに最大点距メニューを追加(楕円)
                if (m_DataCenter.JobInfo.JobType == JobType.Road)
                {
                    // The maximum-range menu is added only for road jobs, which matches the
                    // job-type test in IsDrawCircle.
                    roadCadControl_Coord.AddUserMenuItems_MaxCircle(false);
                }

                // 2016/1/22 ※コンストラクタではCADのAddUserMenuItemが反映されないため、
                //           CADControlを生成している
                m_CadDraw = new CadDraw(roadCadControl_Coord);

                // 道路平面図
                roadCadControl_Coord.DrawXSectionAll(m_DataCenter);
                // These draw calls take no component, unlike the calls in DrawData.
                roadCadControl_Coord.DrawCoordinate(m_DataCenter);
                roadCadControl_Coord.DrawStation(m_DataCenter);

                // 道路縦断図
                verticalCadControl.SetupData(m_DataCenter);
                this.cadButtonControl_Vertical.SetInitVerticalRate();

                // 展開図
                developmentCadControl.DrawDevelopment(m_DataCenter);

                // 2016/1/22 最大点距レイヤは作成しておき、タップ時に表示する
                if (IsDrawCircle)
                {
                    // The circle layer is built hidden here and is shown only later, through the
                    // menu item or activation.
                    this.DrawCircleFromInstrument();
                }
                // The saved default view is restored after all drawing, so the zoom-to-extents
                // inside DrawCircleFromInstrument does not override it.
                this.ZoomDefaultWindow();

                // XSectionを選択状態にしておく
                DrawXSection();
            }
            // 2015/11/24 障害対応 Start
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            // 2015/11/24 End
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 最大点距レイヤを描かないとき、たとえば、円曲線ではない
        /// </summary>
        private bool IsDrawCircle
        {
            // True only when job info exists, the job is a road job and the plan control reports
            // the max-circle status as set.
            get
            {
                // 最大点距の制約を満たす場合
                if (m_DataCenter.JobInfo != null && m_DataCenter.JobInfo.JobType == JobType.Road
                    && roadCadControl_Coord.GetMaxCircleStatus())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 機械から座標を取得し、円形の領域を作る
        /// </summary>
        /// <returns></returns>
        private void DrawCircleFromInstrument()
        {
            // 機械器差セットアップ時の座標
            SurveyCoordinate coordCenterPoint;
            // 値配置で使用している最大測定範囲
            Distance radius;
            // Nothing is drawn, and any older layer is left in place, when no center or radius is
            // available.
            if (GetCircleData(out coordCenterPoint, out radius))
            {
                // 初期の領域にズームして、描画情報を取得する。
                roadCadControl_Coord.ZoomExtent();

                // レイヤを作る
                CreateLayer();

                // レイヤに円を描く
                m_CadDraw.DrawCircle(coordCenterPoint, radius, CadDraw.CadDrawColor.Blue, CadEntity.LineStyle.Hiddenx2_2);

                // 表示を初期化する
                m_CadDraw.VisibleLayer(m_LayerName, false);
            }
        }

        /// <summary>
        /// 最大測定範囲の円を描くのに使う座標と半径を取得する
        /// </summary>
        /// <param name="coordCenterPoint"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private bool GetCircleData(out SurveyCoordinate coordCenterPoint, out Distance radius)
        {
            // 初期化
            coordCenterPoint = null;

            // 最大鉛直距離を取得する
            radius = GetMaxMeasureLength();
            // The instrument coordinate is used as the circle's center only after station setup is
            // done; otherwise the center stays null.
            if (this.m_DataCenter.CurrentStation.SetupDone)
            {
                // 図形の初期セットアップの事
                coordCenterPoint = new SurveyCoordinate(
                    m_DataCenter.CurrentStation.InstrumentCoordinate);
            }

            // All three conditions are required: a center, a radius other than DataEmpty, and a
            // center with 2D coordinates.
            if ((coordCenterPoint != null) &&
                (radius != Distance.DataEmpty) && coordCenterPoint.IsExist2D())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 最大測定範囲を取得する
        /// </summary>
        /// <returns></returns>
        private Distance GetMaxMeasureLength()
        {
            // The range depends on the grade reported by tsControl's instrument information.
            return new DebugPrmIO().GetMaxMeasureLength(this.tsControl.InstInformation.JPGrade);
        }

        /// <summary>
        /// レイヤを作る
        /// </summary>
        private void CreateLayer()
        {
            // The layer is deleted before it is created, so repeated setups leave one MaxCircle
            // layer with one circle.
            m_CadDraw.DeleteLayer(m_LayerName);
            m_CadDraw.CreateLayer(m_LayerName);
        }

        /// <summary>
        /// XSectionを選択状態にしておく
        /// </summary>
        private void DrawXSection()
        {
            // Without an assigned XSection the tab selection is left unchanged.
            if (this.XSection == null) return;
            // Index 2 is the development tab, the third page added to tabControl in
            // InitializeComponent.
            int index = 2;

            if (index < 0 || index >= this.tabControl.TabPages.Count) 
                return;
            this.tabControl.SelectedIndex = index;
            this.developmentCadControl.DrawXSection(this.XSection);
        }

        #endregion
    }
}
