/*
 * Draws CAD entities grouped in named layers on a plan view in survey coordinates, N up and E
 * right. One view state (center, pixels per unit, rotation, display rate) defines ToDevice and its
 * inverse ToWorld, and painting, hit-testing, fitting and panning all pass through that pair.
 * Entities supply point paths via Path; the control picks color and pen, clips and strokes them.
 * Mouse handling depends on OperationMode: a left press may select the nearest entity and raise
 * SelectEntity, and a drag past a small threshold either pans or, in SELECT mode, draws a
 * rectangle that Fit zooms to on release.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// 平面図を描くCADコントロール。レイヤーに登録した図形を測量座標(N: 上, E: 右)で描き、
	/// 拡大・縮小・移動・回転と、タップした図形の選択(SelectEntityイベント)を行う。
	/// </summary>
	public class CadControl : UserControl
	{
		#region 型

		/// <summary>操作モード</summary>
		public enum OpeMode
		{
			/// <summary>通常(タップで選択、ドラッグで移動)</summary>
			NORMAL,
			/// <summary>操作なし</summary>
			None,
			/// <summary>表示のみ(操作なし)</summary>
			DataViewOnly,
			/// <summary>
			/// NORMAL and these modes are named in neither CanSelect nor CanPan, so each of them
			/// selects on press and pans on drag.
			/// </summary>
			View,
			Select,
			CadAction,
			ZoomAndPan,
			ScrollAndZoom,
			MapMove,
			PanMode,
			PinStroke,
			/// <summary>選択なし、ドラッグで移動</summary>
			NoOperationAndPinStroke,
			/// <summary>ドラッグで移動のみ(移動ボタン)</summary>
			PAN,
			/// <summary>ドラッグした範囲を拡大(範囲ズームボタン)</summary>
			SELECT,
		}

		/// <summary>表示の回転(度、図面を反時計回りに回す)</summary>
		public enum Rotation
		{
			ROTATION_ZERO = 0,
			/// <summary>
			/// An alias with the same value, so both names compare equal.
			/// </summary>
			NoRotation = ROTATION_ZERO,
			ROTATION_90 = 90,
			ROTATION_180 = 180,
			ROTATION_270 = 270,
		}

		/// <summary>基本色の色番号</summary>
		public enum BaseColor
		{
			/// <summary>指定なし(レイヤーの色。データIDの「なし」にも使われる)</summary>
			Undefine = -1,
			/// <summary>
			/// Values are color numbers read by ToColor: 1 is pure red, 3 pure green.
			/// </summary>
			Red = 1,
			Green = 3,
		}

		/// <summary>選択イベントの引数</summary>
		public class SelectEntityEventArgs : EventArgs
		{
			public SelectEntityEventArgs(List<CadEntity> entityList, MouseEventArgs e)
			{
				EntityList = entityList;
				mea = e;
			}

			/// <summary>タップ位置の許容範囲にある図形(近い順)</summary>
			public List<CadEntity> EntityList { get; private set; }

			/// <summary>タップしたマウスイベント</summary>
			public MouseEventArgs mea { get; private set; }
		}

		/// <summary>選択イベントのハンドラ</summary>
		public delegate void SelectEntityHandler(object sender, SelectEntityEventArgs e);

		#endregion

		#region フィールド

		/// <summary>選択の許容範囲(96DPIでのピクセル)</summary>
		private const int SelectTolerance = 8;
		/// <summary>描画に渡す位置の上限(ピクセル)。これより遠い点を含む線は表示の周りで切る。</summary>
		private const double DeviceLimit = 100000;
		/// <summary>これ以上動いたらドラッグ(ピクセル)</summary>
		private const int DragThreshold = 3;

		/// <summary>
		/// Index 0 is the layer LayerOf falls back to; the constructor puts the default layer
		/// there, DeleteLayer does not remove a layer of that name, and Duplicate rebuilds the list
		/// in the source's order.
		/// </summary>
		private readonly List<CadLayer> m_Layers = new List<CadLayer>();
		/// <summary>
		/// List order is paint order, so later entities are drawn on top and win ties in HitTest.
		/// </summary>
		private readonly List<CadEntity> m_Entities = new List<CadEntity>();
		/// <summary>
		/// Only OnMouseDown adds to this list, at most one entity per press; painting shows its
		/// members in red.
		/// </summary>
		private readonly List<CadEntity> m_Selected = new List<CadEntity>();

		/// <summary>
		/// World point shown at the center of the client area.
		/// </summary>
		private double m_CenterN;
		private double m_CenterE;
		/// <summary>
		/// Pixels per world unit; ZoomIn and ZoomOut multiply and divide it, and Fit replaces it.
		/// </summary>
		private double m_Scale = 1.0;
		private Rotation m_Rotation = Rotation.ROTATION_ZERO;
		/// <summary>
		/// Percent applied to N offsets before rotation; 200 draws N differences twice as tall as E
		/// differences at rotation 0.
		/// </summary>
		private int m_DisplayRate = 100;
		/// <summary>
		/// Read only by ZoomExtent.
		/// </summary>
		private int m_ExtentMargin;
		private bool m_ShowPointName = true;
		private int m_PointSize = 6;
		/// <summary>
		/// Half the point symbol size in device pixels, recomputed by AdjustPointSize from
		/// m_PointSize.
		/// </summary>
		private int m_PointPixelSize = 3;

		/// <summary>
		/// Press position, used for the drag threshold and as one corner of the zoom rectangle.
		/// </summary>
		private Point m_DownPoint;
		/// <summary>
		/// Pointer position at the previous move; panning uses the world distance from it, so each
		/// move pans only by its own step.
		/// </summary>
		private Point m_LastPoint;
		private bool m_MouseDown;
		/// <summary>
		/// Becomes true once the pointer leaves the threshold square and stays true until release.
		/// </summary>
		private bool m_Dragging;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CadControl()
		{
			// Color 0 falls through to black in ToColor.
			m_Layers.Add(new CadLayer(CadLayer.DefaultLayerName, 0, CadEntity.LineStyle.Continuous, true));
			BackColor = Color.White;
			DoubleBuffered = true;
			OperationMode = OpeMode.NORMAL;
			DistanceUnit = DistanceUnit.Meter;
			IsAzimuthNorth = true;
		}

		/// <summary>図形がタップされた時(許容範囲に図形が無くても発生する)</summary>
		public event SelectEntityHandler SelectEntity;

		#region プロパティ

		/// <summary>操作モード</summary>
		[Browsable(false)]
		public OpeMode OperationMode { get; set; }

		/// <summary>縮尺を表示するか</summary>
		[DefaultValue(false)]
		public bool ShowScale { get; set; }

		/// <summary>方位を表示するか</summary>
		[DefaultValue(false)]
		public bool ShowAzimuth { get; set; }

		/// <summary>方位記号が北(+N)を指すか。falseなら南を指す。</summary>
		[Browsable(false)]
		public bool IsAzimuthNorth { get; set; }

		/// <summary>点名を表示するか</summary>
		[Browsable(false)]
		public bool ShowPointName
		{
			get { return m_ShowPointName; }
		}

		/// <summary>点記号の大きさ(96DPIでのピクセル)</summary>
		[Browsable(false)]
		public int PointSize
		{
			get { return m_PointSize; }
			set
			{
				m_PointSize = value;
				// Setting the size at once recomputes the pixel half-size and repaints.
				AdjustPointSize();
			}
		}

		/// <summary>縮尺表示の距離単位</summary>
		[Browsable(false)]
		public DistanceUnit DistanceUnit { get; set; }

		/// <summary>上下(N方向)の表示倍率(%)</summary>
		[Browsable(false)]
		public int DisplayRate
		{
			get { return m_DisplayRate; }
		}

		/// <summary>現在の回転</summary>
		[Browsable(false)]
		public Rotation CurrentRotation
		{
			get { return m_Rotation; }
		}

		/// <summary>1世界単位あたりのピクセル数</summary>
		internal double ViewScale
		{
			get { return m_Scale; }
		}

		/// <summary>回転角(度)</summary>
		internal double RotationDegrees
		{
			get { return (double)m_Rotation; }
		}

		/// <summary>描画する点記号の半分の大きさ(ピクセル)</summary>
		internal int PointPixelSize
		{
			get { return m_PointPixelSize; }
		}

		#endregion

		#region レイヤー

		/// <summary>レイヤーを追加する。同じ名前のレイヤーがあれば、図形はそのままでレイヤーを置き換える。</summary>
		public void AddLayer(CadLayer layer)
		{
			// Entities refer to layers by name, so a replaced layer keeps its entities, which take
			// on the new color, line style and visibility.
			int index = m_Layers.FindIndex(delegate(CadLayer item) { return item.Name == layer.Name; });
			if (index >= 0)
			{
				m_Layers[index] = layer;
			}
			else
			{
				m_Layers.Add(layer);
			}
			Invalidate();
		}

		/// <summary>同じ名前のレイヤーの色・線種・表示を、渡したレイヤーの値にする。</summary>
		public void EditLayer(CadLayer layer)
		{
			CadLayer target = FindLayer(layer.Name);
			if (target != null)
			{
				// Values are copied into the held instance, so arrays already returned by
				// GetCadLayers see the change.
				target.ColorNumber = layer.ColorNumber;
				target.LineStyle = layer.LineStyle;
				target.Visible = layer.Visible;
				Invalidate();
			}
		}

		/// <summary>レイヤーとその図形を削除する(レイヤー"0"は図形だけ消える)。</summary>
		public void DeleteLayer(string name)
		{
			// The selection is pruned too, so no removed entity stays highlighted.
			m_Entities.RemoveAll(delegate(CadEntity ntt) { return ntt.Layer == name; });
			m_Selected.RemoveAll(delegate(CadEntity ntt) { return ntt.Layer == name; });
			if (name != CadLayer.DefaultLayerName)
			{
				m_Layers.RemoveAll(delegate(CadLayer layer) { return layer.Name == name; });
			}
			Invalidate();
		}

		/// <summary>登録されているレイヤー(コントロールが持つインスタンス)</summary>
		public CadLayer[] GetCadLayers()
		{
			return m_Layers.ToArray();
		}

		private CadLayer FindLayer(string name)
		{
			return m_Layers.Find(delegate(CadLayer layer) { return layer.Name == name; });
		}

		/// <summary>図形のレイヤー(未登録の名前ならレイヤー"0")</summary>
		private CadLayer LayerOf(CadEntity ntt)
		{
			// Entities naming an unregistered layer are drawn and tested with the layer at index
			// 0.
			return FindLayer(ntt.Layer) ?? m_Layers[0];
		}

		#endregion

		#region 図形

		/// <summary>図形を追加する。頂点は直前に追加したポリラインに付く。</summary>
		public void AddEntity(CadEntity entity)
		{
			CadVertexEntity vertex = entity as CadVertexEntity;
			if (vertex != null)
			{
				// FindLast takes the most recently added polyline; with none, the vertex becomes
				// an entity of its own.
				CadPolylineEntity polyline = m_Entities.FindLast(delegate(CadEntity ntt) { return ntt is CadPolylineEntity; }) as CadPolylineEntity;
				if (polyline != null)
				{
					polyline.Vertices.Add(vertex);
					Invalidate();
					return;
				}
			}
			m_Entities.Add(entity);
			Invalidate();
		}

		/// <summary>図形の変更を表示に反映する。</summary>
		public void EditEntity(CadEntity entity)
		{
			Invalidate();
		}

		/// <summary>図形を削除する。</summary>
		public void DeleteEntity(CadEntity entity)
		{
			m_Entities.Remove(entity);
			m_Selected.Remove(entity);
			Invalidate();
		}

		/// <summary>選択表示を解除する。</summary>
		public void ReleaseSelection()
		{
			m_Selected.Clear();
			Invalidate();
		}

		/// <summary>
		/// 別のコントロールのレイヤー(複製)・図形・表示範囲と表示設定をこのコントロールに写す。
		/// </summary>
		public void Duplicate(CadControl source)
		{
			// a layer this control already shows or hides keeps that setting (a view that copies twice keeps the first one's)
			List<CadLayer> own = new List<CadLayer>(m_Layers);
			m_Layers.Clear();
			foreach (CadLayer layer in source.m_Layers)
			{
				CadLayer mine = own.Find(delegate(CadLayer l) { return l.Name == layer.Name; });
				// A layer name this control already had keeps its own visibility; new names take
				// the source's.
				m_Layers.Add(new CadLayer(layer.Name, layer.ColorNumber, layer.LineStyle, (mine != null) ? mine.Visible : layer.Visible));
			}
			m_Entities.Clear();
			m_Entities.AddRange(source.m_Entities);
			m_Selected.Clear();
			m_CenterN = source.m_CenterN;
			m_CenterE = source.m_CenterE;
			m_Scale = source.m_Scale;
			m_Rotation = source.m_Rotation;
			m_DisplayRate = source.m_DisplayRate;
			m_ShowPointName = source.m_ShowPointName;
			Invalidate();
		}

		#endregion

		#region 表示設定

		/// <summary>点名の表示を切り替える。</summary>
		public void SetShowPointName(bool show)
		{
			m_ShowPointName = show;
			Invalidate();
		}

		/// <summary>点記号の大きさを画面の解像度に合わせる。</summary>
		public void AdjustPointSize()
		{
			// Max keeps the symbol at least one pixel, e.g. a scaled size of 1 gives 1 rather than
			// 0.
			m_PointPixelSize = Math.Max(1, ChangeSizeX(m_PointSize) / 2);
			Invalidate();
		}

		/// <summary>全体表示の余白(ピクセル)を設定する。</summary>
		public void SetExtentMargin(int margin)
		{
			m_ExtentMargin = margin;
		}

		/// <summary>上下の表示倍率(%)を設定する。表示の中心は変わらない。</summary>
		public void SetDisplayRate(int rate)
		{
			// Rejecting zero and negatives also keeps the division in ToWorld defined.
			if (rate <= 0) { return; }
			m_DisplayRate = rate;
			Invalidate();
		}

		/// <summary>表示を回転する。表示の中心は変わらない。</summary>
		public void SetRotation(Rotation rotation)
		{
			m_Rotation = rotation;
			Invalidate();
		}

		/// <summary>96DPIでの横の大きさを画面の解像度での大きさにする。</summary>
		public int ChangeSizeX(int size)
		{
			return DPITool.ChangeSizeX(size);
		}

		/// <summary>96DPIでの縦の大きさを画面の解像度での大きさにする。</summary>
		public int ChangeSizeY(int size)
		{
			return DPITool.ChangeSizeY(size);
		}

		#endregion

		#region 座標変換

		/// <summary>測量座標をコントロール上の位置にする。</summary>
		public Point CoordinateToDevice(Coordinate coord)
		{
			return ToDevice(CadEntity.ToPoint(coord));
		}

		/// <summary>世界座標の点のコントロール上の位置(小数)</summary>
		internal void ToDevice(PointD p, out double sx, out double sy)
		{
			// Example: center (0, 0), scale 2, rotation 90, rate 100, client 200 × 100. N = 10, E
			// = 0 gives x = 0, y = 10, rx = −10, ry = 0, so the point lands at (80, 50): north
			// points left and the drawing is turned counterclockwise.
			double x = p.E - m_CenterE;
			double y = (p.N - m_CenterN) * m_DisplayRate / 100.0;
			double a = RotationDegrees * Math.PI / 180;
			double rx = x * Math.Cos(a) - y * Math.Sin(a);
			double ry = x * Math.Sin(a) + y * Math.Cos(a);
			sx = ClientSize.Width / 2.0 + rx * m_Scale;
			// Device y grows downward, so the rotated offset is subtracted.
			sy = ClientSize.Height / 2.0 - ry * m_Scale;
		}

		/// <summary>世界座標の点のコントロール上の位置(表示から遠い点は±DeviceLimitに寄せる)</summary>
		internal Point ToDevice(PointD p)
		{
			double x, y;
			ToDevice(p, out x, out y);
			// Clamping keeps far points inside int range for the Point conversion.
			return new Point(
				(int)Math.Round(Math.Max(-DeviceLimit, Math.Min(DeviceLimit, x))),
				(int)Math.Round(Math.Max(-DeviceLimit, Math.Min(DeviceLimit, y))));
		}

		/// <summary>点がコントロールの周りmarginピクセル以内に表示されるか</summary>
		internal bool IsNear(PointD p, int margin)
		{
			double x, y;
			ToDevice(p, out x, out y);
			return x >= -margin && y >= -margin && x <= ClientSize.Width + margin && y <= ClientSize.Height + margin;
		}

		/// <summary>
		/// 点列を線で結ぶ。表示から大きく外れる点があれば、線分ごとに表示の周りで切ってから描く。
		/// </summary>
		internal void DrawPath(Graphics g, Pen pen, List<PointD> path)
		{
			double[] xs = new double[path.Count];
			double[] ys = new double[path.Count];
			bool near = true;
			for (int i = 0; i < path.Count; i++)
			{
				ToDevice(path[i], out xs[i], out ys[i]);
				// A single far point switches the whole path to per-segment clipping.
				near &= Math.Abs(xs[i]) < DeviceLimit && Math.Abs(ys[i]) < DeviceLimit;
			}
			if (near)
			{
				PointF[] points = new PointF[path.Count];
				for (int i = 0; i < path.Count; i++) { points[i] = new PointF((float)xs[i], (float)ys[i]); }
				g.DrawLines(pen, points);
				return;
			}
			// Clipping to a box 100 pixels larger than the client keeps the cut ends off screen.
			const double margin = 100;
			for (int i = 1; i < path.Count; i++)
			{
				double x0 = xs[i - 1], y0 = ys[i - 1], x1 = xs[i], y1 = ys[i];
				if (Clip(ref x0, ref y0, ref x1, ref y1, -margin, -margin, ClientSize.Width + margin, ClientSize.Height + margin))
				{
					g.DrawLine(pen, (float)x0, (float)y0, (float)x1, (float)y1);
				}
			}
		}

		/// <summary>線分を矩形で切る(Liang-Barsky)。矩形に掛からなければfalse。</summary>
		private static bool Clip(ref double x0, ref double y0, ref double x1, ref double y1, double left, double top, double right, double bottom)
		{
			// Liang-Barsky: p and q hold, for left, right, top and bottom, the direction and
			// distance to each edge; edges the segment enters raise t0, edges it leaves lower t1.
			// Example: x from −200 to 300 at y 50, box 0 to 100: left gives t = 0.4, right t =
			// 0.6, so the segment becomes x 0 to 100.
			double dx = x1 - x0, dy = y1 - y0;
			double t0 = 0, t1 = 1;
			double[] p = { -dx, dx, -dy, dy };
			double[] q = { x0 - left, right - x0, y0 - top, bottom - y0 };
			for (int i = 0; i < 4; i++)
			{
				// Parallel to this edge: wholly outside when q is negative, otherwise this edge
				// sets no limit.
				if (p[i] == 0)
				{
					if (q[i] < 0) { return false; }
					continue;
				}
				double t = q[i] / p[i];
				if (p[i] < 0) { t0 = Math.Max(t0, t); }
				else { t1 = Math.Min(t1, t); }
				if (t0 > t1) { return false; }
			}
			// Start values are saved because x0 and y0 are overwritten before x1 and y1 are
			// computed from them.
			double sx = x0, sy = y0;
			x0 = sx + t0 * dx; y0 = sy + t0 * dy;
			x1 = sx + t1 * dx; y1 = sy + t1 * dy;
			return true;
		}

		private PointD ToWorld(double sx, double sy)
		{
			// Exact inverse of ToDevice: undo the y flip and scale, rotate by the opposite angle,
			// then undo the display rate.
			double rx = (sx - ClientSize.Width / 2.0) / m_Scale;
			double ry = (ClientSize.Height / 2.0 - sy) / m_Scale;
			double a = RotationDegrees * Math.PI / 180;
			double x = rx * Math.Cos(a) + ry * Math.Sin(a);
			double y = -rx * Math.Sin(a) + ry * Math.Cos(a);
			return new PointD(m_CenterN + y * 100.0 / m_DisplayRate, m_CenterE + x);
		}

		#endregion

		#region 拡大・縮小・移動

		/// <summary>表示中のレイヤーの全図形が入るように表示する。</summary>
		public void ZoomExtent()
		{
			List<PointD> points = new List<PointD>();
			foreach (CadEntity ntt in m_Entities)
			{
				if (LayerOf(ntt).Visible)
				{
					// The extent is taken from each entity's path points, so a circle contributes
					// all 73 of its points.
					points.AddRange(ntt.Path(this));
				}
			}
			// With no visible entity, Fit returns and the view stays unchanged.
			Fit(points, m_ExtentMargin);
		}

		/// <summary>図形の範囲を求め直して再描画する(範囲は表示のたびに求めている)。</summary>
		public void RegenExtents()
		{
			Invalidate();
		}

		/// <summary>指定した座標(2隅など)が入るように表示する。1点なら中心に移すだけ。</summary>
		public void ZoomWindow(Coordinate[] coords)
		{
			if (coords == null) { return; }
			List<PointD> points = new List<PointD>();
			foreach (Coordinate coord in coords)
			{
				// Missing coordinates are skipped; with a single valid point Fit only recenters,
				// as both scale candidates are MaxValue.
				if (CadEntity.Exists(coord)) { points.Add(CadEntity.ToPoint(coord)); }
			}
			Fit(points, 0);
		}

		/// <summary>表示している範囲の最小隅と最大隅(Zは空)</summary>
		public Coordinate[] GetCurrentViewport()
		{
			Size size = ClientSize;
			// All four corners are mapped because a rotated view covers a turned rectangle in
			// world coordinates; min and max give its bounding box.
			PointD[] corners = new PointD[] {
				ToWorld(0, 0), ToWorld(size.Width, 0), ToWorld(0, size.Height), ToWorld(size.Width, size.Height) };
			double minN = double.MaxValue, minE = double.MaxValue, maxN = double.MinValue, maxE = double.MinValue;
			foreach (PointD p in corners)
			{
				minN = Math.Min(minN, p.N); maxN = Math.Max(maxN, p.N);
				minE = Math.Min(minE, p.E); maxE = Math.Max(maxE, p.E);
			}
			return new Coordinate[] {
				new Coordinate(minN, minE, Distance.DataEmpty),
				new Coordinate(maxN, maxE, Distance.DataEmpty) };
		}

		/// <summary>拡大する(rate%)</summary>
		public void ZoomIn(int rate)
		{
			// e.g. rate 25 multiplies the scale by 1.25, and ZoomOut(25) divides by the same
			// factor, returning to the earlier scale.
			m_Scale *= 1 + rate / 100.0;
			Invalidate();
		}

		/// <summary>縮小する(rate%)</summary>
		public void ZoomOut(int rate)
		{
			m_Scale /= 1 + rate / 100.0;
			Invalidate();
		}

		/// <summary>点群が余白を残して収まるように中心と縮尺を決める。</summary>
		private void Fit(List<PointD> points, int margin)
		{
			if (points.Count == 0) { return; }
			double a = RotationDegrees * Math.PI / 180;
			double rate = m_DisplayRate / 100.0;
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			double minN = double.MaxValue, minE = double.MaxValue, maxN = double.MinValue, maxE = double.MinValue;
			foreach (PointD p in points)
			{
				// Bounds for the scale are taken in the rotated, rate-stretched frame the screen
				// shows, while the center comes from plain N and E bounds; with the enum's
				// quarter-turn rotations both boxes share a center.
				double x = p.E * Math.Cos(a) - p.N * rate * Math.Sin(a);
				double y = p.E * Math.Sin(a) + p.N * rate * Math.Cos(a);
				minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
				minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
				minN = Math.Min(minN, p.N); maxN = Math.Max(maxN, p.N);
				minE = Math.Min(minE, p.E); maxE = Math.Max(maxE, p.E);
			}
			m_CenterN = (minN + maxN) / 2;
			m_CenterE = (minE + maxE) / 2;
			// Example: client 300 × 200, margin 10, span 100 across and 20 up: scaleX = 280 / 100
			// = 2.8, scaleY = 180 / 20 = 9, so 2.8 wins and the width fills.
			double width = Math.Max(1, ClientSize.Width - 2 * margin);
			double height = Math.Max(1, ClientSize.Height - 2 * margin);
			// A flat axis gives MaxValue, leaving the other axis to decide; if both are flat the
			// old scale stays.
			double scaleX = (maxX > minX) ? width / (maxX - minX) : double.MaxValue;
			double scaleY = (maxY > minY) ? height / (maxY - minY) : double.MaxValue;
			double scale = Math.Min(scaleX, scaleY);
			if (scale != double.MaxValue)
			{
				m_Scale = scale;
			}
			Invalidate();
		}

		#endregion

		#region 選択

		/// <summary>コントロール上の位置から許容範囲にある表示中の図形(近い順)</summary>
		internal List<CadEntity> HitTest(Point point)
		{
			// The tolerance is scaled to the screen resolution like every other 96 DPI size here.
			int tolerance = ChangeSizeX(SelectTolerance);
			List<KeyValuePair<double, CadEntity>> hits = new List<KeyValuePair<double, CadEntity>>();
			foreach (CadEntity ntt in m_Entities)
			{
				if (!LayerOf(ntt).Visible) { continue; }
				List<PointD> path = ntt.Path(this);
				if (path.Count == 0) { continue; }
				double[] xs = new double[path.Count];
				double[] ys = new double[path.Count];
				for (int i = 0; i < path.Count; i++) { ToDevice(path[i], out xs[i], out ys[i]); }
				// Treating the first point as a zero-length segment makes one-point paths
				// testable.
				double distance = SegmentDistance(point, xs[0], ys[0], xs[0], ys[0]);
				for (int i = 1; i < path.Count; i++)
				{
					distance = Math.Min(distance, SegmentDistance(point, xs[i - 1], ys[i - 1], xs[i], ys[i]));
				}
				if (distance <= tolerance)
				{
					hits.Add(new KeyValuePair<double, CadEntity>(distance, ntt));
				}
			}
			// 同じ距離なら後に追加した(上に描かれた)図形を先にする
			hits.Reverse();
			List<CadEntity> result = new List<CadEntity>();
			// Equal distances keep the reversed order because StableSort preserves it; e.g. A then
			// B, both at distance 2, come back as B, A.
			foreach (KeyValuePair<double, CadEntity> hit in StableSort(hits))
			{
				result.Add(hit.Value);
			}
			return result;
		}

		/// <summary>
		/// Insertion sort with a strict greater-than, so equal keys keep their order, which
		/// List.Sort does not promise.
		/// </summary>
		private static List<KeyValuePair<double, CadEntity>> StableSort(List<KeyValuePair<double, CadEntity>> list)
		{
			List<KeyValuePair<double, CadEntity>> sorted = new List<KeyValuePair<double, CadEntity>>(list);
			for (int i = 1; i < sorted.Count; i++)
			{
				KeyValuePair<double, CadEntity> item = sorted[i];
				int j = i - 1;
				while (j >= 0 && sorted[j].Key > item.Key)
				{
					sorted[j + 1] = sorted[j];
					j--;
				}
				sorted[j + 1] = item;
			}
			return sorted;
		}

		/// <summary>点と線分の距離(ピクセル)</summary>
		private static double SegmentDistance(Point p, double ax, double ay, double bx, double by)
		{
			double dx = bx - ax;
			double dy = by - ay;
			double t = 0;
			double length2 = dx * dx + dy * dy;
			if (length2 > 0)
			{
				// Projection of p onto the segment, clamped to its ends. Example: p (5, 5), a (0,
				// 0), b (10, 0): t = 0.5, nearest point (5, 0), distance 5. A zero-length segment
				// keeps t = 0 and measures to a.
				t = Math.Max(0, Math.Min(1, ((p.X - ax) * dx + (p.Y - ay) * dy) / length2));
			}
			double ex = ax + t * dx - p.X;
			double ey = ay + t * dy - p.Y;
			return Math.Sqrt(ex * ex + ey * ey);
		}

		private bool CanSelect
		{
			get
			{
				switch (OperationMode)
				{
					// PAN and NoOperationAndPinStroke do not select but still pan; SELECT does
					// neither, since its drag zooms.
					case OpeMode.None:
					case OpeMode.DataViewOnly:
					case OpeMode.PAN:
					case OpeMode.SELECT:
					case OpeMode.NoOperationAndPinStroke:
						return false;
					default:
						return true;
				}
			}
		}

		private bool CanPan
		{
			get
			{
				switch (OperationMode)
				{
					case OpeMode.None:
					case OpeMode.DataViewOnly:
					case OpeMode.SELECT:
						return false;
					default:
						return true;
				}
			}
		}

		#endregion

		#region マウス

		/// <summary>タップした位置の図形を選択してSelectEntityを発生させる。</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_MouseDown = true;
				m_Dragging = false;
				m_DownPoint = e.Location;
				m_LastPoint = e.Location;
				// Selection happens on the press, before any drag is known, so a press that starts
				// a pan also selects.
				if (CanSelect)
				{
					// The previous selection is cleared even when nothing is hit, and SelectEntity
					// is then raised with an empty list.
					m_Selected.Clear();
					List<CadEntity> hits = HitTest(e.Location);
					if (hits.Count > 0)
					{
						m_Selected.Add(hits[0]);
					}
					Invalidate();
					if (SelectEntity != null)
					{
						SelectEntity(this, new SelectEntityEventArgs(hits, e));
					}
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_MouseDown)
			{
				// Until the pointer moves more than 3 pixels along either axis, the press counts
				// as a tap and nothing pans.
				if (Math.Abs(e.X - m_DownPoint.X) > DragThreshold || Math.Abs(e.Y - m_DownPoint.Y) > DragThreshold)
				{
					m_Dragging = true;
				}
				if (m_Dragging && CanPan)
				{
					PointD last = ToWorld(m_LastPoint.X, m_LastPoint.Y);
					PointD now = ToWorld(e.X, e.Y);
					// Subtracting the world step moves the view so the point under the pointer
					// follows it.
					m_CenterN -= now.N - last.N;
					m_CenterE -= now.E - last.E;
					Invalidate();
				}
				else if (m_Dragging && OperationMode == OpeMode.SELECT)
				{
					// Only repaints so OnPaint can draw the rubber-band rectangle.
					Invalidate();
				}
				m_LastPoint = e.Location;
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_MouseDown && m_Dragging && OperationMode == OpeMode.SELECT)
			{
				// The press and release positions become the two corners Fit zooms to.
				PointD p1 = ToWorld(m_DownPoint.X, m_DownPoint.Y);
				PointD p2 = ToWorld(e.X, e.Y);
				Fit(new List<PointD>(new PointD[] { p1, p2 }), 0);
			}
			// Cleared in every mode so the next press starts a fresh gesture.
			m_MouseDown = false;
			m_Dragging = false;
			base.OnMouseUp(e);
		}

		#endregion

		#region 描画

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (CadEntity ntt in m_Entities)
			{
				CadLayer layer = LayerOf(ntt);
				if (!layer.Visible) { continue; }
				bool selected = m_Selected.Contains(ntt);
				// Entity color numbers of zero or below, such as Undefine, take the layer's color;
				// selected entities are drawn red.
				int color = (ntt.ColorNumber > 0) ? ntt.ColorNumber : layer.ColorNumber;
				ntt.Draw(this, g, selected ? Color.Red : ToColor(color), selected);
			}
			// Drawn after the entities and before the overlays, so the rectangle lies over the
			// drawing.
			if (m_MouseDown && m_Dragging && OperationMode == OpeMode.SELECT)
			{
				using (Pen pen = new Pen(Color.Gray))
				{
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle(pen, Math.Min(m_DownPoint.X, m_LastPoint.X), Math.Min(m_DownPoint.Y, m_LastPoint.Y),
						Math.Abs(m_LastPoint.X - m_DownPoint.X), Math.Abs(m_LastPoint.Y - m_DownPoint.Y));
				}
			}
			if (ShowAzimuth) { DrawAzimuth(g); }
			if (ShowScale) { DrawScale(g); }
			base.OnPaint(e);
		}

		/// <summary>方位記号(左上)</summary>
		private void DrawAzimuth(Graphics g)
		{
			int length = ChangeSizeX(30);
			Point c = new Point(ChangeSizeX(24), ChangeSizeY(12) + length / 2);
			// A 90-degree math angle points up on screen; adding the rotation turns the arrow with
			// the drawing, e.g. rotation 90 points north to the left, and 270 instead of 90 gives
			// south.
			double a = (RotationDegrees + (IsAzimuthNorth ? 90 : 270)) * Math.PI / 180;
			Point tip = new Point(c.X + (int)(Math.Cos(a) * length / 2), c.Y - (int)(Math.Sin(a) * length / 2));
			Point tail = new Point(c.X - (int)(Math.Cos(a) * length / 2), c.Y + (int)(Math.Sin(a) * length / 2));
			using (Pen pen = new Pen(Color.Black, 2))
			{
				pen.EndCap = LineCap.ArrowAnchor;
				g.DrawLine(pen, tail, tip);
			}
			g.DrawString(IsAzimuthNorth ? "N" : "S", Font, Brushes.Black, tip.X + 2, tip.Y - Font.Height / 2);
		}

		/// <summary>縮尺バー(左下)。長さは1, 2, 5×10^nのうち幅の1/4以下で最大のもの。</summary>
		private void DrawScale(Graphics g)
		{
			// Meters per display unit: international foot, US survey foot, otherwise meter.
			double factor = (DistanceUnit == DistanceUnit.IFeet) ? 0.3048 : (DistanceUnit == DistanceUnit.UFeet) ? 1200.0 / 3937.0 : 1.0;
			double maxLength = ClientSize.Width / 4.0 / m_Scale / factor;
			// A zero scale gives infinity, and then no bar is drawn.
			if (maxLength <= 0 || double.IsInfinity(maxLength) || double.IsNaN(maxLength)) { return; }
			// Example: width 400, scale 2 pixels per meter: maxLength = 100 / 2 = 50, step = 10,
			// 50 ≥ 5 × 10, so a 50 m bar of 100 pixels.
			double step = Math.Pow(10, Math.Floor(Math.Log10(maxLength)));
			double length = (maxLength >= 5 * step) ? 5 * step : (maxLength >= 2 * step) ? 2 * step : step;
			int pixels = (int)Math.Round(length * factor * m_Scale);
			int x = ChangeSizeX(8);
			int y = ClientSize.Height - ChangeSizeY(10);
			g.DrawLine(Pens.Black, x, y, x + pixels, y);
			g.DrawLine(Pens.Black, x, y - 4, x, y);
			g.DrawLine(Pens.Black, x + pixels, y - 4, x + pixels, y);
			// Both foot units show "ft".
			string unit = (DistanceUnit == DistanceUnit.Meter) ? "m" : "ft";
			g.DrawString(length.ToString("G") + unit, Font, Brushes.Black, x + pixels + 3, y - Font.Height + 2);
		}

		/// <summary>線種と幅のペン(ByLayerはレイヤーの線種)</summary>
		internal Pen CreatePen(Color color, CadEntity.LineStyle style, string layerName, int width)
		{
			// ByLayer becomes the layer's style, or Continuous when the name is not registered.
			if (style == CadEntity.LineStyle.ByLayer)
			{
				CadLayer layer = FindLayer(layerName);
				style = (layer != null) ? layer.LineStyle : CadEntity.LineStyle.Continuous;
			}
			// Width is at least one pixel; GDI+ dash lengths are multiples of the pen width, so
			// wider pens get longer dashes.
			Pen pen = new Pen(color, Math.Max(1, width));
			// Styles without a case, such as Continuous, keep a solid line.
			switch (style)
			{
				case CadEntity.LineStyle.Dash:
				case CadEntity.LineStyle.Hidden:
					pen.DashPattern = new float[] { 6, 3 };
					break;
				case CadEntity.LineStyle.Hiddenx2_2:
					pen.DashPattern = new float[] { 12, 6 };
					break;
				case CadEntity.LineStyle.Ep4:
					pen.DashPattern = new float[] { 4, 4 };
					break;
				case CadEntity.LineStyle.Dotted:
					pen.DashPattern = new float[] { 1, 3 };
					break;
				case CadEntity.LineStyle.DashDot:
				case CadEntity.LineStyle.Center:
					pen.DashPattern = new float[] { 10, 3, 2, 3 };
					break;
				case CadEntity.LineStyle.Divide:
				case CadEntity.LineStyle.Phantom:
					pen.DashPattern = new float[] { 10, 3, 2, 3, 2, 3 };
					break;
				case CadEntity.LineStyle.Border:
					pen.DashPattern = new float[] { 8, 3, 8, 3, 2, 3 };
					break;
			}
			return pen;
		}

		/// <summary>
		/// 色番号(AutoCADの色番号)を色にする。0と7は白い背景で見える黒、250から255は灰色。
		/// </summary>
		internal static Color ToColor(int number)
		{
			switch (number)
			{
				case 1: return Color.FromArgb(255, 0, 0);
				case 2: return Color.FromArgb(255, 255, 0);
				case 3: return Color.FromArgb(0, 255, 0);
				case 4: return Color.FromArgb(0, 255, 255);
				case 5: return Color.FromArgb(0, 0, 255);
				case 6: return Color.FromArgb(255, 0, 255);
				case 8: return Color.FromArgb(128, 128, 128);
				case 9: return Color.FromArgb(192, 192, 192);
			}
			if (number >= 10 && number <= 249)
			{
				// 色相は10ごとに15度、一の位で明るさ(0,1:100% 2,3:65% 4,5:50% 6,7:30% 8,9:15%)、奇数は淡色
				double hue = (number / 10 - 1) * 15;
				double[] values = { 1.0, 0.65, 0.5, 0.3, 0.15 };
				double value = values[(number % 10) / 2];
				double saturation = (number % 2 == 0) ? 1.0 : 0.5;
				return FromHsv(hue, saturation, value);
			}
			if (number >= 250 && number <= 255)
			{
				// 250 gives 51 and 255 gives 251.
				int gray = 51 + (number - 250) * 40;
				return Color.FromArgb(gray, gray, gray);
			}
			// Numbers 0, 7, negatives and values above 255 end here.
			return Color.Black;
		}

		private static Color FromHsv(double hue, double saturation, double value)
		{
			// HSV to RGB: chroma c, second component x and offset m, with the 60-degree sector
			// choosing which channels get c and x.
			double c = value * saturation;
			double x = c * (1 - Math.Abs((hue / 60) % 2 - 1));
			double m = value - c;
			double r = 0, g = 0, b = 0;
			switch ((int)(hue / 60) % 6)
			{
				case 0: r = c; g = x; break;
				case 1: r = x; g = c; break;
				case 2: g = c; b = x; break;
				case 3: g = x; b = c; break;
				case 4: r = x; b = c; break;
				default: r = c; b = x; break;
			}
			return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
		}

		#endregion
	}
}
