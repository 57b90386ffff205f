/*
 * Collects the height of an offset point, entered directly or as a slope in percent that is
 * converted using the data's OffsetWidth. The height is stored in CogoData.OffsetHeight, then
 * CalcOffset runs and the form moves on to page 2. A cross-section preview draws a line from the
 * origin to the point (height, width), marks it with an icon and zooms onto it. Each redraw also
 * sets a flag so that the next paint of the CAD control adds a vertical center line spanning the
 * visible area. The input mode is read from CogoOffsetPrmIO on load and written back on Next and
 * Back; the entered numbers go through the combo stacks.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using System.Windows.Forms;


    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.RoadManager;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.BasicCalc;


    /// <summary>
    /// オフセット高さ設定画面。
    /// </summary>
    internal sealed class OffsetPrmSelectForm : BaseFormNextPrev
    {
        #region *** フィールド ***

        /// <summary>計算用の部品となるデータ</summary>
        private CogoData m_Data;
        /// <summary>描画用の共有クラスとなるCADコントロール</summary>
        private CadDraw m_CadDraw;
        /// <summary>中心線を描画するかどうかのフラグ</summary>
        private bool m_DrawCenterLine;

        /// <summary>中心線の描画用</summary>
        private ObveDex.Mobile.Cad.CadLineEntity m_LineEntity_Center;
        /// <summary>任意点の高さを表す線の描画用</summary>
        private ObveDex.Mobile.Cad.CadLineEntity m_LineEntity;
        /// <summary>任意点の位置を表すアイコンの描画用</summary>
        private ObveDex.Mobile.Cad.CadIconEntity m_StakeoutPtIcon;

        #endregion ***
        #region *** コンストラクタ ***

        /// <summary>
        /// Leaves m_Data null and creates no CadDraw, while DrawLineAndIcon reads both, so the
        /// preview needs the public constructor.
        /// </summary>
        private OffsetPrmSelectForm() { this.InitializeComponent(); }

        /// <summary>
        ///  計算データを受け取って画面を初期化する
        /// </summary>
        /// <param name="data"></param>
        public OffsetPrmSelectForm(CogoData data)
        {
            //自クラスのフィールドへコピー
            this.m_Data = data;

            this.InitializeComponent();
            // CadDraw wraps xSectionCadControl, which InitializeComponent creates, so this line
            // must come after that call.
            this.m_CadDraw = new CadDraw(this.xSectionCadControl);
        }
        #endregion

        #region *** System.Windows.Forms.Form オーバーライド ***

        #region *** イベント ***

        /// <summary>
        /// 次の画面へ進む（クリックイベント）
        /// </summary>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Index 0 means direct height entry and any other index means slope entry. Only
                // the combo that was actually used is pushed onto its stack.
                if (this.comboBox_InputType.SelectedIndex == 0)
                {
                    //高さ入力の場合
                    this.m_Data.OffsetHeight = this.comboBox_Height.Data;
                    this.comboBox_Height.WriteStack();
                }
                else
                {
                    //傾斜入力の場合
                    this.m_Data.OffsetHeight
                        = this.CalcHeight(this.m_Data.OffsetWidth, this.comboBox_Slope.Data);
                    this.comboBox_Slope.WriteStack();
                }
                //今回の入力方法を保存。
                this.WritReg();

                //計算実行。
                this.m_Data.CalcOffset();

                //次のページへ移動
                this.MoveToThePage(2);
            }
            catch (BasicCalc2DException be)
            {
                // A BasicCalc2DException from CalcOffset is shown as an error and the page still
                // advances to page 2. The input mode has already been saved by that point.
                MesBox.Show(be.Message, MessageBoxIcon.Error);
                this.MoveToThePage(2);
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// 高さを算出する
        /// </summary>
        /// <param name="clLength"></param>
        /// <param name="slopeRate"></param>
        /// <returns></returns>
        private Distance CalcHeight(Distance clLength, Distance slopeRate)
        {
            //傾斜を高さに換算
            Distance height = (Distance)0.0;
            // A missing or zero slope gives height 0. Only the absolute width is used, so the sign
            // of the height comes from the slope alone: width -5.0 with slope 2 gives 5.0 × 2 /
            // 100 = 0.1, and slope -2 gives -0.1.
            if (slopeRate.HasValue && slopeRate != (Distance)0.0)
            {
                height = (Distance)Math.Abs((double)clLength) * slopeRate / (Distance)100.0;
            }
            return height;
        }
        /// <summary>
        /// 前の画面に戻る（クリックイベント）
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                //今回の入力方法を保存。
                this.WritReg();

                this.Close();
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// 入力方法（変更イベント）
        /// </summary>
        private void Event_InputWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool heightEnable = false;

                #region *** 入力方法から値をセット ***

                // Exactly one of the height and slope combos is visible, matching the branch that
                // Next reads.
                heightEnable = (this.comboBox_InputType.SelectedIndex == 0);

                this.comboBox_Height.Visible = heightEnable;
                this.comboBox_Slope.Visible = !heightEnable;

                this.label_Slope.Visible = !heightEnable;

                #endregion

                //描画
                this.DrawLineAndIcon();
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// コンボボックスのフォーカスが外れたタイミングで入力値を描画に反映するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBox_LostFocus(object sender, EventArgs e)
        {
            // InitializeComponent wires LostFocus of both value combos here, so the preview
            // follows each edit once focus leaves the field.
            try
            {
                //描画
                this.DrawLineAndIcon();
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }
        #endregion


        /// <summary>
        /// CadControlの再描画イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_CadControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                //中心線を描画する
                if (this.m_DrawCenterLine)
                {
                    // The center line is drawn at paint time because its length is taken from the
                    // current viewport, which ZoomWindow in DrawLineAndIcon has just changed.
                    // Clearing the flag limits this to once per preview update.
                    this.DrawCenterLine(this.m_CadDraw);
                    this.m_DrawCenterLine = false;
                }
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// 中心線を描く。
        /// </summary>
        /// <param name="cadDraw"></param>
        public void DrawCenterLine(CadDraw cadDraw)
        {
            //描画領域を取得
            Coordinate[] viewportCorner = cadDraw.CadControl.GetCurrentViewport();
            // The center line lies at E = 0 and runs from the N of the first viewport corner to
            // the N of the second. DrawLineAndIcon passes height as N and width as E, so this line
            // is vertical at width zero.
            Coordinate stPoint = new Coordinate(0, 0);
            //２次元にしているため、四隅のESは使用しない
            Coordinate c1 = new Coordinate(viewportCorner[0].N, stPoint.E);
            Coordinate c2 = new Coordinate(viewportCorner[1].N, stPoint.E);

            //線分を描画
            if (this.m_LineEntity_Center == null)
            {
                // The entity is created on the first call only; later calls move it and pass it to
                // EditEntity, so one line object is reused.
                this.m_LineEntity_Center = cadDraw.DrawLine(c1, c2, CadDraw.CadDrawColor.Lime);
            }
            else
            {
                this.m_LineEntity_Center.LocationStart = c1;
                this.m_LineEntity_Center.LocationEnd = c2;
                cadDraw.EditEntity(this.m_LineEntity_Center);
            }
        }

        /// <summary>
        /// ページのロード
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // 入力方法を読込（項目のリストをセットする。）
                this.ReadReg();

                //前回値のスタック読込
                this.comboBox_Height.ReadStack(Cogo.StackHeight, (Distance)0.0);
                // The stacks are read only after ReadReg has set the input mode. DrawLineAndIcon
                // then redraws with the loaded values. SetExtentMargin and ZoomExtent run last, so
                // the final view is the extent of everything drawn, with the margin applied.
                this.comboBox_Slope.ReadStack(Cogo.StackSlope, (Distance)0.0);

                //入力コンボボックスの入力値の描画反映。
                this.DrawLineAndIcon();
                //座標軸とデータ面積の割合を指定する。
                this.xSectionCadControl.SetExtentMargin(30);
                //座標軸をセット
                this.xSectionCadControl.ZoomExtent();
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// 入力されたコンボボックスの値を描画に反映させる
        /// </summary>
        private void DrawLineAndIcon()
        {
            //入力された値から、データ登録場所の線を描く。
            {
                //入力値を格納する。
                if (this.comboBox_InputType.SelectedIndex == 0)
                {
                    //高さ入力の場合
                    this.m_Data.OffsetHeight = this.comboBox_Height.Data;
                }
                else
                {
                    //傾斜入力の場合
                    this.m_Data.OffsetHeight
                        = this.CalcHeight(this.m_Data.OffsetWidth, this.comboBox_Slope.Data);
                }

                // Every redraw also stores the height on m_Data, so OffsetHeight follows the
                // preview even if the user goes Back without pressing Next.
                Coordinate stPoint = new Coordinate(0, 0);
                // Height goes in as N and width as E. For example, width 3.0 with slope 10 gives
                // height 3.0 × 10 / 100 = 0.3 and the point (0.3, 3.0).
                Coordinate center = new Coordinate(this.m_Data.OffsetHeight, this.m_Data.OffsetWidth);

                //線
                if (this.m_LineEntity == null)
                {
                    this.m_LineEntity
                        = this.m_CadDraw.DrawLine(stPoint, center, CadDraw.CadDrawColor.Aqua, Cad.CadEntity.LineStyle.Center);
                }
                else
                {
                    // The line always starts at the origin, so later redraws only move its end.
                    this.m_LineEntity.LocationEnd = center;
                    this.m_CadDraw.EditEntity(this.m_LineEntity);
                }

                //Icon
                if (this.m_StakeoutPtIcon == null)
                {
                    this.m_StakeoutPtIcon
                        = this.m_CadDraw.DrawIcon(IconType.s_TiltHeight_1, center);
                }
                else
                {
                    this.m_StakeoutPtIcon.Location = center;
                    this.m_CadDraw.EditEntity(this.m_StakeoutPtIcon);
                }
                // Zooming onto these two points frames the line and the icon. The flag set below
                // then has the center line redrawn against this new viewport on the next paint.
                Coordinate[] cp = new Coordinate[2];
                cp[0] = stPoint;
                cp[1] = center;
                this.m_CadDraw.ZoomWindow(cp);

                //中心線を描画する
                this.m_DrawCenterLine = true;
            }
        }

        /// <summary>
        /// OnMenuItemEndClick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll runs only after the user confirms ending the module.
                if (Cogo.AskEndModule())
                { this.CloseAll(true); }
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        #region *** レジストリ***
        private void ReadReg()
        {
            CogoOffsetPrmIO rio = new CogoOffsetPrmIO();
            rio.Read();

            // The stored SelectWayHeight is used directly as the list index, so its numeric values
            // must follow the order of the two items in comboBox_InputType.
            this.comboBox_InputType.SelectedIndex = (int)rio.SelectWayHeight;
        }

        private void WritReg()
        {
            CogoOffsetPrmIO wio = new CogoOffsetPrmIO();

            // Read runs first, so the object holds the stored settings before SelectWayHeight is
            // replaced and everything is written back.
            wio.Read();
            wio.SelectWayHeight = (DefSelectWayHeight)this.comboBox_InputType.SelectedIndex;
            wio.Write();
        }
        #endregion
        #endregion

        #region *** Windows フォーム デザイナによって生成されたコード ***

        /// <summary>
        /// InitializeComponent wires the base OK and Cancel events to Next and Back through these
        /// wrappers, along with the combo and paint events below.
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e) { this.Event_ButtonPrev_Click(sender, e); }
        private void button_Next_Click(object sender, EventArgs e) { this.Event_ButtonNext_Click(sender, e); }
        private void comboBox_InputType_SelectedIndexChanged(object sender, EventArgs e) { this.Event_InputWay_SelectedIndexChanged(sender, e); }
        private void comboBox_LostFocus(object sender, EventArgs e) { this.Event_ComboBox_LostFocus(sender, e); }

        private void xSectionCadControl_Paint(object sender, PaintEventArgs e) { this.Event_CadControl_Paint(sender, e); }

        /// <summary>
        /// 作成中のコンポーネントを使用するすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing && (this.components != null)) { this.components.Dispose(); } base.Dispose(disposing); }
        #endregion

        #region *** コンポーネント デザイナによって生成されたコード ***

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetPrmSelectForm));
            this.label_InputType = new System.Windows.Forms.Label();
            this.label_Height = new System.Windows.Forms.Label();
            this.label_Slope = new System.Windows.Forms.Label();
            this.comboBox_InputType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Slope = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.xSectionCadControl = new ObveDex.Mobile.App.XSectionCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Slope);
            this.panel_Top.Controls.Add(this.comboBox_InputType);
            this.panel_Top.Controls.Add(this.comboBox_Height);
            this.panel_Top.Controls.Add(this.label_Slope);
            this.panel_Top.Controls.Add(this.label_Height);
            this.panel_Top.Controls.Add(this.label_InputType);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.xSectionCadControl);
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // label_InputType
            // 
            resources.ApplyResources(this.label_InputType, "label_InputType");
            this.label_InputType.Name = "label_InputType";
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // label_Slope
            // 
            resources.ApplyResources(this.label_Slope, "label_Slope");
            this.label_Slope.Name = "label_Slope";
            // 
            // comboBox_InputType
            // 
            this.comboBox_InputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InputType.Items.AddRange(new object[] {
            resources.GetString("comboBox_InputType.Items"),
            resources.GetString("comboBox_InputType.Items1")});
            resources.ApplyResources(this.comboBox_InputType, "comboBox_InputType");
            this.comboBox_InputType.Name = "comboBox_InputType";
            this.comboBox_InputType.SelectedIndexChanged += new System.EventHandler(this.comboBox_InputType_SelectedIndexChanged);
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Height.JobDepend = true;
            resources.ApplyResources(this.comboBox_Height, "comboBox_Height");
            this.comboBox_Height.Max = 9999.99;
            this.comboBox_Height.Min = -9999.99;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.LostFocus += new System.EventHandler(this.comboBox_LostFocus);
            // 
            // comboBox_Slope
            // 
            this.comboBox_Slope.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Slope.JobDepend = true;
            resources.ApplyResources(this.comboBox_Slope, "comboBox_Slope");
            this.comboBox_Slope.Max = 999;
            this.comboBox_Slope.Min = -999;
            this.comboBox_Slope.Name = "comboBox_Slope";
            this.comboBox_Slope.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Angle;
            this.comboBox_Slope.Unit = false;
            this.comboBox_Slope.UnitString = "%";
            this.comboBox_Slope.LostFocus += new System.EventHandler(this.comboBox_LostFocus);
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(118, 78);
            this.xSectionCadControl.LabelXSectionVisible = false;
            resources.ApplyResources(this.xSectionCadControl, "xSectionCadControl");
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.CadAction;
            this.xSectionCadControl.ShowScale = true;
            this.xSectionCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.xSectionCadControl_Paint);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.DispDisp;
            this.cadButtonControl.CadControl = this.xSectionCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.CadAction;
            // 
            // OffsetPrmSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Back;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.OK;
            this.HelpContents = "cogo_ofs_height";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
            this.MenuItemEndVisible = true;
            this.Name = "OffsetPrmSelectForm";
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region *** フィールド ***
        private System.ComponentModel.IContainer components;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_InputType;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;
        /// <summary>
        /// Holds a slope in percent from -999 to 999, shown with a "%" unit; the height combo
        /// accepts -9999.99 to 9999.99.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Slope;
        private System.Windows.Forms.Label label_InputType;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Label label_Slope;

        #endregion ***
        private XSectionCadControl xSectionCadControl;
        private CadButtonControl cadButtonControl;
    }
}
