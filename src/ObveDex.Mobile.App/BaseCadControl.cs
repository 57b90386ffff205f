/*
 * Provides a map view built on CadControl that draws survey points, alignment segments (straight,
 * arc, clothoid) and icons as CAD entities, keeps five coordinate layers and background-image
 * layers, and remembers display toggles. The drawing helpers return null and add nothing when a
 * coordinate lacks N or E; otherwise they add the entity and return it. InitializeCoordinateLayer
 * rebuilds the coordinate layers and fills both m_PointEntities and the DataCenter's CadEntities,
 * sending each point to its layer through SetLayerSmbol. Azimuth, scale and point-name toggles are
 * picked from a context menu opened by the corner picture box, saved with SetRegistry and read
 * back on every paint with GetRegistry. Those two use the job's MapInfo registry key, or the
 * VisiblePrint_ properties while VisiblePrintFlag is set, so ReadJobDepend must run before the
 * first paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
	public class BaseCadControl : CadControl
	{
		/// <summary>
		/// Data source for coordinate drawing; DrawCoordinateAndEntity reads its
		/// CoordinateControlList, so it must be set before points are added.
		/// </summary>
		private DataCenter m_Instance;
		private string m_JobPath = String.Empty;
		/// <summary>
		/// Registry key for display flags, built by ReadJobDepend; both GetValue and SetValue use
		/// it, so stored flags are kept per job.
		/// </summary>
		private string m_RegKey = String.Empty;
		/// <summary>
		/// Extra items appended after the built-in ones each time the property menu opens; callers
		/// fill it through UserMenuItems.
		/// </summary>
		private List<MenuItem> m_UserMenuItems;

		/// <summary>
		/// Keys for stored display flags; GetRegistryName gives each its registry value name and
		/// the VisiblePrint_ properties hold the print-mode copy.
		/// </summary>
		protected enum DisplayItem
		{
			Azimuth,
			Scale,
			PointName,
			CenterLine,
			XSection,
			Coord,
			MaxCircle,
		};

		/// <summary>
		/// Pairs a checked state with display text.
		/// </summary>
		public class LayerItem
		{
			public LayerItem(bool check, string text)
			{
				Checked = check;
				Text = text;
			}

			public bool Checked { get; set; }

			public string Text { get; set; }
		}

		/// <summary>
		/// Also gates OnPaint: when false, the azimuth flag is not reloaded from storage.
		/// </summary>
		private bool m_MenuItemAzimuth = true;								// メニュー表示・非表示「方位」
		/// <summary>
		/// When false the point-name item shows the point-code label instead; both labels toggle
		/// the same ShowPointName.
		/// </summary>
		private bool m_MenuItemNameType = true;								// メニュー表示・非表示「測点タイプ」(測点名称と測点コード)

		/// <summary>
		/// Point entities drawn by InitializeCoordinateLayer; SetInstanceCoordinate replaces it
		/// with another control's list object rather than copying the items.
		/// </summary>
		List<CadPointEntity> m_PointEntities = new List<CadPointEntity>();

		internal const string Const_CoordinateCCLayerName = "CoordinateCC";
		internal const string Const_CoordinateSSLayerName = "CoordinateSS";
		internal const string Const_CoordinateUDFLayerName = "CoordinateUDF";
		internal const string Const_CoordinateBMLayerName = "CoordinateBM";
		internal const string Const_CoordinateCPLayerName = "CoordinateCP";

		/// <summary>
		/// Each layer is null until CreateLayer_Coordinate runs and again after
		/// DeleteLayer_Coordinate.
		/// </summary>
		private CadLayer m_CoordinateSSLayer;
		private CadLayer m_CoordinateCCLayer;
		private CadLayer m_CoordinateUDFLayer;
		private CadLayer m_CoordinateBMLayer;
		private CadLayer m_CoordinateCPLayer;


		/// <summary>
		/// Set once OnReLocation has placed the picture box, so later paints skip that step.
		/// </summary>
		private bool m_OnReLocationFlag;

		private System.ComponentModel.IContainer components;
		internal BasePictureBox pictureBox_MapProperty;
		internal ContextMenu contextMenu;
		private RoadCadComponent roadCadComponent;

		public BaseCadControl()
		{
			// Must come first: it creates pictureBox_MapProperty, contextMenu and
			// roadCadComponent, which the next lines and the handlers use.
			InitializeComponent();

			this.BorderStyle = BorderStyle.Fixed3D;

			this.PointSize = 20;

			this.SetExtentMargin(15);

			pictureBox_MapProperty.Icon = AppResources.LoadIcon(IconType.Icon_J16);

			m_UserMenuItems = new List<MenuItem>();

			// Sets m_RegKey before the first paint, since OnPaint reads display flags through it.
			ReadJobDepend();

			// North-up azimuth only when the calculation zone is White.
			this.IsAzimuthNorth = (BasicCalc2D.AzZone == BasicCalc2D.Az_Zone.White);

			// Focusing on mouse enter lets the control get wheel events, which Windows Forms sends
			// to the focused control.
			this.MouseEnter += new EventHandler(BaseCadControl_MouseEnter);
			this.MouseWheel += new MouseEventHandler(BaseCadControl_MouseWheel);
		}

		/// <summary>
		/// Example: a current job key of Jobs\A gives the flag key Jobs\A\App.Stack\MapInfo.
		/// </summary>
		private void ReadJobDepend()
		{
			// ジョブ読み込み
			m_JobPath = (string)RegistryMgr.GetValue("Project", "CurrentJobKey", String.Empty);
			// レジストリ作成
			m_RegKey = Path.Combine(m_JobPath, @"App.Stack");
			// ジョブで値が変更不可のもの
			m_RegKey = Path.Combine(m_RegKey, @"MapInfo");
		}

		#region プロパティ

		[Browsable(false)]
		[DefaultValue(null)]
		public DataCenter DataCenter
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		protected bool MenuItemAzimuth
		{
			get { return m_MenuItemAzimuth; }
			set { m_MenuItemAzimuth = value; }
		}

		protected bool MenuItemNameType
		{
			get { return m_MenuItemNameType; }
			set { m_MenuItemNameType = value; }
		}

		#endregion


		#region メソッド

		/// <summary>
		/// CADレイヤー生成
		/// </summary>
		/// <param name="layerName"></param>
		/// <param name="visible"></param>
		/// <returns></returns>
		protected CadLayer CreateCadLayer(string layerName, bool visible)
		{
			// Color 0 and continuous line style; visible sets only the initial visibility.
			return new CadLayer(layerName, 0, CadEntity.LineStyle.Continuous, visible);
		}
		#endregion

		#region 座標表示＋当座

		/// <summary>
		/// ポイント描画
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="pointName"></param>
		/// <param name="id"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		protected CadPointEntity DrawPoint(Coordinate coord, string pointName, int id, CadLayer layer)
		{
			// Null N or E means the point has no position, so nothing is added and callers get
			// null.
			if (coord.N == null || coord.E == null) { return null; }
			CadPointEntity ntt = new CadPointEntity(coord, pointName);
			if (layer != null) {
				ntt.Layer = layer.Name;
			}
			// DataHandle ties the entity back to its source record id.
			ntt.DataHandle = id;
			AddEntity(ntt);
			return ntt;
		}


		/// <summary>
		/// ポイント描画
		/// </summary>
		/// <param name="elem"></param>
		/// <param name="layer"></param>
		/// <returns></returns>	
		protected CadPointEntity DrawPoint(DbElementPnt elem, CadLayer layer)
		{
			// Uses the element's coordinate, point name and coordinate id.
			return DrawPoint(elem.CoordValue, elem.PointCtrl.PointName, elem.CoordID, layer);
		}
		#endregion

		#region 中心線描画
		/// <summary>
		/// 直線描画
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="clolor"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, int id, int clolor, CadLayer layer)
		{

			// Both ends need N and E; otherwise no line is added.
			if (start.N == null || start.E == null) { return null; }
			if (end.N == null || end.E == null) { return null; }

			CadLineEntity ntt = new CadLineEntity(start, end);
			if (layer != null) {
				ntt.Layer = layer.Name;
			}
			ntt.ColorNumber = clolor;
			ntt.DataHandle = id;
			AddEntity(ntt);
			return ntt;
		}

		protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, int clolor, CadLayer layer)
		{
			// -1 as id marks a line with no linked record.
			return DrawStraightLine(start, end, -1, clolor, layer);
		}



		protected CadLineEntity DrawStraightLine(Coordinate start, Coordinate end, CadLayer layer)
		{
			// No linked record and color 0.
			return DrawStraightLine(start, end, -1, 0, layer);
		}

		/// <summary>
		/// 曲線描画
		/// </summary>
		/// <param name="elem"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		protected CadLineEntity DrawCurveLine(DbGmElement elem, Coordinate start, Coordinate end, int color, CadLayer layer)
		{
			if (start.N == null || start.E == null) { return null; }
			if (end.N == null || end.E == null) { return null; }

			CadLineEntity ntt = new CadLineEntity(start, end);

			// Left-turning curves get a negative radius so the bulge sign flips to the other side.
			double dR1 = (elem.Direction == DirectionType.Left ? (double)elem.R1 * -1 : (double)elem.R1);
			if (dR1 != 0)
			{
				// Length over radius is the central angle in radians, and bulge is the tangent of
				// a quarter of it. Example: length 50 and R1 100 give 0.5 and a bulge of
				// tan(0.125), about 0.1257; turning left gives about -0.1257.
				double l = (double)(elem.Length / dR1);
				ntt.Bulge = Math.Tan(l * 0.25);
			}
			else
			{
				// A zero radius would divide by zero, so the segment is drawn straight.
				ntt.Bulge = 0;
			}

			if (layer != null) {
				ntt.Layer = layer.Name;
			}
			ntt.ColorNumber = color;
			AddEntity(ntt);
			return ntt;
		}


		protected CadLineEntity DrawCurveLine(DbGmElement elem, Coordinate start, Coordinate end, CadLayer layer)
		{
			return DrawCurveLine(elem, start, end, 0, layer);
		}

		/// <summary>
		/// 緩和曲線描画
		/// </summary>
		/// <param name="elem"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		protected CadClothoidEntity DrawClothoidLine(DbGmElement elem, Coordinate start, Coordinate end, int color, CadLayer layer)
		{
			if (start.N == null || start.E == null) { return null; }
			if (end.N == null || end.E == null) { return null; }


			double r1 = (double)elem.R1;
			double r2 = (double)elem.R2;

			// Both radii are negated for left turns, the same sign rule used for arcs.
			if (elem.Direction == DirectionType.Left)
			{
				r1 = (double)elem.R1 * -1;
				r2 = (double)elem.R2 * -1;
			}

			// The clothoid parameter A is passed unchanged.
			CadClothoidEntity ntt = new CadClothoidEntity(start, end, r1, r2, (double)elem.A);

			if (layer != null)
			{
				ntt.Layer = layer.Name;
			}
			ntt.ColorNumber = color;
			AddEntity(ntt);
			return ntt;
		}


		protected CadClothoidEntity DrawClothoidLine(DbGmElement elem, Coordinate start, Coordinate end, CadLayer layer)
		{
			return DrawClothoidLine(elem, start, end, 0, layer);
		}

		#endregion

		#region 線形画像描画
		/// <summary>
		/// 画像描画
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="icon"></param>
		/// <param name="id"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		protected CadIconEntity DrawIcon(Coordinate coord, Icon icon, int id, CadLayer layer)
		{
			if (coord.N == null || coord.E == null) { return null; }
			// No icon means nothing to draw, so null is returned as for a missing coordinate.
			if (icon == null) { return null; }
			CadIconEntity ntt = new CadIconEntity(icon);
			ntt.Location = coord;
			ntt.DataHandle = id;
			if (layer != null)
			{
				ntt.Layer = layer.Name;
			}

			AddEntity(ntt);
			return ntt;
		}

		protected CadIconEntity DrawIcon(Coordinate coord, Icon icon, CadLayer layer)
		{
			// -1 as id means no linked record.
			return DrawIcon(coord, icon, -1, layer);
		}
		#endregion

		#region 座標表示関連

		#region 座標レイヤー表示

		/// <summary>
		/// Callback that may change a new point's layer and symbol before it is added.
		/// </summary>
		internal delegate void LayerSmbolDelegate(DbCoordBase coord, CadPointEntity pt);

		/// <summary>
		/// Returns null for a null record, for points whose type converts to CP2, or when N or E is
		/// missing. The layer argument is applied first; when flag is true, the callback may then
		/// override it.
		/// </summary>
		internal CadPointEntity DrawCoordinate(DbCoordBase coord, CadLayer layer, bool flag, LayerSmbolDelegate callback)
		{
			if (coord == null) { return null; }

			if (CoordinateControl.ConvertPointType(coord.PointType) == (int)CoordinateControl.PointType.CP2) { return null; }

			if (coord.CoordValue.N != null)
			{
				if (coord.CoordValue.E != null)
				{
					CadPointEntity cadPoint = new CadPointEntity(coord.CoordValue, coord.PointCtrl.PointName);
					cadPoint.DataHandle = coord.CoordID;
					if (layer != null)
					{
						cadPoint.Layer = layer.Name;
					}

					// The callback runs before AddEntity, so the entity is added with its final
					// layer and symbol.
					if (flag && callback != null)
					{
						// 座標一覧の場合、点アイコンにも色をつけるため
						callback(coord, cadPoint);
					}

					AddEntity(cadPoint);
					return cadPoint;
				}
			}
			return null;
		}

		/// <summary>
		/// Chooses layer and symbol from the converted point type. SS and FS share one layer, and
		/// MID and CP2 keep whatever layer was set before. Other values are tested as bit sets: any
		/// CP bit makes the point CP, otherwise any MID bit makes it MID, and that resolved type
		/// also picks the symbol.
		/// </summary>
		private void SetLayerSmbol(DbCoordBase coord, CadPointEntity pt)
		{
			// NOTE: Layer設定
			int type = CoordinateControl.ConvertPointType(coord.PointType);
			switch (type)
			{
				case (int)CoordinateControl.PointType.CC:                   // 中線杭
					pt.Layer = LayerCoordinateCC.Name;
					break;
				case (int)CoordinateControl.PointType.SS:                   // 切土斜面
				case (int)CoordinateControl.PointType.FS:                   // 盛土斜面
					pt.Layer = LayerCoordinateSS.Name;
					break;
				case (int)CoordinateControl.PointType.UDF:                  // UDF
					pt.Layer = LayerCoordinateUDF.Name;
					break;
				case (int)CoordinateControl.PointType.CP:                   // 制御点
					pt.Layer = LayerCoordinateCP.Name;
					break;
				case (int)CoordinateControl.PointType.BM:                   // BM
					pt.Layer = LayerCoordinateBM.Name;
					break;
				case (int)CoordinateControl.PointType.MID:                  // 中間杭
				case (int)CoordinateControl.PointType.CP2:                  // 制御点２
					break;
				default:
					// Example: a type matching no case but holding CP bits goes on the CP layer
					// with the CP symbol.
					if ((type & (int)CoordinateControl.PointType.CP) > 0)
					{
						type = (int)CoordinateControl.PointType.CP;
						pt.Layer = LayerCoordinateCP.Name;
					}
					else if ((type &(int)CoordinateControl.PointType.MID) > 0)
					{
						type = (int)CoordinateControl.PointType.MID;
					}
					break;
			}

			// NOTE: シンボル設定
			pt.Symbol = MapListTool.GetPointSymbol(type);
		}

		/// <summary>
		/// 座標一覧リストのCadPointEntityを描画
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		public CadPointEntity DrawCoordinate(DbCoordBase coord, CadLayer layer)
		{
			// The public overload always applies SetLayerSmbol.
			return DrawCoordinate(coord, layer, true, new LayerSmbolDelegate(this.SetLayerSmbol));
		}

		#endregion

		#endregion

		#region 間表示設定
		/// <summary>
		/// Keeps the property icon 4 pixels from the bottom-right corner. Example: at the designer
		/// size of 205 by 96 with a 16 by 16 icon, it lands at 185, 76.
		/// </summary>
		private void cadControl_Resize(object sender, EventArgs e)
		{
			try
			{
				pictureBox_MapProperty.Location = new Point(Width - pictureBox_MapProperty.Width - 4, this.Height - pictureBox_MapProperty.Height - 4);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Rebuilds the menu on each open so the check marks show the current state. Azimuth
		/// appears only when m_MenuItemAzimuth is true, and user items are appended last.
		/// </summary>
		private void pictureBox_MapProperty_Click(object sender, EventArgs e)
		{
			try
			{
				// Items from the previous open are still attached, so clearing avoids duplicates.
				contextMenu.MenuItems.Clear();

				if (m_MenuItemAzimuth == true)
				{
					// NOTE: 方位
					MenuItem mi = new MenuItem();
					mi.Checked = this.ShowAzimuth;
					mi.Text = Properties.Resources.MenuItem_Azimuth;
					mi.Click += new EventHandler(menuItem_Azimuth_Click);

					contextMenu.MenuItems.Add(mi);
				}

				// NOTE: 縮尺
				MenuItem mi2 = new MenuItem();
				mi2.Checked = this.ShowScale;
				mi2.Text = Properties.Resources.MenuItem_Scale;
				mi2.Click += new EventHandler(menuItem_Scale_Click);

				contextMenu.MenuItems.Add(mi2);

				// NOTE: 測点名称
				MenuItem miPointName = new MenuItem();
				miPointName.Checked = this.ShowPointName;
				if (m_MenuItemNameType == true)
				{
					miPointName.Text = Properties.Resources.MenuItem_PointName;
				}
				else
				{
					miPointName.Text = Properties.Resources.MenuItem_PointCode;
				}
				miPointName.Click += new EventHandler(menuItem_PointName_Click);

				contextMenu.MenuItems.Add(miPointName);

				if (m_UserMenuItems.Count != 0)
				{
					foreach (MenuItem userMenuItem in m_UserMenuItems)
					{
						contextMenu.MenuItems.Add(userMenuItem);
					}
				}

				// NOTE: 高さ(とりあえず19＋余白２としてます)
				int itemHeight = (contextMenu.MenuItems.Count * 19) + 2;

				int x = this.Width - pictureBox_MapProperty.Width;
				int y = this.Height - pictureBox_MapProperty.Height;

				// The height estimate is 19 per item plus 2; three items give 59, and the menu is
				// raised by ChangeSizeY of 63 from the icon's corner so it is placed above the
				// icon.
				Point p = new Point(x, y - ChangeSizeY(itemHeight + 4));

				contextMenu.Show(this, p);

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// The item's Checked holds the state from when the menu was built, so inverting it gives
		/// the new state. The result is stored so the next paint keeps it.
		/// </summary>
		private void menuItem_PointName_Click(object sender, EventArgs e)
		{
			try
			{
				MenuItem mi = (MenuItem)sender;

				this.SetShowPointName(Change(mi.Checked));
				SetRegistry(DisplayItem.PointName, this.ShowPointName);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Returns the negation of input.
		/// </summary>
		private bool Change(bool input)
		{
			if (input == true)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Toggles azimuth, stores the new value and repaints at once.
		/// </summary>
		private void menuItem_Azimuth_Click(object sender, EventArgs e)
		{
			try
			{
				MenuItem mi = (MenuItem)sender;

				this.ShowAzimuth = Change(mi.Checked);
				SetRegistry(DisplayItem.Azimuth, this.ShowAzimuth);

				this.Refresh();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Same pattern as the azimuth handler, applied to the scale display.
		/// </summary>
		private void menuItem_Scale_Click(object sender, EventArgs e)
		{
			try
			{
				MenuItem mi = (MenuItem)sender;

				this.ShowScale = Change(mi.Checked);
				SetRegistry(DisplayItem.Scale, this.ShowScale);

				this.Refresh();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region 未整理


		/// <summary>
		/// Write-only switch for all five coordinate layers; each setter skips a layer that does
		/// not exist yet.
		/// </summary>
		[Browsable(false)]
		public virtual bool VisibleCoorinateLayer
		{
			set
			{
				VisibleCoordinateCC = value;
				VisibleCoordinateSS = value;
				VisibleCoordinateUDF = value;
				VisibleCoordinateBM = value;
				VisibleCoordinateCP = value;
			}
		}

		[Browsable(false)]
		public List<CadPointEntity> PointEntities
		{
			get { return m_PointEntities; }
			protected set { m_PointEntities = value; }
		}

		[Browsable(false)]
		public List<MenuItem> UserMenuItems
		{
			// Returns the live list, so items callers add show up the next time the menu opens.
			get { return m_UserMenuItems; }
		}

		/// <summary>
		/// Takes coordinate state from roadCadComponent, then shows every coordinate layer.
		/// </summary>
		public void DrawCoordinate(DataCenter instance)
		{
			SetInstanceCoordinate(instance, roadCadComponent);

			VisibleCoorinateLayer = true;
		}

		/// <summary>
		/// Adopts another control's drawing. Duplicate is called with the source control, and the
		/// point list is shared by reference. Each coordinate layer is replaced by a new CadLayer
		/// with the same name, color, line style and visibility, so later visibility changes here
		/// don't touch the source's layer objects.
		/// </summary>
		internal virtual void SetInstanceCoordinate(DataCenter instance, RoadCadComponent input)
		{
			DataCenter = instance;
			this.Duplicate(input.RoadCadControl);
			PointEntities = input.RoadCadControl.PointEntities;

			// 座標レイヤー
			LayerCoordinateCC = CopyLayer(input.RoadCadControl.LayerCoordinateCC);
			LayerCoordinateSS = CopyLayer(input.RoadCadControl.LayerCoordinateSS);
			LayerCoordinateUDF = CopyLayer(input.RoadCadControl.LayerCoordinateUDF);
			LayerCoordinateBM = CopyLayer(input.RoadCadControl.LayerCoordinateBM);
			LayerCoordinateCP = CopyLayer(input.RoadCadControl.LayerCoordinateCP);

		}

		protected CadLayer CopyLayer(CadLayer input)
		{
			if (input != null)
			{
				// Null input yields null, so a missing source layer stays missing.
				return new CadLayer(input.Name, input.ColorNumber, input.LineStyle, input.Visible);
			}
			return null;
		}

		/// <summary>
		/// Order matters: layers are deleted and recreated first so fresh, hidden layers exist
		/// before points are assigned to them. Both entity lists are cleared so a rerun keeps no
		/// stale points.
		/// </summary>
		public void InitializeCoordinateLayer(DataCenter instance)
		{
			this.DataCenter = instance;

			// NOTE: レイヤー登録
			DeleteLayer_Coordinate();
			CreateLayer_Coordinate();

			// NOTE: 座標表示
			instance.CoordinateControlList.CadEntities.Clear();
			m_PointEntities.Clear();

			// NOTE: 中心線杭
			foreach (DbCoordinate cc in instance.CoordinateControlList.ListCC)
			{
				// Lists are drawn in the order CC, SS, UDF, BM, CP, then intermediate points.
				DrawCoordinateAndEntity(cc);
			}	// NOTE: 中心線杭: foreach

			foreach (DbCoordinate ss in instance.CoordinateControlList.ListSS)
			{
				DrawCoordinateAndEntity(ss);
			}	// NOTE: 法肩線杭: foreach

			foreach (DbCoordinate udf in instance.CoordinateControlList.ListUDF)
			{
				DrawCoordinateAndEntity(udf);
			}	// NOTE: 設計杭: foreach

			foreach (DbCoordBase bm in instance.CoordinateControlList.ListBM)
			{
				DrawCoordinateAndEntity(bm);
			}	// NOTE: BM: foreach

			foreach (DbControlPoint cp in instance.CoordinateControlList.ListCP)
			{
				DrawCoordinateAndEntity(cp);
			}	// NOTE: 制御点: foreach

			foreach (DbIntermediatePnt mid in instance.CoordinateControlList.ListMid)
			{
				DrawCoordinateAndEntity(mid);
			}	// NOTE: 中間杭: foreach

			// NOTE: サイズ調整
			AdjustPointSize();
		}

		/// <summary>
		/// Adds the point to both lists only when it was drawn, so records with no position or of
		/// type CP2 are left out of both. Needs DataCenter set.
		/// </summary>
		private void DrawCoordinateAndEntity(DbCoordBase input)
		{
			CadPointEntity ntt = DrawCoordinate(input, null);
			if (ntt != null)
			{
				m_PointEntities.Add(ntt);
				this.DataCenter.CoordinateControlList.CadEntities.Add(ntt);
			}
		}
		#endregion

		#region BGI
		/// <summary>
		/// BGIレイヤー削除
		/// </summary>
		public void DeleteBackGroundImageLayers(int bgiID)
		{
			// The list is built fresh, so deleting layers while walking it doesn't change the
			// collection being iterated; null means there are no background-image layers.
			List<CadLayer> layers = GetBackGroundImageLayers(this);
			if (layers != null)
			{
				foreach (CadLayer layer in layers)
				{
					// -1 deletes every background-image layer; any other id deletes only layers
					// whose names start with that image's prefix.
					if (bgiID == -1) { base.DeleteLayer(layer.Name); }
					else
					{
						string bgiLayerHeader = BgiControl.GetBgiLayerName(bgiID);
						if (layer.Name.IndexOf(bgiLayerHeader) == 0) { base.DeleteLayer(layer.Name); }
					}
				}
			}
		}

		/// <summary>
		/// BGIレイヤー取得
		/// </summary>
		/// <returns></returns>
		public List<CadLayer> GetBackGroundImageLayers()
		{
			return GetBackGroundImageLayers(this);
		}

		/// <summary>
		/// BGIレイヤー取得
		/// </summary>
		/// <param name="cadControl"></param>
		/// <returns></returns>
		private static List<CadLayer> GetBackGroundImageLayers(CadControl cadControl)
		{
			// Stays null when nothing matches, so callers test for null rather than for an empty
			// list.
			List<CadLayer> retVal = null;
			// NOTE: Cadの存在チェック
			if (cadControl != null)
			{
				// NOTE: レイヤーの存在チェック
				if (cadControl.GetCadLayers() != null)
				{
					foreach (CadLayer layer in cadControl.GetCadLayers())
					{
						if (CheckBackGroundImageLayer(layer.Name))
						{
							if (retVal == null)
							{
								retVal = new List<CadLayer>();
							}
							retVal.Add(layer);
						}
					}
				}
			}
			return retVal;
		}

		private static bool CheckBackGroundImageLayer(string layerName)
		{
			// A layer counts as a background image when its name starts with BgiLayerHeader.
			return !string.IsNullOrEmpty(layerName) && layerName.IndexOf(BgiControl.BgiLayerHeader) == 0;
		}
		#endregion

		#region CoordinateのCAD処理
		/// <summary>
		/// Each step creates a layer only when its field is null, so repeated calls add no
		/// duplicates; new layers start hidden.
		/// </summary>
		protected void CreateLayer_Coordinate()
		{
			CreateLayer_CoordinateCC();
			CreateLayer_CoordinateSS();
			CreateLayer_CoordinateUDF();
			CreateLayer_CoordinateBM();
			CreateLayer_CoordinateCP();
		}

		private void CreateLayer_CoordinateCC()
		{
			if (LayerCoordinateCC == null)
			{
				LayerCoordinateCC = CreateCadLayer(Const_CoordinateCCLayerName, false);
				AddLayer(LayerCoordinateCC);
			}
		}

		private void CreateLayer_CoordinateSS()
		{
			if (LayerCoordinateSS == null)
			{
				LayerCoordinateSS = CreateCadLayer(Const_CoordinateSSLayerName, false);
				AddLayer(LayerCoordinateSS);
			}
		}

		private void CreateLayer_CoordinateUDF()
		{
			if (LayerCoordinateUDF == null)
			{
				LayerCoordinateUDF = CreateCadLayer(Const_CoordinateUDFLayerName, false);
				AddLayer(LayerCoordinateUDF);
			}
		}

		private void CreateLayer_CoordinateBM()
		{
			if (LayerCoordinateBM == null)
			{
				LayerCoordinateBM = CreateCadLayer(Const_CoordinateBMLayerName, false);
				AddLayer(LayerCoordinateBM);
			}
		}

		private void CreateLayer_CoordinateCP()
		{
			if (LayerCoordinateCP == null)
			{
				LayerCoordinateCP = CreateCadLayer(Const_CoordinateCPLayerName, false);
				AddLayer(LayerCoordinateCP);
			}
		}


		/// <summary>
		/// Removes each layer from the control by name and nulls the field, so
		/// CreateLayer_Coordinate makes a fresh one.
		/// </summary>
		protected void DeleteLayer_Coordinate()
		{
			DeleteLayer_CoordinateCC();
			DeleteLayer_CoordinateSS();
			DeleteLayer_CoordinateUDF();
			DeleteLayer_CoordinateBM();
			DeleteLayer_CoordinateCP();
		}

		private void DeleteLayer_CoordinateCC()
		{
			if (LayerCoordinateCC != null)
			{
				DeleteLayer(LayerCoordinateCC.Name);
				LayerCoordinateCC = null;
			}
		}

		private void DeleteLayer_CoordinateSS()
		{
			if (LayerCoordinateSS != null)
			{
				DeleteLayer(LayerCoordinateSS.Name);
				LayerCoordinateSS = null;
			}
		}

		private void DeleteLayer_CoordinateUDF()
		{
			if (LayerCoordinateUDF != null)
			{
				DeleteLayer(LayerCoordinateUDF.Name);
				LayerCoordinateUDF = null;
			}
		}

		private void DeleteLayer_CoordinateBM()
		{
			if (LayerCoordinateBM != null)
			{
				DeleteLayer(LayerCoordinateBM.Name);
				LayerCoordinateBM = null;
			}
		}

		private void DeleteLayer_CoordinateCP()
		{
			if (LayerCoordinateCP != null)
			{
				DeleteLayer(LayerCoordinateCP.Name);
				LayerCoordinateCP = null;
			}
		}




		#endregion

		#region Coordinate
		/// <summary>
		/// EditLayer is needed so the control picks up the changed layer object; nothing happens
		/// before the layer exists.
		/// </summary>
		internal bool VisibleCoordinateCC
		{
			set
			{
				if (LayerCoordinateCC != null)
				{
					LayerCoordinateCC.Visible = value;
					this.EditLayer(LayerCoordinateCC);
				}
			}
		}

		internal bool VisibleCoordinateSS
		{
			set
			{
				if (LayerCoordinateSS != null)
				{
					LayerCoordinateSS.Visible = value;
					this.EditLayer(LayerCoordinateSS);
				}
			}
		}

		internal bool VisibleCoordinateUDF
		{
			set
			{
				if (LayerCoordinateUDF != null)
				{
					LayerCoordinateUDF.Visible = value;
					this.EditLayer(LayerCoordinateUDF);
				}
			}
		}

		internal bool VisibleCoordinateBM
		{
			set
			{
				if (LayerCoordinateBM != null)
				{
					LayerCoordinateBM.Visible = value;
					this.EditLayer(LayerCoordinateBM);
				}
			}
		}

		internal bool VisibleCoordinateCP
		{
			set
			{
				if (LayerCoordinateCP != null)
				{
					LayerCoordinateCP.Visible = value;
					this.EditLayer(LayerCoordinateCP);
				}
			}
		}

		protected CadLayer LayerCoordinateSS
		{
			get { return m_CoordinateSSLayer; }
			set { m_CoordinateSSLayer = value; }
		}

		protected CadLayer LayerCoordinateCC
		{
			get { return m_CoordinateCCLayer; }
			set { m_CoordinateCCLayer = value; }
		}

		protected CadLayer LayerCoordinateUDF
		{
			get { return m_CoordinateUDFLayer; }
			set { m_CoordinateUDFLayer = value; }
		}

		protected CadLayer LayerCoordinateBM
		{
			get { return m_CoordinateBMLayer; }
			set { m_CoordinateBMLayer = value; }
		}

		protected CadLayer LayerCoordinateCP
		{
			get { return m_CoordinateCPLayer; }
			set { m_CoordinateCPLayer = value; }
		}
		#endregion

		#region レジストリ登録
		/// <summary>
		/// In print mode this reads the VisiblePrint_ property and ignores defaultData; otherwise
		/// it reads the registry, where defaultData applies when no value is stored.
		/// </summary>
		protected bool GetRegistry(DisplayItem item, bool defaultData)
		{
			bool retVal = false;
			if (VisiblePrintFlag == false)
			{
				retVal = GetValue(item, defaultData);
			}
			else
			{
				retVal = GetValueFromProperty(item);
			}
			return retVal;
		}

		/// <summary>
		/// Values are stored as 1 or 0; IntToBool treats only 1 as true, so any other stored number
		/// reads as false.
		/// </summary>
		private bool GetValue(DisplayItem item, bool defaultData)
		{
			string regName = GetRegistryName(item);
			int input = (int)RegistryMgr.GetValue(m_RegKey, regName, BoolToInt(defaultData));

			return IntToBool(input);
		}

		/// <summary>
		/// Mirrors GetRegistry: print mode writes the VisiblePrint_ properties and leaves the
		/// registry untouched.
		/// </summary>
		protected void SetRegistry(DisplayItem item, bool data)
		{
			if (VisiblePrintFlag == false)
			{
				SetValue(item, data);
			}
			else
			{
				SetValueFromProperty(item, data);
			}
		}

		private void SetValue(DisplayItem item, bool data)
		{
			string reg_name = GetRegistryName(item);
			RegistryMgr.SetValue(m_RegKey, reg_name, BoolToInt(data));
		}

		/// <summary>
		/// Each DisplayItem maps to a value name spelled like the member.
		/// </summary>
		private string GetRegistryName(DisplayItem item)
		{
			string retVal = String.Empty;

			switch (item)
			{
				case DisplayItem.Azimuth:
					retVal = @"Azimuth";
					break;
				case DisplayItem.Scale:
					retVal = @"Scale";
					break;
				case DisplayItem.PointName:
					retVal = @"PointName";
					break;
				case DisplayItem.CenterLine:
					retVal = @"CenterLine";
					break;
				case DisplayItem.XSection:
					retVal = @"XSection";
					break;
				case DisplayItem.Coord:
					retVal = @"Coord";
					break;
				case DisplayItem.MaxCircle:
					retVal = @"MaxCircle";
					break;
			}
			return retVal;
		}
		#endregion
		
		private int BoolToInt(bool data)
		{
			if (data == true)
			{
				return 1;
			}
			return 0;
		}

		private bool IntToBool(int data)
		{
			if (data == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Before drawing, this places the icon on the first paint, keeps the distance unit in step
		/// with ConstantData, and re-reads the stored flags, so a value written through SetRegistry
		/// takes effect on the next paint. Properties are assigned only when they differ.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			OnReLocation();

			if (this.DistanceUnit != ConstantData.DistanceUnit)
			{
				this.DistanceUnit = ConstantData.DistanceUnit;
			}
			bool flag = false;
			// Azimuth is synced only when its menu item is enabled.
			if (m_MenuItemAzimuth == true)
			{
				// The current value serves as the default when nothing is stored.
				flag = GetRegistry(DisplayItem.Azimuth, this.ShowAzimuth);
				if (this.ShowAzimuth != flag)
				{
					this.ShowAzimuth = flag;
				}
			}			
			flag = GetRegistry(DisplayItem.Scale, this.ShowScale);
			if (this.ShowScale != flag)
			{
				this.ShowScale = flag;
			}
			flag = GetRegistry(DisplayItem.PointName, this.ShowPointName);
			if (this.ShowPointName != flag)
			{
				this.SetShowPointName(flag);
			}
			base.OnPaint(e);
		}
		
		public BasePictureBox GetMapPropery()
		{
			return pictureBox_MapProperty;
		}

		/// <summary>
		/// When true, display flags live in the VisiblePrint_ properties instead of the registry,
		/// so print-time toggles leave stored settings alone.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrintFlag { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_Azimuth { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_Scale { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_CenterLine { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_XSection { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_Coord { get; set; }

		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_MaxCircle { get; set; }

		/// <summary>
		/// 印刷用の測点名称表示設定
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool VisiblePrint_PointName { get; set; }
		/// <summary>
		/// PointName and any unlisted item fall through to VisiblePrint_PointName.
		/// </summary>
		private bool GetValueFromProperty(DisplayItem item)
		{
			// NOTE:メニュー設定をプロパティから取得
			switch (item)
			{
				case DisplayItem.Azimuth:
					return VisiblePrint_Azimuth;
				case DisplayItem.CenterLine:
					return VisiblePrint_CenterLine;
				case DisplayItem.Coord:
					return VisiblePrint_Coord;
				case DisplayItem.MaxCircle:
					return VisiblePrint_MaxCircle;
				case DisplayItem.Scale:
					return VisiblePrint_Scale;
				case DisplayItem.XSection:
					return VisiblePrint_XSection;
				case DisplayItem.PointName:
				default:
					return VisiblePrint_PointName;
			}
		}

		/// <summary>
		/// Print-mode write path; PointName and any unlisted item go to VisiblePrint_PointName.
		/// </summary>
		private void SetValueFromProperty(DisplayItem item, bool data)
		{
			// NOTE:メニュー設定をプロパティへ渡す
			switch (item)
			{
				case DisplayItem.Azimuth:
					VisiblePrint_Azimuth = data;
					break;
				case DisplayItem.CenterLine:
					VisiblePrint_CenterLine = data;
					break;
				case DisplayItem.Coord:
					VisiblePrint_Coord = data;
					break;
				case DisplayItem.MaxCircle:
					VisiblePrint_MaxCircle = data;
					break;
				case DisplayItem.Scale:
					VisiblePrint_Scale = data;
					break;
				case DisplayItem.XSection:
					VisiblePrint_XSection = data;
					break;
				case DisplayItem.PointName:
				default:
					VisiblePrint_PointName = data;
					break;
			}
		}

		/// <summary>
		/// Zooms 10 units per scroll line, capped at 5 lines per event in either direction.
		/// </summary>
		private void BaseCadControl_MouseWheel(object sender, MouseEventArgs e)
		{
			try
			{

				const float MAX_VALUE = 5;		// １度の処理で制御する値
				const float MIN_VALUE = -5;		// １度の処理で制御する値

				// マウスホイールを１回スクロールすると
				// このふたつをかけあわせたものがDelta値で帰ってきます。
				// なので、MouseWheelScrollLines（）でWindowsの
				// システム情報（マウス全般）を得ています。
				// MouseWheel（）の上で整数型で計算すると
				// 値が得られないという評判も…

				int amount = (e.Delta * SystemInformation.MouseWheelScrollLines / 120);
				// Example: Delta 120 with 3 scroll lines gives 3 and ZoomIn(30); Delta 360 gives
				// 9, clamped to 5 and ZoomIn(50); Delta -120 gives ZoomOut(30). Integer division
				// drops small deltas: with 1 line, Delta 60 gives 0 and no zoom.
				if (amount > MAX_VALUE)
				{
					amount = (int)MAX_VALUE;
				}
				else if (amount < MIN_VALUE)
				{
					amount = (int)MIN_VALUE;
				}

				if (amount > 0)
				{
					ZoomIn(Math.Abs(10 * amount));
				}
				else if (amount < 0)
				{
					ZoomOut(Math.Abs(10 * amount));
				}

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void BaseCadControl_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				if (!this.Focused) { this.Focus(); }
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#region 印刷対応
		/// <summary>
		/// ポイント描画印刷用
		/// </summary>
		/// <param name="coord"></param>
		/// <param name="pointName"></param>
		/// <param name="id"></param>
		/// <param name="layer"></param>
		/// <returns></returns>
		public CadPointEntity DrawPoint_Print(Coordinate coord, string pointName, int id, CadLayer layer)
		{
			// Public entry to the protected DrawPoint for printing; the same null rules apply.
			return DrawPoint(coord, pointName, id, layer);
		}
		#endregion

		#region コントロールドックのロケーション対応
		/// <summary>
		/// Runs the resize placement only on the first call, returning true then and false
		/// afterwards; subclasses can override it to do their own first-paint placement.
		/// </summary>
		protected virtual bool OnReLocation()
		{
			if (m_OnReLocationFlag == false)
			{
				cadControl_Resize(this, EventArgs.Empty);

				m_OnReLocationFlag = true;

				return true;
			}
			return false;
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Disposes components, which roadCadComponent was created with.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox_MapProperty = new ObveDex.Mobile.UIParts.BasePictureBox();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.roadCadComponent = new ObveDex.Mobile.App.RoadCadComponent(this.components);
			this.SuspendLayout();
			// 
			// pictureBox_MapProperty
			// 
			this.pictureBox_MapProperty.BackColor = System.Drawing.Color.LightGray;
			this.pictureBox_MapProperty.Location = new System.Drawing.Point(185, 76);
			this.pictureBox_MapProperty.Name = "pictureBox_MapProperty";
			this.pictureBox_MapProperty.Size = new System.Drawing.Size(16, 16);
			this.pictureBox_MapProperty.TabIndex = 0;
			this.pictureBox_MapProperty.Click += new System.EventHandler(this.pictureBox_MapProperty_Click);
			// 
			// BaseCadControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.pictureBox_MapProperty);
			this.Name = "BaseCadControl";
			this.Size = new System.Drawing.Size(205, 96);
			this.Resize += new System.EventHandler(this.cadControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
