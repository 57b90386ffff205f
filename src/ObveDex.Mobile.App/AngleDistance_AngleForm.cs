/*
 * Lets the user pick two or three survey coordinates and compute an angle from them. There are two
 * modes, chosen by radio buttons: HA uses two points, and dHA uses an origin plus two points and
 * shows a third row. Each point row has a combo box, a list button and a map button, all driven by
 * its own CoordSelectModule, and every path writes the chosen coordinate into the shared CogoData
 * m_Data. Map-form activation and CAD picks redraw through one MapSelectFormCadDraw, passing a
 * point index. Calc validates per mode, saves combo history, calls CalcAngle and closes; Prev and
 * End remove the map layer before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal sealed partial class AngleDistance_AngleForm : BaseFormNextPrevPicture
    {
        ///////////////////////////////////////////////////////////////////////////////
        //
        //	クラス宣言
        //
        ///////////////////////////////////////////////////////////////////////////////
        #region クラス宣言

        private CogoData m_Data;

        /// <summary>
        /// One selector per point row; each is bound to one combo box and feeds only its matching
        /// m_Data.CoordP1, CoordP2 or CoordP3 through the handlers below.
        /// </summary>
        private CoordSelectModule m_CoordSelectP1;
        private CoordSelectModule m_CoordSelectP2;
        private CoordSelectModule m_CoordSelectP3;

        /// <summary>
        /// Built at the end of the public constructor from the same m_Data; the activation, pick,
        /// Prev and End handlers all call into it.
        /// </summary>
        private MapSelectFormCadDraw m_MapCadDraw;

        #endregion

        ///////////////////////////////////////////////////////////////////////////////
        //
        //	コンストラクタ関連(明示的に宣言する場合のみ)
        //
        ///////////////////////////////////////////////////////////////////////////////
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private AngleDistance_AngleForm()
        {
            // Builds the controls and a fresh CogoData of type AngleDistance_Angle; unlike the
            // public constructor it creates no coordinate selectors, combo lists, icons or map
            // drawer.
            this.InitializeComponent();

            m_Data = new CogoData();
            m_Data.CogoType = CogoType.AngleDistance_Angle;

            radioButton_HA.Checked = true;

            this.SetBitmapAndMsg();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">引渡し情報</param>
        public AngleDistance_AngleForm(CogoData data)
        {
            // The whole construction runs inside one try, so any failure is shown through
            // ExceptionMessage instead of being thrown, and the steps after the failing one do not
            // run.
            try
            {
                // m_Data must be set first: the selectors built next read its DataCenter, and the
                // radio-button handler that may fire below writes AngleWay into it.
                m_Data = data;

                this.InitializeComponent();

                this.InitializeSelectCoord();
                // Must come after InitializeSelectCoord, because it subscribes to events on the
                // three selectors that method creates.
                this.InitializeMapSelectForm();

                // If this changes the button's state, the designer-wired CheckedChanged handler
                // runs and sets m_Data.AngleWay to HA, besides the refresh calls that follow.
                radioButton_HA.Checked = true;

                this.ShiftCtrl();

                this.SetBitmapAndMsg();
                this.SetIconButton();

                // Runs after InitializeSelectCoord, so the combo boxes being filled are already
                // bound to their selectors.
                this.SetComboBoxItems();

                // Shares m_Data with the rest of the form, so every Draw call and DeleteLayer
                // below works on the same calculation data.
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        ///////////////////////////////////////////////////////////////////////////////
        //
        //	フォームイベント
        //
        ///////////////////////////////////////////////////////////////////////////////
        #region フォームイベント

        /// <summary>
        /// チェックボックスが変更された時のコントロールの状態を切り替えます。
        /// </summary>
        /// <remarks>基本設計書(表示制御)</remarks>
        private void ShiftCtrl()
        {
        }

        /// <summary>
        /// アイコンの設定を行います。
        /// </summary>
        private void SetIconButton()
        {
            this.button_List1.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map1.Icon = AppResources.LoadIcon(IconType.SelectMap);

            this.button_List2.Icon = AppResources.LoadIcon(IconType.List);
            this.button_Map2.Icon = AppResources.LoadIcon(IconType.SelectMap);

            // The third row's icons are loaded only in dHA mode, the one mode in which
            // SetBitmapAndMsg makes that row visible; both radio handlers call this method again
            // after a switch.
            if (radioButton_dHA.Checked)
            {
                this.button_List3.Icon = AppResources.LoadIcon(IconType.List);
                this.button_Map3.Icon = AppResources.LoadIcon(IconType.SelectMap);
            }
        }

        /// <summary>
        /// 座標選択パーツの設定を行います。
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Each selector gets the shared DataCenter, an OK handler that copies its
            // SurveyCoordinate into m_Data, its combo box, and a second callback that may take a
            // measurement from the station.
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP1.ButtonOKClick += new EventHandler(coordSelectP1_ButtonOK_Click);
            m_CoordSelectP1.ComboBox = comboBox_P1;
            m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += new EventHandler(coordSelectP2_ButtonOK_Click);
            m_CoordSelectP2.ComboBox = comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

            m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP3.ButtonOKClick += new EventHandler(coordSelectP3_ButtonOK_Click);
            m_CoordSelectP3.ComboBox = comboBox_P3;
            m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);
        }

        /// <summary>
        /// コンボボックスにリストを設定します。
        /// </summary>
        private void SetComboBoxItems()
        {
            // All three boxes get the same item list; each then reloads its own history stack
            // (StackCoordP1 to StackCoordP3). The Calc handler's WriteStack calls are what save
            // that history again.
            List<string> comboList = Cogo.GetComoboBoxList();

            comboBox_P1.SetAddString(comboList);
            comboBox_P2.SetAddString(comboList);
            comboBox_P3.SetAddString(comboList);

            comboBox_P1.ReadStack(Cogo.StackCoordP1, string.Empty);
            comboBox_P2.ReadStack(Cogo.StackCoordP2, string.Empty);
            comboBox_P3.ReadStack(Cogo.StackCoordP3, string.Empty);
        }

        /// <summary>
        /// アイコンとメッセージ文字列の設定を行います。
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // The P3 label, combo box and both buttons are shown or hidden together, so in HA mode
            // the whole third row disappears.
            bool visibleP3 = radioButton_dHA.Checked;
            label_P3.Visible = visibleP3;
            comboBox_P3.Visible = visibleP3;
            button_List3.Visible = visibleP3;
            button_Map3.Visible = visibleP3;

            // HA mode labels the rows as P1 and P2 coordinates with line help text; dHA relabels
            // them as origin, P2 and P3 and shows the dHA help text.
            if (radioButton_HA.Checked)
            {
                label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP1);
                label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_CoordP2);
                textBox_Mes.Text = Properties.Resources.Help_LineCoord;
            }
            else
            {
                label_P1.Text = AppResources.ConvertColon(Properties.Resources.View_OriginP1);
                label_P2.Text = AppResources.ConvertColon(Properties.Resources.View_PointP2);
                label_P3.Text = AppResources.ConvertColon(Properties.Resources.View_PointP3);

                textBox_Mes.Text = Properties.Resources.Help_AngleDistance_dHA;
            }

            // Moves the caret back to the start of the message box after its text has been
            // replaced.
            textBox_Mes.SelectionStart = 0;
        }

        /// <summary>
        /// 座標選択パーツの設定を行います。
        /// </summary>
        private void InitializeMapSelectForm()
        {
            // All three selectors share one activation handler, which redraws with index -1; CAD
            // picks go to per-point handlers that pass 1, 2 or 3.
            m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
            m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);
            m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(CoordSelect_MapForm_Activated);

            m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP1_CadDrawSelectEntity);
            m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP2_CadDrawSelectEntity);
            m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(CoordSelectP3_CadDrawSelectEntity);
        }

        /// <summary>
        /// P1コンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selector turns the newly selected entry into a coordinate, which replaces
                // CoordP1; the P2 and P3 handlers below work the same way for their own fields.
                m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P2コンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P3コンボボックス選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxP3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P1リストボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes this form and the current CoordP1 to the selector's list picker; the P2
                // and P3 handlers mirror this with their own selector and field.
                m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P2リストボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P3リストボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonListP3_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P1マップボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the list buttons, but uses the selector's map picker, whose
                // activation and pick events reach the handlers registered in
                // InitializeMapSelectForm.
                m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P2マップボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P3マップボタンクリックイベントハンドラです。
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
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P1座標取得ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the selector's SurveyCoordinate in m_Data first, then pushes that same
                // value back into the combo box so the shown entry matches the stored coordinate.
                m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P2座標取得ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P3座標取得ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coordSelectP3_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// P1コンボ選択時に座標取得イベントが必要である場合の座標取得処理です。
        /// </summary>
        /// <param name="coord"></param>
        /// <returns>成功は true, 失敗は false</returns>
        private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // A measurement is tried only when the station setup check passes; otherwise the
            // callback returns false and leaves coord untouched. On success MsrForm fills coord
            // through the ref parameter using the configured station.
            if (m_Data.StationSetup.CheckStationSetup())
            {
                return m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
            }

            return false;
        }

        /// <summary>
        /// P2コンボ選択時に座標取得イベントが必要である場合の座標取得処理です。
        /// </summary>
        /// <param name="coord"></param>
        /// <returns>成功は true, 失敗は false</returns>
        private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (m_Data.StationSetup.CheckStationSetup())
            {
                return m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
            }

            return false;
        }

        /// <summary>
        /// P3コンボ選択時に座標取得イベントが必要である場合の座標取得処理です。
        /// </summary>
        /// <param name="coord"></param>
        /// <returns>成功は true, 失敗は false</returns>
        private bool coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (m_Data.StationSetup.CheckStationSetup())
            {
                return m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
            }
            return false;
        }

        /// <summary>
        ///　マップフォームがアクティブになるたびに呼ばれるイベントハンドラの処理を行います。
        /// </summary>
        /// <param name="e"></param>
        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
        {
            try
            {
                // Index -1 is used for a plain activation redraw; the pick handlers pass 1, 2 or 3
                // for the point being picked.
                m_MapCadDraw.Draw(e, -1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///　マップフォームのCADコントロールにて、Pickイベント処理を行います。
        /// </summary>
        /// <param name="e"></param>
        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                // Index 1 marks the pick as belonging to P1; the P2 and P3 handlers pass 2 and 3.
                m_MapCadDraw.Draw(e, 1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///　マップフォームのCADコントロールにて、Pickイベント処理を行います。
        /// </summary>
        /// <param name="e"></param>
        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        ///　マップフォームのCADコントロールにて、Pickイベント処理を行います。
        /// </summary>
        /// <param name="e"></param>
        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 3);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// HAラジオボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires both for the button being cleared and for the one being
                // set; this guard lets only the newly checked button's handler refresh the form,
                // so each switch is handled once.
                if (radioButton_HA.Checked)
                {
                    m_Data.AngleWay = AngleWay.HA;
                    this.ShiftCtrl();
                    this.SetBitmapAndMsg();
                    this.SetIconButton();

                    // Forces the message picture to repaint so the drawing matches the new mode.
                    pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// dHAラジオボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_RadioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButton_dHA.Checked)
                {
                    // Mirrors the HA handler: records dHA in m_Data and re-runs the same refresh
                    // steps, which shows the third row.
                    m_Data.AngleWay = AngleWay.dHA;
                    this.ShiftCtrl();
                    this.SetBitmapAndMsg();
                    this.SetIconButton();

                    pictureBox_Mes.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// [計算]ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // The check depends on AngleWay: HA validates P1 and P2, while dHA also validates
                // P3. A failed check returns early, and the form stays open with nothing saved or
                // calculated.
                if (m_Data.AngleWay == AngleWay.HA)
                {
                    if (!CheckInputCoord_HA())
                    {
                        return;
                    }
                }
                else
                {
                    if (!CheckInputCoord_dHA())
                    {
                        return;
                    }
                }

                // History is written only after validation passes; all three boxes are written in
                // either mode.
                comboBox_P1.WriteStack();
                comboBox_P2.WriteStack();
                comboBox_P3.WriteStack();

                // Runs after the stacks are written, so a BasicCalc2DException here still leaves
                // the history saved. Its message is shown as an error dialog and the form stays
                // open; other exceptions go to ExceptionMessage.
                m_Data.CalcAngle();

                // Reached only when CalcAngle did not throw.
                this.CloseOK();
            }
            catch (BasicCalc2DException ex)
            {
                MesBox.Show(ex.Message, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標を入力をチェックを行います。
        /// </summary>
        /// <returns>true:エラーなし、false:エラーあり</returns>
        private bool CheckInputCoord_HA()
        {
            // Each point is checked against its own warning text; on the first failure focus moves
            // to that point's combo box and no further points are checked.
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1, Properties.Resources.WarMes_SelectStartP1Coord))
            {
                comboBox_P1.Focus();
                return false;
            }

            if (!m_Data.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectEndP2Coord))
            {
                comboBox_P2.Focus();
                return false;
            }

            // Two points with equal Coordinate values are rejected with the same-coordinate
            // warning, for example P1 and P2 both picked from one stored point.
            if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 座標を入力をチェックを行います。
        /// </summary>
        /// <returns>true:エラーなし、false:エラーあり</returns>
        private bool CheckInputCoord_dHA()
        {
            if (!m_Data.CheckSelectCoord(m_Data.CoordP1, Properties.Resources.WarMes_SelectOriginCoord))
            {
                comboBox_P1.Focus();
                return false;
            }

            if (!m_Data.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectP2Coord))
            {
                comboBox_P2.Focus();
                return false;
            }

            if (!m_Data.CheckSelectCoord(m_Data.CoordP3, Properties.Resources.WarMes_SelectP3Coord))
            {
                comboBox_P3.Focus();
                return false;
            }

            // Two pairs are compared in order, origin against P2 and then P2 against P3; either
            // match shows the same warning and stops the calculation.
            if (m_Data.CoordP1.Coordinate.Equals(m_Data.CoordP2.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                return false;
            }
            
            if (m_Data.CoordP2.Coordinate.Equals(m_Data.CoordP3.Coordinate))
            {
                MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }


        /// <summary>
        /// [戻る]ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // The map drawing layer is removed before closing; CloseAll(false) here contrasts
                // with CloseAll(true) in the End handler.
                m_MapCadDraw.DeleteLayer();

                this.CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 機械高設定をクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the station setup; the setup it leaves is what the second callbacks test
                // with CheckStationSetup before measuring.
                m_Data.StationSetup.StationSetupModule();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        ///////////////////////////////////////////////////////////////////////////////
        //
        //	フォームオーバーライド関数
        //
        ///////////////////////////////////////////////////////////////////////////////
        #region フォームオーバーライド関数

        /// <summary>
        /// [終了]ボタンクリック時のオーバーライドハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Ends only when AskEndModule returns true; if the user declines, the form and its
                // map layer are left as they were.
                if (Cogo.AskEndModule())
                {
                    m_MapCadDraw.DeleteLayer();

                    this.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ページロード時のオーバーライドハンドラです。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Base loading runs first; the three combo boxes are then cleared so no entry is
                // preselected. If a box had a selection, clearing it fires its
                // SelectedIndexChanged handler, which sets that point again from the selector's
                // result.
                base.OnPageLoad();

                comboBox_P1.SelectedIndex = -1;
                comboBox_P2.SelectedIndex = -1;
                comboBox_P3.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 画像のペイント時のオーバーライドハンドラです。
        /// </summary>
        /// <param name="draw"></param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The whole m_Data is passed, so the picture follows the current AngleWay and the
                // chosen coordinates.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        ///////////////////////////////////////////////////////////////////////////////
        //
        //	コントロールイベント
        //
        ///////////////////////////////////////////////////////////////////////////////
        #region コントロールイベント

        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These designer-wired wrappers only forward to the Event_ methods above, which hold
            // the try/catch and the real work.
            this.Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxP2_SelectedIndexChanged(sender, e);

        }

        private void comboBox_P3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxP3_SelectedIndexChanged(sender, e);

        }

        private void button_ListP1_Click(object sender, EventArgs e)
        {
            this.Event_ButtonListP1_Click(sender, e);
        }

        private void button_ListP2_Click(object sender, EventArgs e)
        {
            this.Event_ButtonListP2_Click(sender, e);
        }

        private void button_ListP3_Click(object sender, EventArgs e)
        {
            this.Event_ButtonListP3_Click(sender, e);
        }

        private void button_MapP1_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMapP1_Click(sender, e);

        }

        private void button_MapP2_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMapP2_Click(sender, e);
        }

        private void button_MapP3_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMapP3_Click(sender, e);
        }

        private void radioButton_HA_CheckedChanged(object sender, EventArgs e)
        {
            this.Event_RadioButton_HA_CheckedChanged(sender, e);
        }

        private void radioButton_dHA_CheckedChanged(object sender, EventArgs e)
        {
            this.Event_RadioButton_dHA_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Wired by the designer to the base form's ButtonOKClick; button_Prev_Click is wired to
        /// ButtonCancelClick.
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCalc_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_ButtonPrev_Click(sender, e);
        }

        private void menuItem_StationSetup_Click(object sender, EventArgs e)
        {
            this.Event_MenuItemStationSetup_Click(sender, e);
        }

        #endregion
    }
}
