/*
 * Shows survey points from a DataCenter in a virtual list view that can be filtered, sorted and
 * selected. Each refresh rebuilds m_ListAll from the DataCenter's coordinate lists, sorts and
 * filters it, may put a user-measured point on top, and then sets the list's item count. The
 * RetrieveVirtualItem handler then builds each visible row on demand from m_ListAll by index.
 * InitListView, the row filler and the width saver all use the same column order: name, then
 * cumulative distance in CenterPoint mode, then three coordinates ordered by the stored coordinate
 * order. Sort settings come from SortPrmSettingsForm, shown as a dialog or as a managed page, and
 * column widths are saved on close or before columns are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.DBData;

namespace ObveDex.Mobile.App
{
	/// <summary>BaseListForm</summary>
	public partial class BaseListForm : BaseFormNextPrev
	{
		/// <summary>
		/// Current filter and sort settings. The same object is handed to SortPrmSettingsForm, so
		/// changes made in that form are seen here without copying back.
		/// </summary>
		SortPrmSettingsForm.SortItemData m_SortItem = new SortPrmSettingsForm.SortItemData();
		/// <summary>
		/// Holds the coordinate column order read at construction; CheckListViewTitle compares it
		/// with a fresh read to detect a changed setting.
		/// </summary>
		CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();
		SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();
		/// <summary>
		/// Selects which preset sort settings a refresh uses and whether the list is in CenterPoint
		/// mode; starts as AllPoint, which has no preset.
		/// </summary>
		CoordSelectModule.Type m_SearchPointType = CoordSelectModule.Type.AllPoint;
		/// <summary>
		/// Backing data for the virtual list: row n of the list view is always m_ListAll[n], so
		/// every index-based lookup below reads this list.
		/// </summary>
		List<CoordinateAllList> m_ListAll = new List<CoordinateAllList>();
		/// <summary>
		/// Source of the coordinate lists and of coordinate lookup by ID; only set by the
		/// constructor that takes a DataCenter.
		/// </summary>
		DataCenter m_Instance;

		/// <summary>BaseListForm</summary>
		public BaseListForm()
		{
			// Parameterless constructor only builds the controls: no DataCenter, no stored
			// settings and no icons are loaded.
			InitializeComponent();
		}

		/// <summary>BaseListForm</summary>
		/// <param name="dc">BaseDataCenter</param>
		public BaseListForm(DataCenter dc)
		{
			// Any exception here is shown to the user and not rethrown, so the form object is
			// still created.
			try
			{
				InitializeComponent();

				// Kept for OnAddAllList and GetCoordDataFromIndex, which read the DataCenter's
				// lists and look up coordinates by ID.
				m_Instance = dc;

				// ListViewの基幹プロパティ値を読み込む
				this.m_CoordinatePrmIO.Read();

				// AddImageList();はvirtualListViewが初期化された後に行う必要がある
				AddImageList();
			}
			catch (Exception ex)
			{
				// Reports the error in place of propagating it to the caller.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>Event_VirtualListView_DrawItem</summary>
		/// <param name="item">ListViewItem</param>
		/// <param name="index">int</param>
		private void virtualListView_DrawItem(ListViewItem item, int index)
		{
			// Forwards to the shared row filler with a row the caller already created.
			Event_VirtualListView_DrawItem(item, index);
		}

		/// <summary>menuItem_Setting_Click</summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void menuItem_Setting_Click(object sender, EventArgs e)
		{
			// Forwards to the handler that opens the list settings dialog.
			Event_MenuItemSegging_Click(sender, e);
		}

		/// <summary>
		/// Records whether the last InitListView added the cumulative-distance column, so
		/// WriteListViewItemWidth reads widths at the same column indices.
		/// </summary>
		bool m_InitListViewMode;

		/// <summary>InitListView</summary>
		/// <param name="mode">true：中心点／Localization、false：中心点以外 Normal</param>
		private void InitListView(bool mode)
		{
			// In the designer there is no stored data to read, so no columns are built.
			if (DesignSupport.IsDesignMode)
			{
				return;
			}

			int addW = -20;
			// 列の個数×単位幅
			int defaultW = this.ListViewDefaultWidth;

			// The rows are virtual (RetrieveVirtualItem): only the columns are cleared. Mono refuses
			// Items.Clear on a list in virtual mode.
			this.virtualListView.Columns.Clear();

			//初期化が必要な項目
			this.m_InitListViewMode = mode;

			// Reads the saved column widths, passing the default width derived from the current
			// list width.
			ListViewPrmIO lvPrmIo = new ListViewPrmIO();
			lvPrmIo.Read(defaultW);

			// Column order here must match Event_VirtualListView_DrawItem and
			// WriteListViewItemWidth, which address columns by position. With mode true the
			// columns are name, cumulative distance and three coordinates, five in all; otherwise
			// four.
			this.virtualListView.AddColumns(Resources.PointName, lvPrmIo.WidthName, HorizontalAlignment.Left);
			if (mode) this.virtualListView.AddColumns(Resources.ListView_Cumulative, lvPrmIo.WidthCumulativeDist, HorizontalAlignment.Right);

			// CoordListOrder 0 gives First, Second, Third; any other value gives Third, First,
			// Second.
			if (this.m_CoordinatePrmIO.CoordListOrder == 0)
			{
				this.virtualListView.AddColumns(AppResources.GetLabelFirst(), lvPrmIo.WidthX, HorizontalAlignment.Right);
				this.virtualListView.AddColumns(AppResources.GetLabelSecond(), lvPrmIo.WidthY, HorizontalAlignment.Right);
				defaultW = defaultW + addW;
				this.virtualListView.AddColumns(AppResources.GetLabelThird(), lvPrmIo.WidthZ, HorizontalAlignment.Right);
			}
			else
			{
				this.virtualListView.AddColumns(AppResources.GetLabelThird(), lvPrmIo.WidthZ, HorizontalAlignment.Right);

				this.virtualListView.AddColumns(AppResources.GetLabelFirst(), lvPrmIo.WidthX, HorizontalAlignment.Right);
				defaultW = defaultW + addW;
				this.virtualListView.AddColumns(AppResources.GetLabelSecond(), lvPrmIo.WidthY, HorizontalAlignment.Right);
			}

		}

		/// <summary>Event_VirtualListView_DrawItem</summary>
		/// <param name="sender">object</param>
		/// <param name="e">RetrieveVirtualItemEventArgs</param>
		private void virtualListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			// A fresh ListViewItem already has one subitem (its own text), which the filler uses
			// as the point-name column before adding the rest.
			ListViewItem item = new ListViewItem();
			Event_VirtualListView_DrawItem(item, e.ItemIndex);
			// Handing the filled item back is what displays it; rows are never stored in the
			// control.
			e.Item = item;
		}

		/// <summary>全点のデータをリストに追加する</summary>
		/// <param name="sortItem">SortItemData</param>
		internal void AddAllList(SortPrmSettingsForm.SortItemData sortItem)
		{
			// Refills m_ListAll with no coordinate to select or put on top.
			OnAddAllList(null, sortItem);
		}

		//=============================================================
		#region ListView設定
		//-------------------------------------------------------------
		/// <summary>AddImageList：SmallImageListに表示するイメージ追加</summary>
		private void AddImageList()
		{
			// Seven icons are loaded; their positions in the image list are the image indices used
			// for rows.
			Icon icon1 = AppResources.LoadIcon(IconType.I2_AddressNotCC);
			Icon icon2 = AppResources.LoadIcon(IconType.I2_RoadBM);
			Icon icon3 = AppResources.LoadIcon(IconType.I2_RoadCP);
			Icon icon4 = AppResources.LoadIcon(IconType.ReddishPI);
			Icon icon5 = AppResources.LoadIcon(IconType.YellowEM);
			Icon icon6 = AppResources.LoadIcon(IconType.RoadLineTransversalMid);
			Icon icon7 = AppResources.LoadIcon(IconType.SkyBluePO);

			// The image size is taken from the first icon and set before any image is added, so
			// every icon is shown at that size.
			this.imageList.ImageSize = new Size(icon1.Width, icon1.Height);

			// Add order fixes the indices 0 to 6 noted on each line; the index chosen by
			// MapListTool.ConvertImageIndex for a row refers into this list, so reordering these
			// lines changes which icon each row shows.
			this.imageList.Images.Add(icon1);     // 0 CC
			this.imageList.Images.Add(icon2);     // 1 BM
			this.imageList.Images.Add(icon3);     // 2 CP
			this.imageList.Images.Add(icon4);     // 3 PI
			this.imageList.Images.Add(icon5);     // 4 EM
			this.imageList.Images.Add(icon6);     // 5 Mid
			this.imageList.Images.Add(icon7);     // 6 IP
		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================

		#region プロパティ
		//-------------------------------------------------------------
		/// <summary>SurveyCoordinateプロパティ</summary>
		public SurveyCoordinate SurveyCoordinate
		{
			get { return m_SurveyCoordinate; }
			set { m_SurveyCoordinate = value; }
		}

		/// <summary>SearchPointTypeプロパティ</summary>
		public CoordSelectModule.Type SearchPointType
		{
			get { return this.m_SearchPointType; }
			set {
                // The previous value is kept to tell whether the switch enters or leaves
                // CenterPoint.
                var prev = this.m_SearchPointType;
                this.m_SearchPointType = value;
                // Only a switch into or out of CenterPoint changes the columns, because only
                // CenterPoint adds the cumulative-distance column. For example, AllPoint to
                // DeleatablePoint keeps the columns; AllPoint to CenterPoint rebuilds them with
                // mode true; CenterPoint to AllPoint rebuilds them with mode false.
                if (prev == CoordSelectModule.Type.CenterPoint
                    || value == CoordSelectModule.Type.CenterPoint)
                {
                    // 中心点との切替時だけリストをクリアしてから初期化する
                    virtualListView.Columns.Clear();
                    // 中心点の表示の場合
                    bool mode = value == CoordSelectModule.Type.CenterPoint;
                    InitListView(mode);
                }
			}
		}

		/// <summary>DataCenterプロパティ</summary>
		protected DataCenter DataCenter
		{
			// Read-only view of the DataCenter given to the constructor.
			get { return m_Instance; }
		}
		/// <summary>ListAllプロパティ</summary>
		protected internal List<CoordinateAllList> ListAll
		{
			// Exposes the same list object the view reads, so subclasses that change it must reset
			// ItemsCount for the view to follow.
			get { return m_ListAll; }
		}

		/// <summary>SortItemプロパティ</summary>
		protected SortPrmSettingsForm.SortItemData SortItem
		{
			get { return m_SortItem; }
			set { m_SortItem = value; }
		}

		/// <summary>
		/// While true, Event_VirtualListView_ItemCheck ignores check changes, so setting Checked
		/// during row filling does not write back into m_ListAll.
		/// </summary>
		bool m_ListViewItemCheck_Block;

		/// <summary>ListViewItemCheck_Block</summary>
		protected bool ListViewItemCheck_Block
		{
			get { return m_ListViewItemCheck_Block; }
			set { m_ListViewItemCheck_Block = value; }
		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================

		//=============================================================
		#region リスト処理
		//-------------------------------------------------------------
		/// <summary>InitListView</summary>
		protected void InitListView()
		{
			// Builds columns in normal mode, without the cumulative-distance column.
			InitListView(false);
		}

		/// <summary>リストビューの再表示
		/// <para>リストビューを初期化し、項目を再追加し、一覧を再描画する</para></summary>
		/// <param name="coord">再表示後に選択状態とする座標</param>
		protected void ListViewSetItem(SurveyCoordinate coord)
		{
			try
			{
				// The wait cursor is restored both on failure and in the finally block.
				Cursor.Current = Cursors.WaitCursor;

				// Four search types load preset sort settings; OfficePrint, StakeoutList and any
				// other type keep the current m_SortItem.
				switch (SearchPointType)
				{
					case CoordSelectModule.Type.DeleatablePoint:
						m_SortItem = SortPrmSettingsForm.GetDeleatablePoint();
						break;
					case CoordSelectModule.Type.CenterPoint:
						m_SortItem = SortPrmSettingsForm.GetCenterData();
						break;
					case CoordSelectModule.Type.ExceptionRoadPoint:
						m_SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
						break;
					case CoordSelectModule.Type.ControlAndBMPoint:
						m_SortItem = SortPrmSettingsForm.GetControlAndBMData();
						break;
					case CoordSelectModule.Type.OfficePrint:
						break;
					case CoordSelectModule.Type.StakeoutList:
						break;
				}

				// Order matters: the list is refilled, sorted and filtered first, then a
				// user-measured point is inserted at index 0 so sorting cannot move it.
				OnAddAllList(coord, this.m_SortItem);
				OnInsertTopUserMsrCoordinate(coord);

				// Check states are reset only when the list shows check boxes; OnInitCheckBoxes
				// sets every entry to m_CheckBoxesFlag.
				if (virtualListView.CheckBoxes)
				{
					OnInitCheckBoxes();
				}

				// Selectの前にListに必要なデータが入っている必要がある
				int realIndex = this.FindCoordIDIndex(coord);

				// When the coordinate is null or not in the list, the old selection is cleared
				// first; SetVirtulaListView then updates the row count and does not scroll for
				// index -1.
				if (realIndex == -1)
				{
					this.virtualListView.SelectedIndexClearEx();
					this.SetVirtulaListView(realIndex);
				}
				else
				{
					this.SetVirtulaListView(realIndex);
				}

			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				// Rethrows after restoring the cursor, so the caller still sees the failure.
				throw ex;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Sets the row count from m_ListAll, which makes the control request rows again through
		/// RetrieveVirtualItem.
		/// </summary>
		private void SetVirtulaListView(int index)
		{
			// Must follow the refill; a count larger than the list would request rows the filler
			// skips and leaves blank.
			virtualListView.ItemsCount = this.m_ListAll.Count;

			//カーソルの位置設定
			// SetItemやInItemViewをほかの処理から呼ぶ場合は，選択状態をForce.SetSelectは表示も強制する．
			if (0 <= index && index < m_ListAll.Count)
			{
				// Scrolls only for an index inside the list; -1 or a stale index just leaves the
				// view where it is.
				virtualListView.ScrollToSelectedItems(index);
			}
		}

		/// <summary>全点のデータをリストに追加する</summary>
		/// <param name="coord">再表示後に選択状態とする座標</param>
		/// <param name="sortItem">SortItemData</param>
		protected virtual void OnAddAllList(SurveyCoordinate coord, SortPrmSettingsForm.SortItemData sortItem)
		{
			// Each call rebuilds the whole list, so entries and their check states from earlier
			// refreshes are dropped.
			m_ListAll.Clear();

			// Each enabled category is appended in this fixed order; the overload chosen by the
			// list's element type sets the entry's PointTypeT.
			if (sortItem.UseCC) AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListCC);
			if (sortItem.UseSS) AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListSS);
			if (sortItem.UseUDF) AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListUDF);
			if (sortItem.UseBM) AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListBM);
			if (sortItem.UseCP) AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListCP);
			// The EM flag brings in three lists: EM and Mid always, and IP only outside
			// CenterPoint mode.
			if (sortItem.UseEM)
			{
				AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListEM);
				AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListMid);
				if (SearchPointType != CoordSelectModule.Type.CenterPoint)
				{
					AddAllList(this.m_ListAll, this.DataCenter.CoordinateControlList.ListIP);
				}
			}

			// Subclass hook that sees the full unsorted, unfiltered list.
			OnListAllAdded();

			// Filtering after sorting gives the same result as filtering first, because removal
			// keeps the order of the remaining entries.
			Sort(m_ListAll, sortItem);

			// The filter runs only when a point-name or code filter is enabled.
			if (sortItem.UsePointName || sortItem.UseCode)
			{
				CheckUseData(m_ListAll, sortItem);
			}
		}

		#region AddAllList
		//-----------------------------------------------------
		/// <summary>AddAllList(Control)</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbControlPoint> coordList)
		{
			// Entries from this list are tagged as control points.
			foreach (DbCoordBase coord in coordList)
			{
				AddToListAll(data, coord, CoordinateAllList.PointTypeTControlPoint);
			}
		}

		/// <summary>AddAllList(BenchMark)</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbBenchMark> coordList)
		{
			// Entries from this list are tagged as benchmarks.
			foreach (DbCoordBase coord in coordList)
			{
				AddToListAll(data, coord, CoordinateAllList.PointTypeTBenchMark);
			}

		}

		/// <summary>AddAllList(CenterPoint)</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbElementPnt> coordList)
		{
			// Index loop so the source element's cumulative distance can be copied onto the entry
			// just appended.
			for (int i = 0; i < coordList.Count; i++)
			{
				DbCoordBase dbCoord = coordList[i];
				AddToListAll(data, dbCoord, CoordinateAllList.PointTypeTElementPnt);
				// AddToListAll always appends, so data[data.Count - 1] is the new entry; this
				// overwrites the DataEmpty it was given.
				data[data.Count - 1].CumulativeDist = coordList[i]._CumulativeDist;   //累距
			}
		}

		/// <summary>CenterPointIntermediateMeasurementPoint</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbIntermediatePnt> coordList)
		{
			// Same pattern as the element-point overload, tagged as intermediate points.
			for (int i = 0; i < coordList.Count; i++)
			{
				DbCoordBase dbCoord = coordList[i];
				AddToListAll(data, dbCoord, CoordinateAllList.PointTypeTIntermediatePnt);
				// Overwrites the DataEmpty that AddToListAll set on the entry just appended.
				data[data.Count - 1].CumulativeDist = coordList[i].CumulativeDist;   //累距
			}
		}

		/// <summary>AddAllList(UserMeasurement)</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbCoordinate> coordList)
		{
			// Entries from this list are tagged as coordinate data.
			foreach (DbCoordBase coord in coordList)
			{
				AddToListAll(data, coord, CoordinateAllList.PointTypeTCoordinate);
			}
		}

		/// <summary>AddAllList(PI追加座標)</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coordList">List)</param>
		private void AddAllList(List<CoordinateAllList> data, List<DbPI> coordList)
		{
			foreach (DbCoordBase coord in coordList)
			{
				// Entries from this list are tagged as PI points.
				AddToListAll(data, coord, CoordinateAllList.PointTypeTPI);
			}
		}

		/// <summary>AddToListAll</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="coord">DbCoord</param>
		/// <param name="pointTypeT">int</param>
		private void AddToListAll(List<CoordinateAllList> data, DbCoordBase coord, int pointTypeT)
		{
			// Each entry wraps the database object; PointType comes from the object and PointTypeT
			// from the calling overload, and both choose the row icon.
			CoordinateAllList item = new CoordinateAllList();
			item.CoordBase = coord;
			item.PointType = coord.PointType;
			item.PointTypeT = pointTypeT;

			// Most categories have no cumulative distance, so each entry starts as DataEmpty and
			// only the element and intermediate overloads replace it.
			item.CumulativeDist = Distance.DataEmpty;	//不明

			data.Add(item);
		}
		//-----------------------------------------------------
		#endregion

		/// <summary>Sort</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="sortItem">sortItem</param>
		protected void Sort(List<CoordinateAllList> data, SortPrmSettingsForm.SortItemData sortItem)
		{
			// Sorting by CoordID switches to cumulative distance in CenterPoint mode; any other
			// sort type sorts by point name.
			if (sortItem.SortType == SortPrmSettingsForm.SortType.CoordID)
			{
				if (SearchPointType == CoordSelectModule.Type.CenterPoint)
				{
					// In CenterPoint mode SortOrder true gives descending distance. For example,
					// distances 10, 30, 20 become 30, 20, 10; with false they become 10, 20, 30.
					data.Sort((x, y) =>
					{
						return sortItem.SortOrder ? CompareDistance(y.CumulativeDist, x.CumulativeDist) : CompareDistance(x.CumulativeDist, y.CumulativeDist);
					});
				}
				else
				{
					// Here SortOrder true gives ascending CoordID: IDs 5, 2, 9 become 2, 5, 9.
					data.Sort((x, y) =>
					{
						return sortItem.SortOrder ? x.CoordBase.CoordID.CompareTo(y.CoordBase.CoordID) : y.CoordBase.CoordID.CompareTo(x.CoordBase.CoordID);
					});
				}
			}
			else
			{
				// For names, SortOrder true gives descending order, using string.CompareTo.
				data.Sort((x, y) =>
				{
					return sortItem.SortOrder ? y.CoordBase.PointCtrl.PointName.CompareTo(x.CoordBase.PointCtrl.PointName) : x.CoordBase.PointCtrl.PointName.CompareTo(y.CoordBase.PointCtrl.PointName);
				});
			}

		}

		/// <summary>
		/// Compares two distances for sorting: equal by the == operator gives 0; otherwise their
		/// double values decide 1 or -1.
		/// </summary>
		int CompareDistance(Distance a, Distance b)
		{
			if (a == b)
			{
				return 0;
			}
			else if ((double)a > (double)b)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Value given to every entry's Checked by OnInitCheckBoxes; true unless
		/// ListViewSetItemForce(coord, false) is running.
		/// </summary>
		bool m_CheckBoxesFlag = true;
		/// <summary>OnInitCheckBoxes</summary>
		protected virtual void OnInitCheckBoxes()
		{
			// Sets every entry to the same state, so checks made by the user before a refresh are
			// not kept.
			foreach (CoordinateAllList list in ListAll)
			{
				list.Checked = this.m_CheckBoxesFlag;
			}
		}

		/// <summary>ResultListがAddした後に必要な処理</summary>
		protected virtual void OnListAllAdded()
		{

		}

		#region CheckUseData
		//-------------------------------------------------------------
		/// <summary>CheckUseData：条件にあう場合、削除する</summary>
		/// <param name="sortItem">SortItemData</param>
		/// <param name="listAll">List(CoordinateAllList)</param>
		protected void CheckUseData(List<CoordinateAllList> listAll, SortPrmSettingsForm.SortItemData sortItem)
		{
			// Walks backwards so RemoveAt(i) only shifts entries that have already been checked.
			if (listAll.Count > 0)
			{
				for (int i = listAll.Count - 1; i >= 0; i--)
				{
					CoordinateAllList item = listAll[i];
					bool pointName = false;
					bool code = false;

					// With both filters on, an entry must pass both (AND). Example: name filter
					// "A" and code filter "X" keep "A1" with code "X" and drop "A1" with code "Y".
					if (sortItem.UsePointName && sortItem.UseCode)
					{
						pointName = CheckUsePointName(item, sortItem);
						code = CheckUseCode(item, sortItem);
						if (pointName == false || code == false)
						{
							listAll.RemoveAt(i);
						}
					}
					else
					{
						// With one filter on, the other result stays false, so an entry is kept
						// only if the enabled check passes.
						if (sortItem.UsePointName)
						{
							pointName = CheckUsePointName(item, sortItem);
						}
						if (sortItem.UseCode)
						{
							code = CheckUseCode(item, sortItem);
						}
						if (pointName == false && code == false)
						{
							listAll.RemoveAt(i);
						}
					}
				}
			}
		}

		/// <summary>CheckUsePointName</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="sortItem">SortItem</param>
		/// <returns>true：データ一致 false：データ不一致</returns>
		private bool CheckUsePointName(CoordinateAllList data, SortPrmSettingsForm.SortItemData sortItem)
		{
			// An empty or null filter string lets every entry pass.
			string sortPoint = sortItem.PointName;

			if (string.IsNullOrEmpty(sortPoint))
			{
				// ノーチェック
				return true;
			}

			// Case-insensitive prefix match: both sides are upper-cased and the filter must occur
			// at position 0. Filter "a1" keeps "A12" and drops "BA1".
			string pointName = data.CoordBase.PointCtrl.PointName.ToUpper();
			sortPoint = sortPoint.ToUpper();

			// IndexOf returns -1 when not found or a positive value when found later in the name;
			// both fail the prefix rule.
			if (pointName.IndexOf(sortPoint) != 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>CheckUseCode</summary>
		/// <param name="data">CoordinateAllList</param>
		/// <param name="sortItem">SortItem</param>
		/// <returns>true：データ一致 false：データ不一致</returns>
		private bool CheckUseCode(CoordinateAllList data, SortPrmSettingsForm.SortItemData sortItem)
		{
			// An empty or null code filter lets every entry pass.
			string sortCode = sortItem.Code;

			if (string.IsNullOrEmpty(sortCode))
			{
				// ノーチェック
				return true;
			}

			// When a code filter is set, an entry without a code never passes.
			string code = data.CoordBase.PointCtrl.FCode;

			if (string.IsNullOrEmpty(code))
			{
				return false;
			}

			code = code.ToUpper();
			sortCode = sortCode.ToUpper();

			// Codes must match exactly apart from case: filter "ab" matches "AB" but not "ABC".
			if (sortCode != code)
			{
				return false;
			}
			return true;
		}
		//-------------------------------------------------------------
		#endregion

		//-------------------------------------------------------------

		/// <summary>OnInsertTopUserMsrCoordinate：ユーザー測定座標はListAllのInsert(0）に入れる</summary>
		/// <param name="coord">SurveyCoordinate</param>
		protected virtual void OnInsertTopUserMsrCoordinate(SurveyCoordinate coord)
		{
			// A null coordinate means nothing to insert.
			if (coord == null)
			{
				return;
			}

			// Only a coordinate with a negative CoordID is inserted; FindCoordIDIndex maps such a
			// coordinate to index 0 to match this insert.
			if (coord.CoordID < 0)
			{
				DbCoordinate c = CoordinateControl.ConvertToSetDbCoordinate(coord);
				CoordinateAllList item = new CoordinateAllList();
				item.CoordBase = c;
				item.PointType = c.PointType;
				item.PointTypeT = CoordinateAllList.PointTypeTCoordinate;
				// Inserted after sort and filter, so this entry always stays first and is never
				// filtered out.
				this.m_ListAll.Insert(0, item);
			}
		}

		/// <summary>FindCoordIDIndex：CoordIDのインデックスを取得する</summary>
		/// <param name="coord">SurveyCoordinate</param>
		/// <returns>該当なし：-1</returns>
		protected int FindCoordIDIndex(SurveyCoordinate coord)
		{
			// Null selects nothing; callers treat -1 as no selection.
			if (coord == null)
			{
				return -1;
			}

			// A negative CoordID is the point that OnInsertTopUserMsrCoordinate put at index 0.
			if (coord.CoordID < 0)
			{
				return 0;
			}

			// Any other coordinate is found by a linear search of the current list.
			return FindCoordIDIndex(0, coord.CoordID);
		}


		/// <summary>CoordIDのインデックスを取得する</summary>
		/// <param name="pointTypeT"></param>
		/// <param name="coordID">coordinateの持つID値</param>
		/// <returns>該当なし：-1</returns>
		private int FindCoordIDIndex(int pointTypeT, int coordID)
		{
			// Returns the first entry with a matching CoordID, or -1 when it was filtered out or
			// is absent.
			for (int index = 0; index < this.m_ListAll.Count; index++)
			{
				if (this.m_ListAll[index].CoordBase.CoordID == coordID)
				{
					return index;
				}
			}
			return -1;
		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================
		
		/// <summary>リストビューの再表示
		/// <para>リストビューを初期化し、項目を再追加し、一覧を再描画する</para>
		/// <para>Formの左下に表示された現在座標マークをここでフォーカスすることで
		///		このメソッドを使用した"表示"と"非表示"の切替えがすべてされている</para>
		/// </summary>
		/// <param name="coord">再表示後に選択状態とする座標</param>
		/// <param name="checkFlag"></param>
		protected void ListViewSetItemForce(SurveyCoordinate coord, bool checkFlag)
		{
            // The flag applies only during this refresh and is set back to true afterwards, so
            // later refreshes check all entries again.
            this.m_CheckBoxesFlag = checkFlag;
			this.ListViewSetItemForce(coord);
			this.m_CheckBoxesFlag = true;
		}

		/// <summary>リストビューの再表示
		/// <para>リストビューを初期化し、項目を再追加し、一覧を再描画する</para>
		/// <para>Formの左下に表示された現在座標マークをここでフォーカスすることで
		///		このメソッドを使用した"表示"と"非表示"の切替えがすべてされている</para>
		/// </summary>
		/// <param name="coord">再表示後に選択状態とする座標</param>
		protected void ListViewSetItemForce(SurveyCoordinate coord)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Same preset selection as ListViewSetItem; types without a case keep the current
				// sort settings.
				CoordSelectModule.Type tp = this.SearchPointType;
				switch (tp)
				{
					case CoordSelectModule.Type.DeleatablePoint:
						m_SortItem = SortPrmSettingsForm.GetDeleatablePoint();
						break;
					case CoordSelectModule.Type.CenterPoint:
						m_SortItem = SortPrmSettingsForm.GetCenterData();
						break;
					case CoordSelectModule.Type.ExceptionRoadPoint:
						m_SortItem = SortPrmSettingsForm.GetExceptionRoadPointData();
						break;
					case CoordSelectModule.Type.ControlAndBMPoint:
						m_SortItem = SortPrmSettingsForm.GetControlAndBMData();
						break;
					case CoordSelectModule.Type.OfficePrint:
						break;
					case CoordSelectModule.Type.StakeoutList:
						break;
				}

				// Same order as ListViewSetItem: fill, sort and filter, then put the user-measured
				// point first.
				OnAddAllList(coord, this.m_SortItem);
				OnInsertTopUserMsrCoordinate(coord);

				if (virtualListView.CheckBoxes)
				{
					OnInitCheckBoxes();
				}

				//ListViewにアイテムすべて追加
				virtualListView.ItemsCount = ListAll.Count;

				//カーソルの位置設定
				// SetItemやInItemViewをほかの処理から呼ぶ場合は，選択状態をForce.SetSelectは表示も強制する．
				int realIndex = FindCoordIDIndex(coord);
				// Unlike ListViewSetItem, the old selection is not cleared when the coordinate is
				// not found.
				if (0 <= realIndex && realIndex < ListAll.Count)
				{
					virtualListView.ScrollToSelectedItems(realIndex);
				}

			}
			catch (Exception ex)
			{
				Cursor.Current = Cursors.Default;
				// Rethrows after restoring the cursor.
				throw ex;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}
		//=============================================================
		#region GetSurveyCoordinate
		//-------------------------------------------------------------
		/// <summary>リストビューのインデックス値よりSurveyCoordinateを取得する</summary>
		/// <param name="index">リストビューのインデックス値</param>
		/// <returns>SurveyCoordinate、該当データがない場合はnull。</returns>
		protected CoordData GetCoordDataFromIndex(int index)
		{
			// A negative index, such as no selection, gives null.
			if (index < 0)
			{
				return null;
			}

			CoordData coordData = new CoordData();
			
			// GetCoordID returns 0 for an index beyond the list, which is then looked up like any
			// other ID.
			coordData.CoordID = GetCoordID(index);
			// Re-reads the coordinate from the DataCenter by ID, so the result reflects the stored
			// data rather than the list entry.
			coordData.SurveyCoordinate = CoordinateControl.SearchCoordinateByID(this.DataCenter, coordData.CoordID);
			// An ID with no stored coordinate gives null rather than a CoordData without a
			// coordinate.
			if (coordData.SurveyCoordinate == null)
			{
				return null;
			}

			return coordData;
		}

		/// <summary>選択されたリストビューのアイテムよりSurveyCoordinateを取得する</summary>
		/// <returns>SurveyCoordinateを持つCoordDataのインスタンス。</returns>
		protected CoordData GetCoordDataListSelected()
		{
			// The selected row index is also the index into m_ListAll.
			int index = virtualListView.GetSelectedIndex();
			return GetCoordDataFromIndex(index);
		}


		//-------------------------------------------------------------
		#region CoordData

		/// <summary>SurveyCoordinateに必要な情報を持たせたもの。</summary>
		public class CoordData
		{
			/// <summary>
			/// Pairs a coordinate looked up from the DataCenter with the ID used to find it.
			/// </summary>
			private SurveyCoordinate m_SurveyCoordinate;

			/// <summary>m_SurveyCoordinateプロパティ</summary>
			public SurveyCoordinate SurveyCoordinate
			{
				get { return m_SurveyCoordinate; }
				set { m_SurveyCoordinate = value; }
			}

			/// <summary>CoordIDプロパティ</summary>
			public int CoordID
			{
				get { return m_CoordID; }
				set { m_CoordID = value; }
			}
			/// <summary>
			/// -1 until an ID is assigned.
			/// </summary>
			int m_CoordID = -1;
		}
		//-------------------------------------------------------------
		#endregion

		/// <summary>リストビューのインデックスよりDBのデータを取得する</summary>
		/// <param name="index">リストビューのインデックス値</param>
		/// <returns>該当するインデックスより取得したDBクラスのCoordID値</returns>
		private int GetCoordID(int index)
		{
			// Out-of-range indices give 0 rather than an exception.
			if (0 <= index && index < this.m_ListAll.Count)
			{
				return m_ListAll[index].CoordBase.CoordID;
			}

			return 0;
		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================



		//=============================================================
		#region ReDraw

		protected void SetSortPrmSettins()
		{
			// The dialog gets the same m_SortItem object, so its edits change this form's settings
			// directly.
			using (SortPrmSettingsForm sortPrmForm = new SortPrmSettingsForm())
			{
				sortPrmForm.SortItem = m_SortItem;
				sortPrmForm.SearchPointType = this.SearchPointType;
				if (DialogResult.OK == sortPrmForm.ShowDialog())
				{
					// On OK the list is rebuilt with the stored SurveyCoordinate kept selected.
					ListViewSetItemForce(this.SurveyCoordinate);
				}
			}
		}

		//=============================================================
		#region MoveToThePage

		/// <summary>sortPrmページへ移動する</summary>
		/// <param name="parent"></param>
		protected void MoveTotheSortPrmPage(BaseFormPageManage parent)
		{
			// ShowFlag chooses between a modal dialog and a page in the parent's page manager.
			if (this.ShowFlag)
			{
				using (SortPrmSettingsForm sortPrmForm = new SortPrmSettingsForm())
				{
					sortPrmForm.SortItem = m_SortItem;
					// Loads saved settings for the current search type into m_SortItem after it is
					// given to the form; because it is the same object, the form sees them.
					this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
					sortPrmForm.SearchPointType = this.SearchPointType;
					// Fills the form's combo boxes after its SortItem and SearchPointType are set.
					sortPrmForm.SetInitializeComboBox();
					if (DialogResult.OK == sortPrmForm.ShowDialog())
					{
						// Runs the same OK handling the page form triggers through its event.
						sortPrmForm_ButtonOK_Click(this, EventArgs.Empty);
					}
				}
			}
			else
			{
				// The page form is created, wired and added to the parent only once; later calls
				// reuse it, so the OK handler is subscribed once.
				if (m_SortPrmForm == null)
				{
					m_SortPrmForm = new SortPrmSettingsForm();
					m_SortPrmForm.ButtonOK_Click += new EventHandler(sortPrmForm_ButtonOK_Click);
					parent.Add(m_SortPrmForm);
				}
				m_SortPrmForm.SortItem = m_SortItem;
				this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
				m_SortPrmForm.SearchPointType = this.SearchPointType;
				m_SortPrmForm.SetInitializeComboBox();
				parent.MoveToThePage(m_SortPrmForm);
			}
		}
		/// <summary>
		/// Page form kept for reuse by MoveTotheSortPrmPage; null until first needed.
		/// </summary>
		SortPrmSettingsForm m_SortPrmForm;

		//=============================================================
		#endregion
		
		#endregion
		//=============================================================
		
		/// <summary>ReControlsAdd</summary>
		protected void ReControlsAdd(Control parent)
		{
		}
		
		//=============================================================
		#region Event
		//-------------------------------------------------------------
		/// <summary>Event_VirtualListView_DrawItem：データを表示する</summary>
		/// <param name="item">ListViewItem</param>
		/// <param name="index">int</param>
		private void Event_VirtualListView_DrawItem(ListViewItem item, int index)
		{
			try
			{
				// Nothing is drawn in the designer, where no data is loaded.
				if (DesignSupport.IsDesignMode)
				{
					return;
				}

				// An index outside m_ListAll leaves the row blank instead of throwing.
				if (0 > index || index >= this.ListAll.Count)
				{
					return;
				}

				// The icon index comes from both type values of the entry and points into the list
				// built by AddImageList.
				int imageIndex = MapListTool.ConvertImageIndex(this.ListAll[index].PointType, this.ListAll[index].PointTypeT);

				item.ImageIndex = imageIndex;

				DbCoordBase coord = this.ListAll[index].CoordBase;
				if (virtualListView.CheckBoxes)
				{
					// The block flag stops ItemCheck from treating this programmatic check as a
					// user change.
					ListViewItemCheck_Block = true;
					item.Checked = this.ListAll[index].Checked;
					ListViewItemCheck_Block = false;
				}

				int i = 0;

				// Subitem 0 already exists on a new item; i tracks the next column to fill.
				item.SubItems[i++].Text = coord.PointCtrl.PointName;

				// In CenterPoint mode one more subitem holds the cumulative distance, matching the
				// extra column.
				if (this.SearchPointType == CoordSelectModule.Type.CenterPoint)
				{
					AddSubItems(item, 1);
					item.SubItems[i++].Text = AppResources.ToString(this.ListAll[index].CumulativeDist);
				}

				// Three subitems for the coordinates. For example, a CenterPoint row ends with
				// five subitems: name, distance and three coordinates.
				AddSubItems(item, 3);

				// Same order rule as InitListView, so each value lands under its own column
				// header.
				if (this.m_CoordinatePrmIO.CoordListOrder == 0)
				{
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateFirst(coord.CoordValue));
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateSecond(coord.CoordValue));
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateThird(coord.CoordValue));
				}
				else
				{
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateThird(coord.CoordValue));
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateFirst(coord.CoordValue));
					item.SubItems[i++].Text = AppResources.ToString(AppResources.GetCoordinateSecond(coord.CoordValue));
				}
			}
			catch (Exception ex)
			{
				// A failing row is reported and left as filled so far.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>リストビューのアイテム表示</summary>
		/// <param name="item">ListViewItem</param>
		/// <param name="count">アイテム数</param>
		private void AddSubItems(ListViewItem item, int count)
		{
			// Adds count empty subitems so they can be written by index.
			for ( int co = 0; co < count; co++ )
			{
				item.SubItems.Add(new ListViewItem.ListViewSubItem());
			}
		}	

		/// <summary>Event_VirtualListView_ItemCheck</summary>
		/// <param name="sender">object</param>
		/// <param name="e">ItemCheckEventArgs</param>
		private void Event_VirtualListView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			try
			{
				if (DesignSupport.IsDesignMode)
				{
					return;
				}

				// User check changes are stored in m_ListAll so they survive redraws; programmatic
				// ones are skipped while the block flag is set.
				if (!this.ListViewItemCheck_Block)
				{
					// Converts the event's index through the list view before using it on
					// m_ListAll; out-of-range results are ignored.
					int index = virtualListView.GetSelectedRealIndex(e.Index);
					if (0 <= index && index < ListAll.Count)
					{

						bool check = (e.NewValue == CheckState.Checked);
						ListAll[index].Checked = check;
					}

				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>Event_MenuItemSegging_Click：Listの設定を行う</summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void Event_MenuItemSegging_Click(object sender, EventArgs e)
		{
			try
			{
				// Modal list settings dialog; nothing changes unless it returns OK.
				using (BaseListSettingForm f = new BaseListSettingForm())
				{
					if (DialogResult.OK == f.ShowDialog())
					{
						// Rebuilds the columns only if the coordinate order setting changed.
						CheckListViewTitle();

						// Resetting the count makes the view request its rows again with the new
						// layout.
						this.virtualListView.ItemsCount = ListAll.Count;

					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>View モードの時に処理</summary>
		protected override void OnPageLoad()
		{
			try
			{
				if (DesignSupport.IsDesignMode)
				{
					return;
				}

				// Base processing runs first, then the saved sort settings for the current search
				// type are loaded into m_SortItem.
				base.OnPageLoad();
				this.m_SortItem.ReadSortPrmCoord(this.SearchPointType);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>Form アクティベート時に処理(ThreadSafe)</summary>
		protected override void OnActivated()
		{
			try
			{
				if (DesignSupport.IsDesignMode)
				{
					return;
				}

				base.OnActivated();

				// Focus goes to the list on each activation.
				virtualListView.Focus();

				// Picks up a coordinate order changed elsewhere while this form was inactive.
				CheckListViewTitle();

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>CheckListViewTitle</summary>
		private void CheckListViewTitle()
		{
			//ListView設定変更している場合は、列の再設計
			CoordinatePrmIO co = new CoordinatePrmIO();
			// A fresh read is compared with the values loaded earlier to detect a change.
			co.Read();
			if (this.m_CoordinatePrmIO.CoordListOrder != co.CoordListOrder)
			{
				//InitListViewの前に
				this.WriteListViewItemWidth(this.virtualListView, this.ListViewDefaultWidth, this.m_InitListViewMode);

				// Widths were saved using the old order; only after that is the new order loaded,
				// so InitListView builds columns in the new order.
				this.m_CoordinatePrmIO.Read();

				//中心点の表示の場合
				bool mode = this.SearchPointType == CoordSelectModule.Type.CenterPoint;
				// Keeps the cumulative-distance column when the form is in CenterPoint mode.
				InitListView(mode);
			}
		}

		/// <summary>SortPrmPage「OK」ボタン押下後の処理</summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void sortPrmForm_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                // Subclasses can replace what happens after OK; errors are shown rather than
                // thrown.
                OnSortPrmFormButtonOKClicked();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        /// <summary>SortPrmPage「OK」ボタン押下後の処理</summary>
        protected virtual void OnSortPrmFormButtonOKClicked()
        {
            // Default reaction: rebuild the list, keeping the stored SurveyCoordinate selected.
            ListViewSetItemForce(this.SurveyCoordinate);
        }

		//================================

		/// <summary>Form 終了時(ThreadSafe)</summary>
		protected override void OnClosed()
		{
			try
			{
				// Column widths are saved after base close processing.
				base.OnClosed();

				//Form終了時に保存する
				this.WriteListViewItemWidth(this.virtualListView, this.ListViewDefaultWidth, this.m_InitListViewMode);

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================
		
		/// <summary>WriteListViewItemWidth</summary>
		/// <param name="listView"></param>
		/// <param name="defaultValule"></param>
		/// <param name="mode"></param>
		private void WriteListViewItemWidth(ListView listView, int defaultValule, bool mode)
		{
			// Starts from stored widths so values not read from the columns keep their stored
			// value.
			ListViewPrmIO lvPrmIo = new ListViewPrmIO();
			lvPrmIo.Read(defaultValule);

			// Walks the columns in the order InitListView created them; mode must match the last
			// build, or widths are stored under the wrong names.
			int index = 0;

			//Name
			lvPrmIo.WidthName = this.GetListViewItemWidth(listView, index, defaultValule);

			index++;

			//CumulativeDist
			if (mode)
			{
				lvPrmIo.WidthCumulativeDist = this.GetListViewItemWidth(listView, index, defaultValule);
				index++;
			}

			// Uses the order currently held in m_CoordinatePrmIO, which is still the one the
			// columns were built with.
			if (this.m_CoordinatePrmIO.CoordListOrder == 0)
			{
				//ColumnFirst
				lvPrmIo.WidthX = this.GetListViewItemWidth(listView, index, defaultValule);
				index++;
				//ColumnSecond
				lvPrmIo.WidthY = this.GetListViewItemWidth(listView, index, defaultValule);
				index++;
				//ColumnThird
				lvPrmIo.WidthZ = this.GetListViewItemWidth(listView, index, defaultValule);
			}
			else
			{
				//ColumnThird
				lvPrmIo.WidthZ = this.GetListViewItemWidth(listView, index, defaultValule);
				index++;
				//ColumnFirst
				lvPrmIo.WidthX = this.GetListViewItemWidth(listView, index, defaultValule);
				index++;
				//ColumnSecond
				lvPrmIo.WidthY = this.GetListViewItemWidth(listView, index, defaultValule);
			}

			// Writes all widths back in one call.
			lvPrmIo.Write(defaultValule);

		}

		/// <summary>GetListViewItemWidth</summary>
		/// <param name="listView"></param>
		/// <param name="index"></param>
		/// <param name="defaultValue"></param>
		/// <returns></returns>
		private int GetListViewItemWidth(ListView listView, int index, int defaultValue)
		{
			// With no list view or columns the default width is returned.
			if (listView == null || listView.Columns == null)
			{
				return defaultValue;
			}

			// A missing column, such as index 1 when the list has fewer columns, falls back to the
			// default.
			if (0 <= index && index < listView.Columns.Count )
			{
				// The stored width passes through DPITool.GetWidth rather than being the raw pixel
				// width.
				return DPITool.GetWidth(listView.Columns[index].Width);
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>ListViewDefaultWidth </summary>
		/// <returns></returns>
		private int ListViewDefaultWidth
		{
			get
			{
                //Listの分母
				// The default column width is a quarter of the list view's width, passed through
				// FormLocation.GetWidth. For example, a 400-pixel list gives 100 before
				// conversion.
				return this.FormLocation.GetWidth(virtualListView.Width / 4);
			}
		}

		//=============================================================
		#region class
		//-------------------------------------------------------------
		/// <summary>CoordinateAllList</summary>
		public class CoordinateAllList
		{
			#region PointTypeT
			/// <summary>コントロールポイント</summary>
			public const int PointTypeTControlPoint = 1;
			/// <summary>ベンチマークポイント</summary>
			public const int PointTypeTBenchMark = 2;
			/// <summary>道路側点</summary>
			public const int PointTypeTElementPnt = 4; //道路線要素端点
			/// <summary>イベント設定画面入力PI情報</summary>
			public const int PointTypeTPI = 8;// イベント設定画面入力PI情報
			/// <summary>追加の要素の中間点</summary>
			public const int PointTypeTIntermediatePnt = 16; //追加の要素の中間点
			/// <summary>コーディネートデータ</summary>
			public const int PointTypeTCoordinate = 32;
			#endregion

			/// <summary>
			/// The database object behind the row; its CoordID and point name drive lookup, sort
			/// and display.
			/// </summary>
			private DbCoordBase m_coordBase;
			/// <summary>
			/// Point type taken from the database object; with PointTypeT it selects the row icon.
			/// </summary>
			private int m_pointType;
			/// <summary>
			/// Category constant set by the AddAllList overload that added the entry.
			/// </summary>
			private int m_PointTypeT;

			/// <summary>CoordBase</summary>
			public DbCoordBase CoordBase
			{
				get { return m_coordBase; }
				set { m_coordBase = value; }
			}

			/// <summary>PointType</summary>
			public int PointType
			{
				get { return m_pointType; }
				set { m_pointType = value; }
			}

			/// <summary>PointTypeT</summary>
			public int PointTypeT
			{
				get { return m_PointTypeT; }
				set { m_PointTypeT = value; }
			}

			/// <summary>CumulativeDist</summary>
			public Distance CumulativeDist { get; set; }

			/// <summary>Checked</summary>
			public bool Checked
			{
				get { return m_Checked; }
				set { m_Checked = value; }
			}
			/// <summary>
			/// Entries start checked; OnInitCheckBoxes and user clicks change this.
			/// </summary>
			bool m_Checked = true;

		}
		//-------------------------------------------------------------
		#endregion
		//=============================================================
	}
}
