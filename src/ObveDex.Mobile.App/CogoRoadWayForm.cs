/*
 * Computes where a chosen reference point lies relative to the road between the BP and EP
 * coordinates, then shows, draws and logs the result. A point can be picked from the combo box,
 * the list or map pickers of CoordSelectModule, or by tapping a point in the CAD view. Each of
 * these leads to Calc_AddList, which calls RoadCalc.CalcAsBuilt, fills the list view, redraws the
 * result layer and sets the label. m_Data.CoordRef and m_RoadPosition are shared by all of these
 * paths. The OK button opens a memo page whose Recorded event writes the result to the log.
 * LogCompare makes sure a begin block holding BP/EP is written only when those points change, and
 * the block is closed again on exit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using ObveDex.Mobile.UIParts;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	///逆幅杭計算画面
	/// </summary>
	internal sealed class CogoRoadWayForm : BaseFormNextPrev
	{
		#region 変数

		/// <summary>
		/// 逆幅杭計算データ
		/// </summary>
		private CogoRoadData m_Data;
		/// <summary>
		/// Created by the first InitializeCad call, which runs from OnPageLoad or the first setup,
		/// and reused after that; every layer, icon and line drawing goes through it.
		/// </summary>
		private CadDraw m_CadDraw;

		/// <summary>
		/// 座標選択用モジュール
		/// </summary>
		private CoordSelectModule m_CoordSelect;

		/// <summary>
		/// BP開始点アイコン
		/// </summary>
		private CadIconEntity m_IconEntityBP;
		/// <summary>
		/// EP開始点
		/// </summary>
		private CadIconEntity m_IconEntityEP;

		/// <summary>
		/// 逆幅杭計算用
		/// </summary>
		private static bool m_CalcBlock = false;

		/// <summary>
		/// 計算結果データ
		/// </summary>
		private RoadPosition m_RoadPosition;

		/// <summary>
		/// cadコントロール描画フラグ
		/// </summary>
		private bool m_CadControlFlag;
		#region// メモ
		/// <summary>
		/// メモ入力form
		/// </summary>
		private LogMemoInputForm m_LogMemoInputForm;
		#endregion

		/// <summary>
		/// Set by OnPageLoad so that the OnActivated that follows skips a second
		/// InitializeCad/DrawMap; each OnActivated clears it again.
		/// </summary>
		private bool m_OnActivatedBlock = false; //OnActivatedが繰り返し呼ばれるのを防ぐ　応急処置　2008.03.18
		/// <summary>
		/// Log writer for results, created on the first record and reused for every later one.
		/// </summary>
		private LogRecord m_Log;

		/// <summary>
		/// 現在のタブ
		/// </summary>
		private int CurrentTab = 1;
		private bool BaseCenterSetting = true;

		/// <summary>
		/// 前回選択されたコンボボックスのインデックス
		/// </summary>
		private int m_SelectedIndexOld = -1;

		/// <summary>
		/// Tracks whether a begin block is open and which BP/EP coordinate IDs it was written for,
		/// so that repeated records under the same BP/EP share one block.
		/// </summary>
		private LogCompare m_LogCompare = new LogCompare();
		#endregion

		#region インスタンス名

		/// <summary>
		/// ボタン「記録」
		/// </summary>
		private BaseButtonLap button_Record;
		private IContainer components;
		private RoadCadControl roadCadControl;
		private BaseListView listView;
		private ComboBoxString comboBox_Ref;
		private Label label_Ref;
		private BaseButton button_List;
		private CadButtonControl cadButtonControl;
		private Label label_Detail;
		/// <summary>
		/// Set up with a 1000 ms interval; mouse-up starts it, and the tick handler stops it again,
		/// so each mouse-up hides the label once.
		/// </summary>
		private Timer timer;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// フォームの生成
		/// </summary>
		public CogoRoadWayForm(CogoRoadData data)
		{
			// Order matters: the controls must exist before anything touches them, and
			// button_Record must be bound to ButtonOK before it is disabled at the end.
			try
			{
				m_Data = data;
				InitializeComponent();

				// button_Record is an alias for the base form's ButtonOK, so enabling or disabling
				// it controls the OK/record button.
				SetButtonInstance();
				InitializeSelectCoord();
				CreateTabButton();
				roadCadControl.AddUserMenuItems_XSection(false);
				roadCadControl.AddUserMenuItems_Coordinate(true);
				InitListView();
				// A null position gives the empty template rows; the null test short-circuits, so
				// m_Data.CoordRef is not read here.
				AddList(null);
				SetIconButton();

				SetComboBoxItems();
				button_Record.Enabled = false;//記録をとりあえず無効にしておく

				// The tab restored from the registry is written back by the cancel handler.
				CurrentTab = m_Data.ReadReg_DefaultTab();
				m_Data.OpenAsFirst = true;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}
		#endregion

		/// <summary>
		/// 座標選択の初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// The module takes over the combo box and calls back at three points: Second (setup
			// check and measurement), FirstCompleted (drawing the point) and ButtonOK (a list or
			// map pick was confirmed).
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOK_Click);
			m_CoordSelect.ComboBox = comboBox_Ref;
			m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelect_SelectedIndexChangedSecond);
			m_CoordSelect.SelectedIndexChangedFirstCompleted += new CoordSelectModule.SelectedIndexChangedFirstDelegete(coordSelect_SelectedIndexChangedFirstCompleted);

		}

		/// <summary>
		/// コンボボックスに読み込んでスタックアイテムを格納
		/// </summary>
		private void SetComboBoxItems()
		{
			List<String> AddItems = Cogo.GetComoboBoxList();
			comboBox_Ref.SetAddString(AddItems);

			// m_CalcBlock makes the change handler ignore the SelectedIndexChanged events raised
			// while the stack is loaded and the selection is cleared, so no calculation runs
			// during setup.
			m_CalcBlock = true;
			comboBox_Ref.ReadStack(Cogo.StackCoordRef, "");
			// The form opens with nothing selected, so no result appears until the user picks a
			// point.
			comboBox_Ref.SelectedIndex = -1;
			m_CalcBlock = false;
		}

		/// <summary>
		/// アイコンのセットアップ
		/// </summary>
		private void SetIconButton()
		{
			button_List.Icon = AppResources.LoadIcon(IconType.List);
		}

		/// <summary>
		/// リストビューの初期化
		/// </summary>
		private void InitListView()
		{
			// The first column has a fixed width of 95; the second takes the rest and is
			// right-aligned for numbers.
			listView.AddColumns(Resources.ListView_Column_Column, 95);
			listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
		}

		/// <summary>
		/// リストボタンクリック
		/// </summary>
		private void Event_ButtonList_Click(object sender, EventArgs e)
		{
			try
			{
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.All;	//リスト選択は全部
				m_CoordSelect.SelectListCoord(this, m_Data.CoordRef);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 図上ボタンクリック
		/// </summary>
		private void Event_ButtonMap_Click(object sender, EventArgs e)
		{
			try
			{
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.Unknown; //図上選択
				m_CoordSelect.SelectMapCoord(this, m_Data.CoordRef);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 座標選択画面終了時のイベント（リスト画面、図上画面ともに通る）
		/// </summary>
		private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Both pickers end here; the confirmed coordinate becomes the reference, is put
				// into the combo box, and then goes through the same change path as a manual combo
				// selection.
				m_Data.CoordRef = m_CoordSelect.SurveyCoordinate;
				m_CoordSelect.SetComboBoxItems(m_Data.CoordRef);
				Event_ComboBoxRef_SelectedIndexChanged(sender, e);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}
		/// <summary>
		/// 座標選択最初のイベント（ComboBoxの変更イベントで行う必要のあるもの）
		/// </summary>
		private bool coordSelect_SelectedIndexChangedFirstCompleted(ref SurveyCoordinate coord)
		{
			try
			{
				// Draws the newly selected reference point in the CAD view.
				m_CadDraw.DrawPoint(m_Data.CoordRef);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
			// Returns true even if drawing failed, because the exception has already been shown
			// and swallowed, so the selection sequence goes on.
			return true;
		}

		/// <summary>
		/// RoadCadControl選択イベント対象データ抽出
		/// </summary>
		private void Event_RoadCadControl_SelectEntity(object sender, RoadCadControl.SelectEntityEventArgs e)
		{
			try
			{
				// Only the first non-null point entity in the selection is used; a selection with
				// no point entity does nothing.
				foreach (CadEntity ent in e.EntityList)
				{
					if (ent != null && ent.Type == CadEntity.EntityType.Point)
					{
						CadPointEntity pt = (CadPointEntity)ent;
						SelectEntity_Point(pt);
						break;
					}
				}
				return;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// RoadCadControl点ｴﾝﾃｨﾃｨ選択時処理
		/// </summary>
		private void SelectEntity_Point(CadPointEntity pt)
		{
			//DataCenterに同じcoordが存在するかを確認する
			FindSurveyCoordinate FindSurveyCoordinate = new FindSurveyCoordinate(m_Data.DataCenter);
			// The tapped point is matched against DataCenter coordinates; with no match the
			// selection stays as it was and only the fail sound plays.
			SurveyCoordinate Coord = FindSurveyCoordinate.Find(pt);
			if (Coord != null)
			{
				m_Data.CoordRef = Coord;
				comboBox_Ref.SetComboBoxItems(m_Data.CoordRef.PointName, m_Data.CoordRef.CoordID);

				Sound_Pic();
				// m_SelectedIndexOld is updated only here and starts at -1. Example: a first tap
				// that selects index 0 stores 0 and returns without calculating. Tapping the same
				// point again finds 0 == 0 and calls Calc_AddList directly.
				if (comboBox_Ref.SelectedIndex != m_SelectedIndexOld)
				{
					m_SelectedIndexOld = comboBox_Ref.SelectedIndex;
					return;
				}
				Calc_AddList();
			}
			else { Sound_Fail(); }
		}
		private void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}
		private void Sound_Fail()
		{
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();
		}

		/// <summary>
		/// RoadCadControl　ペイントイベント
		/// </summary>
		private void Event_RoadCadControl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// The view is zoomed to the default window once, on the first paint after
				// OnPageLoad clears the flag; later paints keep the user's zoom and pan.
				if (m_CadControlFlag == false)
				{
					MapSelectForm.ZoomDefaultWindow(roadCadControl);
					m_CadControlFlag = true;
				}
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 点名コンボボックス変更イベント
		/// </summary>
		private void Event_ComboBoxRef_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Both flags skip the work while the combo box is being filled or written by code,
				// not changed by the user.
				if (CoordSelectModule.SelectedIndexChangeBlock == false && m_CalcBlock == false)
				{
					//////////////////////////////////////////////////////////////////////
					//
					//	CadDrawに開始点を描画するかどうかのＦＬＡＧを立てて
					//	ここで描画する機構
					//	
					//	(m_SetupDoneの状態を見てから...
					//		　・ｾｯﾄｱｯﾌﾟされていない状態で　この座標選択したとき
					//			描画すると　座標系と合わないから
					//
					//////////////////////////////////////////////////////////////////////
					bool OldSetupDone = m_Data.DataCenter.CurrentStation.SetupDone;//変更前の状態
					m_Data.CoordRef = m_CoordSelect.SelectedIndexChanged();
					bool NewSetupDone = m_Data.DataCenter.CurrentStation.SetupDone;//変更後の状態
					if (!OldSetupDone/*ｾｯﾄｱｯﾌﾟされて無かったのに(初めて座標が変更された)*/)
					{
						if (NewSetupDone/*ｾｯﾄｱｯﾌﾟされた*/)
						{
							InitializeCad();//開始点と終点を表示するための処理（→再描画してない）
						}
					}
					//////////////////////////////////////////////////////////////////////

					if (Calc_AddList() != null)
					{
						// The selection is pushed onto the combo's stack only after a calculation
						// succeeds; m_CalcBlock keeps any index events raised by WriteStack from
						// starting another calculation.
						m_CalcBlock = true;
						comboBox_Ref.WriteStack();
						m_CalcBlock = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#region 横断

		/// <summary>
		/// [横断]クリック
		/// </summary>
		private void Event_ButtonSection_Click(object sender, EventArgs e)
		{
			// The result layer is hidden while the section dialog is open and shown again
			// afterwards.
			try
			{
				//横断のＦＬＡＧをＦＡＬＳＥにして　横断の座標レイヤの表示をＦＡＬＳＥにする
				m_CadDraw.VisibleLayer(Cogo.LayerName, false); //2008.05.15
																 //横断を表示する(UserDataでm_Data.CoordRef使用中)
				using (CalcAsBuildPageManage pMR = new CalcAsBuildPageManage(m_Data))
				{
					pMR.ShowDialog();
					// The dialog works on m_Data, so the result is recalculated and the view
					// rebuilt through OnActivated after it closes.
					Calc_AddList();
					//横断から戻ってきたら再描画する
					OnActivated();
				}
				//横断のＦＬＡＧをＴＵＲＥにして　横断の座標レイヤの表示をＴＵＲＥにする
				m_CadDraw.VisibleLayer(Cogo.LayerName, true); //2008.05.15
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		#endregion

		/// <summary>
		/// ｾｯﾄｱｯﾌﾟﾒﾆｭｰクリック
		/// </summary>
		private void Event_MenuItemStationSetup_Click(object sender, EventArgs e)
		{
			try
			{
				m_Data.StationSetup.StationSetupModule();
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				//ログ記録
				if (m_LogMemoInputForm == null)
				{
					// The memo page is created and added to the page set only once, then reused;
					// its Recorded event performs the actual log write.
					m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, new EventHandler(memoForm_OnPageLoad));
					m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);
					Add(m_LogMemoInputForm);
				}
				MoveToThePage(m_LogMemoInputForm);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}
		private void memoForm_OnPageLoad(Object sender, EventArgs e)
		{
			try
			{
				// The memo page shows the same result rows as this form's list view.
				m_LogMemoInputForm.InitListView(listView);
				m_LogMemoInputForm.AddList(listView);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 記録処理
		/// </summary>
		private void memoForm_Recorded(Object sender, EventArgs e)
		{
			try
			{
				// m_RoadPosition is non-null here in normal use, because the record button is
				// enabled only when a calculation produced a result.
				LogRefPt(m_RoadPosition);
				MesBoxTimerForm.ShowRecordedMessage();
				// After recording, the form goes back to its empty state: no selection, empty
				// list, record disabled and an empty result layer.
				comboBox_Ref.SelectedIndex = -1;
				listView.Items.Clear();
				button_Record.Enabled = false;
				m_RoadPosition = null;
				m_CadDraw.DeleteLayer(Cogo.LayerName);
				m_CadDraw.CreateLayer(Cogo.LayerName, true);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// Noが押された場合
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The current tab is saved, then pending UI messages are processed before the
				// pages close.
				m_Data.WriteReg_DefaultTab(CurrentTab);
				System.Windows.Forms.Application.DoEvents();
				CloseAll(true);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 座標選択2番目のイベント（セットアップの確認と観測）
		/// </summary>
		private bool coordSelect_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			//セットアップの確認
			return m_Data.StationSetup.CheckStationSetup() && m_CoordSelect.MsrForm(m_Data.StationSetup.Station, ref coord);
		}
		/// <summary>
		/// マウスアップ
		/// </summary>
		private void Event_roadCadControl_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				//3秒経過したらラベルを消す
				timer.Enabled = true;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 3秒経過したらラベルを消す　コントロールの右側
		/// </summary>
		private void Event_timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// One-shot: the timer stops itself on the first tick.
				timer.Enabled = false;
				// Guards against a tick that arrives after the label has been disposed.
				if (label_Detail.IsDisposed) { return; }

				if (label_Detail.Visible) { label_Detail.Visible = false; }

			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// ﾒﾆｭｰ[終了]クリック
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The form closes only after the user confirms ending the survey.
				if (MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ページロードイベント
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				//CadControl初期化
				InitializeCad();
				// Stops the OnActivated that follows page load from running InitializeCad a second
				// time.
				m_OnActivatedBlock = true;

				// Makes the next paint zoom to the default window.
				m_CadControlFlag = false;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// CadControl初期化
		/// </summary>
		private void InitializeCad()
		{
			// Sections, coordinates and stations are drawn in this order, so the station layer
			// lies above the section-position layer.
			roadCadControl.DrawXSectionAll(m_Data.DataCenter);
			roadCadControl.DrawCoordinate(m_Data.DataCenter);
			//レイヤを順番を変更
			// 測点レイヤを横断形状位置レイヤの外側に描画
			roadCadControl.DrawStation(m_Data.DataCenter);

			//逆幅杭計算では横断形状位置は非表示
			roadCadControl.VisibleXSectionAll = false;

			//描画
			if (m_CadDraw == null) { m_CadDraw = new CadDraw(roadCadControl); }
			// Deleting and recreating the result layer removes any previous result drawing.
			m_CadDraw.DeleteLayer(Cogo.LayerName);
			m_CadDraw.CreateLayer(Cogo.LayerName, true);
 
			// Both icon references are cleared, so DrawIcon creates fresh icons on the new layer
			// instead of editing ones on the deleted layer.
			m_IconEntityBP = m_IconEntityEP = null;
			m_IconEntityBP = DrawIcon(m_Data.CoordBP, m_IconEntityBP);
			m_IconEntityEP = DrawIcon(m_Data.CoordEP, m_IconEntityEP);
		}

		/// <summary>
		/// アイコンの描画
		/// </summary>
		private CadIconEntity DrawIcon(SurveyCoordinate coord, CadIconEntity entity)
		{
			// With no entity, a new road-center icon is drawn; otherwise the existing icon is
			// moved to the coordinate and updated in place.
			if (entity == null)
			{
				entity = m_CadDraw.DrawIcon(IconType.RoadCenter, coord);
				return entity;
			}
			else
			{
				entity.Location = coord.Coordinate;
				m_CadDraw.EditEntity(entity);
				return entity;
			}
		}

		/// <summary>
		/// ページセレクト終了
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();

				// Skipped only right after OnPageLoad; every other activation rebuilds the CAD
				// view and redraws the current result.
				if (!m_OnActivatedBlock)
				{
					InitializeCad();	//DataCenterが変更されている可能性があるので再初期化
					DrawMap(m_RoadPosition);
				}
				m_OnActivatedBlock = false;

				InitializeTabPage();
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 引数が入力及び選択されているときのみ算出し、算出した結果をリストに表示
		/// </summary>
		private RoadPosition Calc_AddList()
		{
			// With no usable reference point, CheckInputData moves focus to the combo box, and
			// null is returned with the list and map left unchanged.
			if (CheckInputData())
			{
				m_RoadPosition = CalcRoadPosition(true);
				AddList(m_RoadPosition);
				DrawMap(m_RoadPosition);
				DrawLabel(m_RoadPosition);
				// The record button follows the result, so a failed calculation (null) disables
				// recording.
				button_Record.Enabled = (m_RoadPosition != null);
				return m_RoadPosition;
			}
			return null;
		}

		/// <summary>
		/// リストに値を表示
		/// </summary>
		private void AddList(RoadPosition roadPosition)
		{
			listView.Items.Clear();
			// With no result or no 2D reference coordinate, the same row layout is shown with
			// empty values.
			if (roadPosition == null || m_Data.CoordRef.IsExist2D() == false)
			{
				//点名
				listView.AddList(Resources.View_PointName, "");
				//幅員
				listView.AddList(Resources.View_Width, "");
				//累距
				listView.AddList(Resources.View_CumulativeDist, "");
				//高さ
				listView.AddList(Resources.View_Height, "");
				listView.AddList("");
				//入力座標
				listView.AddList(Resources.View_Point, "");
				// DataEmpty in all three axes fills the coordinate rows with empty values.
				listView.AddListVertical3D(new SurveyCoordinate(
					(double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty));
				listView.AddList("");
				//交点
				listView.AddList(Resources.View_CoordCenger);
				listView.AddListVertical3D(new Coordinate(
					(double)Distance.DataEmpty, (double)Distance.DataEmpty, (double)Distance.DataEmpty));
			}
			else
			{
				//点名
				listView.AddList(Resources.View_PointName, roadPosition.Name);
				//幅員
				Distance sign = (Distance)(IsStructureTypeRiver ? -1d : 1d);
				// For the River structure type the width is shown with its sign flipped. Example:
				// an OffsetDist of 3.5 is listed as -3.5.
				listView.AddList(Resources.View_Width, sign * roadPosition.OffsetDist);
				//累距
				listView.AddList(Resources.View_CumulativeDist, roadPosition.CumulativeDist);
				//高さ
				listView.AddList(Resources.View_Height, roadPosition.OffsetCoord.Z);
				listView.AddList("");

				// An empty center Z means the result has no height, so both coordinates are listed
				// in 2D form.
				if (roadPosition.CenterCoord.Z != Distance.DataEmpty)
				{
					//座標有り
					//入力座標
					listView.AddList(Resources.View_Point, m_Data.CoordRef.PointName);
					listView.AddListVertical3D(m_Data.CoordRef);
					listView.AddList("");

					//交点
					listView.AddList(Resources.View_CoordCenger);
					listView.AddListVertical3D(roadPosition.CenterCoord);

				}
				else
				{
					//座標なし
					listView.AddList(Resources.View_Point, m_Data.CoordRef.PointName);
					listView.AddListVertical2D(m_Data.CoordRef);
					listView.AddList("");
					//交点
					listView.AddList(Resources.View_CoordCenger);
					listView.AddListVertical2D(roadPosition.CenterCoord);
				}
			}
		}

		/// <summary>
		/// 	構造物が水路か判定
		/// </summary>
		/// <value> 
		///		true  構造物＝水路
		///		false 構造物≠水路
		///	</value>
		private bool IsStructureTypeRiver
		{
			get
			{
				if (m_Data.DataCenter.JobInfo.StructureType == StructureType.River)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 引数を元に地図を描画
		/// </summary>
		private void DrawMap(RoadPosition roadPosition)
		{
			// The layer is rebuilt on every call, so results replace each other and never pile up;
			// BP and EP icons are redrawn every time.
			m_CadDraw.DeleteLayer(Cogo.LayerName);
			m_CadDraw.CreateLayer(Cogo.LayerName, true);

			m_CadDraw.DrawIcon(IconType.RoadCenter, m_Data.CoordBP);
			m_CadDraw.DrawIcon(IconType.RoadCenter, m_Data.CoordEP);

			if (roadPosition != null)
			{
				// Draws a line from the center point to the offset point, with a road-offset icon
				// at the center and a temporary-point icon at the offset.
				m_CadDraw.DrawLine(roadPosition.CenterCoord, roadPosition.OffsetCoord);
				m_CadDraw.DrawIcon(IconType.RoadOffset, roadPosition.CenterCoord);
				m_CadDraw.DrawIcon(IconType.PointTemporary, roadPosition.OffsetCoord);
			}
		}

		/// <summary>
		/// 距離と幅員ラベル
		/// </summary>
		private void DrawLabel(RoadPosition roadPosition)
		{
			// With no result the label is cleared and hidden; otherwise it shows the width and the
			// name, and the timer later hides it after a mouse-up.
			if (roadPosition == null)
			{
				label_Detail.Text = "";
				label_Detail.Visible = false;
			}
			else
			{
				String LabelText = "";
				LabelText += Resources.View_WidthColon;
				LabelText += AppResources.ToString(roadPosition.OffsetDist);
				LabelText += "\r\n";

				LabelText += Resources.View_DistColon;
				LabelText += roadPosition.Name;
				label_Detail.Text = LabelText;
				label_Detail.Visible = true;
			}
		}

		/// <summary>
		/// 計算に必要な値がすべて入力されているか確認
		/// </summary>
		private bool CheckInputData()
		{
			// Passing true asks CheckSelectCoord to check the reference coordinate; on failure the
			// user is returned to the combo box.
			if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordRef, true))
			{
				comboBox_Ref.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 逆幅杭計算
		/// </summary>
		private RoadPosition CalcRoadPosition(bool mode)
		{
			// The current reference coordinate and the BP/EP cumulative distances from m_Data are
			// passed on; the mode argument is passed through unchanged.
			return RoadCalc.CalcAsBuilt(m_Data.DataCenter, m_Data.CoordRef.Coordinate, m_Data.CumulativeBP, m_Data.CumulativeEP, mode);
		}

		/// <summary>
		/// 記録
		/// </summary>
		private void LogRefPt(RoadPosition pos)
		{
			// Bound to the log writer and station that are current at the first record, and reused
			// for every later one.
			if (m_Log == null) m_Log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

			bool OldBPEPWrite;

			// True when BP and EP have the same coordinate IDs as the last begin block; otherwise
			// a new begin block is written before the result.
			if (m_LogCompare.CompareData(m_Data))
			{
				OldBPEPWrite = true;
			}
			else
			{
				OldBPEPWrite = false;
			}
			//BPEPに変更があるか比較して記録していない場合ＢＥＧＩＮ記録
			if (!OldBPEPWrite)
			{
				LogCogoRoadCalc(m_Log);
			}

			//参照点記録
			m_Log.LogChildCalRefPt(
				m_Data.CoordRef, pos.Name, pos.CenterCoord, pos.OffsetDist, pos.OffsetCoord.Z,
				pos.CumulativeDist, m_LogMemoInputForm.Memo);
		}

		/// <summary>
		/// 記録
		/// </summary>
		private void LogCogoRoadCalc(LogRecord log)
		{
			//前回の記録が開始されていれば終了する
			if (m_LogCompare.BPEPWrite)
			{
				// An open block is closed first, so begin blocks are never nested.
				log.LogEnd();
			}
			// The IDs are stored and the flag set before writing, so the next CompareData and
			// LogEnd see this block as the open one.
			m_LogCompare.SetData(m_Data);
			//								逆幅杭計算　データ記録
			m_LogCompare.BPEPWrite = true;
			// BP and EP names and N/E values are always written; their heights are written only
			// when Z is not DataEmpty.
			log.LogStart(TagNo.VAL_BEG);
			{
				//				逆幅杭計算　BP点名
				log.LogOutValue(AtrNo.CogoRoad_BP_Name, m_Data.CoordBP.PointName);
				//				逆幅杭計算　BP座標北
				log.LogOutValue(AtrNo.CogoRoad_BP_North, m_Data.CoordBP.Coordinate.N);
				//				逆幅杭計算　BP座標東
				log.LogOutValue(AtrNo.CogoRoad_BP_East, m_Data.CoordBP.Coordinate.E);
				//座標があれば
				if (m_Data.CoordBP.Coordinate.Z != Distance.DataEmpty)
				{
					//				逆幅杭計算　BP座標高さ
					log.LogOutValue(AtrNo.CogoRoad_BP_Height, m_Data.CoordBP.Coordinate.Z);
				}
				//				逆幅杭計算　EP点名
				log.LogOutValue(AtrNo.CogoRoad_EP_Name, m_Data.CoordEP.PointName);
				//				逆幅杭計算　EP座標北
				log.LogOutValue(AtrNo.CogoRoad_EP_North, m_Data.CoordEP.Coordinate.N);
				//				逆幅杭計算　EP座標東
				log.LogOutValue(AtrNo.CogoRoad_EP_East, m_Data.CoordEP.Coordinate.E);
				if (m_Data.CoordEP.Coordinate.Z != Distance.DataEmpty)
				{
					//				逆幅杭計算　EP座標高さ
					log.LogOutValue(AtrNo.CogoRoad_EP_Height, m_Data.CoordEP.Coordinate.Z);
				}
			}
		}

		#region　CloseAll  ／  Dispose


		/// <summary>
		/// フォームを閉じる
		/// </summary>
		public void CloseAll(bool mode)
		{
			// The result layer is removed and the coordinate and road layers hidden before the
			// base form closes, and any open log block is ended.
			m_CadDraw.DeleteLayer(Cogo.LayerName); //2007.12.07 このタイミングでしか呼ばれないため追記 2008.05.15
			roadCadControl.VisibleCoorinateLayer = false; //2008.05.09
			roadCadControl.VisibleRoadLayer = false; //2008.05.09
			LogEnd();
			base.CloseAll(mode);
		}

		/// <summary>
		/// 記録終了
		/// </summary>
		public void LogEnd()
		{
			// Ends the block only if one is open, and clears the flag, so a second call does
			// nothing.
			if (m_LogCompare.BPEPWrite)
			{
				if (m_Log != null) m_Log.LogEnd();
				m_LogCompare.BPEPWrite = false;
			}
		}

		#endregion

		#region--------------------------------------------	共通処理

		/// <summary>
		/// ボタンインスタンスの取得
		/// </summary>
		private void SetButtonInstance()
		{
			//ボタン
			button_Record = ButtonOK;
		}

		/// <summary>
		/// ページ切り替えボタンの作成
		/// </summary>
		private void CreateTabButton()
		{
		}

		/// <summary>
		/// ページ切り替えボタンの初期化
		/// </summary>
		private void InitializeTabPage()
		{
		}
		#endregion

		#region　コンポーネントデザイナにより生成されたコード

		/// <summary>
		/// The designer-wired handlers below only forward to the matching Event_ methods.
		/// </summary>
		private void button_List_Click(object sender, EventArgs e)
		{
			this.Event_ButtonList_Click(sender, e);
		}

		private void button_Map_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonMap_Click(sender, e);
		}

		private void roadCadControl_SelectEntity(object sender, RoadCadControl.SelectEntityEventArgs e)
		{
			this.Event_RoadCadControl_SelectEntity(sender, e);
		}

		private void roadCadControl_Paint(object sender, PaintEventArgs e)
		{
			this.Event_RoadCadControl_Paint(sender, e);
		}

		/// <summary>
		/// ＯＫボタンクリック
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		/// <summary>
		/// キャンセルボタンクリック
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void comboBox_Ref_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxRef_SelectedIndexChanged(sender, e);
		}

		private void button_Section_Click(object sender, EventArgs e)
		{
			Event_ButtonSection_Click(sender, e);
		}

		private void menuItem_StationSetup_Click(object sender, System.EventArgs e)
		{
			this.Event_MenuItemStationSetup_Click(sender, e);
		}

		private void roadCadControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Event_roadCadControl_MouseUp(sender, e);
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			this.Event_timer_Tick(sender, e);
		}

		/// <summary>
		/// Disposeメソッドにより、使用中のリソースを後処理します
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on explicit disposal, not during
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Holds the BP/EP coordinate IDs of the open log block and whether a block is open; both
		/// IDs start at 0.
		/// </summary>
		private class LogCompare
		{
			private bool m_BPEPWrite = false;
			private int m_BpID = 0;
			private int m_EpID = 0;
			public bool BPEPWrite
			{
				get { return m_BPEPWrite; }
				set { m_BPEPWrite = value; }
			}
			public void SetData(CogoRoadData data)
			{
				m_BpID = data.CoordBP.CoordID;
				m_EpID = data.CoordEP.CoordID;
			}
			public bool CompareData(CogoRoadData data)
			{
				// Any change in either ID counts as a different BP/EP pair and triggers a new
				// begin block.
				if (m_BpID != data.CoordBP.CoordID) return false;
				if (m_EpID != data.CoordEP.CoordID) return false;
				return true;
			}
		}
		/// <summary>
		/// 以下のメソッドは、コード エディタを使って変更しないでください。
		/// このメソッドの内容が、コンポーネント デザイナによって
		/// 常に編集されます。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
			this.label_Ref = new System.Windows.Forms.Label();
			this.comboBox_Ref = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
			this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
			this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
			this.label_Detail = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			this.button_First.Text = "区間";
			this.button_First.Visible = true;
			this.button_First.Click += new System.EventHandler(this.button_Section_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.listView);
			this.panel_Top.Controls.Add(this.comboBox_Ref);
			this.panel_Top.Controls.Add(this.label_Ref);
			this.panel_Top.Size = new System.Drawing.Size(320, 415);
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.label_Detail);
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			this.panel_Bottom.Location = new System.Drawing.Point(320, 40);
			this.panel_Bottom.Size = new System.Drawing.Size(320, 375);
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.Location = new System.Drawing.Point(0, 0);
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomAndPan;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.Size = new System.Drawing.Size(279, 372);
			this.roadCadControl.TabIndex = 2;
			this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			this.roadCadControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.roadCadControl_MouseUp);
			this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Paint);
			// 
			// label_Ref
			// 
			this.label_Ref.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Ref.Location = new System.Drawing.Point(5, 9);
			this.label_Ref.Name = "label_Ref";
			this.label_Ref.Size = new System.Drawing.Size(68, 20);
			this.label_Ref.TabIndex = 5;
			this.label_Ref.Text = "点名 :";
			// 
			// comboBox_Ref
			// 
			this.comboBox_Ref.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Ref.JobDepend = true;
			this.comboBox_Ref.Location = new System.Drawing.Point(75, 7);
			this.comboBox_Ref.Name = "comboBox_Ref";
			this.comboBox_Ref.Size = new System.Drawing.Size(160, 26);
			this.comboBox_Ref.TabIndex = 1;
			this.comboBox_Ref.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Gene;
			this.comboBox_Ref.SelectedIndexChanged += new System.EventHandler(this.comboBox_Ref_SelectedIndexChanged);
			// 
			// listView
			// 
			this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
			this.listView.Location = new System.Drawing.Point(0, 40);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(320, 372);
			this.listView.TabIndex = 2;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// button_List
			// 
			this.button_List.Font = new System.Drawing.Font("Tahoma", 11F);
			this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_List.Location = new System.Drawing.Point(253, 3);
			this.button_List.Name = "button_List";
			this.button_List.Size = new System.Drawing.Size(32, 32);
			this.button_List.TabIndex = 4;
			this.button_List.Click += new System.EventHandler(this.button_List_Click);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = ObveDex.Mobile.App.CadButtonControl.CadButtonType.LineAndPoint;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(278, 0);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ZoomAndPan;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
			this.cadButtonControl.TabIndex = 1;
			// 
			// label_Detail
			// 
			this.label_Detail.BackColor = System.Drawing.Color.LightGray;
			this.label_Detail.Location = new System.Drawing.Point(78, 333);
			this.label_Detail.Name = "label_Detail";
			this.label_Detail.Size = new System.Drawing.Size(129, 35);
			this.label_Detail.TabIndex = 0;
			this.label_Detail.Visible = false;
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// CogoRoadWayForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.NoOperation;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Record;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "cogo_roadrefpt";
			this.MenuItemEndVisible = true;
			this.Name = "CogoRoadWayForm";
			this.Text = "逆幅杭計算";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion　//コンポーネントデザイナにより生成されたコード
	}
}
