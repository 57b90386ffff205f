/*
 * Collects the input for an intersection calculation of two circles, or of a line and a circle,
 * and stores it in one CogoData object (m_Data) that the caller passes in. The constructor
 * connects two CoordSelectModule instances to the centre-point combo boxes, lays out and labels
 * the controls according to m_Data.CogoType, and fills the combo boxes from saved stacks. A centre
 * point reaches m_Data.CoordC1 or CoordC2 in one of three ways: a combo box selection, the list
 * dialog, or a map pick. Radii are copied from the distance combo boxes when the map draws and
 * when OK is pressed. Next validates the input, saves the stacks, removes the map layer, runs
 * CalcCrossPoint and closes the page; Prev removes the layer and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn;
using ObveDex.Mobile.AppCmn.DataEdit;
using static ObveDex.Mobile.Cad.CadControl;
using static ObveDex.Mobile.App.CadDraw;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.SharedData.SurveyDB;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Cogo 交点計算(円と円）定義
    /// </summary>
    internal sealed class DefinitionCircleForm : BaseFormNextPrevPicture
    {
        #region フィールド

        /// <summary>
        /// Container that the designer passes to the combo boxes; Dispose releases it when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;		// 必要なデザイナ変数。
        private System.Windows.Forms.Label label_C1;
        private System.Windows.Forms.Label label_R1;
        /// <summary>
        /// The designer limits both radius boxes to the range 0 to 9999.99.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_C1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private System.Windows.Forms.Label label_C2;
        private System.Windows.Forms.Label label_R2;
        /// <summary>
        /// Shown only for the circle-circle type; ShiftCtrl hides the whole second set (label,
        /// boxes and buttons) for any other type.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_R2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_C2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;

        /// <summary>
        /// Shared calculation data: the event handlers write coordinates and radii into it, and
        /// CalcCrossPoint, the map drawer and OnPaintDraw read them.
        /// </summary>
        private CogoData m_Data;
        /// <summary>
        /// Created in InitializeSelectCoord and bound to comboBox_C1; it must exist before
        /// InitializeMapSelectForm subscribes to its map events.
        /// </summary>
        private CoordSelectModule m_CoordSelectC1;
        private CoordSelectModule m_CoordSelectC2;
        //地図
        private MapSelectFormCadDraw m_MapCadDraw;

        #endregion

        #region シーケンスイベントハンドラ

        /// <summary>
        /// XY座標1の変更イベントハンドラー
        /// </summary>
        private void comboBox_C1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each designer-wired handler only forwards to an Event_* method, and that method
            // holds the try/catch that reports exceptions.
            Event_ComboBoxC1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// XY座標2の変更イベントハンドラー
        /// </summary>
        private void comboBox_C2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxC2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// XY座標1の「座標リスト」ボタンクリックイベントハンドラ
        /// </summary>
        private void button_ListC1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListC1_Click(sender, e);
        }

        /// <summary>
        /// XY座標2の「座標リスト」ボタンクリックイベントハンドラ
        /// </summary>
        private void button_ListC2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListC2_Click(sender, e);
        }

        /// <summary>
        /// XY座標1の「地図から」ボタンクリックイベントハンドラ
        /// </summary>
        private void button_MapC1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapC1_Click(sender, e);
        }

        /// <summary>
        /// XY座標2の「地図から」ボタンクリックイベントハンドラ
        /// </summary>
        private void button_MapC2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapC2_Click(sender, e);
        }

        /// <summary>
        /// 次ページボタンクリックイベントハンドラ
        /// </summary>
        private void button_Next_Click(object sender, System.EventArgs e)
        {
            // Raised through the base form's ButtonOKClick, which the designer hooks up because
            // ButtonOKType is Next.
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// 前ページボタンクリックイベントハンドラ
        /// </summary>
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// 'Station Setup'メニュー項目クリックイベント
        /// </summary>
        private void menuItem_StationSetup_Click(object sender, System.EventArgs e)
        {
            Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base form still disposes its own resources when disposing is false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionCircleForm));
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_R2 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_C2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_R2 = new System.Windows.Forms.Label();
            this.label_C2 = new System.Windows.Forms.Label();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_R1 = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_C1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_R1 = new System.Windows.Forms.Label();
            this.label_C1 = new System.Windows.Forms.Label();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.comboBox_R2);
            this.panel_Top.Controls.Add(this.comboBox_C2);
            this.panel_Top.Controls.Add(this.label_R2);
            this.panel_Top.Controls.Add(this.label_C2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_R1);
            this.panel_Top.Controls.Add(this.comboBox_C1);
            this.panel_Top.Controls.Add(this.label_R1);
            this.panel_Top.Controls.Add(this.label_C1);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_StationSetup});
            // 
            // button_Map2
            // 
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.BitmapOnly;
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapC2_Click);
            // 
            // button_List2
            // 
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.BitmapOnly;
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListC2_Click);
            // 
            // comboBox_R2
            // 
            this.comboBox_R2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_R2, "comboBox_R2");
            this.comboBox_R2.Max = 9999.99;
            this.comboBox_R2.Min = 0;
            this.comboBox_R2.Name = "comboBox_R2";
            // 
            // comboBox_C2
            // 
            this.comboBox_C2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_C2.JobDepend = true;
            resources.ApplyResources(this.comboBox_C2, "comboBox_C2");
            this.comboBox_C2.Name = "comboBox_C2";
            this.comboBox_C2.SelectedIndexChanged += new System.EventHandler(this.comboBox_C2_SelectedIndexChanged);
            // 
            // label_R2
            // 
            resources.ApplyResources(this.label_R2, "label_R2");
            this.label_R2.Name = "label_R2";
            // 
            // label_C2
            // 
            resources.ApplyResources(this.label_C2, "label_C2");
            this.label_C2.Name = "label_C2";
            // 
            // button_Map1
            // 
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.BitmapOnly;
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapC1_Click);
            // 
            // button_List1
            // 
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.BitmapOnly;
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListC1_Click);
            // 
            // comboBox_R1
            // 
            this.comboBox_R1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_R1, "comboBox_R1");
            this.comboBox_R1.Max = 9999.99;
            this.comboBox_R1.Min = 0;
            this.comboBox_R1.Name = "comboBox_R1";
            // 
            // comboBox_C1
            // 
            this.comboBox_C1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_C1.JobDepend = true;
            resources.ApplyResources(this.comboBox_C1, "comboBox_C1");
            this.comboBox_C1.Name = "comboBox_C1";
            this.comboBox_C1.SelectedIndexChanged += new System.EventHandler(this.comboBox_C1_SelectedIndexChanged);
            // 
            // label_R1
            // 
            resources.ApplyResources(this.label_R1, "label_R1");
            this.label_R1.Name = "label_R1";
            // 
            // label_C1
            // 
            resources.ApplyResources(this.label_C1, "label_C1");
            this.label_C1.Name = "label_C1";
            // 
            // menuItem_StationSetup
            // 
            this.menuItem_StationSetup.Index = 8;
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // DefinitionCircleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Return;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            this.HelpContents = "cogo_int_cr_ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionCircleForm";
            this.PanelButton = false;
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// デフォルトフォームコンストラクタ
        /// </summary>
        private DefinitionCircleForm()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            // This constructor makes its own circle-circle data and sets only the labels and
            // message; it creates no coordinate modules, map drawer or combo box contents.
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.CrossPoint_CircleCircle;

            SetBitmapAndMsg();
        }

        #region コンストラクタ

        /// <summary>
        /// デフォルトフォームコンストラクタ
        /// </summary>
        /// <param name="data">交点計算サブメニューデータ</param>
        public DefinitionCircleForm(CogoData data)
        {
            // The order of calls matters: m_Data must be assigned before InitializeSelectCoord
            // reads DataCenter, the controls must exist before anything labels them, and the
            // modules must exist before InitializeMapSelectForm subscribes to them.
            try
            {
                m_Data = data;

                // Windows フォーム デザイナ サポートに必要です。
                InitializeComponent();

                // Creates the two coordinate modules that the map and list handlers below use.
                InitializeSelectCoord();
                //アクティブフォーム作成
                InitializeMapSelectForm();

                SetBitmapAndMsg();
                ShiftCtrl();
                SetIconButton();

                // Clears both coordinates and loads the stacked entries, so every new page starts
                // with no centre point selected.
                SetComboBoxItems();

                #region 地図
                // The drawer keeps m_Data, so the radii copied into it just before a draw are what
                // appears on the map.
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
                #endregion

                // Replaces the designer default "cogo_int_cr_ln" with the help key that matches
                // the actual CogoType.
                SetHelpContents();
            }
            catch (Exception e)
            {
                // Any failure is only shown to the user, and the form is still returned with
                // whatever parts were already initialised.
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// 座標選択モジュールの初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Both modules work on the same DataCenter from m_Data; each one gets its own OK,
            // combo box and second-stage callbacks.
            m_CoordSelectC1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectC1.ButtonOKClick += new EventHandler(coordSelectC1_ButtonOK_Click);
            // Binds the module to comboBox_C1 so that its SelectedIndexChanged and
            // SetComboBoxItems act on that box.
            m_CoordSelectC1.ComboBox = comboBox_C1;
            // The second-stage callback runs the station-setup check and the re-measurement step
            // for coordinate 1.
            m_CoordSelectC1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectC1_SelectedIndexChangedSecond);

            m_CoordSelectC2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectC2.ButtonOKClick += new EventHandler(coordSelectC2_ButtonOK_Click);
            m_CoordSelectC2.ComboBox = comboBox_C2;
            m_CoordSelectC2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectC2_SelectedIndexChangedSecond);
        }
        #endregion

        /// <summary>
        /// CogoType に合わせてパネルの表示を変更する
        /// </summary>
        private void SetBitmapAndMsg()
        {
            //
            // パネルの表示を変更することにより、画面を汎用化しています
            //

            switch (m_Data.CogoType)
            {
                // For line-circle, CogoWay1 selects the label: Coordinate input names the centre
                // P3, and any other way names it P2.
                case CogoType.CrossPoint_LineCircle:
                    // 交点計算（線と円）
                    base.Text = Properties.Resources.View_Title_LineCircle;
                    if (m_Data.CogoWay1 == CogoWay.Coordinate)
                    {
                        // " 中心点(P3) : " 
                        this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP3);
                        // " 中心点(P3)を入力を確認し「OK」を押してください "
                        this.textBox_Mes.Text = Properties.Resources.Help_LineCircleP3;
                    }
                    else
                    {
                        // " 中心点(P2) : " 
                        this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP2);
                        // " 中心点(P2)を入力を確認し「OK」を押してください "
                        this.textBox_Mes.Text = Properties.Resources.Help_LineCircleP2;
                    }
                    // " Radius R : "
                    this.label_R1.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR);

                    break;
                // The circle-circle type is the only case that labels the second centre and the
                // second radius.
                case CogoType.CrossPoint_CircleCircle:
                    // 交点計算（円と円）
                    base.Text = Properties.Resources.View_Title_CircleCircle;
                    // " 中心点(P1) : " 
                    this.label_C1.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP1);
                    // " Radius R1 : " 
                    this.label_R1.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR1);
                    // " 中心点(P2) : "
                    this.label_C2.Text = AppResources.ConvertColon(Properties.Resources.View_CenterP2);
                    // " Radius R2 : "
                    this.label_R2.Text = AppResources.ConvertColon(Properties.Resources.View_RadiusR2);
                    // " 中心点(P1),(P2)を入力し、半径を確認して「OK」を押してください "
                    this.textBox_Mes.Text = Properties.Resources.Help_CircleCircle;
                    break;
                // The remaining CogoType values leave the title, labels and message as the
                // designer resources set them.
                case CogoType.Offset:
                    break;
                case CogoType.Areas:
                    break;
                case CogoType.Road:
                    break;
                case CogoType.CrossPoint_4Point:
                    break;
                case CogoType.CrossPoint_LineLine:
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    break;
                default:
                    break;
            }
            // Puts the caret at the start so the message is shown from its first line.
            textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// アクティブフォーム作成
        /// </summary>
        private void InitializeMapSelectForm()
        {
            //スクリーンを構成する
            m_CoordSelectC1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
            // Both modules share this Activated handler, because it draws without a selected
            // entity (kind -1) and so does not depend on which point is being picked.
            m_CoordSelectC2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);

            // Each module has its own entity handler because the drawing kind differs: coordinate
            // 1 uses 1 or 3, and coordinate 2 uses 2.
            m_CoordSelectC1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectC1_CadDrawSelectEntity);
            m_CoordSelectC2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectC2_CadDrawSelectEntity);
        }

        /// <summary>
        /// データに合わせてパネルの表示を変更する
        /// </summary>
        private void ShiftCtrl()
        {
            // Any type other than circle-circle needs only one centre and one radius, so the
            // second row is hidden and the first row is placed with NewLocation.
            if (m_Data.CogoType != CogoType.CrossPoint_CircleCircle)
            {
                this.label_C2.Visible = false;
                this.comboBox_C2.Visible = false;
                this.label_R2.Visible = false;
                this.comboBox_R2.Visible = false;
                this.button_List2.Visible = false;
                this.button_Map2.Visible = false;

                (label_C1 as Control).Location = NewLocation(0, 32);
                (comboBox_C1 as Control).Location = NewLocation(74, 30);
                (label_R1 as Control).Location = NewLocation(0, 62);
                (comboBox_R1 as Control).Location = NewLocation(74, 60);
                //座標リストボタンを移動
                (button_List1 as Control).Location = new Point((comboBox_C1 as Control).Location.X + (comboBox_C1 as Control).Width + 10, (comboBox_C1 as Control).Location.Y);
                //地図ボタンを移動
                (button_Map1 as Control).Location = new Point((button_List1 as Control).Location.X + (button_List1 as Control).Width, (button_List1 as Control).Location.Y);
            }
            else
            {
                // In circle-circle mode, all six second-row controls move together by -15 so that
                // they stay aligned with one another.
                int iShift = -15;
                ShiftControlVertical(label_C2, iShift);
                ShiftControlVertical(comboBox_C2, iShift);
                ShiftControlVertical(label_R2, iShift);
                ShiftControlVertical(comboBox_R2, iShift);
                ShiftControlVertical(button_List2, iShift);
                ShiftControlVertical(button_Map2, iShift);
            }
        }

        /// <summary>
        /// ボタン画像の変更
        /// </summary>
        private void SetIconButton()
        {
            // Both branches give the first row the same icons; the else branch also sets icons on
            // the second-row buttons, which only this mode shows.
            if (m_Data.CogoType != CogoType.CrossPoint_CircleCircle)
            {
                //座標リストボタン
                this.button_List1.Icon = AppResources.LoadIcon(IconType.Coordinates);
                //地図ボタン
                button_Map1.Icon = AppResources.LoadIcon(IconType.FMap); 
            }
            else
            {
                //座標リストボタン
                this.button_List1.Icon = AppResources.LoadIcon(IconType.Coordinates);
                //地図ボタン
                button_Map1.Icon = AppResources.LoadIcon(IconType.FMap); 

                //座標リストボタン
                this.button_List2.Icon = AppResources.LoadIcon(IconType.Coordinates);
                //地図ボタン
                button_Map2.Icon = AppResources.LoadIcon(IconType.FMap); 
            }
        }

        /// <summary>
        /// コンボボックス初期化
        /// </summary>
        private void SetComboBoxItems()
        {
            // Clears both coordinates first, so the C2 slot holds no old point even when the
            // second row is hidden.
            m_Data.CoordC1.Empty();
            this.m_Data.CoordC2.Empty();

            // コンボボックス作成
            List<string> listStrings = Cogo.GetComoboBoxList();
            // Both centre boxes get the same list of fixed entries before their stacks are read.
            comboBox_C1.SetAddString(listStrings);
            comboBox_C2.SetAddString(listStrings);
            
            // コンボボックスに、スタックの中身を読込む
            this.comboBox_C1.ReadStack(Cogo.StackCoordC1, string.Empty);
            // Clearing again after ReadStack leaves CoordC1 empty even if loading the stack
            // selected an entry and the SelectedIndexChanged handler stored a coordinate.
            m_Data.CoordC1.Empty();

            this.comboBox_C2.ReadStack(Cogo.StackCoordC2, string.Empty);
            m_Data.CoordC2.Empty();

            // Each radius box reads its own stack, with (Distance)10d passed where the coordinate
            // boxes pass string.Empty.
            this.comboBox_R1.ReadStack(Cogo.StackRadius1, (Distance)10d);
            this.comboBox_R2.ReadStack(Cogo.StackRadius2, (Distance)10d);
        }

        /// <summary>
        /// HelpContents設定
        /// </summary>
        private void SetHelpContents()
        {
            //ヘルプ名称
            string strHelpContents = string.Empty;

            // Only the two intersection types have help keys; any other type sets HelpContents to
            // the empty string.
            switch (m_Data.CogoType)
            {
                //交点計算（線と円）
                case CogoType.CrossPoint_LineCircle:
                    strHelpContents = "cogo_int_cr_ln";
                    break;

                //交点計算（円と円）
                case CogoType.CrossPoint_CircleCircle:
                    strHelpContents = "cogo_int_cr_cr";
                    break;
                default:
                    break;
            }

            //呼び出しファンクション名登録（ヘルプ用） 
            base.HelpContents = strHelpContents;
        }


        /// <summary>
        /// "XY座標1"の変更イベントハンドラー
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Event_ComboBoxC1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The module turns the new selection into a SurveyCoordinate, which replaces
                // CoordC1; that path can run the second-stage callback below.
                m_Data.CoordC1 = m_CoordSelectC1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標2"の変更イベントハンドラー
        /// </summary>
        private void Event_ComboBoxC2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same as coordinate 1, but the result goes to CoordC2 through the second module.
                m_Data.CoordC2 = m_CoordSelectC2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標1"の「座標リスト」ボタンクリックイベントハンドラ
        /// </summary>
        private void Event_ButtonListC1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Passes the current CoordC1; the chosen point comes back through the module's
                // ButtonOKClick, which coordSelectC1_ButtonOK_Click handles, and not as a return
                // value.
                m_CoordSelectC1.SelectListCoord(this, m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標2"の「座標リスト」ボタンクリックイベントハンドラ
        /// </summary>
        private void Event_ButtonListC2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same as the list button for coordinate 1, but the result returns through
                // coordSelectC2_ButtonOK_Click.
                m_CoordSelectC2.SelectListCoord(this, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標1"の「地図から」ボタンクリックイベントハンドラ
        /// </summary>
        private void Event_ButtonMapC1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Opens map picking for centre 1; while the map form is open, it raises the
                // Activated and SelectEntity events handled further down.
                m_CoordSelectC1.SelectMapCoord(this, m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標2"の「地図から」ボタンクリックイベントハンドラ
        /// </summary>
        private void Event_ButtonMapC2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Map picking for centre 2; entity selections arrive in
                // CoordSelectC2_CadDrawSelectEntity.
                m_CoordSelectC2.SelectMapCoord(this, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標1"座標選択ダイアログの「OK」を押したらコンボボックスにセットする
        /// </summary>
        private void coordSelectC1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the module's result first and then puts it into the combo box, so m_Data
                // and the visible entry show the same point.
                m_Data.CoordC1 = m_CoordSelectC1.SurveyCoordinate;
                m_CoordSelectC1.SetComboBoxItems(m_Data.CoordC1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標2"座標選択ダイアログの「OK」を押したらコンボボックスにセットする
        /// </summary>
        private void coordSelectC2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Same order as coordinate 1, applied to CoordC2.
                m_Data.CoordC2 = m_CoordSelectC2.SurveyCoordinate;
                m_CoordSelectC2.SetComboBoxItems(m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// "XY座標1" コンボボックス値のセカンドイベント
        /// </summary>
        /// <param name="coord">XY座標</param>
        /// <returns>処理正常：true、処理異常：false</returns>
        private bool coordSelectC1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            //既知点設定で既知点を入力しているか確認し、
            //未入力の場合はメッセージを表示して処理終了
            if (m_Data.StationSetup.CheckStationSetup() == false)
            {
                // No station is set up, so the selection stops here and the measurement step is
                // not reached.
                return false;
            }

            //測定画面を表示し再測定を行うか確認する
            //再測定しない場合はfalse、再測定する場合はtrue
            if (m_CoordSelectC1.MsrForm(this.m_Data.StationSetup.Station, ref coord) == false)
            {
                // MsrForm gets the station and the coordinate by reference, so it can write a
                // newly measured point back into coord; a false result cancels the selection.
                return false;
            }

            // Returns true only when the station is set up and MsrForm succeeded.
            return true;
        }

        /// <summary>
        /// "XY座標2" コンボボックス値のセカンドイベント
        /// </summary>
        /// <param name="coord">XY座標</param>
        /// <returns>処理正常：true、処理異常：false</returns>
        private bool coordSelectC2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            //既知点設定で既知点を入力しているか確認し、
            //未入力の場合はメッセージを表示して処理終了
            if (m_Data.StationSetup.CheckStationSetup() == false)
            {
                // Same station-setup check as coordinate 1.
                return false;
            }

            //測定画面を表示し再測定を行うか確認する
            //再測定しない場合はfalse、再測定する場合はtrue
            if (m_CoordSelectC2.MsrForm(this.m_Data.StationSetup.Station, ref coord) == false)
            {
                // Same measurement step as coordinate 1, using the second module.
                return false;
            }

            // Returns true only when both checks passed.
            return true;
        }

        /// <summary>
        /// アクティブフォームイベント（XY座標１（２））
        /// </summary>
        /// <param name="e">地図情報</param>
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // Line-circle has only one radius, so just Radius1 is copied; circle-circle also
                // copies Radius2 before drawing.
                if (this.m_Data.CogoType == CogoType.CrossPoint_LineCircle)
                {
                    // 交点計算（線・円）半径
                    this.m_Data.Radius1 = this.comboBox_R1.Data;
                }
                else
                {
                    // 交点計算（円・円）
                    this.m_Data.Radius1 = this.comboBox_R1.Data;
                    this.m_Data.Radius2 = this.comboBox_R2.Data;
                }

                // Kind -1 draws the current data without marking either centre as the one being
                // picked.
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CadControl菅制御（XY座標1）
        /// </summary>
        /// <param name="e">地図情報</param>
        private void CoordSelectC1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // 交点計算（線・円）or 交点計算（円・円）共通の半径は、半径：１に設定しています
                this.m_Data.Radius1 = this.comboBox_R1.Data;
                // Radius2 is copied even for line-circle, where comboBox_R2 is hidden and still
                // holds its stack value.
                this.m_Data.Radius2 = this.comboBox_R2.Data;

                // Kind 3 is used when the first point is the line-circle centre, and kind 1 when
                // it is the first circle centre.
                int iKind = (this.m_Data.CogoType == CogoType.CrossPoint_LineCircle) ? 3 : 1;

                m_MapCadDraw.Draw(e, iKind);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// CadControl菅制御（XY座標2）
        /// </summary>
        /// <param name="e">地図情報</param>
        private void CoordSelectC2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // 交点計算（線・円）or 交点計算（円・円）共通の半径は、半径：１に設定しています
                this.m_Data.Radius1 = this.comboBox_R1.Data;
                this.m_Data.Radius2 = this.comboBox_R2.Data;

                // Kind 2 is always used, because a second centre exists only in circle-circle
                // mode.
                m_MapCadDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 次ページボタン（OK）クリックイベントハンドラ
        /// </summary>
        private void Event_ButtonNext_Click(object sender, System.EventArgs e)
        {
            // Steps run in this order: validate (which also saves the radius stacks), save the
            // coordinate stacks, remove the map layer, calculate, close.
            try
            {
                // 入力した座標、半径を確認
                if (!CheckInputCoord()) return;

                // コンボボックスに、スタックを記録
                this.comboBox_C1.WriteStack();
                // The C2 stack is written even when comboBox_C2 is hidden.
                this.comboBox_C2.WriteStack();

                #region 地図線を削除
                // The map layer is removed before the calculation, so it is gone even when
                // CalcCrossPoint throws.
                m_MapCadDraw.DeleteLayer();
                #endregion

                // 交点計算
                m_Data.CalcCrossPoint();

                // 正常終了
                this.CloseOK();
            }
            catch (BasicCalc2DException ex)
            {
                // A calculation error such as no intersection is shown as an error, and the page
                // still closes as OK; any other exception leaves the page open.
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
                //正常終了
                this.CloseOK();
            }
            catch (Exception ex)
            {
                // Any other exception is shown and the page stays open, so the user can correct
                // the input.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力した座標、半径を確認
        /// </summary>
        /// <returns>戻り値</returns>
        private bool CheckInputCoord()
        {
            // "XY座標1"の入力を確認
            if (!m_Data.CheckSelectCoord(m_Data.CoordC1, Properties.Resources.WarMes_SelectCenterCoord))
            {
                // Focus moves to the box that is missing a value, so the user can correct it
                // straight away.
                this.comboBox_C1.Focus();
                return false;
            }

            // 半径１の半径を確認
            this.m_Data.Radius1 = this.comboBox_R1.Data;

            // コンボボックスに、スタックを記録
            this.comboBox_R1.WriteStack();

            // 半径値が、０の場合は、エラー
            if (m_Data.Radius1 == (Distance)0d)
            {
                MesBox.Show(Properties.Resources.WarMes_RadiusZero, MessageBoxIcon.Warning);
                this.comboBox_R1.Focus();
                return false;
            }

            // "XY座標2"を入力したか確認
            if (this.comboBox_C2.Visible)
            {
                // "XY座標2"の入力を確認
                if (!m_Data.CheckSelectCoord(m_Data.CoordC2, Properties.Resources.WarMes_SelectCenterCoord))
                {
                    this.comboBox_C2.Focus();
                    return false;
                }

                // "XY座標1"と"XY座標2"の座標値が同じときは、エラー
                if (m_Data.CoordC1.Coordinate.Equals(m_Data.CoordC2.Coordinate))
                {
                    MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // 半径２を入力したか確認
            if (this.comboBox_R2.Visible)
            {
                // 半径２の半径を確認
                this.m_Data.Radius2 = this.comboBox_R2.Data;

                // コンボボックスに、スタックを記録
                this.comboBox_R2.WriteStack();

                // 半径値が、０の場合は、エラー
                if (m_Data.Radius2 == (Distance)0d)
                {
                    // Same zero test as radius 1, applied to the second radius.
                    MesBox.Show(Properties.Resources.WarMes_RadiusZero, MessageBoxIcon.Warning);
                    this.comboBox_R2.Focus();
                    return false;
                }
            }

            // Returns true only when every visible centre and radius passed its check.
            return true;
        }

        /// <summary>
        /// 前ページボタン（Prev）クリックイベントハンドラ
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            try
            {

                #region 地図線を削除
                // The map layer is removed before closing, on both paths below.
                m_MapCadDraw.DeleteLayer();
                #endregion

                // Page 0 is the first page of the sequence, so going back from it ends all pages
                // with CloseAll(false); any later page closes only itself.
                if (Page == 0)
                {
                    //メインページの前ページなので終了
                    CloseAll(false);
                }
                else
                {
                    //終了
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 'Station Setup'メニュー項目クリックイベント
        /// </summary>
        private void Event_MenuItemStationSetup_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The station set up here is the one the SelectedIndexChangedSecond callbacks
                // check before measuring.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 「End」メニュー項目クリックイベント
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            // CloseAll(true) runs only after the user confirms, through Cogo.AskEndModule, that
            // the module should end.
            try
            {
                // 中止かを尋ねる
                if (Cogo.AskEndModule())
                {
                    //終了
                    CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }

        /// <summary>
        /// 再描画イベント
        /// </summary>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Draws the current m_Data, so the picture reflects the coordinates and radii
                // stored at the time of the repaint.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページがロード（表示、更新）されるとき
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Labels and the message are set again each time the page loads, and combo boxes
                // whose coordinate is empty lose their stale selection.
                base.OnPageLoad();
                // 追加入力中などのとき
                SetBitmapAndMsg();              // 画像とメッセージを再設定

                // A centre point that was cleared, for example by SetComboBoxItems, must not stay
                // selected in its combo box.
                InitSelectedIndex(comboBox_C1, m_Data.CoordC1);
                InitSelectedIndex(comboBox_C2, m_Data.CoordC2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コンボボックスをフレッシュするか判断
        /// </summary>
        private void InitSelectedIndex(BaseComboBox comboBox, SurveyCoordinate coord)
        {
            // Only an empty coordinate resets the box to -1 (no selection); a box whose coordinate
            // is set keeps its current selection.
            if (coord.IsEmpty())
            {
                comboBox.SelectedIndex = -1;
            }
        }
    }
}
