using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 背景画像データ
	/// </summary>
	internal sealed partial class BackGroundImageDataForm : BaseFormNextPrev
	{
		private BackGroundImageData m_Data = null;
		private BackGroundImageImportForm m_BackGroundImageImport = null;
		private BackGroundImageLayerForm m_BackGroundImageLayer = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BackGroundImageDataForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">背景画像データ</param>
		public BackGroundImageDataForm(BackGroundImageData data)
		{
			this.InitializeComponent();

			// 初期化
			m_Data = data;

			// 設定
			BackGroundImageDataForm.ListViewAddColumns(ref this.listView);

			// ボタンの実体をセット
			this.SetButtonInstance();
		}

		/// <summary>
		/// ListViewにカラムを追加する
		/// </summary>
		/// <param name="listView">リストビュー</param>
		/// <returns>追加ステータス(true:OK、false:NG)</returns>
		private static bool ListViewAddColumns(ref BaseListView listView)
		{
			if (listView != null)
			{
				// 背景画像名
				listView.AddColumns(Resources.ListView_BgiName, 150);

				// レイヤ数
				listView.AddColumns(Resources.ListView_BgiLayerCount, listView.ColumnsWidthMax);

				// クリックする
				listView.Activation = System.Windows.Forms.ItemActivation.Standard;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		/// <param name="mode">OK:true、Cancel:false</param>
		/// <returns>完了ステータス(true:OK、false:NG)</returns>
		internal bool ClosedModule(bool mode)
		{
			// Delegates to the static overload with this form's data; m_Data must be set, so the
			// parameterless constructor cannot be used here. mode true saves the checkbox states
			// to the database, false only reapplies the stored states to the map.
			return BackGroundImageDataForm.ClosedModule(m_Data.DataCenter, m_Data.BgiControls, this.listView, mode, ref this.roadCadControl);
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		/// <param name="dc">データセンタクラス</param>
		/// <param name="bgiControls">背景画像データリスト</param>
		/// <param name="listView">リストビュー</param>
		/// <param name="mode">OK:true、Cancel:false</param>
		/// <param name="roadCadControl">CADコントロール</param>
		/// <returns>完了ステータス(true:OK、false:NG)</returns>
		private static bool ClosedModule(DataCenter dc, List<BgiControl> bgiControls, BaseListView listView, bool mode, ref RoadCadControl roadCadControl)
		{
			// Any null argument skips the whole process and returns false, so nothing is saved and
			// no layer changes.
			if (dc != null && bgiControls != null && listView != null && roadCadControl != null)
			{
				// OK 及び Menu->終了 ボタンが押された場合
				if (mode)
				{
					// 表示 ON/OFF を変更
					BackGroundImageDataForm.SetBgiControlVisible(listView, ref bgiControls);

					// DB更新
					BgiControl.EditManager(dc.DBConnection, bgiControls);
				}

				// CAD のレイヤを取得
				List<CadLayer> cadLayers = roadCadControl.GetBackGroundImageLayers();

				// List rows and bgiControls share the same index order because AddList builds one
				// row per entry in list order; reordering either side breaks the pairing.
				for (int i = 0; i < listView.Items.Count; i++)
				{
					// 背景画像データ取得
					BgiControl bgiControl = BackGroundImageDataForm.GetBgiControl(bgiControls, i);
					// A row with no matching entry is skipped, so its CAD layers keep their
					// current visibility.
					if (bgiControl != null)
					{
						// 各レイヤ表示、非表示設定
						BackGroundImageDataForm.SetCadLayerVisible(bgiControl, bgiControl.Visible, ref cadLayers);
					}
				}

				// 全体表示
				roadCadControl.ZoomExtent();

				// On cancel the map is still reset from each entry's stored Visible flag,
				// undoing any per-image preview left by InitMap.
				return true;
			}
			return false;
		}

		/// <summary>
		/// 背景画像データの表示、非表示設定
		/// </summary>
		/// <param name="listView">リストビュー</param>
		/// <param name="bgiControls">背景画像データリスト</param>
		/// <returns>設定ステータス(true:OK、false:NG)</returns>
		private static bool SetBgiControlVisible(BaseListView listView, ref List<BgiControl> bgiControls)
		{
			// Only updates the in-memory flags; the caller writes them to the database afterwards.
			if (listView != null && bgiControls != null)
			{
				// 背景画像データの表示、非表示設定
				for (int i = 0; i < listView.Items.Count; i++)
				{
					BgiControl bgiControl = BackGroundImageDataForm.GetBgiControl(bgiControls, i);
					if (bgiControl != null)
					{
						bgiControl.Visible = listView.Items[i].Checked;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// CADレイヤの表示、非表示設定
		/// </summary>
		/// <param name="bgiControl">背景画像データ</param>
		/// <param name="mode">表示、非表示</param>
		/// <param name="cadLayers">CADレイヤコレクション</param>
		/// <returns>設定ステータス(true:OK、false:NG)</returns>
		private static bool SetCadLayerVisible(BgiControl bgiControl, bool mode, ref List<CadLayer> cadLayers)
		{
			if (bgiControl != null && cadLayers != null)
			{
				// 各レイヤの表示非表示設定
				foreach (BgiLayer bgiLayer in bgiControl.BgiLayers)
				{
					// レイヤ名が一致するCADレイヤを検索
					CadLayer cadLayer = cadLayers.Find(
						delegate(CadLayer input)
						{
							// Matching is by exact layer name; with duplicate names only the first
							// CAD layer found is changed.
							return (input.Name == bgiLayer.Name); 
						});

					// Background layers with no CAD layer of the same name are ignored.
					if (cadLayer != null)
					{
						// 背景画像データの表示フラグが OK の場合は、背景画像レイヤの表示、非表示設定に従う
						cadLayer.Visible = mode ? bgiLayer.Visible : false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// メニュー -> 画面終了 クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/04</since>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// 終了確認
				if (BackGroundImageTool.AskEndModule())
				{
					// 終了処理
					this.CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ページロード
		/// </summary>
		/// <since>2017/07/09</since>
		protected override void OnPageLoad()
		{
			// Every step here is drawn before InitListView, because InitListView triggers InitMap,
			// which captures the current visibility of the non-background layers and restores it
			// afterwards.
			try
			{
				// ベースのイベントハンドラを呼び出す
				base.OnPageLoad();

				// 座標、測点の表示
				this.roadCadControl.DrawCoordinate(m_Data.DataCenter);
				// Station marks are drawn alongside coordinates so the previewed image can be
				// placed against the road data.
				this.roadCadControl.DrawStation(m_Data.DataCenter);

				// 横断線の表示
				this.roadCadControl.DrawXSectionAll(m_Data.DataCenter);
				// 初期値は横断線非表示
				this.roadCadControl.VisibleXSectionAll = false;
				// 横断線表示 ON/OFF コンテキストメニューを追加
				this.roadCadControl.AddUserMenuItems_XSection(false);

				// 座標表示 ON/OFF コンテキストメニューを追加
				this.roadCadControl.AddUserMenuItems_Coordinate(true);	// 追加時にコンテキストの状態を反映する true のままにしておかないと コンテキストの状態を反映する処理を動かさない

				// リストデータを追加
				this.InitListView(0);

				// フォーカス
				this.listView.Focus();
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// リストビュー初期化
		/// </summary>
		/// <param name="selectedIndex">選択インデックス</param>
		private void InitListView(int selectedIndex)
		{
			// 背景イメージ情報取得
			m_Data.BgiControls = BgiControl.SearchDB(m_Data.DataCenter.DBConnection);

			// 背景画像情報のリストを表示
			BackGroundImageDataForm.AddList(m_Data.BgiControls, ref this.listView);

			// 選択チェック
			if (selectedIndex >= this.listView.Items.Count)
			{
				// 末端を選択する
				selectedIndex = this.listView.Items.Count - 1;
			}

			// リストにスクロールして選択状態にする
			this.listView.ScrollToSelectedItems(selectedIndex);

			// 選択行変更時の処理
			this.Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// リストビューに背景画像情報のリストを表示する
		/// </summary>
		/// <param name="list">背景画像情報リスト</param>
		/// <param name="listView">リストビュー</param>
		/// <returns>表示ステータス(true:OK、false:NG)</returns>
		private static bool AddList(List<BgiControl> list, ref BaseListView listView)
		{
			// リストビューの初期化
			if (listView != null)
			{
				// The list is rebuilt from scratch each time so row indexes always match the
				// freshly loaded BgiControls.
				listView.Items.Clear();
			}

			// 背景画像情報のリストを表示する
			if (list != null)
			{
				// list holds one BgiControl per row; a null list leaves the view empty and returns
				// false.
				foreach (BgiControl bgiControl in list)
				{
					// レイヤ数
					int layerCount = (bgiControl.BgiLayers != null) ? bgiControl.BgiLayers.Count : 0;

					// データ追加
					listView.AddList(new object[] { bgiControl.Title, layerCount.ToString() });

					// 表示設定
					listView.Items[listView.Items.Count - 1].Checked = bgiControl.Visible;
				}
				// Each new row is last, so Items.Count - 1 addresses the row just added.
				return true;
			}
			return false;
		}

		/// <summary>
		/// OKボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/04</since>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 終了処理
				this.CloseAll(true);
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// キャンセルボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/04</since>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// 終了処理
				this.CloseAll(false);
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 追加ボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ButtonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				// 追加ページに移動
				this.MoveToTheAddPage();
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 追加ページに移動
		/// </summary>
		private void MoveToTheAddPage()
		{
			// The import page is created and registered once and reused, so its Loaded handler is
			// attached only once.
			if (m_BackGroundImageImport == null)
			{
				m_BackGroundImageImport = new BackGroundImageImportForm(m_Data);
				// After an import, the CAD layers are reloaded before the list, so the map preview
				// finds the new image's layers.
				m_BackGroundImageImport.BackGroundImageLoaded += new EventHandler(this.backGroundImage_Loaded);
				base.Add(m_BackGroundImageImport);
			}
			base.MoveToThePage(m_BackGroundImageImport);
		}

		/// <summary>
		/// 背景画像読込 完了
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/11</since>
		private void backGroundImage_Loaded(object sender, System.EventArgs e)
		{
			// Loads into the CAD first, then rebuilds the list and selects the first row.
			try
			{
				// CAD に背景画像読込
				BgiDataTool.LoadBgiData(m_Data.DataCenter, this.roadCadControl);

				// 背景画像読込リストを再表示
				this.InitListView(0);
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 削除ボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// 選択行、未選択行に限らずメッセージを表示する
				if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteBackGroundImage, MessageBoxIcon.Question))
				{
					// 背景画像データの削除
					this.DeleteBackGroundImage();
				}
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 背景画像データの削除
		/// </summary>
		private void DeleteBackGroundImage()
		{
			// 処理中
			Cursor.Current = Cursors.WaitCursor;

			// 選択行を取得
			int selectedIndex = this.listView.GetSelectedIndex();

			// 背景画像データ取得
			BgiControl bgiControl = BackGroundImageDataForm.GetBgiControl(m_Data.BgiControls, selectedIndex);
			// With no row selected GetSelectedIndex is expected to give -1, so GetBgiControl
			// returns null and nothing is deleted even after the user confirmed.
			if (bgiControl != null)
			{
				// DB削除
				BgiControl.DeleteDB(m_Data.DataCenter.DBConnection, bgiControl.BgiID);

				// CAD から背景画像情報を削除
				this.roadCadControl.DeleteBackGroundImageLayers(bgiControl.BgiID);

				// リスト画面の再表示
				this.InitListView(selectedIndex);

				// マップの再表示
				InitMap();
			}

			// 処理終了
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// レイヤボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ButtonLayer_Click(object sender, EventArgs e)
		{
			try
			{
				// 選択行
				int selectedIndex = this.listView.GetSelectedIndex();

				// 範囲内
				if ((0 <= selectedIndex) && (selectedIndex < m_Data.BgiControls.Count))
				{
					// 背景画像データ
					BgiControl bgiControl = m_Data.BgiControls[selectedIndex];

					// レイヤ選択ページに移動
					this.MoveToTheLayerPage(bgiControl);
				}
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 背景画像レイヤページに移動
		/// </summary>
		/// <param name="bgiControl">背景画像データ</param>
		private void MoveToTheLayerPage(BgiControl bgiControl)
		{
			// Layer page is also created once; only the BgiControl it edits changes per call.
			if (m_BackGroundImageLayer == null)
			{
				m_BackGroundImageLayer = new BackGroundImageLayerForm(m_Data);
				m_BackGroundImageLayer.Recorded += new EventHandler(this.backGroundImageLayer_Recorded);
				base.Add(m_BackGroundImageLayer);
			}

			m_BackGroundImageLayer.BgiControl = bgiControl;
			base.MoveToThePage(m_BackGroundImageLayer);
		}

		/// <summary>
		/// 背景画像レイヤデータが登録された
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		private void backGroundImageLayer_Recorded(object sender, System.EventArgs e)
		{
			// Reloads from the database so the map uses the layer visibility just recorded.
			try
			{
				// 背景画像情報取得
				m_Data.BgiControls = BgiControl.SearchDB(m_Data.DataCenter.DBConnection);

				// マップの再表示
				InitMap();
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 次へボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// 次のデータを表示
				this.NextPrevDataSelect(true);
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 戻るボタン クリック時
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// Moves to the previous row.
				this.NextPrevDataSelect(false);
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 次のデータ、前のデータの選択
		/// </summary>
		/// <param name="increment">true:次のデータを選択、false:前のデータを選択</param>
		private void NextPrevDataSelect(bool increment)
		{
			// 選択行を取得
			int selectedIndex = this.listView.GetSelectedIndex();

			// 次、前を選択
			selectedIndex = increment ? ++selectedIndex : --selectedIndex;

			// リストの範囲内ならば
			if ((0 <= selectedIndex) && (selectedIndex < this.listView.Items.Count))
			{
				// リストにスクロールして選択状態にする
				this.listView.ScrollToSelectedItems(selectedIndex);

				// 選択行変更時の処理
				this.Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 選択行が変更されたときに発生する
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">EventArgs</param>
		/// <since>2017/07/09</since>
		private void Event_ListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// マップ初期化
				this.InitMap();

				// ボタンの有効、無効設定
				this.InitButtonEnabled();
			}
			catch (Exception ex)
			{
				// 例外エラー
				ExceptionMessage.Show(ex);
			}
		}
		
		/// <summary>
		/// マップ初期化
		/// </summary>
		private void InitMap()
		{
			// 選択行を取得
			int selectedIndex = this.listView.GetSelectedIndex();

			// リストにある背景画像情報
			BgiControl bgiControl = BackGroundImageDataForm.GetBgiControl(m_Data.BgiControls, selectedIndex);
			// No selection or an out-of-range index leaves the map unchanged.
			if (bgiControl != null)
			{
				// 全レイヤ情報
				List<CadLayerData> cadLayerDatas = BackGroundImageDataForm.GetLayers(this.roadCadControl);
				// GetLayers returns null when there are no non-background layers, and then the
				// preview is skipped as well.
				if (cadLayerDatas != null)
				{
					// いったん全レイヤを非表示にする
					BackGroundImageDataForm.VisibleAllLalyer(cadLayerDatas, false);

					// CAD のレイヤを取得
					List<CadLayer> cadLayers = this.roadCadControl.GetBackGroundImageLayers();

					// LayerVisibleにより単一の表示を行う
					BackGroundImageDataForm.LayerVisibleBgi(bgiControl.BgiLayers, ref cadLayers);

					// 再生成
					roadCadControl.RegenExtents();

					// 全体表示
					this.roadCadControl.ZoomExtent();

					// もとに戻す
					BackGroundImageDataForm.VisibleAllLalyer(cadLayerDatas, true);
				}
			}
		}

		/// <summary>
		/// CAD図形登録を確認する為のクラスを作成する
		/// </summary>
		/// <param name="roadCadControl">CADコントロールクラス</param>
		/// <returns>CAD図形登録を確認する為のクラスリスト</returns>
		private static List<CadLayerData> GetLayers(RoadCadControl roadCadControl)
		{
			// Stays null rather than empty when nothing qualifies; callers test for null.
			List<CadLayerData> cadLayerDatas = null;

			if (roadCadControl != null)
			{
				// CAD のレイヤを取得
				CadLayer[] cadLayers = roadCadControl.GetCadLayers();
				if (cadLayers != null)
				{
					for (int i = 0; i < cadLayers.Length; i++)
					{
						CadLayer cadLayer = cadLayers[i];

						// 背景画像レイヤは対象外とする
						if (cadLayer.Name.IndexOf(BgiControl.BgiLayerHeader) != 0)
						{
							// CAD図形登録を確認する為のクラスを作成する
							CadLayerData cadLayerData = new CadLayerData(cadLayer);

							if (cadLayerDatas == null)
							{
								cadLayerDatas = new List<CadLayerData>();
							}
							cadLayerDatas.Add(cadLayerData);
						}
					}
				}
			}

			return cadLayerDatas;
		}

		/// <summary>
		/// CADレイヤデータリストを一括でVisibleを変更する
		/// </summary>
		/// <param name="list">CADレイヤデータリスト</param>
		/// <param name="visible">表示設定</param>
		/// <returns>変更ステータス(true:OK、false:NG)</returns>
		private static bool VisibleAllLalyer(List<CadLayerData> list, bool visible)
		{
			if (list != null)
			{
				foreach (CadLayerData cadLayerData in list)
				{
					// true restores each layer's captured state; false hides all regardless.
					cadLayerData.CadLayer.Visible = visible ? cadLayerData.Visible : false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// ボタンの有効、無効設定
		/// </summary>
		private void InitButtonEnabled()
		{
			// GetSelectedIndex is taken as -1 for no selection.
			int selectedIndex = this.listView.GetSelectedIndex();

			// 選択行があるか否か
			bool flag = (selectedIndex != -1);

			this.button_Layer.Enabled = flag;
			this.button_Delete.Enabled = flag;
			this.button_Next.Enabled = flag;
			this.button_Prev.Enabled = flag;

			// 先頭ならば戻るは無効
			if (selectedIndex == 0)
			{
				this.button_Prev.Enabled = false;
			}

			// 最後ならば次へは無効
			if (selectedIndex == this.listView.Items.Count - 1)
			{
				this.button_Next.Enabled = false;
			}
		}

		/// <summary>
		/// リストから情報を取得する
		/// </summary>
		/// <param name="list">リスト</param>
		/// <param name="index">インデックス</param>
		/// <returns>背景画像情報</returns>
		private static BgiControl GetBgiControl(List<BgiControl> list, int index)
		{
			// Bounds check makes -1 and stale indexes return null instead of throwing.
			if (list != null && (0 <= index) && (index < list.Count))
			{
				return list[index];
			}
			return null;
		}

		/// <summary>
		/// 背景画像レイヤの表示、非表示を考慮したCADレイヤVisibleを設定する
		/// </summary>
		/// <param name="bgiLayers">背景画像レイヤリスト</param>
		/// <param name="cadLayers">CADレイヤリスト</param>
		/// <returns>設定ステータス(true:OK、false:NG)</returns>
		private static bool LayerVisibleBgi(List<BgiLayer> bgiLayers, ref List<CadLayer> cadLayers)
		{
			if (cadLayers != null && bgiLayers != null)
			{
				// Every background CAD layer is set, so layers of other images become hidden
				// because they have no name match.
				for (int i = 0; i < cadLayers.Count; i++)
				{
					cadLayers[i].Visible = GetVisible(cadLayers[i].Name, bgiLayers);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// 背景画像レイヤから
		/// CADレイヤ名の表示、非表示指定を取得する
		/// </summary>
		/// <param name="layerName">CADレイヤ名</param>
		/// <param name="bgiLayers">背景画像レイヤリスト</param>
		/// <returns>表示、非表示</returns>
		private static bool GetVisible(string layerName, List<BgiLayer> bgiLayers)
		{
			if ((string.IsNullOrEmpty(layerName) == false) && (bgiLayers != null))
			{
				BgiLayer bgiLayer =
					bgiLayers.Find(
					delegate(BgiLayer input)
					{
						return input.Name == layerName;
					});

				// Layers not owned by this image are hidden.
				if (bgiLayer == null)
				{
					// 入力と一致しない
					return false;
				}
				return bgiLayer.Visible;
			}
			return false;
		}

		/// <summary>
		/// ボタンの実態をセットする
		/// </summary>
		private void SetButtonInstance()
		{
			// 表示ページ
			this.button_Delete = this.button_Second;
			// Remaps the base form's generic bottom buttons to named fields; the designer wires
			// Second to delete and Third to layer.
			this.button_Layer = this.button_Third;
		}

		//----------------------------------------------------------
		// 中間ヘッダ
		//----------------------------------------------------------
		/// <summary>
		/// OKボタン
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		/// キャンセルボタン
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		//----------------------------------------------------------
		// 下段ボタン コントロール
		//----------------------------------------------------------
		/// <summary>
		/// 追加ボタン クリック時
		/// </summary>
		private void button_Add_Click(object sender, EventArgs e)
		{
			this.Event_ButtonAdd_Click(sender, e);
		}

		/// <summary>
		/// 削除ボタン クリック時
		/// </summary>
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonDelete_Click(sender, e);
		}

		/// <summary>
		/// レイヤボタン クリック時
		/// </summary>
		private void button_Layer_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonLayer_Click(sender, e);
		}

		/// <summary>
		/// 次へボタン クリック時
		/// </summary>
		private void button_Next_Click(object sender, EventArgs e)
		{
			this.Event_ButtonNext_Click(sender, e);
		}

		/// <summary>
		/// 戻るボタン クリック時
		/// </summary>
		private void button_Prev_Click(object sender, EventArgs e)
		{
			this.Event_ButtonPrev_Click(sender, e);
		}

		//----------------------------------------------------------
		// リストビュー コントロール
		//----------------------------------------------------------
		/// <summary>
		/// 選択行が変更されたときに発生する
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Event_ListView_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// CADレイヤ情報クラス
		/// </summary>
		private class CadLayerData
		{
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="layer">CADコントロールのレイヤクラス</param>
			public CadLayerData(CadLayer layer)
			{
				this.CadLayer = layer;
				// Snapshot of visibility at creation; later changes to the layer do not update it.
				this.Visible = layer.Visible;
			}

			/// <summary>
			/// 表示設定取得
			/// </summary>
			public bool Visible
			{
				get;
				private set;
			}

			/// <summary>
			/// CADレイヤクラス取得
			/// </summary>
			public CadLayer CadLayer
			{
				get;
				private set;
			}
		}
	}
}
