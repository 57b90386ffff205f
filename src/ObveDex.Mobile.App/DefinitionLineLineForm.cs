/*
 * Collects four coordinates, P1 to P4, for a line-line intersection calculation and stores them in
 * one shared CogoData, m_Data. Each point has a combo box, a list button and a map button, all
 * served by its own CoordSelectModule, and every path (combo change, list or map pick, module OK)
 * writes back into m_Data.CoordP1..CoordP4. A single MapSelectFormCadDraw, built on the same
 * m_Data, draws for all four modules and is told which point is being picked. Next validates P1 to
 * P4 in order, saves the combo strings to their stacks, removes the map layer, runs CalcCrossPoint
 * and closes. The public constructor's order matters: m_Data must exist before the modules are
 * built from its DataCenter, and the modules must exist before their map events are subscribed.
 */
using ObveDex.Mobile.UIParts;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 2線交点計算画面
	/// </summary>
	internal sealed partial class DefinitionLineLineForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// プロパティからのみコンストラクタを呼ぶために必要
		/// これがあることで、ビルダは引数のないコンストラクタを生成しなくなる。
		/// </summary>
		private DefinitionLineLineForm()
		{
			// Only the designer controls, a fresh CogoData typed CrossPoint_LineLine and the help
			// text are set up here; the coordinate modules, the map drawer, the icons and the
			// combo items all stay unset on an instance built this way.
			InitializeComponent();
			m_Data = new CogoData();
			m_Data.CogoType = CogoType.CrossPoint_LineLine;
			SetBitmapAndMsg();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">画面入出力データ</param>
		public DefinitionLineLineForm(CogoData data)
		{
			// Any exception during setup is shown to the user and swallowed, so construction still
			// returns a form, possibly with only the steps before the failing one done.
			try
			{
				// Assigned first because InitializeSelectCoord builds every module from
				// m_Data.DataCenter, and the map drawer below also takes m_Data.
				m_Data = data;

				InitializeComponent();
				InitializeSelectCoord();
				// Must follow InitializeSelectCoord, because it subscribes to events on the four
				// module instances that call creates.
				InitializeMapSelectForm();
				// The drawer is given the same CogoData the form edits, so each time it draws it
				// works from the coordinates chosen so far.
				m_MapCadDraw = new MapSelectFormCadDraw(m_Data);

				SetBitmapAndMsg();
				SetIconButton();
				// Runs last: it fills all four combos and restores each one's earlier entries from
				// its stack.
				SetComboBoxItems();
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
        }

		#region フィールド

		/// <summary>
		/// 画面入出力データ
		/// </summary>
		private CogoData m_Data;

		/// <summary>
		/// 座標P1選択モジュール
		/// </summary>
		private CoordSelectModule m_CoordSelectP1;

        /// <summary>
        /// 座標P2選択モジュール
        /// </summary>
        private CoordSelectModule m_CoordSelectP2;

        /// <summary>
        /// 座標P3選択モジュール
        /// </summary>
        private CoordSelectModule m_CoordSelectP3;

        /// <summary>
        /// 座標P4選択モジュール
        /// </summary>
        private CoordSelectModule m_CoordSelectP4;

        /// <summary>
        /// 地図選択画面CAD描画
        /// </summary>
        private MapSelectFormCadDraw m_MapCadDraw;
		#endregion

		#region セットメソッド

		/// <summary>
		/// 画像とメッセージの設定
		/// </summary>
		private void SetBitmapAndMsg()
		{
			// Setting SelectionStart to 0 puts the caret at the start of the help text, so the
			// text box opens showing its beginning.
			textBox_Mes.Text = Properties.Resources.Help_LineLine;
			textBox_Mes.SelectionStart = 0;
		}

		/// <summary>
		/// アイコンボタンの設定
		/// </summary>
		private void SetIconButton()
		{
			// Each point gets the same pair of icons: the coordinate-list icon on its List button
			// and the map-edit icon on its Map button.
			button_List1.Icon = AppResources.LoadIcon(IconType.CoordFileList);
			button_Map1  .Icon = AppResources.LoadIcon(IconType.MapEdit);

            button_List2.Icon = AppResources.LoadIcon(IconType.CoordFileList);
            button_Map2.Icon = AppResources.LoadIcon(IconType.MapEdit);

            button_List3.Icon = AppResources.LoadIcon(IconType.CoordFileList);
            button_Map3.Icon = AppResources.LoadIcon(IconType.MapEdit);

            button_List4.Icon = AppResources.LoadIcon(IconType.CoordFileList);
            button_Map4.Icon = AppResources.LoadIcon(IconType.MapEdit);
        }

		/// <summary>
		/// 座標選択モジュールの初期化処理
		/// </summary>
		private void InitializeSelectCoord()
		{
            //P1
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
			// Each module is wired three ways: the OK event of its selection screen, the combo box
			// it drives, and a callback for the second combo selection. P2 to P4 below repeat this
			// pattern with their own handlers and combos.
			m_CoordSelectP1.ButtonOKClick += new System.EventHandler(this.coordSelectP1_ButtonOK_Click);
			m_CoordSelectP1.ComboBox = comboBox_P1;
			m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

            //P2
            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelectP2.ButtonOKClick += new System.EventHandler(this.coordSelectP2_ButtonOK_Click);
			m_CoordSelectP2.ComboBox = comboBox_P2;
			m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

            //P3
            m_CoordSelectP3 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP3.ButtonOKClick += new System.EventHandler(this.coordSelectP3_ButtonOK_Click);
            m_CoordSelectP3.ComboBox = comboBox_P3;
            m_CoordSelectP3.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP3_SelectedIndexChangedSecond);

            //P4
            m_CoordSelectP4 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP4.ButtonOKClick += new System.EventHandler(this.coordSelectP4_ButtonOK_Click);
            m_CoordSelectP4.ComboBox = comboBox_P4;
            m_CoordSelectP4.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP4_SelectedIndexChangedSecond);
        }

        /// <summary>
        /// コンボボックスの初期設定
        /// </summary>
        private void SetComboBoxItems()
        {
            // One shared list of choices is added to all four combos, and then each combo reads
            // its own stack, StackCoordP1 to StackCoordP4, so earlier entries are kept per point.
            List<string> cmbList = Cogo.GetComoboBoxList();

            comboBox_P1  .SetAddString(cmbList);
            comboBox_P2  .SetAddString(cmbList);
            comboBox_P3.SetAddString(cmbList);
            comboBox_P4.SetAddString(cmbList);

            // These stacks are written back only in Event_ButtonNext_Click, after input has passed
            // validation; leaving by Prev or End does not save them.
            comboBox_P1  .ReadStack(Cogo.StackCoordP1, string.Empty);
            comboBox_P2  .ReadStack(Cogo.StackCoordP2, string.Empty);
            comboBox_P3.ReadStack(Cogo.StackCoordP3, string.Empty);
            comboBox_P4.ReadStack(Cogo.StackCoordP4, string.Empty);
        }

        /// <summary>
        /// All four modules share one Activated handler, which draws with index -1, while each
        /// module's entity-selection handler passes its own point number, 1 to 4, to
        /// m_MapCadDraw.Draw.
        /// </summary>
        private void InitializeMapSelectForm()
		{
            m_CoordSelectP1.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
            m_CoordSelectP2.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
            m_CoordSelectP3.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
            m_CoordSelectP4.MapSelectForm_Activated += new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);

            this.m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP1_CadDrawSelectEntity);
            this.m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP2_CadDrawSelectEntity);
            this.m_CoordSelectP3.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP3_CadDrawSelectEntity);
            this.m_CoordSelectP4.MapSelectForm_CadDraw_SelectEntity += new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP4_CadDrawSelectEntity);
        }
		#endregion

		#region デザイナイベント

		/// <summary>
		/// The designer-wired handlers in this region only forward to the Event_ methods below,
		/// which hold the try/catch and the actual work.
		/// </summary>
		private void comboBox_P1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBoxP1_SelectedIndexChanged(sender, e);
		}

		private void comboBox_P2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBoxP2_SelectedIndexChanged(sender, e);
		}

		private void comboBox_P3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBoxP3_SelectedIndexChanged(sender, e);
		}

		private void comboBox_P4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_comboBoxP4_SelectedIndexChanged(sender, e);
		}

		private void button_ListP1_Click(object sender, System.EventArgs e)
		{
			Event_ButtonListP1_Click(sender, e);
		}

		private void button_ListP2_Click(object sender, System.EventArgs e)
		{
			Event_ButtonListP2_Click(sender, e);
		}

		private void button_ListP3_Click(object sender, System.EventArgs e)
		{
			Event_ButtonListP3_Click(sender, e);
		}

		private void button_ListP4_Click(object sender, System.EventArgs e)
		{
			Event_ButtonListP4_Click(sender, e);
		}

		private void button_MapP1_Click(object sender, System.EventArgs e)
		{
			Event_ButtonMapP1_Click(sender, e);
		}

		private void button_MapP2_Click(object sender, System.EventArgs e)
		{
			Event_ButtonMapP2_Click(sender, e);
		}

		private void button_MapP3_Click(object sender, System.EventArgs e)
		{
			Event_ButtonMapP3_Click(sender, e);
		}

		private void button_MapP4_Click(object sender, System.EventArgs e)
		{
			Event_ButtonMapP4_Click(sender, e);
		}

		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			// Forwards to Evnet_ButtonPrev_Click; the handler name is used as it is spelled.
			Evnet_ButtonPrev_Click(sender, e);
		}

		private void menuItem_StationSetup_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemStationSetup_Click(sender, e);
		}
		#endregion

		#region イベントハンドラ
		#region コンボボックス

		/// <summary>
		/// コンボボックスP1.SelectedIndexChangedイベントの処理
		/// </summary>
		private void Event_comboBoxP1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The module turns the new combo selection into a coordinate, which replaces
				// CoordP1. If it throws, the assignment is skipped, so the old CoordP1 is kept and
				// the error is shown.
				m_Data.CoordP1 = m_CoordSelectP1.SelectedIndexChanged();
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// コンボボックスP2.SelectedIndexChangedイベントの処理
		/// </summary>
		private void Event_comboBoxP2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_Data.CoordP2 = m_CoordSelectP2.SelectedIndexChanged();
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

        /// <summary>
		/// コンボボックスP3.SelectedIndexChangedイベントの処理
		/// </summary>
		private void Event_comboBoxP3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SelectedIndexChanged();
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
		/// コンボボックスP4.SelectedIndexChangedイベントの処理
		/// </summary>
		private void Event_comboBoxP4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_Data.CoordP4 = m_CoordSelectP4.SelectedIndexChanged();
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
        #endregion

        #region ListFormボタン

        /// <summary>
        /// P1ButtonListFormClick処理
        /// </summary>
        private void Event_ButtonListP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens list selection with the current CoordP1 as its starting value. No result
				// is read from this call; the chosen point is taken in
				// coordSelectP1_ButtonOK_Click, which reads the module's SurveyCoordinate.
				m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// P2ButtonListFormClick処理
		/// </summary>
		private void Event_ButtonListP2_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same flow as P1 with its own module and CoordP2; the P3 and P4 handlers below
				// follow the same pattern.
				m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

        /// <summary>
        /// P3ButtonListFormClick処理
        /// </summary>
        private void Event_ButtonListP3_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectListCoord(this, m_Data.CoordP3);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// P4ButtonListFormClick処理
        /// </summary>
        private void Event_ButtonListP4_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectP4.SelectListCoord(this, m_Data.CoordP4);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
        #endregion

        #region mapボタン

        /// <summary>
        /// P1ButtonMapClick処理
        /// </summary>
        private void Event_ButtonMapP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens map selection starting from CoordP1. While it is shown, drawing is routed
				// through CoordSelect_MapForm_Activated and CoordSelectP1_CadDrawSelectEntity, and
				// the pick comes back through the module's OK event.
				m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}
		/// <summary>
		/// P2ButtonMapClick処理
		/// </summary>
		private void Event_ButtonMapP2_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

        /// <summary>
        /// P3ButtonMapClick処理
        /// </summary>
        private void Event_ButtonMapP3_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectP3.SelectMapCoord(this, m_Data.CoordP3);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// P4ButtonMapClick処理
        /// </summary>
        private void Event_ButtonMapP4_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_CoordSelectP4.SelectMapCoord(this, m_Data.CoordP4);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
        #endregion

        #region CoordSelecmodule

        /// <summary>
        /// 座標選択モジュールの座標選択画面OKボタンイベント
        /// </summary>
        private void coordSelectP1_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The data is updated first, then the same coordinate is pushed into the module's
				// combo box, so the shown text and m_Data.CoordP1 agree. If the first step throws,
				// neither changes.
				m_Data.CoordP1 = m_CoordSelectP1.SurveyCoordinate;
				m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 座標選択モジュールの座標選択画面OKボタンイベント
		/// </summary>
		private void coordSelectP2_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_Data.CoordP2 = m_CoordSelectP2.SurveyCoordinate;
				m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

        /// <summary>
        /// 座標選択モジュールの座標選択画面OKボタンイベント
        /// </summary>
        private void coordSelectP3_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Data.CoordP3 = m_CoordSelectP3.SurveyCoordinate;
                m_CoordSelectP3.SetComboBoxItems(m_Data.CoordP3);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// 座標選択モジュールの座標選択画面OKボタンイベント
        /// </summary>
        private void coordSelectP4_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Data.CoordP4 = m_CoordSelectP4.SurveyCoordinate;
                m_CoordSelectP4.SetComboBoxItems(m_Data.CoordP4);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// 座標選択モジュールのコンボボックス2回目の選択イベント
        /// </summary>
        private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			// 機器セットアップチェック
			if (!m_Data.StationSetup.CheckStationSetup())
			{
				// Returns false without opening the measurement form when the instrument station
				// setup check fails; otherwise the result of MsrForm, which may change coord
				// through the ref parameter, is passed back to the module.
				return false;
			}

			// 座標選択画面を呼出し
			return m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
		}
		
		/// <summary>
		/// 座標選択モジュールのコンボボックス2回目の選択イベント
		/// </summary>
		private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			// 機器セットアップチェック
			if (!m_Data.StationSetup.CheckStationSetup())
			{
				// Same guard for P2; the P3 and P4 callbacks below differ only in which module's
				// MsrForm they call.
				return false;
			}
			
			// 座標選択画面を呼出し
			return m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
		}

        /// <summary>
        /// 座標選択モジュールのコンボボックス2回目の選択イベント
        /// </summary>
        private bool coordSelectP3_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // 機器セットアップチェック
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }

            // 座標選択画面を呼出し
            return m_CoordSelectP3.MsrForm(m_Data.StationSetup.Station, ref coord);
        }

        /// <summary>
        /// 座標選択モジュールのコンボボックス2回目の選択イベント
        /// </summary>
        private bool coordSelectP4_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            // 機器セットアップチェック
            if (!m_Data.StationSetup.CheckStationSetup())
            {
                return false;
            }

            // 座標選択画面を呼出し
            return m_CoordSelectP4.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        #endregion

        #region MapSelectForm

        private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
		{
            try
            {
                // Activation of the map form, for any of the four modules, draws with index -1
                // rather than one point's number.
                m_MapCadDraw.Draw(e, -1);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
		{
            try
            {
                // Index 1 tells the shared drawer the pick belongs to P1; the handlers below pass
                // 2, 3 and 4 for their points.
                m_MapCadDraw.Draw(e, 1);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 2);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void CoordSelectP3_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 3);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private void CoordSelectP4_CadDrawSelectEntity(MapSelectFormEventArgs e)
        {
            try
            {
                m_MapCadDraw.Draw(e, 4);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
        #endregion

        #region 次へ・もどる

        /// <summary>
        /// 次へボタンの処理
        /// </summary>
        private void Event_ButtonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 座標入力チェック
				// 入力エラーがあった場合、キャンセル
				if (!CheckInputCoord())
				{
					// CheckInputCoord has already focused the combo box of the first bad point, so
					// Next just stops here with nothing saved and the layer kept.
					return;
				}

                // 文字列スタックに保存します
                comboBox_P1.WriteStack();
                // All four stacks are saved together and only after all four points pass the
                // check.
                comboBox_P2.WriteStack();
                comboBox_P3.WriteStack();
                comboBox_P4.WriteStack();

                // The map layer is removed before the calculation, so it is gone even when
                // CalcCrossPoint throws and the catch below closes the form.
                m_MapCadDraw.DeleteLayer();

                // 交点計算
                m_Data.CalcCrossPoint();

				// 画面を閉じる
				CloseOK();
			}
			catch (BasicCalc2DException bc2Ex)
			{
				// A BasicCalc2DException is shown as a hand-icon message, and the form still
				// closes through CloseOK. Any other exception is only shown, and the form stays
				// open.
				MesBox.Show(bc2Ex.Message, System.Windows.Forms.MessageBoxIcon.Hand);
				CloseOK();
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 座標入力チェック
		/// </summary>
		private bool CheckInputCoord()
		{
			// Points are checked in the order P1, P2, P3, P4. The first failure focuses that
			// point's combo box and returns false, so one press checks no further than the first
			// bad point.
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

            if (!m_Data.CheckSelectCoord(m_Data.CoordP3, Properties.Resources.WarMes_SelectStartP3Coord))
            {
                comboBox_P3.Focus();
                return false;
            }

            if (!m_Data.CheckSelectCoord(m_Data.CoordP4, Properties.Resources.WarMes_SelectEndP4Coord))
            {
                comboBox_P4.Focus();
                return false;
            }

            // Reached only when all four CheckSelectCoord calls succeed.
            return true;
		}

		/// <summary>
		/// もどるボタンの処理
		/// </summary>
		private void Evnet_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
                // As with Next and End, the map layer is removed before closing; Prev closes with
                // CloseAll(false), End with CloseAll(true).
                m_MapCadDraw.DeleteLayer();

				// 画面を閉じる
				CloseAll(false);
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}
		#endregion

        #region メニューイベント

		/// <summary>
		/// 機器セットアップメニューボタンのイベント
		/// </summary>
		private void Event_MenuItemStationSetup_Click(object sender, System.EventArgs e)
		{
			// Opens the instrument station setup that the SelectedIndexChangedSecond callbacks
			// check before opening MsrForm.
			try
			{
				// 機器セットアップデータ画面表示
				m_Data.StationSetup.StationSetupModule();
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}
		
		/// <summary>
		/// コゴメニュー終了ボタンのイベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				// コゴを終了する
				if (Cogo.AskEndModule())
				{
					// Reached only when Cogo.AskEndModule returns true; otherwise the form stays
					// open with its layer and data unchanged.
					m_MapCadDraw.DeleteLayer();
					CloseAll(true);
				}
			}
			catch (System.Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}
        #endregion
        #endregion

        #region オーバーライド

        /// <summary>
        /// ページロード時に呼ばれる関数
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, so the index resets below come after it, and any
                // selection made during loading is cleared and no point starts preselected.
                base.OnPageLoad();

                // フォームロードでインデックス自動設定させない
                comboBox_P1.SelectedIndex = -1;
                comboBox_P2.SelectedIndex = -1;
                comboBox_P3.SelectedIndex = -1;
                comboBox_P4.SelectedIndex = -1;
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// 描画イベント
        /// </summary>
        /// <param name="draw">Draw</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // Every paint draws the current m_Data through CogoDraw, so the points chosen so
                // far appear. An exception in drawing is shown rather than raised out of the paint
                // handler.
                CogoDraw.Draw(draw, m_Data);
            }
            catch (System.Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }
        #endregion
    }
}
