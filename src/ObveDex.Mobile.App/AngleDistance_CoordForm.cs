/*
 * Collects the input points for a COGO calculation that derives a coordinate from an angle and a
 * distance, storing them in a shared CogoData that the form then hands on through the Next button.
 * Two radio buttons choose the method. HA needs only point P1, while dHA also shows and needs
 * point P2. Each point has a combo box bound to its own CoordSelectModule, which fills the
 * coordinate from the list, the map or a measurement and writes it into CoordP1 or CoordP2.
 * Map-form events are passed to one MapSelectFormCadDraw built over the same CogoData. Its layer
 * is deleted on Next and Prev before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 方位角と距離→座標計算 フォーム
	/// </summary>
	internal sealed class AngleDistance_CoordForm : BaseFormNextPrevPicture
	{
		//==========================================================
		#region Fields...
		//==========================================================

		private CogoData				m_Data;             // CoordData to inherit

		// 座標リスト＆マップ選択フォーム関連モジュール
		private CoordSelectModule		m_CoordSelectP1;	// 座標選択フォームモジュール P1用
		/// <summary>
		/// Each module is bound to one combo box in InitializeSelectCoord; its events are routed
		/// back to the matching P1 or P2 handler below.
		/// </summary>
		private CoordSelectModule		m_CoordSelectP2;	// 座標選択フォームモジュール P2用

		// CAD描画関連
		private MapSelectFormCadDraw	m_MapCadDraw;		// マップ選択フォーム描画用モジュール

		// デザイナ関連
		private System.ComponentModel.IContainer		components;
		private ObveDex.Mobile.UIParts.BaseButton		button_Map2;
		private ObveDex.Mobile.UIParts.BaseButton		button_List2;
		private ObveDex.Mobile.UIParts.BaseButton		button_Map1;
		private ObveDex.Mobile.UIParts.BaseButton		button_List1;
		private ObveDex.Mobile.UIParts.ComboBoxString	comboBox_P2;
		private ObveDex.Mobile.UIParts.ComboBoxString	comboBox_P1;
		private System.Windows.Forms.Label					label_P2;
		private System.Windows.Forms.Label					label_P1;
		private System.Windows.Forms.RadioButton			radioButton_HA;
		private System.Windows.Forms.RadioButton			radioButton_dHA;
		private ObveDex.Mobile.UIParts.BaseGroupBox	groupBox;
		private System.Windows.Forms.MenuItem				menuItem_StationSetup;

		#endregion

		//==========================================================
		#region Constructors...
		//==========================================================

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private AngleDistance_CoordForm()
		{
            // Sets up only the controls and a fresh CogoData of type AngleDistance_Coord; the
            // coordinate modules and the map drawer are not created on this path.
            InitializeComponent();
			m_Data							= new CogoData();
			m_Data.CogoType					= CogoType.AngleDistance_Coord;
			this.radioButton_HA.Checked		= true;	// For C/C++ Source desigin
			SetBitmapAndMsg();
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">下記を参照.('CogoData'クラスは、'MeasureData'クラスを継承しています)</param>
		public AngleDistance_CoordForm(CogoData data)
		{
			try
			{
				// 初期設定
				m_Data							= data;
				// m_Data must be set before this point because InitializeSelectCoord reads
				// m_Data.DataCenter. InitializeComponent must run before it because the modules
				// are given the combo boxes it creates. InitializeMapSelectForm must come after
				// both, because it subscribes to the modules' events.
				InitializeComponent();
				InitializeSelectCoord();
				InitializeMapSelectForm();
		
				// If this changes the check state, CheckedChanged runs
				// Event_RadioButton_HA_CheckedChanged. That sets AngleWay to HA and updates the
				// icons and help text before the explicit calls below repeat the work.
				this.radioButton_HA.Checked		= true;	// For C/C++ Source desigin
				SetBitmapAndMsg();
				SetIconButton();
				
				// コンボボックスリストに登録されたデータを追加
				SetComboBoxItems();
				
				// マップ選択フォーム描画用モジュール作成
				m_MapCadDraw					= new MapSelectFormCadDraw(m_Data);
			}
			catch (System.Exception exp)
			{
				// An exception is only shown, so the form can end up half built, with later steps
				// such as m_MapCadDraw left unset.
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		#endregion
		
		//==========================================================
		#region Event Handlers...
		//==========================================================

		#region 座標取得関連

		/// <summary>
		/// ComboBoxSurvey(P1用)で、選択インデックスが変更された際に発生するイベント
		/// </summary>
		private void Event_ComboBoxP1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The module works out the coordinate for the new combo selection, and the result
				// replaces CoordP1.
				m_Data.CoordP1					= m_CoordSelectP1.SelectedIndexChanged();
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// ComboBoxSurvey(P2用)で、選択インデックスが変更された際に発生するイベント
		/// </summary>
		private void Event_ComboBoxP2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_Data.CoordP2					= m_CoordSelectP2.SelectedIndexChanged();
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		
		/// <summary>
		/// [From List][P1][Button] をタップしたときに発生するイベント
		/// </summary>
		private void Event_ButtonListP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The form is passed as owner together with the current P1. The chosen point comes
				// back through coordSelectP1_ButtonOK_Click, not through this call.
				m_CoordSelectP1.SelectListCoord(this, m_Data.CoordP1);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		/// <summary>
		/// [From List][P2][Button] をタップしたときに発生するイベント
		/// </summary>
		private void Event_ButtonListP2_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_CoordSelectP2.SelectListCoord(this, m_Data.CoordP2);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// [From Map][P1][Button] をタップしたときに発生するイベント
		/// </summary>
		private void Event_ButtonMapP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_CoordSelectP1.SelectMapCoord(this, m_Data.CoordP1);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		/// <summary>
		/// [From Map][P2][Button] をタップしたときに発生するイベント
		/// </summary>
		private void Event_ButtonMapP2_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_CoordSelectP2.SelectMapCoord(this, m_Data.CoordP2);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// P1用座標選択フォームからの戻りイベントハンドラ
		/// スコープを同じファイル内に回避するための記述
		/// </summary>
		private void coordSelectP1_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The OK result is stored first, then the combo is refreshed from the stored value
				// so that it shows the chosen point.
				m_Data.CoordP1			= m_CoordSelectP1.SurveyCoordinate;	// SurveyClass to PlaneClass変換も内在
				m_CoordSelectP1.SetComboBoxItems(m_Data.CoordP1);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		/// <summary>
		/// P2用座標選択フォームからの戻りイベントハンドラ
		/// スコープを同じファイル内に回避するための記述
		/// </summary>
		private void coordSelectP2_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_Data.CoordP2			= m_CoordSelectP2.SurveyCoordinate;	// SurveyClass to PlaneClass変換も内在
				m_CoordSelectP2.SetComboBoxItems(m_Data.CoordP2);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// [From Survey][P1][ComboBox] インデックスが変更されたときに発生するイベント
		/// </summary>
		private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			// A measured point needs a valid station setup. If the check fails, false is returned
			// and coord is left to the module unchanged.
			if (!m_Data.StationSetup.CheckStationSetup())
				return false;

			// MsrForm measures from the current station and fills coord by reference. The handler
			// reports true only when both steps succeed.
			if (!m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord))
				return false;

			return true;
		}
		/// <summary>
		/// [From Survey][P2][ComboBox] インデックスが変更されたときに発生するイベント
		/// </summary>
		private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
		{
			if (!m_Data.StationSetup.CheckStationSetup())
				return false;

			if (!m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord))
				return false;

			return true;
		}

		#endregion

		#region CAD描画関連

		/// <summary>
		/// 座標選択フォームのマップ選択タブがアクティブになったとき、発生するイベントハンドラ
		/// </summary>
		private void CoordSelect_MapForm_Activated(MapSelectFormEventArgs e)
		{
			try
			{
				// AngleWay is copied from the radio button before drawing so the map shows the
				// method the form is currently set to.
				m_Data.AngleWay		= this.radioButton_HA.Checked ? AngleWay.HA : AngleWay.dHA;

				// MapSelectFormCadDrawクラスへ
				m_MapCadDraw.Draw(e, -1);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// CadDrawにおけるP1座標設定時に発生するイベントハンドラ
		/// </summary>
		private void CoordSelectP1_CadDrawSelectEntity(MapSelectFormEventArgs e)
		{
			try
			{
				// MapSelectFormCadDrawクラスへ
				m_MapCadDraw.Draw(e, 1);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		/// <summary>
		/// CadDrawにおけるP2座標設定時に発生するイベントハンドラ
		/// </summary>
		private void CoordSelectP2_CadDrawSelectEntity(MapSelectFormEventArgs e)
		{
			try
			{
				// MapSelectFormCadDrawクラスへ
				m_MapCadDraw.Draw(e, 2);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		#endregion

		/// <summary>
		/// 方位角選択タブをタップされた時に実行されるイベント
		/// </summary>
		private void Event_RadioButton_HA_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// CheckedChanged fires on both radio buttons when the choice switches, once for
				// the one losing its check. This guard makes only the newly checked button update
				// the data and view.
				if (this.radioButton_HA.Checked)
				{
					m_Data.AngleWay	= AngleWay.HA;
					SetBitmapAndMsg();
					SetIconButton();
					// The picture is repainted so that OnPaintDraw draws again with the new
					// AngleWay.
					this.pictureBox_Mes.Invalidate();
				}
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		/// <summary>
		/// 方向角選択タブをタップされた時に実行されるイベント
		/// </summary>
		private void Event_RadioButton_dHA_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.radioButton_dHA.Checked)
				{
					m_Data.AngleWay	= AngleWay.dHA;
					SetBitmapAndMsg();
					SetIconButton();
					this.pictureBox_Mes.Invalidate();
				}
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// [Next] の押下で発生するイベント
		/// </summary>
		private void Event_ButtonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is saved or closed until the required points are present;
				// CheckInputCoord has already warned and moved focus if one is missing.
				if(CheckInputCoord())
				{
					// Both combo histories are written, even in HA mode where P2 is hidden.
					// SetComboBoxItems reads them back through ReadStack the next time a form is
					// built.
					this.comboBox_P1.WriteStack();
					this.comboBox_P2.WriteStack();
					// Layerの削除
					m_MapCadDraw.DeleteLayer();
					// OKを押したときの処理
					base.CloseOK();
				}
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		
		/// <summary>
		/// 座標入力チェック
		/// </summary>
		private bool CheckInputCoord()
		{
			// HA checks only P1 as the origin. dHA checks P1 as start and P2 as end. Any other
			// AngleWay value passes without a check. For example, with dHA, P1 set and P2 empty,
			// the P2 warning is shown and focus moves to comboBox_P2.
			switch(m_Data.AngleWay)
			{
				case AngleWay.HA	:
					if (!m_Data.CheckSelectCoord(m_Data.CoordP1, Resources.WarMes_SelectOriginCoord))
					{
						this.comboBox_P1.Focus();
						return false;
					}
					break;
				case AngleWay.dHA	:
					if (!m_Data.CheckSelectCoord(m_Data.CoordP1, Resources.WarMes_SelectStartP1Coord))
					{
						this.comboBox_P1.Focus();
						return false;
					}
					if (!m_Data.CheckSelectCoord(m_Data.CoordP2, Resources.WarMes_SelectEndP2Coord))
					{
						this.comboBox_P2.Focus();
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// [Prev] の押下で発生するイベント
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Layerの削除
				m_MapCadDraw.DeleteLayer();
				// Cancelを押したときの処理
				base.CloseAll(false);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		#region メニュー関連

		/// <summary>
		/// メニューから[ステーションセットアップ]が選択された時に発生するイベントハンドラ
		/// </summary>
		private void Event_MenuItemStationSetup_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Station setup is run through the data's StationSetup, which is the same one that
				// measured-point selection later checks.
				m_Data.StationSetup.StationSetupModule();
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		#endregion

		/// <summary>
		/// Endメニューがタップされたときに発生するイベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				// The form closes only when the user confirms ending the module.
				if (Cogo.AskEndModule())
					base.CloseAll(true);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// このフォームが表示した際に、常時発生
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Both selections are cleared on every page load after the base handling. Where
				// the index actually changes, SelectedIndexChanged runs again and re-reads
				// CoordP1/CoordP2 through the modules.
				this.comboBox_P1.SelectedIndex	= -1;	// コンボボックス(P1用)
				this.comboBox_P2.SelectedIndex	= -1;	// コンボボックス(P2用)
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}

		/// <summary>
		/// 描画(Draw)ルーチン
		/// </summary>
		/// <param name="draw"></param>
		protected override void OnPaintDraw(ObveDex.Mobile.UIParts.DrawDraw draw)
		{
			try
			{
				// Drawing is handed to CogoDraw with the shared data, so what is drawn depends on
				// AngleWay and the stored points.
				CogoDraw.Draw(draw, m_Data);
			}
			catch (System.Exception exp)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(exp);
				return;
			}
		}
		#endregion
		
		//==========================================================
		#region Delegete Event Handlers...
		//==========================================================

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void comboBox_P1_SelectedIndexChanged(object sender, System.EventArgs e)
			{Event_ComboBoxP1_SelectedIndexChanged(sender, e);}
		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void comboBox_P2_SelectedIndexChanged(object sender, System.EventArgs e)
			{Event_ComboBoxP2_SelectedIndexChanged(sender, e);}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_ListP1_Click(object sender, System.EventArgs e)
			{Event_ButtonListP1_Click(sender, e);}
		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_ListP2_Click(object sender, System.EventArgs e)
			{Event_ButtonListP2_Click(sender, e);}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_MapP1_Click(object sender, System.EventArgs e)
			{Event_ButtonMapP1_Click(sender, e);}
		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_MapP2_Click(object sender, System.EventArgs e)
			{Event_ButtonMapP2_Click(sender, e);}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void radioButton_HA_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButton_HA_CheckedChanged(sender, e);
		}
		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void radioButton_dHA_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButton_dHA_CheckedChanged(sender, e);
		}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		/// <summary>
		/// 自動挿入のイベントハンドラ
		/// </summary>
		private void menuItem_StationSetup_Click(object sender, System.EventArgs e)
			{Event_MenuItemStationSetup_Click(sender, e);}
		#endregion

		#region Private Methods

		/// <summary>
		/// アイコン画像設定
		/// </summary>
		private void SetIconButton()
		{
			this.button_List1.Icon = AppResources.LoadIcon(IconType.List);
			this.button_Map1.Icon = AppResources.LoadIcon(IconType.Map);

			// The P2 buttons are hidden in HA mode, so their icons are loaded only when dHA is
			// checked.
			if (this.radioButton_dHA.Checked)
			{
				this.button_List2.Icon = AppResources.LoadIcon(IconType.List);
				this.button_Map2.Icon = AppResources.LoadIcon(IconType.Map);
			}
		}

		/// <summary>
		/// ComboBoxSurveyのArrayList初期化
		/// </summary>
		private void SetComboBoxItems()
		{
			// Both combo boxes get the same item list. ReadStack then restores each one from its
			// own stored history, with an empty string as the fallback.
			List<string> list						= Cogo.GetComoboBoxList();
			this.comboBox_P1.SetAddString(list);
			this.comboBox_P2.SetAddString(list);
			this.comboBox_P1.ReadStack(Cogo.StackCoordP1, string.Empty);
			this.comboBox_P2.ReadStack(Cogo.StackCoordP2, string.Empty);
		}

		/// <summary>
		/// 画像＆表示テキスト変更
		/// </summary>
		private void SetBitmapAndMsg()
		{
			// P2's label, combo and buttons are shown only for dHA; in HA mode they are hidden,
			// and the only point is labelled as the origin.
			bool bVisible				= this.radioButton_dHA.Checked;
			this.label_P2.Visible		= bVisible;
			this.comboBox_P2.Visible	= bVisible;
			this.button_List2.Visible	= bVisible;
			this.button_Map2.Visible	= bVisible;

			if (this.radioButton_HA.Checked)
            {
				this.label_P1.Text		= AppResources.ConvertColon(Resources.View_OriginP1);
				this.textBox_Mes.Text	= Resources.Help_AngleDistance_HA;
			}
			else
			{
				this.label_P1.Text		= AppResources.ConvertColon(Resources.View_CoordP1);
				this.label_P2.Text		= AppResources.ConvertColon(Resources.View_CoordP2);
				this.textBox_Mes.Text	= Resources.Help_LineCoord;
			}

			// The caret is put at the start so that the replaced help text is shown from its first
			// line.
			this.textBox_Mes.SelectionStart = 0;
		}

		/// <summary>
		/// マップフォーム関連の初期化
		/// </summary>
		private void InitializeMapSelectForm()
		{
			// 座標リスト＆マップ選択フォーム関連
			m_CoordSelectP1.MapSelectForm_Activated					+= new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
			// Both modules share one activation handler, because the drawing on activation does
			// not depend on which point is being picked.
			m_CoordSelectP2.MapSelectForm_Activated					+= new MapSelectForm.OnFormActivatedEventHandler(this.CoordSelect_MapForm_Activated);
			
			// CAD描画関連
			m_CoordSelectP1.MapSelectForm_CadDraw_SelectEntity		+= new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP1_CadDrawSelectEntity);
			// Entity selection is routed separately so that each handler passes its own point
			// number, 1 or 2, to the drawer.
			m_CoordSelectP2.MapSelectForm_CadDraw_SelectEntity		+= new MapSelectForm.OnCadControlSelectEntityEventHandler(this.CoordSelectP2_CadDrawSelectEntity);
		}

		/// <summary>
		/// 座標取得モジュールの初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// Each module gets the data's DataCenter, its own combo box, and its own OK and
			// measurement handlers. This is what keeps P1 results out of CoordP2 and the reverse.
			m_CoordSelectP1									= new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelectP1.ButtonOKClick					+= new System.EventHandler(this.coordSelectP1_ButtonOK_Click);
			m_CoordSelectP1.ComboBox						= this.comboBox_P1;
			m_CoordSelectP1.SelectedIndexChangedSecond		+= new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelectP1_SelectedIndexChangedSecond);
			
			m_CoordSelectP2									= new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelectP2.ButtonOKClick					+= new System.EventHandler(this.coordSelectP2_ButtonOK_Click);
			m_CoordSelectP2.ComboBox						= this.comboBox_P2;
			m_CoordSelectP2.SelectedIndexChangedSecond		+= new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelectP2_SelectedIndexChangedSecond);
		}
		#endregion

		//==========================================================
		#region Windows Form Designer generated code
		//==========================================================

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes components, the container that the combo boxes are created with in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AngleDistance_CoordForm));
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.radioButton_HA = new System.Windows.Forms.RadioButton();
			this.radioButton_dHA = new System.Windows.Forms.RadioButton();
			this.label_P1 = new System.Windows.Forms.Label();
			this.label_P2 = new System.Windows.Forms.Label();
			this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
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
			this.panel_Top.Controls.Add(this.radioButton_HA);
			this.panel_Top.Controls.Add(this.radioButton_dHA);
			this.panel_Top.Controls.Add(this.button_Map2);
			this.panel_Top.Controls.Add(this.button_List2);
			this.panel_Top.Controls.Add(this.button_Map1);
			this.panel_Top.Controls.Add(this.button_List1);
			this.panel_Top.Controls.Add(this.comboBox_P2);
			this.panel_Top.Controls.Add(this.comboBox_P1);
			this.panel_Top.Controls.Add(this.label_P2);
			this.panel_Top.Controls.Add(this.label_P1);
			this.panel_Top.Controls.Add(this.groupBox);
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
			// groupBox
			// 
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			this.groupBox.TabStop = false;
			this.groupBox.Title = "座標計算方法";
			// 
			// radioButton_HA
			// 
			resources.ApplyResources(this.radioButton_HA, "radioButton_HA");
			this.radioButton_HA.Name = "radioButton_HA";
			this.radioButton_HA.CheckedChanged += new System.EventHandler(this.radioButton_HA_CheckedChanged);
			// 
			// radioButton_dHA
			// 
			resources.ApplyResources(this.radioButton_dHA, "radioButton_dHA");
			this.radioButton_dHA.Name = "radioButton_dHA";
			this.radioButton_dHA.CheckedChanged += new System.EventHandler(this.radioButton_dHA_CheckedChanged);
			// 
			// label_P1
			// 
			resources.ApplyResources(this.label_P1, "label_P1");
			this.label_P1.Name = "label_P1";
			// 
			// label_P2
			// 
			resources.ApplyResources(this.label_P2, "label_P2");
			this.label_P2.Name = "label_P2";
			// 
			// comboBox_P1
			// 
			this.comboBox_P1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_P1.JobDepend = true;
			resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
			this.comboBox_P1.Name = "comboBox_P1";
			this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
			// 
			// comboBox_P2
			// 
			this.comboBox_P2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_P2.JobDepend = true;
			resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
			this.comboBox_P2.Name = "comboBox_P2";
			this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
			// 
			// button_List1
			// 
			resources.ApplyResources(this.button_List1, "button_List1");
			this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.button_List1.Name = "button_List1";
			this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
			// 
			// button_Map1
			// 
			resources.ApplyResources(this.button_Map1, "button_Map1");
			this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.button_Map1.Name = "button_Map1";
			this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
			// 
			// button_List2
			// 
			resources.ApplyResources(this.button_List2, "button_List2");
			this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.button_List2.Name = "button_List2";
			this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
			// 
			// button_Map2
			// 
			resources.ApplyResources(this.button_Map2, "button_Map2");
			this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Top;
			this.button_Map2.Name = "button_Map2";
			this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
			// 
			// menuItem_StationSetup
			// 
			this.menuItem_StationSetup.Index = 8;
			resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
			this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
			// 
			// AngleDistance_CoordForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
			this.HelpContents = "cogo_exchg_raw2coord";
			this.MenuItemEndVisible = true;
			this.Name = "AngleDistance_CoordForm";
			this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
