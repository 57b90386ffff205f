/*
 * Runs one page of a line-definition step in a coordinate-geometry flow: the user defines a line
 * either by two points or by one point and an angle, and the page writes the chosen points, angle
 * and mode into a CogoData object it shares with the other pages. m_Page sets the page's role. On
 * page 0 the combos fill CoordP1–CoordP3 and CogoWay1. On page 1, the second line of a line–line
 * intersection, the first two combos fill CoordP3 and CoordP4 and CogoWay2. Points arrive through
 * CoordSelectModule objects, from a combo pick, a list, a map or a measurement, and their
 * callbacks copy them into m_Data. The Next button checks the input, saves the combo stacks, then
 * either moves the shared data to page 1 or runs CalcCrossPoint, stores the line mode in the
 * registry and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 直線定義画面
    /// </summary>
    internal sealed partial class DefinitionLineForm : UIParts.BaseFormNextPrevPicture
    {
        // 2D交点計算の方法の記録用。
        private string RegCogoWay = "LineWay";

        /// <summary>
        /// Shared calculation state. The selection callbacks write points and angles into it, the
        /// map drawer and CogoDraw read from it, and it is handed to the offset page. Its Page
        /// value can differ from m_Page until Next or Prev updates it.
        /// </summary>
        private CogoData m_Data;
        /// <summary>
        /// Fixed for the life of the form. 0 means the first (or only) line, and 1 means the second
        /// line of a line–line intersection. Nearly every handler branches on it to pick between
        /// P1/P2 and P3/P4.
        /// </summary>
        private int m_Page;

        /// <summary>
        /// On page 0 the P1, P2 and P3 modules are created and bound to comboBox_P1, comboBox_P2
        /// and comboBox_P3. On page 1 only the P3 and P4 modules exist, bound to comboBox_P1 and
        /// comboBox_P2, and the P1/P2 fields stay null. Handlers therefore pick the module by page
        /// before using it.
        /// </summary>
        private CoordSelectModule m_CoordSelectP1;		    // 座標が指定された事を処理する
        private CoordSelectModule m_CoordSelectP2;		    // 座標が指定された事を処理する
        private CoordSelectModule m_CoordSelectP3;		    // 座標が指定された事を処理する
        private CoordSelectModule m_CoordSelectP4;		    // 座標が指定された事を処理する
        /// <summary>
        /// Created in the constructor from the same m_Data, so it draws the current points on the
        /// map selection form. Its layer is deleted before every way of leaving this page: Next,
        /// Prev, Offset and End.
        /// </summary>
        private MapSelectFormCadDraw m_MapDraw;
        /// <summary>
        /// Created only on the first Offset click and then reused, so later clicks go back to the
        /// same offset page with its state kept.
        /// </summary>
        private OffsetIntersectionForm m_OffsetIntersection;

        /// <summary>
        /// Each designer-wired handler below only forwards to the matching Event_ method, where the
        /// real work and the exception handling live.
        /// </summary>
        private void radioButton_Coord_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonCoord_CheckedChanged(sender, e);
        }

        private void radioButton_Angle_CheckedChanged(object sender, EventArgs e)
        {
            Event_RadioButtonAngle_CheckedChanged(sender, e);
        }

        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P3_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxP3_SelectedIndexChanged(sender, e);
        }

        private void button_ListP1_Click(object sender, EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        private void button_ListP2_Click(object sender, EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        private void button_ListP3_Click(object sender, EventArgs e)
        {
            Event_ButtonListP3_Click(sender, e);
        }

        private void button_MapP1_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        private void button_MapP2_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        private void button_MapP3_Click(object sender, EventArgs e)
        {
            Event_ButtonMapP3_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        private void button_Offset_Click(object sender, EventArgs e)
        {
            Event_ButtonOffset_Click(sender, e);
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        /// <summary>ダミー</summary>
        private DefinitionLineForm()
        {
            //このメソッドにはダミーのためアプリケーションで利用しない
            InitializeComponent();
            // Gives the parameterless instance a line–line CogoData so that SetBitmapAndMsg has a
            // type to switch on; m_Page stays at its default of 0.
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.CrossPoint_LineLine;
            SetBitmapAndMsg();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data"></param>
        /// <param name="page">0:1稜線目、1:2稜線目</param>
        public DefinitionLineForm(CogoData data,int page)
        {
            // Any failure during setup is shown to the user and swallowed, so the form can still
            // open in a partly set-up state.
            try
            {
                m_Data = data;
                m_Page = page;
                // m_Data and m_Page are assigned first because the handlers that
                // InitializeComponent wires, and every init step after it, read them.
                InitializeComponent();
                // The selection modules must exist before InitializeMapSelectForm subscribes to
                // their events. They must also exist before SetComboBoxItems fills the combos
                // whose SelectedIndexChanged handlers call into them.
                InitializeSelectCoord();
                InitializeMapSelectForm();
                // The designer leaves both radio buttons unchecked, so this raises the Angle
                // CheckedChanged handler. That handler sets the page's way to Angle and builds the
                // first message, labels and button visibility. Read on page load may switch it to
                // Coordinate later.
                radioButton_Angle.Checked = true;
                groupBox.BackColor = this.BackColor;
                comboBox_P2Angle.SetRoundDecimalMax();
                // Runs after the Angle refresh, so the P3 row is hidden for every type except the
                // perpendicular one and the angle row is moved into the P2 slot.
                ShiftCtrl();
                SetIconButton();
                SetComboBoxItems();
                // Built after the combos are filled, so points that were loaded are there when the
                // map is drawn.
                m_MapDraw = new MapSelectFormCadDraw(m_Data);
                SetHelpContents();
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary> コントロールのシフト </summary>
        private void ShiftCtrl()
        {
            // Only the perpendicular-foot calculation needs a third point. For every other type
            // the P3 label and combo stay hidden for the life of the form.
            if (m_Data.CogoType != CogoType.CrossPoint_Line_Perpendicurars)
            {
                label_P3.Visible = false;
                comboBox_P3.Visible = false;
            }
            int posX_label = label_P2.Location.X;
            int posY_label = label_P2.Location.Y;
            // Right-aligns the narrower angle combo with comboBox_P1. For example, with P1 at X=80
            // and width 140 and an angle combo of width 100, the X is 80 + (140 − 100) = 120.
            int posX_combo = comboBox_P1.Location.X + (comboBox_P1.Size.Width - comboBox_P2Angle.Size.Width);
            int posY_combo = comboBox_P2.Location.Y;
            // All four coordinates go through DPITool before NewLocation. The angle label and
            // combo then sit exactly where label_P2 and comboBox_P2 are, and
            // SetViewData_Coord/Angle show one pair or the other.
            posX_label = Common.DPITool.GetWidth(posX_label);
            posY_label = Common.DPITool.GetHeight(posY_label);
            posX_combo = Common.DPITool.GetWidth(posX_combo);
            posY_combo = Common.DPITool.GetHeight(posY_combo);

            label_P2Angle.Location = base.NewLocation(posX_label, posY_label);
            comboBox_P2Angle.Location = base.NewLocation(posX_combo, posY_combo);
        }

        private void SetHelpContents()
        {
            // Calculation types without a case here leave HelpContents as an empty string, which
            // replaces the value the designer set.
            string helpContents = string.Empty;
            switch (m_Data.CogoType)
            {
            case CogoType.CrossPoint_LineLine:
                helpContents = "cogo_int_2ln";
                break;
            case CogoType.CrossPoint_LineCircle:
                helpContents = "cogo_int_cr_ln";
                break;
            case CogoType.CrossPoint_Line_Perpendicurars:
                helpContents = "cogo_int_pt_ln";
                break;
            case CogoType.Offset:
                helpContents = "cogo_ofs";
                break;
            }
            HelpContents = helpContents;
        }

        /// <summary>
        /// アイコンの設定
        /// </summary>
        private void SetIconButton()
        {
            // Each of the three point rows gets the same pair of icons: a coordinate list and a
            // map picker.
            button_List1.Icon = AppResources.LoadIcon(IconType.CoordList);
            button_Map1.Icon = AppResources.LoadIcon(IconType.Map);

            button_List2.Icon = AppResources.LoadIcon(IconType.CoordList);
            button_Map2.Icon = AppResources.LoadIcon(IconType.Map);

            button_List3.Icon = AppResources.LoadIcon(IconType.CoordList);
            button_Map3.Icon = AppResources.LoadIcon(IconType.Map);
        }

        /// <summary>
        /// 座標選択モジュールの初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
			// P1 モジュール初期化
            if (m_Page == 0)
            {
                // 1ページ目モジュール
                m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP1.ButtonOKClick += new System.EventHandler(coordSelectP1_ButtonOK_Click);
                m_CoordSelectP1.ComboBox = this.comboBox_P1;
                m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

                // P2 モジュール初期化
                m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP2.ButtonOKClick += new System.EventHandler(coordSelectP2_ButtonOK_Click);
                m_CoordSelectP2.ComboBox = this.comboBox_P2;
                m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

                // P3モジュール初期化
                m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP3.ButtonOKClick += new System.EventHandler(coordSelectP3_ButtonOK_Click);
                m_CoordSelectP3.ComboBox = this.comboBox_P3;
                m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);
            }
            else
            {
                // 2ページ目(Type:CrossPoint_LineLineのみ)
                m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP3.ButtonOKClick += new System.EventHandler(coordSelectP1_ButtonOK_Click);
                m_CoordSelectP3.ComboBox = this.comboBox_P1;
                m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);

                m_CoordSelectP4 = new CoordSelectModule(m_Data.DataCenter);
                m_CoordSelectP4.ButtonOKClick += new System.EventHandler(coordSelectP2_ButtonOK_Click);
                m_CoordSelectP4.ComboBox = this.comboBox_P2;
                m_CoordSelectP4.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP4_SelectedIndexChangedSecond);
            }
        }

        /// <summary>
        /// コンボボックスのアイテムをセット
        /// </summary>
        private void SetComboBoxItems()
        {
            // コンボに上書き手入力確定された座標一覧を集約して追加する
            List<string> items = Cogo.GetComoboBoxList();
            comboBox_P1.SetAddString(items);
            comboBox_P2.SetAddString(items);
            comboBox_P3.SetAddString(items);

            if (m_Page == 0)
            {
                comboBox_P1.ReadStack(Cogo.StackCoordP1, String.Empty);
                m_Data.CoordP1.Empty();
                comboBox_P2.ReadStack(Cogo.StackCoordP2, String.Empty);
                m_Data.CoordP2.Empty();
                comboBox_P3.ReadStack(Cogo.StackCoordP3, String.Empty);
                m_Data.CoordP3.Empty();
            }
            else
            {
                // CogoType.CrossPoint_LineLine 2ページ目
                comboBox_P1.ReadStack(Cogo.StackCoordP3, String.Empty);
                m_Data.CoordP3.Empty();
                comboBox_P2.ReadStack(Cogo.StackCoordP4, String.Empty);
                m_Data.CoordP4.Empty();
            }
            // The angle combo shares one stack for both pages and starts at 0 when the stack is
            // empty.
            comboBox_P2Angle.ReadStack(Cogo.StackAngle, (Common.Angle)0.0);
        }

        /// <summary>
        /// MapSelectFormの初期化
        /// </summary>
        private void InitializeMapSelectForm()
        {
            // For a line–line intersection only the two points of the current line get map
            // callbacks, even though page 0 also creates an unused P3 module. Other types wire
            // P1–P3, which assumes the page-0 modules exist.
            if (m_Data.CogoType == CogoType.CrossPoint_LineLine)
            {
                // 2D交点計算(1稜線目と2稜線目のP2,P3はラスタ表示のみ)
                if (m_Page == 0)
                {
                    m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                    m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP1_CadDrawSelectEntity);
                    m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                    m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP2_CadDrawSelectEntity);
                }
                else
                {
                    m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                    m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP3_CadDrawSelectEntity);
                    m_CoordSelectP4.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                    m_CoordSelectP4.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP4_CadDrawSelectEntity);
                }
            }
            else
            {
				// P1 MapSelectForm初期化
                m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP1_CadDrawSelectEntity);

				// P2 MapSelectForm初期化
                m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP2_CadDrawSelectEntity);

				// P3 MapSelectForm初期化
                m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
                m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP3_CadDrawSelectEntity);
            }
        }

        /// <summary>
        /// ラジオボタン座標のCheckedChangedイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButtonCoord_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires both for the button that turns on and the one that turns
                // off. This guard makes each toggle refresh the view only once, from the handler
                // of the newly checked button.
                if (this.radioButton_Coord.Checked == true)
                {
                    // The mode is stored per line: CogoWay1 for the first line and CogoWay2 for
                    // the second. SetBitmapAndMsg and VisibleOffset read these fields, so they
                    // must be set before the refresh calls below.
                    if (m_Page == 0)
                    {
                        m_Data.CogoWay1 = CogoWay.Coordinate;
                    }
                    else
                    {
                        m_Data.CogoWay2 = CogoWay.Coordinate;
                    }
                    SetBitmapAndMsg();
                    VisibleListMapButton();
                    VisibleOffset();
                    // Repaints the picture box so the sketch matches the new mode.
                    pictureBox_Mes.Invalidate();        // ラスタ線描画
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// () [K)],[D)]の表示整理
        /// </summary>
        private void VisibleListMapButton()
        {
            // The P2 list and map buttons only make sense when P2 is a point. In angle mode P2 is
            // replaced by the angle combo, so they are hidden.
            Boolean boolean = radioButton_Coord.Checked == true ? true : false;
            this.button_List2.Visible = boolean;
            this.button_Map2.Visible = boolean;
            // Whether the P3 buttons show depends only on the type, not on the mode. They match
            // the P3 row that ShiftCtrl keeps visible only for the perpendicular type.
            if (m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars)
            {
                boolean = true;
            }
            else
            {
                boolean = false;
            }
            this.button_List3.Visible = boolean;
            this.button_Map3.Visible = boolean;
        }

        /// <summary>
        /// ラジオボタン角度のCheckedChangedイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButtonAngle_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the Coordinate handler: only the newly checked button does the work, and
                // it records Angle for the current line before refreshing.
                if (this.radioButton_Angle.Checked == true)
                {
                    if (m_Page == 0)
                    {
                        m_Data.CogoWay1 = CogoWay.Angle;
                    }
                    else
                    {
                        m_Data.CogoWay2 = CogoWay.Angle;
                    }
                    SetBitmapAndMsg();
                    VisibleListMapButton();
                    VisibleOffset();
                    pictureBox_Mes.Invalidate();        // ラスタ線描画
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>メッセージ文とビットマップの設定設定</summary>
        private void SetBitmapAndMsg()
        {
            // The title depends only on the calculation type, so it is set the same way on both
            // pages.
            UpdateFormTitile();
            switch (m_Data.CogoType)
            {
            // On page 0 of a line–line intersection the OK button reads Next, because a second
            // line follows. Page 1 keeps the Calc type set in the designer. Line–circle and Offset
            // also continue to another page. Types not listed, such as the perpendicular one, keep
            // Calc.
            case CogoType.CrossPoint_LineLine:
                // 2D交点計算の場合、P1とP2（角度選択の場合のみ）待ちの時はＮＥＸＴ
                if (m_Page == 0) ButtonOKType = UIParts.ButtonOKType.Next;
                break;
            case CogoType.CrossPoint_LineCircle:
            case CogoType.Offset:
                ButtonOKType = UIParts.ButtonOKType.Next;
                break;
            }

            // メッセージ文とビットマップの設定変更
            if (m_Page == 0)
            {
                if (m_Data.CogoWay1 == CogoWay.Coordinate)
                {
                    SetViewData_Coord();
                }
                else
                {
                    SetViewData_Angle();
                }
            }
            else
            {
                // CogoType.CrossPoint_LineLine 2ページ目
                if (m_Data.CogoWay2 == CogoWay.Coordinate)
                {
                    SetViewData_Coord();
                }
                else
                {
                    SetViewData_Angle();
                }
            }
        }

        /// <summary>画面タイトルを更新</summary>
        private void UpdateFormTitile()
        {
            switch (m_Data.CogoType)
            {
            // Types without a case leave the title as it was.
            case CogoType.CrossPoint_4Point:
                Text = Properties.Resources.TitleIntersection4P;
                break;
            case CogoType.CrossPoint_LineLine:
                Text = Properties.Resources.View_Title_2Line;
                break;
            case CogoType.CrossPoint_LineCircle:
                Text = Properties.Resources.View_Title_LineCircle;
                break;
            case CogoType.CrossPoint_CircleCircle:
                Text = Properties.Resources.View_Title_CircleCircle;
                break;
            case CogoType.CrossPoint_Line_Perpendicurars:
                Text = Properties.Resources.View_Title_LinePerpendicurars;
                break;
            case CogoType.Offset:
                Text = Properties.Resources.View_Title_Offset;
                break;
            }
        }

        /// <summary>
        /// 線を座標で指定する場合の表示
        /// </summary>
        void SetViewData_Coord()
        {
            // The text and labels for the first line are set first. The checks below then override
            // them for page 1 of a line–line intersection and for the perpendicular type.
            this.textBox_Mes.Text = Properties.Resources.Help_LineCoord;
            // Sets the caret to the start of the message text.
            this.textBox_Mes.SelectionStart = 0;
            this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP1);
            this.label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP2);
            // Coordinate mode shows the P2 point row and hides the angle row that ShiftCtrl placed
            // over it.
            this.label_P2Angle.Visible = false;             // 角度選択時に使用するラベルと
            this.comboBox_P2Angle.Visible = false;          // コンボボックスを非表示にする
            this.label_P2.Visible = true;
            this.comboBox_P2.Visible = true;

            // CogoType.CrossPoint_LineLine 2ページ目
            if (m_Data.CogoType == CogoType.CrossPoint_LineLine && m_Page != 0)
            {
                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP3);
                this.label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP4);
                this.textBox_Mes.Text = Properties.Resources.Help_LineCoord2;
            }
            // 垂線を下ろす場合のCOORD選択
            if (m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars && radioButton_Coord.Checked)
            {
                this.textBox_Mes.Text = Properties.Resources.Help_LineCoord3;
            }
        }

        /// <summary>
        /// 線を角度で指定する場合の表示
        /// </summary>
        void SetViewData_Angle()
        {
            // Angle mode swaps the rows: the angle label and combo appear in the P2 slot, and the
            // P2 point combo is hidden.
            this.textBox_Mes.Text = Properties.Resources.Help_LineAngle;
            this.textBox_Mes.SelectionStart = 0;
            this.label_P2Angle.Visible = true;
            this.comboBox_P2Angle.Visible = true;
            this.label_P2.Visible = false;
            this.comboBox_P2.Visible = false;

            // The point label and angle label are renamed for the line being defined: P1 and A1 on
            // the first page, P3 and A3 on the second.
            if (m_Page == 0)
            {
                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_PointP1);
                this.label_P2Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleA1);
            }
            else
            {
                // CogoType.CrossPoint_LineLine 2ページ目 角度選択
                this.label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_PointP3);
                this.label_P2Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleA3);
            }
        }

        /// <summary> Offset屈性を隠す、出す</summary>
        private void VisibleOffset()
        {
            // The Offset button (button_Fourth) and its summary label show only when the current
            // line is defined by angle, and never for the Offset type itself.
            Boolean boolean = false;
            if (m_Data.CogoType != CogoType.Offset)
            {
                // Types not named below keep the Coordinate default, so they never show the Offset
                // controls.
                CogoWay cogoWay = CogoWay.Coordinate;
                switch (m_Data.CogoType)
                {
                case CogoType.CrossPoint_LineLine:
                    // Uses m_Data.Page rather than m_Page, so it follows the shared page value
                    // that Next and Prev update.
                    cogoWay = m_Data.Page == 0 ? m_Data.CogoWay1 : m_Data.CogoWay2;
                    break;
                case CogoType.CrossPoint_LineCircle:
                case CogoType.CrossPoint_Line_Perpendicurars:
                    cogoWay = m_Data.CogoWay1;
                    break;
                }
                
                if (cogoWay == CogoWay.Angle)
                {
                    boolean = true;
                }
            }

            button_Fourth.Visible = boolean;
            label_OffsetLine.Visible = boolean;
        }

        /// <summary>
        /// Ｐ１のＩｎｄｅｘＣｈａｎｇｅｄ時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The module turns the combo's new selection into a point. Page 0 stores it as
                // CoordP1; page 1 stores it in CoordP3, because comboBox_P1 stands for the second
                // line's first point.
                if (m_Page == 0)
                {
                    m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｐ２のＩｎｄｅｘＣｈａｎｇｅｄ時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same mapping for the second combo: CoordP2 on page 0 and CoordP4 on page 1.
                if (m_Page == 0)
                {
                    m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_Data.CoordP4 = m_CoordSelectP4.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｐ３のＩｎｄｅｘＣｈａｎｇｅｄ時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // comboBox_P3 is only bound to a module on page 0, so a selection change on page 1
                // is ignored.
                if (m_Page == 0)
                {
                    m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P1'座標指」Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The current point is passed in so the list can start from it. The chosen point
                // comes back through the module's ButtonOKClick, not as a return value.
                if (m_Page == 0)
                {
                    m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P2'座標Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Page == 0)
                {
                    m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_CoordSelectP4.SelectListCoord(this, m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P3'「座標指」Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP3_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no page branch. On page 1 m_CoordSelectP3 is the module bound to
                // comboBox_P1, while the P3 buttons are only shown for the perpendicular type.
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P1'の地図選択Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens map selection starting from the current point. The map form's activation
                // and entity-selection events then go to the CoordSelect* handlers below, and the
                // result arrives through ButtonOKClick.
                if (m_Page == 0)
                {
                    m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P2'の地図選択「座標Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Page == 0)
                {
                    m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_CoordSelectP4.SelectMapCoord(this, m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P3'の地図選択Click時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMapP3_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P1'「座標一覧」、'「地図選択」画面で「OK」が押された座標を処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP1_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Called after OK on the list or map screen for the first combo. It copies the
                // module's SurveyCoordinate into the matching point and pushes it into the combo
                // so the selection shows it.
                if (m_Page == 0)
                {
                    m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                    m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                    m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P2'「座標一覧」、「地図選択」画面で「OK」が押された座標を処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP2_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same flow for the second combo: CoordP2 on page 0 and CoordP4 on page 1. Page 1
                // routes m_CoordSelectP4's OK event here.
                if (m_Page == 0)
                {
                    m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                    m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    m_Data.CoordP4 = m_CoordSelectP4.SurveyCoordinate;
                    m_CoordSelectP4.SetComboBoxItems(m_Data.CoordP4);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P3'「座標一覧」、'「地図選択」画面で「OK」が押された座標を処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP3_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only wired to m_CoordSelectP3 on page 0, where it fills CoordP3 from the third
                // combo's list or map choice.
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 'P1'「座標一覧」画面から「測定」ボタンが押された時の処理
        /// </summary>
        /// <param name="coord"></param>
        private Boolean coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // The && short-circuits, so no measurement form opens unless the station setup check
            // passes. The module fills coord by reference, and the return value reports whether a
            // point was produced.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 'P2'「座標一覧」画面から「測定」ボタンが押された時の処理
        /// </summary>
        /// <param name="coord"></param>
        private Boolean coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Same gate for P2: station setup first, then the measurement, which writes the
            // measured point into coord.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 'P3'「座標一覧」画面から「測定」ボタンが押された時の処理
        /// </summary>
        /// <param name="coord"></param>
        private Boolean coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Wired on both pages. On page 1 this module serves comboBox_P1, so the measured point
            // becomes P3.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 'P4'「座標一覧」画面から「測定」ボタンが押された時の処理
        /// </summary>
        /// <param name="coord"></param>
        private Boolean coordSelectP4_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // Only wired on page 1, where P4 is entered through comboBox_P2.
            return m_Data.StationSetup.CheckStationSetup() && m_CoordSelectP4.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// Ｎａｍｅ：CoordSelect_MapForm_Activated
        /// Ｆｕｎｃｔｉｏｎ：地図選択画面がActivatedになった時に起こるイベント
        ///
        /// Argument：MapSelectFormEventArgs e
        ///               MapSelectFormで発生するイベントハンドラの引数
        ///
        /// Return：なし
        /// </summary>
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // In angle mode the typed angle is copied into m_Data before drawing. m_MapDraw
                // reads the same m_Data, so the drawn line uses the angle currently in the combo,
                // even before Next.
                if (m_Page == 0)
                {
                    if (m_Data.CogoWay1 == CogoWay.Angle)
                    {
                        m_Data.AngleP2 = comboBox_P2Angle.Data;
                    }
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    if (m_Data.CogoWay2 == CogoWay.Angle)
                    {
                        m_Data.AngleP4 = comboBox_P2Angle.Data;
                    }
                }
                // Activation draws with -1, while the select-entity handlers below pass the point
                // number 1–4.
                m_MapDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｎａｍｅ：CoordSelectP1_CadDrawSelectEntity
        /// Ｆｕｎｃｔｉｏｎ：Ｐ１がデータをセレクトした時に起こるハンドラ
        ///
        /// Argument：MapSelectFormEventArgs e
        ///                    MapSelectFormで発生するイベントハンドラの引数
        ///
        /// Return：なし
        /// </summary>
        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // Redraws with point number 1 after the user picks an entity on the map for P1.
                m_MapDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｎａｍｅ：CoordSelectP2_CadDrawSelectEntity
        /// Ｆｕｎｃｔｉｏｎ：Cadセレクトした時に起こるハンドラ
        ///
        /// Argument：MapSelectFormEventArgs e
        ///                    MapSelectFormで発生するイベントハンドラの引数
        ///
        /// Return：なし
        /// </summary>
        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // Redraws with point number 2 for the P2 pick on the map.
                m_MapDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｎａｍｅ：CoordSelectP3_CadDrawSelectEntity
        /// Ｆｕｎｃｔｉｏｎ：P３がデータをセレクトした時に起こるハンドラ
        ///
        /// Argument：MapSelectFormEventArgs e
        ///               MapSelectFormで発生するイベントハンドラの引数
        ///
        /// Return：なし
        /// </summary>
        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // Redraws with point number 3. On page 1 this handler serves the module bound to
                // comboBox_P1.
                m_MapDraw.Draw(e, 3);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Ｎａｍｅ：CoordSelectP4_CadDrawSelectEntity
        /// Ｆｕｎｃｔｉｏｎ：P４がデータをセレクトした時に起こるハンドラ
        ///
        /// Argument：MapSelectFormEventArgs e
        ///                    MapSelectFormで発生するイベントハンドラの引数
        ///
        /// Return：なし
        /// </summary>
        private void CoordSelectP4_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // Redraws with point number 4 for the second line's second point on page 1.
                m_MapDraw.Draw(e, 4);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「次へ」ボタン押された処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Validation also writes to m_Data: the angle, the angle stack, and emptied or
                // reset P2/P4 values. Nothing else is saved if it fails.
                if (CheckInputCoord() == false)
                {
                    return;
                }

                // 座標スタック確定
                this.comboBox_P1.WriteStack();
                this.comboBox_P2.WriteStack();
                this.comboBox_P3.WriteStack();

                m_MapDraw.DeleteLayer();
                switch (m_Data.CogoType)
                {
                // Page 0 of a line–line intersection only moves the shared data to page 1. Page 1
                // has both lines and runs the intersection. The perpendicular type computes right
                // away. Other types do no calculation here.
                case CogoType.CrossPoint_LineLine:
                    if (m_Page == 0)
                    {
                        m_Data.Page = 1;
                    }
                    else if (m_Page == 1)
                    {
                        m_Data.CalcCrossPoint();
                    }
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    m_Data.CalcCrossPoint();
                    break;
                }
                // The registry keeps the last mode for the next page load. This is skipped if the
                // calculation throws.
                Write();
                CloseOK();
            }
            catch (BasicCalc2DException ex)
            {
                // A calculation error is shown and the page still closes with OK. Write is not
                // called, so the saved mode keeps its old value.
                UIParts.MesBox.Show(ex.Message, MessageBoxIcon.Error);
                CloseOK();
            }
            catch (Exception ex)
            {
                // Any other failure leaves the page open so the user can correct the input.
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力された座標をチェックする
        /// </summary>
        /// <returns></returns>
        private Boolean CheckInputCoord()
        {
            switch (m_Data.CogoType)
            {
            case CogoType.CrossPoint_LineLine:
                // The line–line type checks only the current line's two inputs: P1/P2 on page 0
                // and P3/P4 on page 1.
                if (m_Page == 0) return CheckInputDataP1P2();
                return CheckInputDataP3P4();
            case CogoType.CrossPoint_Line_Perpendicurars:
                // The perpendicular type needs the first line's inputs and a P3. A missing P3
                // moves focus to its combo.
                if (CheckInputDataP1P2() == false) return false;
                if (m_Data.CheckSelectCoord(m_Data.CoordP3, Properties.Resources.WarMes_SelectPerP3Coord) == false)
                {
                    comboBox_P3.Focus();
                    return false;
                }
                break;
            default:
                // All other types, such as line–circle and Offset, need only the first line's
                // inputs.
                if (CheckInputDataP1P2() == false) return false;
                break;
            }
            return true;
        }

        /// <summary>
        /// P1,P2の入力されたデータをチェックする
        /// </summary>
        /// <returns></returns>
        private Boolean CheckInputDataP1P2()
        {
            // P1 is always required. CheckSelectCoord is given the warning text to use, and a
            // failure moves focus to the combo to fix.
            if (m_Data.CheckSelectCoord(m_Data.CoordP1, Properties.Resources.WarMes_SelectStartP1Coord) == false)
            {
                comboBox_P1.Focus();
                return false;
            }

            // Coordinate mode needs a second point different from P1. It also clears AngleP2, so a
            // leftover angle cannot define the line.
            if (radioButton_Coord.Checked == true)
            {
                if (m_Data.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectEndP2Coord) == false)
                {
                    comboBox_P2.Focus();
                    return false;
                }
                // コンプレックスで座標位置が同じであることをチェック
                if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate) == true)
                {
                    UIParts.MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                    return false;
                }
                m_Data.AngleP2 = Common.Angle.DataEmpty;
            }
            else
            {
                // Angle mode takes the angle from the combo, saves it to the angle stack, and
                // empties CoordP2, so a stale second point is not used with the angle.
                m_Data.AngleP2 = comboBox_P2Angle.Data;
                comboBox_P2Angle.WriteStack();
                m_Data.CoordP2.Empty();
            }
            return true;
        }

        /// <summary>
        /// P3,P4の入力されたデータをチェックする
        /// </summary>
        /// <returns></returns>
        private Boolean CheckInputDataP3P4()
        {
            // The warning text for the missing first point depends on the second line's mode.
            string message = m_Data.CogoWay2 == CogoWay.Angle ?
                Properties.Resources.WarMes_SelectP2Coord : Properties.Resources.WarMes_SelectStartP3Coord;
            if (m_Data.CheckSelectCoord(m_Data.CoordP3, message) == false)
            {
                comboBox_P1.Focus();
                return false;
            }
            // Reads CogoWay2 rather than the radio button; both agree because the radio handlers
            // set CogoWay2 on page 1.
            if (m_Data.CogoWay2 == CogoWay.Coordinate)
            {
                if (m_Data.CheckSelectCoord(m_Data.CoordP4, Properties.Resources.WarMes_SelectEndP4Coord) == false)
                {
                    comboBox_P2.Focus();
                    return false;
                }
                // コンプレックスで座標位置が同じであることをチェック
                if (m_Data.CoordP3.Coordinate.Equals(m_Data.CoordP4.Coordinate) == true)
                {
                    UIParts.MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // In angle mode the second line's angle goes into AngleP4 and is saved to the
                // shared angle stack.
                m_Data.AngleP4 = comboBox_P2Angle.Data;
                comboBox_P2Angle.WriteStack();
            }
            return true;
        }

        /// <summary>
        /// 「前へ」ボタン押された処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The map layer is removed before leaving in either direction.
                m_MapDraw.DeleteLayer();
				//第1ページ目の場合
                if (Page == 0)
                {
                    // On the first page, Prev leaves the whole flow through CloseAll(false).
                    CloseAll(false);
                }
                else
				{
					//stage1-2interseciton
                    if (m_Data.CogoType == CogoType.CrossPoint_LineLine && m_Page == 1)
                    {
                        // Going back from the second line resets the shared page to 0.
                        // VisibleOffset and SetOffsetText read m_Data.Page, and they must see the
                        // first line again.
                        m_Data.Page = 0;
                    }
                    Close();                                //１つ前のページに戻る
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// 「Offset」ボタン押された処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOffset_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The offset page is built once with the shared m_Data and registered with Add.
                // Later clicks only move back to it.
                if (m_OffsetIntersection == null)
                {
                    m_OffsetIntersection = new OffsetIntersectionForm(m_Data);
                    Add(m_OffsetIntersection);
                }

                m_MapDraw.DeleteLayer();
                MoveToThePage(m_OffsetIntersection);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「器械設置(I)」ボタン押された処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MenuItemStationSetup_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs station setup on the shared StationSetup. The measurement callbacks check
                // it with CheckStationSetup before they measure.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Endボタンが押されたときの処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // Only after the user confirms is the map layer removed and the flow closed with
                // CloseAll(true). Otherwise nothing changes.
                if (Cogo.AskEndModule())
                {
                    m_MapDraw.DeleteLayer();
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画面を表示する時の処理
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // The group box title tells the two line–line pages apart. All other types share
                // one title.
                if (m_Data.CogoType == CogoType.CrossPoint_LineLine)
                {
                    if (m_Page == 0)
                    {
                        groupBox.Title = Properties.Resources.DefinitionLine1;
                    }
                    else
                    {
                        // CogoType.CrossPoint_LineLine 2ページ目
                        groupBox.Title = Properties.Resources.DefinitionLine2;
                    }
                }
                else
                {
                    groupBox.Title = Properties.Resources.DefinitionLine;
                }

                // The combos whose point in m_Data is empty lose their selection, so none looks
                // chosen while no point is stored.
                if (m_Page == 0)
                {
                    InitSelectedIndex(this.comboBox_P1, m_Data.CoordP1);
                    InitSelectedIndex(this.comboBox_P2, m_Data.CoordP2);
                    InitSelectedIndex(this.comboBox_P3, m_Data.CoordP3);
                }
                else
                {
                    // CogoType.CrossPoint_LineLine 2ページ目
                    InitSelectedIndex(this.comboBox_P1, m_Data.CoordP3);
                    InitSelectedIndex(this.comboBox_P2, m_Data.CoordP4);
                }
                // Done last. Read may change the radio selection, and the CheckedChanged handler
                // then resets the mode and refreshes the view for this page.
                Read();
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コンボボックスの初期化。画面構成要素を変えた場合は修正すること。
        /// </summary>
        private void InitSelectedIndex(UIParts.BaseComboBox comboBox,SurveyCoordinate coord)
        {
            // Only empty points reset the combo. A stored point leaves the current selection
            // unchanged.
            if (coord.IsEmpty() == true)
            {
                comboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// true means the line is defined by coordinates and false means by angle. The setter
        /// checks one radio button, and the group unchecks the other.
        /// </summary>
        Boolean LineWay
        {
            get { return radioButton_Coord.Checked; }
            set
            {
                // Setting Checked to true on a button that is already checked raises no
                // CheckedChanged. The view is refreshed only when the mode actually changes.
                if (value)
                    radioButton_Coord.Checked = true;
                else
                    radioButton_Angle.Checked = true;
            }
        }

        /// <summary> 環境読み込み</summary>
        private void Read()
        {
            // A missing value reads as 0, which means angle mode. For example, a stored 1 checks
            // the Coordinate button and sets the current line's way to Coordinate.
            int iRead = (int)Common.RegistryMgr.GetValue(Cogo.RegRoot, RegCogoWay, 0);
            LineWay = iRead == 0 ? false : true;
        }

        /// <summary> 環境書き込み</summary>
        private void Write()
        {
            // Stores 1 for coordinate mode and 0 for angle mode. It is only called after a
            // successful Next.
            int iWrite = LineWay == true ? 1 : 0;
            Common.RegistryMgr.SetValue(Cogo.RegRoot, RegCogoWay, iWrite);
        }

        /// <summary> OnActivatedイベント </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The offset summary is rebuilt each time the page becomes active, so it shows
                // offset values changed while another page, such as the offset page, was in front.
                SetOffsetText();
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>Offset設定の場合に表示する文章をセット </summary>
        private void SetOffsetText()
        {
            string str = string.Empty;

            // Picks the first or second line's offset by the shared m_Data.Page, not by m_Page.
            Common.Distance dist = m_Data.Page == 0 ? m_Data.Line1OffsetDist : m_Data.Line2OffsetDist;
            Common.Angle ang = m_Data.Page == 0 ? m_Data.Line1OffsetAngle : m_Data.Line2OffsetAngle;
            // Each part is added only when it has a value. With only an angle the text is the
            // angle label, the trimmed angle and one trailing space; with both, the distance part
            // follows that space.
            if (ang.HasValue == true)
            {
                str += Properties.Resources.View_AngleColon;
                str += AppResources.ToStringAngleMax(ang).Trim(' ').ToString();
                str += " ";
            }

            if (dist.HasValue == true)
            {
                str += Properties.Resources.View_DistColon;
                str += AppResources.ToString(dist).ToString();
            }

            // The offset prefix is added only when at least one part exists. Otherwise the label
            // is cleared to an empty string.
            if (str != string.Empty)
            {
                str = Properties.Resources.View_OffsetSpece + str;
            }

            label_OffsetLine.Text = str;
        }

        /// <summary>測定結果描画 </summary>
        protected override void OnPaintDraw(UIParts.DrawDraw draw)
        {
            try
            {
                // The sketch is drawn by CogoDraw from the current m_Data, so it follows whatever
                // the handlers have stored so far.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
    }
}
