/*
 * A map form for picking one survey point from a road CAD view. The user taps a point; the form
 * turns it into a survey coordinate, marks it with a target icon on its own "MapSelect" layer, and
 * on OK copies it into SurveyCoordinate and raises ButtonOK_Click. Each activation redraws the
 * saved selection, picks layer filters from SearchPointType, sets which layers are visible, can
 * draw an instrument circle and draws stations. The viewport and rotation live in static fields
 * shared by every instance. They are saved on OK, restored on the first paint after a page load,
 * and reset by Clear. Every close path hides the layers and deletes "MapSelect".
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Communications.DataExchange.StakeoutList;
using ObveDex.Mobile.Communications.DataExchange.StakeoutResult;
using ObveDex.Mobile.CommonLog;

using Sys = ObveDex.Mobile.SharedData.Sys;

#endregion

namespace ObveDex.Mobile.App {
	public sealed class MapSelectForm : ObveDex.Mobile.UIParts.BaseFormNextPrev {

		#region Designer

		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// CADボタン
		/// </summary>
		private CadButtonControl cadButtonControl;

		/// <summary>
		/// CADコントロール
		/// </summary>
		private RoadCadControl roadCadControl;

		/// <summary>
		/// 使用中のリソースを破棄する
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄するかどうか</param>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here; the two CAD controls are children of
			// panel_Top and are released with the base control tree.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapSelectForm));
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_SortSettings_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.cadButtonControl);
			this.panel_Top.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = CadControl.OpeMode.Select;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.SelectEntity += new CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			this.roadCadControl.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Paint);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Select;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.Select;
			// 
			// MapSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "tool_map";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
			this.Name = "MapSelectForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Constructor

		/// <summary>
		/// 初期化
		/// </summary>
		public MapSelectForm() {
			// This overload leaves m_DataCenter and m_CadDraw unset, so the drawing, selection and
			// close paths depend on the DataCenter overload.
			InitializeComponent();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="instance">データセンター</param>
		public MapSelectForm(DataCenter instance) {
			InitializeComponent();

			m_DataCenter = instance;

			// Coordinates are drawn before CadDraw wraps the same control, so icons and the
			// MapSelect layer added later sit on this one CAD surface.
			this.roadCadControl.DrawCoordinate(instance);
			this.m_CadDraw = new CadDraw(this.roadCadControl);
		}

		/// <summary>
		/// 座標
		/// </summary>
		public SurveyCoordinate SurveyCoordinate {
			get {
				return this.m_SurveyCoordinate;
			}
			set {
				// OK writes the result by calling Copy on the object held here rather than
				// replacing it.
				this.m_SurveyCoordinate = value;
			}
		}

        /// <summary>
        /// 検索する点のタイプ
        /// </summary>
        public CoordSelectModule.Type SearchPointType {
            get {
                return this.m_SearchPointType;
            }
            set {
                // This value picks the layer visibility in OnActivated, the preset in
                // SetSortPrmSettings and what ReadSortPrmCoord loads.
                this.m_SearchPointType = value;
            }
        }

        /// <summary>
        /// チェンジポイントの座標
        /// </summary>
        public SurveyCoordinate CoordCenterPoint {
            get {
                return this.m_CoordCenterPoint;
            }
            set {
                // This is the circle centre for DrawCircleFromInstrument, which draws only when it
                // is non-null and IsExist2D is true.
                this.m_CoordCenterPoint = value;
            }
        }
        /// <summary>
        /// 測点半径
        /// </summary>
        public Distance Radius {
            get {
                return this.m_Radius;
            }
            set {
                this.m_Radius = value;

                // Any radius other than Distance.DataEmpty turns the instrument circle on. Setting
                // DataEmpty again turns it off; e.g. 50 m → true, DataEmpty → false.
                this.VisibleCircleFromInstrument = (this.m_Radius != Distance.DataEmpty) ? true : false;
            }
        }

        /// <summary>
        /// 器械点の半径を表示するかどうか
        /// </summary>
        private bool VisibleCircleFromInstrument {
            get;
            set;
        }


		#endregion
        #region Private

        /// <summary>
        /// データセンター
        /// </summary>
        private DataCenter m_DataCenter;

		/// <summary>
		/// cadDrawクラス
		/// </summary>
		private CadDraw m_CadDraw;

		/// <summary>
		/// 座標データ(Out)
		/// </summary>
        private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();

        /// <summary>
        /// 検索する点のタイプ
        /// </summary>
        private CoordSelectModule.Type m_SearchPointType = CoordSelectModule.Type.AllPoint;


		/// <summary>
		/// 選択データ
		/// </summary>
		private SelectData m_SelectData = new SelectData();

		// レイヤ名称 
		private const string m_LayerName = "MapSelect";

		/// <summary>
		/// ソート設定のアイテム項目
		/// </summary>
		private SortPrmSettingsForm.SortItemData m_SortItem = new SortPrmSettingsForm.SortItemData();

		/// <summary>
        /// チェンジポイントの座標
		/// </summary>
        private SurveyCoordinate m_CoordCenterPoint;

		/// <summary>
		/// ソート設定フォーム
		/// </summary>
		private SortPrmSettingsForm m_SortPrmForm;

		/// <summary>
		/// CadControlをパネル上に大きさを表示するためのフラグ
		/// </summary>
		private bool m_CadControlFlag = false;

		/// <summary>
		/// 初期表示設定フラグ
		/// </summary>
		private bool m_Flag = false;

		/// <summary>
		/// 測点半径
		/// </summary>
		private Distance m_Radius = Distance.DataEmpty;

        #region CadControl Private

        /// <summary>
        /// CadControlに表示する範囲を格納
        /// </summary>
        private static Coordinate[] m_ZoomAreas;

		/// <summary>
		/// CadControlの回転
		/// </summary>
		private static CadControl.Rotation m_Rotation;

		#endregion

		#endregion
		#region CommonSetting

		/// <summary>
		/// Form_ButtonCancelで
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			// イベント処理
            this.Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// Form_ButtonOKで
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click(object sender, EventArgs e) {
			// イベント処理
            this.Event_ButtonOK_Click(sender, e);

		}

		/// <summary>
		/// ソートボタンで
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_SortSettings_Click(object sender, EventArgs e) {
			// イベント処理
			this.Event_SortSettings_Click(sender, e);
		}

		/// <summary>
		/// CadControlの地物選択で
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e) {
			// イベント処理
			this.Event_RoadCadControl_SelectEntity(sender, e);
		}

		/// <summary>
		/// CadControlの描画で
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void roadCadControl_Paint(object sender, PaintEventArgs e) {
			// イベント処理
			this.Event_RoadCadControl_Paint(sender, e);
		}

		#region Notification Event

		/// <summary>
        /// Completed Button Event
		/// </summary>
		internal event EventHandler ButtonOK_Click;

		/// <summary>
        /// Closed Button Event
		/// </summary>
		internal event EventHandler ButtonCancel_Click;

		#endregion

		#endregion

		#region Form_ButtonOK

		/// <summary>
		/// 完了イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e) {
			// OK needs a selection, meaning an icon exists. The view is saved before subscribers
			// run and the form closes, so the next MapSelectForm opens at the same zoom and
			// rotation.
			try {
				// データが選択されている時
				if (this.m_SelectData.CadIconEntity != null) {
                    this.m_SurveyCoordinate.Copy(this.m_SelectData.SurveyCoordinate) ;
                    this.SetDefaultArea();
					// イベント処理
					if (this.ButtonOK_Click != null) {
						this.ButtonOK_Click(sender, e);
					}

					// メインメニュー移動時は閉じる
					if (this.ShowFlag) {
						// CloseOK and Close both pass through UnVisibleLayer before the base
						// close.
						this.CloseOK();
					}
					else {
						this.Close();
					}
				}
				// データが無い時
				else {
					// With nothing selected the form stays open, and SurveyCoordinate and the
					// saved view are left unchanged.
					ObveDex.Mobile.UIParts.MesBox.Show(Properties.Resources.WarMes_SelectData, MessageBoxIcon.Warning);
					return;
				}
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}

		#endregion
		#region Form_ButtonCalcel

		/// <summary>
		/// 座標割り当て画面を閉じる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try {
				// イベント処理
				if (this.ButtonCancel_Click != null) {
					// Cancel copies nothing and saves no view, so SurveyCoordinate keeps whatever
					// value it had.
					this.ButtonCancel_Click(sender, e);
				}
				this.Close();
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}

		#endregion
		#region Sort Settings

		/// <summary>
		/// ソートボタンをクリックした時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_SortSettings_Click(object sender, EventArgs e) {
			try {
                this.MoveTotheSortPrmPage(this);
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// ソート設定画面に移動する
		/// </summary>
		/// <param name="parent">親フォーム</param>
		private void MoveTotheSortPrmPage(ObveDex.Mobile.UIParts.BaseFormPageManage parent) {

			// モードレスで表示するとき(一覧から呼ばれる場合)
			if (this.ShowFlag) {
				// In the modal case a new dialog is built on each click and disposed after
				// ShowDialog returns. The shared m_SortItem is reloaded for the current
				// SearchPointType before the combo boxes are filled.
				using (SortPrmSettingsForm frm = new SortPrmSettingsForm()){
					frm.SortItem = m_SortItem;
					frm.IsMap = true;

					this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
					frm.SearchPointType = this.SearchPointType;
					frm.SetInitializeComboBox();
                    
                    frm.ShowDialog();
                } // end using (SortPrmSettingsForm frm = new SortPrmSettingsForm())
				
			}
			// 画面遷移するとき
			else {
				// In the page case the sort form is created once, added to the parent's pages and
				// reused on later clicks.
				if (this.m_SortPrmForm == null){
                    this.m_SortPrmForm = new SortPrmSettingsForm();

					parent.Add(this.m_SortPrmForm);
				}

				this.m_SortPrmForm.SortItem = m_SortItem;
				this.m_SortPrmForm.IsMap = true;

				this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
                this.m_SortPrmForm.SearchPointType = this.SearchPointType;
				this.m_SortPrmForm.SetInitializeComboBox();
				parent.MoveToThePage(this.m_SortPrmForm);
			}
		}

		#endregion
		#region CadControl SelectEntity

		/// <summary>
		/// CadControlの地物を選択した時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e) {
			try {
				bool onUnusedLayer = false;
				// One tap can hit several entities. Null and non-point entries are skipped, and
				// the loop ends at the first point that AddRemoveArray accepts.
				foreach (CadEntity entity in e.EntityList) {
					if (entity == null || entity.Type != CadEntity.EntityType.Point) {
						continue;
					}

					// ポイント選択
					CadPointEntity pt = (CadPointEntity)entity;

					// 座標を検索する
					SurveyCoordinate svy = this.FindSureyCoordinate(pt, ref onUnusedLayer);
					if (svy != null) {
						// イベントがある時
						if (this.CadControl_SelectEntity != null) {
							// Subscribers get a new SurveyCoordinate built from the coordinate
							// alone. It is raised for every point that resolves, even one
							// AddRemoveArray later rejects.
							MapSelectFormEventArgs eNew = new MapSelectFormEventArgs();
							eNew.cadDraw = this.m_CadDraw;
							eNew.svyCoord = new SurveyCoordinate(svy.Coordinate);
							this.CadControl_SelectEntity(eNew);
						}

						// 配列にエンティティを追加する
						if (this.AddRemoveArray(pt)) {
							Sound_Pic();
                            break; // 追加したら終わり
						}
					} // end if (svy != null)
				} // endforeach

				// レイヤー座標ではない座標を見つけた時の警告
				if (onUnusedLayer) {
					ObveDex.Mobile.UIParts.MesBox.Show(Properties.Resources.WarMes_NoSelectPoint, MessageBoxIcon.Warning);
				}
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 座標を検索する
		/// </summary>
		/// <param name="pt">選択したポイントオブジェクト</param>
		/// <param name="onUnusedLayer">座標が無い</param>
		/// <returns></returns>
		private SurveyCoordinate FindSureyCoordinate(CadPointEntity pt, ref bool onUnusedLayer) {
			// There are three outcomes. On the MapSelect layer only the current selection's point
			// resolves, and other points there return null without flagging. On other layers the
			// type is read from the layer name and filtered by IsUseLayer. A filtered layer
			// returns null and sets the flag.
			onUnusedLayer = false;
			if (pt.Layer == m_LayerName) {
				// 選択座標の点なので
				if (pt.DataHandle == m_SelectData.SurveyCoordinate.CoordID) {
					return m_SelectData.SurveyCoordinate;
				}
				return null;
			}
			else {
				RoadCadControl.LayerType type = RoadCadControl.GetLayerTypeFromString(pt.Layer);
				if (this.IsUseLayer(type)) {
                    FindSurveyCoordinate find = new FindSurveyCoordinate(this.m_DataCenter);
					// A null from Find leaves onUnusedLayer false, so points missing from the data
					// center raise no warning.
					return find.Find(pt);
				}
			}
			onUnusedLayer = true;
			return null;
		}

		/// <summary>
		/// 選択可能なレイヤータイプかどうか
		/// </summary>
		/// <param name="type">レイヤータイプ</param>
		/// <returns></returns>
		private bool IsUseLayer(RoadCadControl.LayerType type) {
			// Layer types not listed in this switch always count as usable. Mid and IP points
			// share the UseEM flag with EM points.
			switch (type) {
			case RoadCadControl.LayerType.CoordinateBM:
				if (!this.m_SortItem.UseBM) {
					return false;
				}
				break;
			case RoadCadControl.LayerType.CoordinateCC:
				if (!this.m_SortItem.UseCC) {
					return false;
				}
				break;
			case RoadCadControl.LayerType.CoordinateCP:
				if (!this.m_SortItem.UseCP) {
					return false;
				}
				break;
			case RoadCadControl.LayerType.CoordinateEM:
			case RoadCadControl.LayerType.CoordinateMid:
			case RoadCadControl.LayerType.CoordinateIP:
				if (!this.m_SortItem.UseEM) {
					return false;
				}
				break;
			case RoadCadControl.LayerType.CoordinateSS:
				if (!this.m_SortItem.UseSS) {
					return false;
				}
				break;
			case RoadCadControl.LayerType.CoordinateUDF:
				if (!this.m_SortItem.UseUDF) {
					return false;
				}
				break;
			}

			return true;
		}

		/// <summary>
		/// 選択された座標を配列に格納する
		/// </summary>
		/// <param name="pt">選択したポイントオブジェクト</param>
		/// <returns></returns>
		private bool AddRemoveArray(CadPointEntity pt) {
			Coordinate coord = pt.Location;

			// 初めて格納する時
			if (this.m_SelectData.CadIconEntity == null) {
				// The first pick creates the icon; later picks move the existing one, so at most
				// one target icon exists.
				this.m_SelectData.CadIconEntity = this.m_CadDraw.DrawIcon(IconType.TargetPoint, coord);
			}
			else {
				this.m_CadDraw.EditIcon(this.m_SelectData.CadIconEntity, IconType.TargetPoint, coord);
			}
			this.m_SelectData.CadPointEntity = pt;

			// 測点の追加
			bool onUnusedLayer = false;
			SurveyCoordinate surveyCoord = this.FindSureyCoordinate(pt, ref onUnusedLayer);
			if (surveyCoord != null) {
				this.m_SelectData.SurveyCoordinate = surveyCoord;
				return true;
			}

			// On a failed lookup the held coordinate is emptied and false is returned, so the
			// caller's loop goes on to the next hit.
			this.m_SelectData.SurveyCoordinate.Empty();

			return false;
		}

		#endregion
		#region Sound

		/// <summary>
		/// 写真のシャッター音を鳴らす
		/// </summary>
		private static void Sound_Pic() {
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		/// <summary>
		/// ブブッという音を鳴らす
		/// </summary>
		private static void Sound_Fail() {
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();
		}

		#endregion
		#region CadControl Paint

		/// <summary>
		/// CadControlパネル上にcadを表示する時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_RoadCadControl_Paint(object sender, PaintEventArgs e) {
			try {
				// CadControlをパネル上に大きさを表示するためのフラグ
				if (!this.m_CadControlFlag) {
					// Runs once per page load, on the first paint, so later repaints do not undo
					// the user's own zoom or pan.
					this.ZoomDefaultWindow();
					this.m_CadControlFlag = true;
				}
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}
		#endregion
		#region UIParts

		/// <summary>
		/// ページがロードされた時
		/// </summary>
		protected override void OnPageLoad() {
			try {
				base.OnPageLoad();

				#region CommonSetting

				// Filter flags are reloaded for the current mode, and the flag is reset so the
				// next paint restores the saved view.
				this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
				this.m_CadControlFlag = false;

				#endregion
			}
			catch (Exception err) {
				ObveDex.Mobile.UIParts.ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// アクティブになった時
		/// </summary>
		protected override void OnActivated() {
			base.OnActivated();


			// コントロール選択点の設定
			this.SetSelectDataToIcon(this.m_SurveyCoordinate);

			// ソート設定の設定
			this.SetSortPrmSettings();

			// モードによってレイヤーの表示状態を変更
			switch (this.SearchPointType) {
			case CoordSelectModule.Type.CenterPoint:
                // Centre-point mode ignores the filter flags and shows only the centre line and
                // mid points.
                roadCadControl.VisibleCoorinateLayer = false;

                roadCadControl.VisibleCenterLine = true;
                roadCadControl.VisibleCoordinateMid = true;
                roadCadControl.VisibleCoordinateIP = false;
 				break;
			case CoordSelectModule.Type.AllPoint:
			case CoordSelectModule.Type.AllPointControl:
			case CoordSelectModule.Type.OfficePrint:
            case CoordSelectModule.Type.StakeoutList:
                // Cross sections are drawn once per form instance, hidden by default, and the menu
                // is switched to coordinate items.
                if (!this.m_Flag){
                    // 断面情報
                    this.roadCadControl.DrawXSectionAll(this.m_DataCenter);
                    this.roadCadControl.VisibleXSectionAll = false;
                    this.roadCadControl.AddUserMenuItems_XSection(false);
                    this.roadCadControl.AddUserMenuItems_Coordinate(true);
                    
                    this.m_Flag = true;
                }

                roadCadControl.VisibleCenterLine = true;

				roadCadControl.VisibleCoordinateCC = m_SortItem.UseCC;
				roadCadControl.VisibleCoordinateSS = m_SortItem.UseSS;
				roadCadControl.VisibleCoordinateUDF = m_SortItem.UseUDF;
                roadCadControl.VisibleCoordinateBM = m_SortItem.UseBM;
				roadCadControl.VisibleCoordinateCP = m_SortItem.UseCP;
				// Mid and IP both follow UseEM, matching IsUseLayer.
				roadCadControl.VisibleCoordinateMid = m_SortItem.UseEM;
				roadCadControl.VisibleCoordinateIP = m_SortItem.UseEM;

				break;
			// Off-road mode hides road geometry; BM visibility is not set in this case.
			case CoordSelectModule.Type.ExceptionRoadPoint:
                roadCadControl.VisibleCoorinateLayer = false;

				roadCadControl.VisibleCenterLine = false;
				roadCadControl.VisibleCoordinateMid = false;
				roadCadControl.VisibleCoordinateIP = false;

				roadCadControl.VisibleCoordinateCC = m_SortItem.UseCC;
				roadCadControl.VisibleCoordinateSS = m_SortItem.UseSS;
				roadCadControl.VisibleCoordinateUDF = m_SortItem.UseUDF;
                roadCadControl.VisibleCoordinateCP = m_SortItem.UseCP;
				break;
			// Shows only CP and BM, according to the preset, plus the centre line.
			case CoordSelectModule.Type.ControlAndBMPoint:
                roadCadControl.VisibleCoorinateLayer = false;

				roadCadControl.VisibleCoordinateMid = false;
				roadCadControl.VisibleCoordinateIP = false;

                roadCadControl.VisibleCenterLine = true;
				roadCadControl.VisibleCoordinateCP = m_SortItem.UseCP;
				roadCadControl.VisibleCoordinateBM = m_SortItem.UseBM;
				break;
			}

			// 座標が有効かどうかのチェックを行い、
			// 有効な時は器械高座標の中心半径を書く
			if (this.VisibleCircleFromInstrument && this.m_DataCenter.JobInfo.JobType == JobType.Road) {
				this.DrawCircleFromInstrument();
            }
            // 測点を描く
            this.roadCadControl.DrawStation(this.m_DataCenter);

			#region CadControl

			// イベント処理
			if (this.form_OnActivated != null) {
				// Pending messages such as paints run before subscribers draw through the CadDraw
				// passed to them.
				Application.DoEvents();
				MapSelectFormEventArgs eNew = new MapSelectFormEventArgs();
				eNew.cadDraw = this.m_CadDraw;
				this.form_OnActivated(eNew);
			}

			#endregion
		}

		#region SetSelectData

		/// <summary>
		/// コントロール化された選択座標点をデータセンターから探して
		/// アイコンに設定する
		/// </summary>
		private void SetSelectDataToIcon(SurveyCoordinate coord) {
			this.CreateLayer();
			SelectData data = new SelectData();

			// データがない時
			if (coord.CoordID == 0) {
				data.CadPointEntity = null;
				data.CadIconEntity = null;
				data.SurveyCoordinate.Empty();
			}
			// 実測点又は既の設定
			else if (coord.CoordID < 0) {
				// The AND result is never negative, so this tests that the side-slope bit is
				// clear. With the bit set, data stays empty and nothing counts as selected.
				if ((coord.Type & (byte)Sys.PointType.SideSlopePoint) <= 0) {
					data.CadPointEntity = this.m_CadDraw.DrawPoint(coord);
					data.CadIconEntity = this.m_CadDraw.DrawIcon(IconType.TargetPoint, coord);
					// data.SurveyCoordinate now refers to the same object passed in, which is the
					// one the SurveyCoordinate property returns, not a copy.
					data.SurveyCoordinate = coord;
				}
			}
			else {
				if ((coord.Type & (byte)Sys.PointType.SideSlopePoint) <= 0) {
					data.CadIconEntity = this.m_CadDraw.DrawIcon(IconType.TargetPoint, coord);
					data.SurveyCoordinate = coord;
				}
			}

			this.m_SelectData = data;
		}

        /// <summary>
		/// モードによってソート設定を設定する
		/// </summary>
		private void SetSortPrmSettings() {
			// The AllPoint-like modes keep m_SortItem as loaded by ReadSortPrmCoord.
			switch (this.SearchPointType) {
			case CoordSelectModule.Type.CenterPoint:
				this.m_SortItem = SortPrmSettingsForm.GetCenterData();
				break;
			case CoordSelectModule.Type.ExceptionRoadPoint:
				this.m_SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
				break;
			case CoordSelectModule.Type.ControlAndBMPoint:
				this.m_SortItem = SortPrmSettingsForm.GetControlAndBMData();
                break;
            default: 
				break;
			}
		}

		/// <summary>
		/// 測点半径内を書く
		/// </summary>
		private void DrawCircleFromInstrument() {
			// 座標が有効かどうかのチェックを行い、
			if (this.CoordCenterPoint != null &&
				this.Radius != Distance.DataEmpty &&
				this.CoordCenterPoint.IsExist2D()) {

				// 全体表示にズーム
				this.roadCadControl.ZoomExtent();
				Application.DoEvents();
				// The viewport is read after ZoomExtent, so the view restored at the end of this
				// method is the full-extent view.
				Coordinate[] coord = this.roadCadControl.GetCurrentViewport();

				// 半径を書く
				this.m_CadDraw.DrawCircle(this.CoordCenterPoint,
						this.Radius,
						CadDraw.CadDrawColor.Green,
						CadEntity.LineStyle.Ep4);
				this.m_CadDraw.DrawIcon(IconType.EP3_InstrumentPoint, this.CoordCenterPoint);

				this.roadCadControl.ZoomWindow(coord);
			}
		}

		#endregion

		/// <summary>
		/// 画面遷移を戻る時
		/// </summary>
		public new void Close() {
			// Because Close is declared with new, calls made through a base-class reference skip
			// UnVisibleLayer.
			this.UnVisibleLayer();
			base.Close();
		}

		/// <summary>
		/// OKボタンで閉じる
		/// </summary>
		public void CloseOK() {
			this.UnVisibleLayer();
			base.CloseOK();
		}

		/// <summary>
		/// すべての画面を一度に閉じる
		/// </summary>
		/// <param name="mode">モードレスを閉じるかどうか</param>
		public void CloseAll(bool mode) {
			this.UnVisibleLayer();
			base.CloseAll(mode);
		}

		/// <summary>
		/// 表示されているレイヤーを画面から見えなくする
		/// </summary>
		private void UnVisibleLayer() {
			this.roadCadControl.VisibleRoadLayer = false;
			this.roadCadControl.VisibleCoorinateLayer = false;
			this.DeleteLayer();
		}

		#endregion
		#region Map Layer

		/// <summary>
		/// MapLayerを作成する
		/// </summary>
		private void CreateLayer() {
			// Deleting before creating means each activation starts with an empty MapSelect layer.
			this.m_CadDraw.DeleteLayer(MapSelectForm.m_LayerName);
			this.m_CadDraw.CreateLayer(MapSelectForm.m_LayerName);
		}

		/// <summary>
		/// MapLayerを削除する
		/// </summary>
		private void DeleteLayer() {
			this.m_CadDraw.DeleteLayer(MapSelectForm.m_LayerName);
		}

		#endregion
		#region Static function

		/// <summary>
		/// 表示されていた画面を記録を消去する
		/// </summary>
		public static void Clear() {
			// ズーム範囲を消去
			if (m_ZoomAreas != null) {
				m_ZoomAreas = null;
			}
			// After Clear, no instance restores a view until an OK saves one again.
			m_Rotation = CadControl.Rotation.NoRotation;
		}

		/// <summary>
		/// デフォルト画面を記録する
		/// </summary>
		private void SetDefaultArea() {
			// Only OK saves the view; Cancel and other closes leave the previous saved view in
			// place.
			m_ZoomAreas = roadCadControl.GetCurrentViewport();
			m_Rotation = roadCadControl.CurrentRotation;
		}

		/// <summary>
		/// デフォルト画面に戻す
		/// </summary>
		private void ZoomDefaultWindow() {
			// At least two coordinates are needed to define a window. Rotation is set before the
			// zoom here, while the static overload zooms first and then rotates.
			if (m_ZoomAreas != null && m_ZoomAreas.Length >= 2) {
				roadCadControl.SetRotation(m_Rotation);
				roadCadControl.ZoomWindow(m_ZoomAreas);
			}
		}

		/// <summary>
		/// デフォルト画面に戻す
		/// </summary>
		/// <param name="cadControl"></param>
		/// <returns></returns>
		public static bool ZoomDefaultWindow(CadControl cadControl) {
			// NULLの時 
			if (cadControl == null) {
				// False is returned only for a null control; true is returned even when there was
				// no saved view to restore.
				return false;
			}
			// ゾーンが取れていない場合は、ピクセル単位で拡大されたまま表示されるので
			if (m_ZoomAreas != null && m_ZoomAreas.Length >= 2) {
				cadControl.ZoomWindow(m_ZoomAreas);
				cadControl.SetRotation(m_Rotation);
			}
			return true;

		}

		/// <summary>
		/// CadControlのRotation
		/// </summary>
		public static CadControl.Rotation CadControlRotation {
			get {
				return m_Rotation;
			}
			set {
				m_Rotation = value;
			}
		}

		#endregion

        #region FormActivated

		/// <summary>
		/// Raised at the end of OnActivated with only cadDraw set, after stations and the
		/// instrument circle are drawn.
		/// </summary>
		public delegate void OnFormActivatedEventHandler(MapSelectFormEventArgs e);

		/// <summary>FormActivatedイベント</summary>
		public event OnFormActivatedEventHandler form_OnActivated;

		#endregion
        #region RoadCadControl Event

        //---------------------------------------------------------
        /// <summary>選択ポイント通知デリゲート定義</summary>
        public delegate void OnCadControlSelectEntityEventHandler(MapSelectFormEventArgs e);
        /// <summary>選択ポイントイベント</summary>
        public event OnCadControlSelectEntityEventHandler CadControl_SelectEntity;

        //---------------------------------------------------------

        #endregion
    }
}
