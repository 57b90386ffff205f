/*
 * Screen where the user chooses a section's start point (BP) and end point (EP) through combo
 * boxes, coordinate list dialogs, or by tapping points on a road CAD view, writing each choice
 * into the shared BaseCalcAsBuiltData. The BP/EP references present at construction are kept so
 * Cancel can put them back. OK validates both points, rejects an identical pair, computes their
 * cumulative distances through BaseCalcAsBuildModule, writes the combo histories and clears the
 * first-display flag. Page load draws the road and puts BP/EP icons on a temporary CAD layer that
 * the close methods delete. m_BlockFlag keeps the combo change handlers idle during construction
 * and history writes.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Measure;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 　区間設定フォーム
	/// </summary>
	public class CalcAsBuildSectionForm : BaseFormNextPrev
	{

		/// <summary>
		/// 　As盛文章設定フォームのデータ
		/// </summary>
		private BaseCalcAsBuiltData m_Data = null;

		/// <summary>
		///　BPを探すのに使用するクラス
		/// </summary>
		private CoordSelectModule m_CoordSelectBP;

		/// <summary>
		///　EPを探すのに使用するクラス
		/// </summary>
		private CoordSelectModule m_CoordSelectEP;

		/// <summary>
		/// 開始点（BP）の座標
		/// </summary>
		private SurveyCoordinate m_CoordBP = new SurveyCoordinate();

		/// <summary>
		/// 終点（EP）の座標(最初)
		/// </summary>
		private SurveyCoordinate m_CoordEP = new SurveyCoordinate();

		/// <summary>
		/// CAD
		/// </summary>
		private CadDraw m_CadDraw = null;

		/// <summary>
		/// CAD BP
		/// </summary>
		private CadIconEntity m_IconEntityBP = null;

		/// <summary>
		/// CAD EP
		/// </summary>
		private CadIconEntity m_IconEntityEP = null;

		/// <summary>
		/// 出力レイヤ
		/// </summary>
		private const string m_LayerName = "SurveyAsBuildSpanLayer";

		/// <summary>
		/// アイコン表示判定
		/// </summary>
		private bool m_flag = false;

		/// <summary>
		/// コンボボックスのイベント抑止フラグ
		///  BP/EP変更時のコンボボックスイベントと匍匐していしているためIndexChangedの処理を抑止する
		/// </summary>
		private bool m_BlockFlag = true;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data"></param>
		public CalcAsBuildSectionForm(BaseCalcAsBuiltData data)
		{
			// An exception is shown instead of thrown; m_BlockFlag then stays true, so combo
			// changes are ignored on this instance.
			try
			{
				m_Data = data;

				InitializeComponent();

				// コード選択初期化
				InitializeSelectCoord();

				// ボタンにアイコンをセット
				SetIconButton();

				// These keep the references that were current on entry; every later edit assigns
				// new references to m_Data, so Cancel can restore these.
				m_CoordBP = m_Data.CoordBP;
				m_CoordEP = m_Data.CoordEP;

				// Combo change handling starts only once both combos and selection modules exist.
				m_BlockFlag = false;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// コレクションコード選択モジュールの初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// Each end has its own module bound to its own combo and OK handler, so choosing BP
			// never alters EP.
			m_CoordSelectBP = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelectBP.ButtonOKClick += new EventHandler(coordSelectBP_ButtonOK_Click);
			m_CoordSelectBP.ComboBox = this.comboBox_BP;

			m_CoordSelectEP = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelectEP.ButtonOKClick += new EventHandler(coordSelectEP_ButtonOK_Click);
			m_CoordSelectEP.ComboBox = this.comboBox_EP;
		}

		/// <summary>
		/// ボタンにアイコンをセット
		/// </summary>
		private void SetIconButton()
		{
			// Both list buttons show the same icon.
			this.button_List1.Icon = AppResources.LoadIcon(IconType.BmpBtnList);
			this.button_List2.Icon = AppResources.LoadIcon(IconType.BmpBtnList);
		}

		#region イベント処理

		/// <summary>
		/// BPボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonListBP_Click(object sender, EventArgs e)
		{
			try
			{
				// The list is restricted to the CenterPoint type, and it receives a new
				// SurveyCoordinate built from the current BP instead of the shared instance.
				m_CoordSelectBP.SearchPointType = CoordSelectModule.Type.CenterPoint;
				SurveyCoordinate coord = new SurveyCoordinate(m_Data.CoordBP);

				// 座標リスト選択
				m_CoordSelectBP.SelectListCoord(this, coord);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// EPボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonListEP_Click(object sender, EventArgs e)
		{
			try
			{
				// EP counterpart of the BP list button, with the same CenterPoint restriction.
				m_CoordSelectEP.SearchPointType = CoordSelectModule.Type.CenterPoint;
				SurveyCoordinate coord = new SurveyCoordinate(m_Data.CoordEP);

				// 座標リスト選択
				m_CoordSelectEP.SelectListCoord(this, coord);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}


		/// <summary>
		/// コレクションBP選択OKボタンクリック時発生イベント 
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_CoordSelectBP_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				SurveyCoordinate coord = m_CoordSelectBP.SurveyCoordinate;
				// The coordinate picked in the list dialog becomes BP, and the BP combo is
				// refilled to show it.
				m_Data.CoordBP = m_CoordSelectBP.SurveyCoordinate;
				m_CoordSelectBP.SetComboBoxItems(m_Data.CoordBP);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// コレクションEP選択OKボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_CoordSelectEP_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// EP counterpart of the BP list OK handler.
				m_Data.CoordEP = m_CoordSelectEP.SurveyCoordinate;
				m_CoordSelectEP.SetComboBoxItems(m_Data.CoordEP);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択コードコンボ選択変更時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ComboBoxBP_SelectedIndexChanged(object sender, EventArgs e)
		{
			// While m_BlockFlag is false, the selected item is resolved to its coordinate and the
			// BP icon is moved; the returned entity is kept so later changes edit that icon
			// instead of adding one.
			try
			{
				// イベント抑止フラグがなければ処理する
				if (!m_BlockFlag)
				{
					// 選択したアイテムに対応するコード一覧のデータを返す
					m_Data.CoordBP = m_CoordSelectBP.SelectedIndexChanged();

					// CADの描画
					m_IconEntityBP = DrawIcon(m_Data.CoordBP, m_IconEntityBP);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択コードコンボ選択変更時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ComboBoxEP_SelectedIndexChanged(object sender, EventArgs e)
		{
			// EP counterpart of the BP combo handler, updating EP and its own icon.
			try
			{
				// イベント抑止フラグがなければ処理する
				if (!m_BlockFlag)
				{
					// 選択したアイテムに対応するコード一覧のデータを返す
					m_Data.CoordEP = m_CoordSelectEP.SelectedIndexChanged();

					// CADの描画
					m_IconEntityEP = DrawIcon(m_Data.CoordEP, m_IconEntityEP);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 区間設定ボタン押下時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonSection_Click(object sender, EventArgs e)
		{
			// Fills BP/EP with the road's start and end, the same action taken on a first display.
			try
			{
				// 路線図出力時はBPとEPを設定範囲にする
				SetBPEPAsAllRoad();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// OKボタン押下時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			// Order matters: validation must pass before histories are written and the
			// first-display flag is cleared, or a rejected input would still be recorded.
			try
			{
				// 入力チェック
				if (!CheckInputData())
					return;

				// 履歴更新のためイベントを抑止する
				m_BlockFlag = true;
				// Any SelectedIndexChanged raised while the histories are written is ignored, so
				// it cannot overwrite BP/EP or move the icons.
				comboBox_BP.WriteStack();
				comboBox_EP.WriteStack();
				m_BlockFlag = false;

				// 按分設定画面の初回表示フラグをオフにしておく
				m_Data.OpenAsFirst = false;

				// 終了
				CloseAll(true);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 入力値データチェック
		/// </summary>
		/// <returns>True:OK Flase:error</returns>
		private bool CheckInputData()
		{
			// 開始点（BP）入力座標のチェック
			if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordBP))
			{
				// CheckSelectCoord has already shown its warning, so only focus moves to the
				// failing combo.
				comboBox_BP.Focus();
				return false;
			}

			// 終了点（EP）入力座標のチェック）
			if (!BaseCalcAsBuildModule.CheckSelectCoord(m_Data.CoordEP))
			{
				this.comboBox_EP.Focus();
				return false;
			}

			// 開始点(BP)と終了点(EP)の重複チェック
			if (!CheckSameCoord())
				return false;

			// BP/EPの座標から道路計算
			BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(m_Data.DataCenter);
			// Distances are computed on a temporary module and copied back only on success, so a
			// failure keeps the earlier values in m_Data.
			module.CoordBP = m_Data.CoordBP;
			module.CoordEP = m_Data.CoordEP;
			if (!module.CheckSelectedData())
				return false;
			m_Data.CumulativeBP = module.CumulativeBP;
			m_Data.CumulativeEP = module.CumulativeEP;

			return true;
		}

		/// <summary>
		/// 開始点(BP)と終了点(EP)の重複チェック
		/// </summary>
		/// <returns></returns>
		public bool CheckSameCoord()
		{
			// Equal BP and EP are rejected here without a message of their own.
			if (m_Data.CoordBP.Equals(m_Data.CoordEP))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Cancelボタン押下時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Restores the references captured at construction, discarding choices made by list,
			// combo, CAD tap or the whole-road button.
			try
			{
				// 変更を破棄し、呼び元画面に戻る
				// BP
				m_Data.CoordBP = m_CoordBP;
				//EP
				m_Data.CoordEP = m_CoordEP;
				// 終了
				CloseAll(false);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// CADコントロールでエンティティが選択された時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			// Only the first non-null point entity in the selection is used; other entity types
			// and later points are ignored.
			try
			{
				// 選択したエンティティ取得
				foreach (CadEntity entity in e.EntityList)
				{
					// 座標の場合
					if ((entity != null) && (entity.Type == CadEntity.EntityType.Point))
					{
						CadPointEntity pointEntity = (CadPointEntity)entity;
						SelectEntity_Point(pointEntity);
						break;
					}
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 点を取る
		/// </summary>
		/// <param name="pt"></param>
		private void SelectEntity_Point(CadPointEntity pt)
		{
			// CADから取る場合は点名の重複が起こる
			// 選択された座標点のx,y座標から、点名を含めた座標値SurveyCoordinateを取得する
			Coordinate coord = pt.Location;

			//コンボボックスのどちらのフォーカスが当っているか
			if (comboBox_BP.Focused)
			{
				// Focus picks the target end. With neither combo focused, m_flag keeps its value,
				// so taps alternate BP, EP, BP, starting from BP after a page load.
				m_flag = false;
			}
			if (comboBox_EP.Focused)
			{
				m_flag = true;
			}

			// 座標アイコンをフォーカス
			if (!m_flag)
			{
				// When no point matches both name and location, an empty SurveyCoordinate is
				// stored.
				m_Data.CoordBP = SearchCoordinateByName(pt.Name, coord);
				this.comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName, m_Data.CoordBP.CoordID);
				m_flag = true;
			}
			else
			{
				// 座標アイコンをフォーカス
				m_Data.CoordEP = SearchCoordinateByName(pt.Name, coord);
				this.comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);
				m_flag = false;
			}
			// Plays the pick sound after each tapped point is taken.
			Sound_Pic();
		}


		/// <summary>
		/// 公共クラス座標名称から座標データを検索 
		/// </summary>
		/// <param name="pointName">The name of the point.</param>
		/// <param name="coord">The coord.</param>
		/// <returns></returns>
		private SurveyCoordinate SearchCoordinateByName(string pointName, Coordinate coord)
		{
			// 座標の検索
			CoordinateControl coordinateControl = new CoordinateControl(m_Data.DataCenter);
			// Point names can repeat, so the matches are filtered by exact location equality and
			// the first match is returned.
			var list = coordinateControl.SearchCoordinateByName(pointName);

			if (list != null)
			{
				// 座標が同じで点名があるなら
				foreach (var surveyCoord in list)
				{
					if (surveyCoord.Coordinate.Equals(coord))
					{
						// 選択した変換後座標データ(SurveyCoordinate)を返す
						return surveyCoord;
					}
				}
			}
			// Reached when the lookup returns null or no entry has the tapped location.
			return new SurveyCoordinate();
		}

		/// <summary>
		/// ポイント音　再生
		/// </summary>
		private void Sound_Pic()
		{
			Sound sound = new Sound(Sound.CommonSound.Pic);
			sound.Play();
		}

		/// <summary>
		/// 不可音　再生
		/// </summary>
		private void Sound_Fail()
		{
			Sound sound = new Sound(Sound.CommonSound.Fail);
			sound.Play();
		}

		#endregion

		#region protectedメソッド
		/// <summary>
		/// 区間設定画面表示時に呼ばれるメソッド
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base page load runs before the CAD view and combos are prepared.
				base.OnPageLoad();

				// CADの初期化
				InitializeCad();

				// Resets the tap target, so the next CAD pick with no focused combo goes to BP.
				m_flag = false;

				// 入力座標をセットする
				comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName, m_Data.CoordBP.CoordID);
				comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);

				// CAD表記
				m_IconEntityBP = DrawIcon(m_Data.CoordBP, m_IconEntityBP);
				m_IconEntityEP = DrawIcon(m_Data.CoordEP, m_IconEntityEP);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region Privateメソッド

		/// <summary>
		/// CADの初期化
		/// </summary>
		private void InitializeCad()
		{
			// 道路共通クラスのCADで座標の描画
			roadCadControl.DrawCoordinate(m_Data.DataCenter);
			// The coordinate layer and IP points are hidden while midpoints are shown.
			roadCadControl.VisibleCoorinateLayer = false;
			roadCadControl.VisibleCoordinateMid = true;
			roadCadControl.VisibleCoordinateIP = false;

			// 道路中心線、センターポイント、測点を描画
			roadCadControl.DrawCenterLine(m_Data.DataCenter);
			roadCadControl.DrawStation(m_Data.DataCenter);

			// CADデータ出力クラスの作成
			if (m_CadDraw == null)
			{
				// Created once and reused on later page loads.
				m_CadDraw = new CadDraw(roadCadControl);
			}

			// 一時出力レイヤの作成して開始
			m_CadDraw.CreateLayer(m_LayerName, true);

			// Cleared so that DrawIcon creates icons on the new layer instead of editing ones from
			// the deleted layer.
			m_IconEntityBP = null;
			m_IconEntityEP = null;

			// 路線図出力時はBPとEPを設定範囲にする
			if (m_Data.OpenAsFirst)
			{
				// Only on a first display; once OK clears the flag, later openings keep the chosen
				// BP/EP.
				SetBPEPAsAllRoad();
			}
		}

		/// <summary>
		/// 路線図出力用BPEPを探し、設定する
		/// </summary>
		private void SetBPEPAsAllRoad()
		{
			// 路線図出力するために、全幅員に対応したASBP、HSBPを探してBP,EPにセットする
			BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(m_Data.DataCenter);
			// On failure FindDefaultBPEP has already shown an error, and BP/EP stay as they were.
			if (!module.FindDefaultBPEP())
				return;
			m_Data.CoordBP = module.CoordBP;
			m_Data.CoordEP = module.CoordEP;
			comboBox_BP.SetComboBoxItems(m_Data.CoordBP.PointName, m_Data.CoordBP.CoordID);
			comboBox_EP.SetComboBoxItems(m_Data.CoordEP.PointName, m_Data.CoordEP.CoordID);
		}

		/// <summary>
		/// 座標アイコンを消去して再描画
		/// </summary>
		/// <param name="coord">Coordinate</param>
		/// <param name="entity">CadPointEntity</param>
		/// <returns>CadIconEntity</returns>
		private CadIconEntity DrawIcon(SurveyCoordinate coord, CadIconEntity entity)
		{
			// 座標アイコンをCADに描画
			if (entity == null)
			{
				// With no icon yet one is created; otherwise the existing icon is moved to the
				// coordinate and redrawn, and in both cases the entity is returned to be stored.
				entity = m_CadDraw.DrawIcon(IconType.IcnSttPoint, coord);
			}
			else
			{
				entity.Location = coord.Coordinate;
				m_CadDraw.EditEntity(entity);
			}
			return entity;
		}

		/// <summary>
		/// (画面を閉じる時の処理)
		/// </summary>
		public new void Close()
		{
			// The layer is hidden and deleted before the base close runs.
			UnVisibleLayer();
			base.Close();
		}

		/// <summary>
		/// 非視覚化層
		/// </summary>
		private void UnVisibleLayer()
		{
			// 出力レイヤの非表示して終了
			roadCadControl.VisibleRoadLayer = false;
			// 追出力レイヤの非表示して終了
			roadCadControl.VisibleCoorinateLayer = false;
			// Deletes the layer made in InitializeCad; m_CadDraw is set only once a page load has
			// run.
			m_CadDraw.DeleteLayer(m_LayerName);
		}

		/// <summary>
		/// OKボタンクリック時にこのメソッドを呼び出す
		/// </summary>
		public new void CloseOK()
		{
			UnVisibleLayer();
			base.CloseOK();
		}


		/// <summary>
		/// OKまたはキャンセルが押された場合に、このメソッドを呼び出す。
		/// </summary>
		/// <param name="mode">True:OK時</param>
		public new void CloseAll(bool mode)
		{
			// The OK and Cancel handlers call this, and because it hides the base method with new,
			// only calls made through this type run UnVisibleLayer.
			UnVisibleLayer();
			base.CloseAll(mode);
		}

		/// <summary>
		/// BPボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void button_ListBP_Click(object sender, EventArgs e)
		{
			// The designer-wired handlers below only forward to the matching Event_ methods.
			Event_ButtonListBP_Click(sender, e);
		}

		/// <summary>
		/// EPボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void button_ListEP_Click(object sender, EventArgs e)
		{
			Event_ButtonListEP_Click(sender, e);
		}

		/// <summary>
		/// コレクションコードBP選択OKボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void coordSelectBP_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_CoordSelectBP_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// コレクションコードEP選択OKボタンクリック時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void coordSelectEP_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_CoordSelectEP_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// 選択コードBPコンボ選択変更時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void comboBox_BP_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxBP_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// 選択コードEPコンボ選択変更時発生イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void comboBox_EP_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxEP_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// 区間設定ボタン押下時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void button_Section_Click(object sender, EventArgs e)
		{
			Event_ButtonSection_Click(sender, e);
		}

		/// <summary>
		/// OKボタン押下時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// CANCELボタンクリック時イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// CADコントロールでエンティティが選択された時に呼ばれるメソッド
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
		{
			Event_RoadCadControl_SelectEntity(sender, e);
		}
		#endregion

		#region ウィンドウデザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true 、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container and then the base form.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_EP;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_BP;
		private System.Windows.Forms.Label label_EP;
		private System.Windows.Forms.Label label_BP;
		private ObveDex.Mobile.UIParts.BaseButton button_List2;
		private ObveDex.Mobile.UIParts.BaseButton button_List1;
		/// <summary>
		/// Source of the SelectEntity event used for CAD picks; cadButtonControl is bound to it for
		/// scrolling and zooming.
		/// </summary>
		private RoadCadControl roadCadControl;
		private CadButtonControl cadButtonControl;

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// Designer layout: button_First is relabelled as the whole-section button and wired to the
		/// section handler, and the form's OK and Cancel events are wired to the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.comboBox_EP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_BP = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_EP = new System.Windows.Forms.Label();
			this.label_BP = new System.Windows.Forms.Label();
			this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First 
			// 
			this.button_First.Text = "全区間";
			this.button_First.Visible = true;
			this.button_First.Click += new EventHandler(this.button_Section_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_List2);
			this.panel_Top.Controls.Add(this.button_List1);
			this.panel_Top.Controls.Add(this.comboBox_EP);
			this.panel_Top.Controls.Add(this.comboBox_BP);
			this.panel_Top.Controls.Add(this.label_EP);
			this.panel_Top.Controls.Add(this.label_BP);
			this.panel_Top.Controls.Add(this.groupBox);
			this.panel_Top.Size = new System.Drawing.Size(631, 120);
			// 
			// panel_Bottom 
			// 
			this.panel_Bottom.Controls.Add(this.cadButtonControl);
			this.panel_Bottom.Controls.Add(this.roadCadControl);
			this.panel_Bottom.Location = new System.Drawing.Point(0, 120);
			this.panel_Bottom.Size = new System.Drawing.Size(631, 300);
			// 
			// groupBox
			// 
			this.groupBox.Font = new System.Drawing.Font("Tahoma", 11F);
			this.groupBox.Location = new System.Drawing.Point(0, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(240, 90);
			this.groupBox.TabIndex = 38;
			this.groupBox.TabStop = false;
			this.groupBox.Title = "区間設定";
			// 
			// comboBox_EP
			// 
			this.comboBox_EP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_EP.JobDepend = true;
			this.comboBox_EP.Location = new System.Drawing.Point(98, 52);
			this.comboBox_EP.Name = "comboBox_EP";
			this.comboBox_EP.Size = new System.Drawing.Size(110, 26);
			this.comboBox_EP.TabIndex = 26;
			this.comboBox_EP.SelectedIndexChanged += new System.EventHandler(this.comboBox_EP_SelectedIndexChanged);
			// 
			// comboBox_BP
			// 
			this.comboBox_BP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_BP.JobDepend = true;
			this.comboBox_BP.Location = new System.Drawing.Point(98, 22);
			this.comboBox_BP.Name = "comboBox_BP";
			this.comboBox_BP.Size = new System.Drawing.Size(110, 26);
			this.comboBox_BP.TabIndex = 25;
			this.comboBox_BP.SelectedIndexChanged += new System.EventHandler(this.comboBox_BP_SelectedIndexChanged);
			// 
			// label_EP
			// 
			this.label_EP.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_EP.Location = new System.Drawing.Point(3, 54);
			this.label_EP.Name = "label_EP";
			this.label_EP.Size = new System.Drawing.Size(100, 20);
			this.label_EP.TabIndex = 36;
			this.label_EP.Text = "終点(EP) :";
			// 
			// label_BP
			// 
			this.label_BP.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_BP.Location = new System.Drawing.Point(3, 24);
			this.label_BP.Name = "label_BP";
			this.label_BP.Size = new System.Drawing.Size(100, 20);
			this.label_BP.TabIndex = 37;
			this.label_BP.Text = "開始点(BP) :";
			// 
			// button_List2
			// 
			this.button_List2.Font = new System.Drawing.Font("Tahoma", 11F);
			this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_List2.Location = new System.Drawing.Point(207, 49);
			this.button_List2.Name = "button_List2";
			this.button_List2.Size = new System.Drawing.Size(30, 30);
			this.button_List2.TabIndex = 35;
			this.button_List2.Click += new System.EventHandler(this.button_ListEP_Click);
			// 
			// button_List1
			// 
			this.button_List1.Font = new System.Drawing.Font("Tahoma", 11F);
			this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			this.button_List1.Location = new System.Drawing.Point(207, 19);
			this.button_List1.Name = "button_List1";
			this.button_List1.Size = new System.Drawing.Size(30, 30);
			this.button_List1.TabIndex = 33;
			this.button_List1.Click += new System.EventHandler(this.button_ListBP_Click);
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.Location = new System.Drawing.Point(0, 0);
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ScrollAndZoom;
			this.roadCadControl.ShowAzimuth = true;
			this.roadCadControl.ShowScale = true;
			this.roadCadControl.Size = new System.Drawing.Size(640, 300);
			this.roadCadControl.TabIndex = 1;
			this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Small;
			this.cadButtonControl.CadControl = this.roadCadControl;
			this.cadButtonControl.DisplayRateVisible = false;
			this.cadButtonControl.Location = new System.Drawing.Point(639, 0);
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.ScrollAndZoom;
			this.cadButtonControl.Size = new System.Drawing.Size(32, 100);
			this.cadButtonControl.TabIndex = 0;
			// 
			// CalcAsBuildSectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.HelpContents = "surv_asbuilt_range";
			this.Name = "CalcAsBuildSectionForm";
			this.Text = "区間設定";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
