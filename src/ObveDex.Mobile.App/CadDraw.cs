/*
 * Lets callers draw survey geometry on a CAD control without naming a layer on each call.
 * CreateLayer adds a layer and remembers its name, and every Draw method ends in Add, which stamps
 * that name on the new entity before passing it to the control. So entities land on the layer
 * created last. Overloads that take a SurveyCoordinate only unwrap its Coordinate. The edit and
 * delete methods hand entities that were drawn earlier back to the control, and the zoom methods
 * change the visible area.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// CADコントロールへの作図の窓口。CreateLayerで作ったレイヤーに、以後の点・線・円・アイコンを描く。
	/// </summary>
	public class CadDraw
	{
		/// <summary>作図色(値はCADの色番号)</summary>
		public enum CadDrawColor
		{
			/// <summary>
			/// These values go unchanged into ColorNumber, so they must be the CAD control's own
			/// color numbers.
			/// </summary>
			Yellow = 2,
			Lime = 3,
			Aqua = 4,
			Blue = 5,
			Green = 94,
			RedPink = 240,
		}

		private readonly CadControl m_CadControl;
		/// <summary>
		/// The current target layer, set only by CreateLayer. DeleteLayer does not change it, so
		/// drawing after deleting that layer still uses the deleted name.
		/// </summary>
		private string m_LayerName = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cadControl">描き込むCADコントロール</param>
		public CadDraw(CadControl cadControl)
		{
			m_CadControl = cadControl;
		}

		/// <summary>描き込むCADコントロール</summary>
		public CadControl CadControl
		{
			get { return m_CadControl; }
		}

		#region レイヤー

		/// <summary>表示するレイヤーを作り、以後の作図先にする。</summary>
		public void CreateLayer(string layerName)
		{
			CreateLayer(layerName, true);
		}

		/// <summary>レイヤーを作り、以後の作図先にする。</summary>
		public void CreateLayer(string layerName, bool visible)
		{
			// Entities drawn with LineStyle.ByLayer take their style from this layer, which is
			// created with color number 0 and a continuous line.
			m_CadControl.AddLayer(new CadLayer(layerName, 0, CadEntity.LineStyle.Continuous, visible));
			m_LayerName = layerName;
		}

		/// <summary>レイヤーとその図形を削除する。</summary>
		public void DeleteLayer(string layerName)
		{
			m_CadControl.DeleteLayer(layerName);
		}

		/// <summary>レイヤーの表示・非表示を切り替える。</summary>
		public void VisibleLayer(string layerName, bool visible)
		{
			// Every layer whose name matches is changed and written back with EditLayer; if no
			// name matches, nothing happens.
			foreach (CadLayer layer in m_CadControl.GetCadLayers())
			{
				if (layer.Name == layerName)
				{
					layer.Visible = visible;
					m_CadControl.EditLayer(layer);
				}
			}
		}

		#endregion

		#region 作図

		/// <summary>測量座標の点をその点名で描く</summary>
		public CadPointEntity DrawPoint(SurveyCoordinate coord)
		{
			// The point's own PointName becomes its label.
			return DrawPoint(coord.PointName, coord.Coordinate);
		}

		/// <summary>点を点名付きで描く</summary>
		public CadPointEntity DrawPoint(string pointName, SurveyCoordinate coord)
		{
			return DrawPoint(pointName, coord.Coordinate);
		}

		/// <summary>点を点名付きで描く</summary>
		public CadPointEntity DrawPoint(string pointName, Coordinate coord)
		{
			CadPointEntity ntt = new CadPointEntity(coord, pointName);
			return Add(ntt);
		}

		/// <summary>アイコンを描く</summary>
		public CadIconEntity DrawIcon(IconType iconType, SurveyCoordinate coord)
		{
			return DrawIcon(iconType, coord.Coordinate);
		}

		/// <summary>アイコンを描く</summary>
		public CadIconEntity DrawIcon(IconType iconType, Coordinate coord)
		{
			// The icon image is looked up by type on every call, and the position is set on the
			// entity before it is added.
			CadIconEntity ntt = new CadIconEntity(AppResources.LoadIcon(iconType));
			ntt.Location = coord;
			return Add(ntt);
		}

		/// <summary>線を描く</summary>
		public CadLineEntity DrawLine(SurveyCoordinate start, SurveyCoordinate end)
		{
			return DrawLine(start.Coordinate, end.Coordinate);
		}

		/// <summary>線を描く</summary>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end)
		{
			return Add(new CadLineEntity(start, end));
		}

		/// <summary>色を付けた線を描く</summary>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor color)
		{
			// ByLayer takes the line style from the layer, which CreateLayer always sets to
			// continuous.
			return DrawLine(start, end, color, CadEntity.LineStyle.ByLayer);
		}

		/// <summary>色と線種を付けた線を描く</summary>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor color, CadEntity.LineStyle lineStyle)
		{
			CadLineEntity ntt = new CadLineEntity(start, end);
			ntt.ColorNumber = (int)color;
			ntt.LineStyle = lineStyle;
			return Add(ntt);
		}

		/// <summary>円を描く</summary>
		public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius)
		{
			return DrawCircle(center.Coordinate, radius);
		}

		/// <summary>円を描く</summary>
		public CadCircleEntity DrawCircle(Coordinate center, Distance radius)
		{
			return Add(new CadCircleEntity(center, radius));
		}

		/// <summary>色と線種を付けた円を描く</summary>
		public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius, CadDrawColor color, CadEntity.LineStyle lineStyle)
		{
			return DrawCircle(center.Coordinate, radius, color, lineStyle);
		}

		/// <summary>色と線種を付けた円を描く</summary>
		public CadCircleEntity DrawCircle(Coordinate center, Distance radius, CadDrawColor color, CadEntity.LineStyle lineStyle)
		{
			CadCircleEntity ntt = new CadCircleEntity(center, radius);
			ntt.ColorNumber = (int)color;
			ntt.LineStyle = lineStyle;
			return Add(ntt);
		}

		/// <summary>
		/// Every drawing method ends here. The entity gets the current layer name before AddEntity,
		/// so the control files it on that layer. The same instance is returned so callers can
		/// later pass it to EditEntity, EditIcon or the Delete methods.
		/// </summary>
		private T Add<T>(T ntt) where T : CadEntity
		{
			ntt.Layer = m_LayerName;
			m_CadControl.AddEntity(ntt);
			return ntt;
		}

		#endregion

		#region 編集・削除

		/// <summary>図形の変更を表示に反映する。</summary>
		public void EditEntity(CadEntity entity)
		{
			m_CadControl.EditEntity(entity);
		}

		/// <summary>アイコンの種類と位置を変える。</summary>
		public void EditIcon(CadIconEntity entity, IconType iconType, Coordinate coord)
		{
			// Changing the icon and location on the entity is shown only once EditEntity passes it
			// back to the control.
			entity.Icon = AppResources.LoadIcon(iconType);
			entity.Location = coord;
			m_CadControl.EditEntity(entity);
		}

		/// <summary>アイコンを消す。</summary>
		public void DeleteIcon(CadIconEntity entity)
		{
			m_CadControl.DeleteEntity(entity);
		}

		/// <summary>線を消す。</summary>
		public void DeleteLine(CadLineEntity entity)
		{
			m_CadControl.DeleteEntity(entity);
		}

		/// <summary>円を消す。</summary>
		public void DeleteCircle(CadCircleEntity entity)
		{
			m_CadControl.DeleteEntity(entity);
		}

		#endregion

		#region 表示範囲

		/// <summary>表示している範囲の最小隅と最大隅</summary>
		public Coordinate[] GetCurrentViewport()
		{
			return m_CadControl.GetCurrentViewport();
		}

		/// <summary>指定した座標が入るように表示する。</summary>
		public void ZoomWindow(Coordinate[] coords)
		{
			m_CadControl.ZoomWindow(coords);
		}

		/// <summary>値のある点がすべて入るように、範囲を1割広げて表示する。</summary>
		public void ZoomWindow(List<SurveyCoordinate> coords)
		{
			// Only points that report IsExist2D are added to the area; null entries are skipped.
			CadDrawFindArea area = new CadDrawFindArea();
			bool found = false;
			foreach (SurveyCoordinate coord in coords)
			{
				if (coord != null && coord.IsExist2D())
				{
					area.AddList(coord);
					found = true;
				}
			}
			// With no usable point the current view is left as it is, instead of zooming to an
			// empty area.
			if (!found) { return; }
			area.FindDrawArea(10);
			// CoordStart and CoordEnd are read only after FindDrawArea has computed them from the
			// added points.
			m_CadControl.ZoomWindow(new Coordinate[] { area.CoordStart, area.CoordEnd });
		}

		#endregion
	}
}
