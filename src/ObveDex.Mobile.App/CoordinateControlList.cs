/*
 * Keeps in-memory lists of a job's points by kind and keeps the CAD figures in step with them
 * through events. InitialCoordinate rebuilds every list from the job database, then raises
 * OnCreateCadLayer. General coordinates go to CC, to SS (which also takes FS points) or to UDF by
 * point type. The road-dependent lists load only when a horizontal alignment with a nonzero ID is
 * set. Add appends one point and asks OnDrawCadControl for a figure, which it keeps in
 * CadEntities. Remove drops an ID from the five ID-bearing lists and deletes the matching figures.
 * Drawing and deleting happen only when handlers are attached.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標ワークリスト
	/// ジョブのデータベースの座標を種別ごとのリストに保持し、追加・削除を CAD 図形へ反映する
	/// （描画と削除は MainWindow がつなぐイベントで行う）。
	/// </summary>
	public class CoordinateControlList
	{
		/// <summary>座標の種別（描画するレイヤー）</summary>
		public enum Type
		{
			/// <summary>
			/// Values run from 0 to 7 in declaration order. Add handles BM, CP, CC and SS itself
			/// and sends every other kind, including EM, Mid and IP, to the UDF list as UDF.
			/// </summary>
			CC,
			SS,
			UDF,
			BM,
			CP,
			EM,
			Mid,
			IP
		}

		/// <summary>描画する座標（種別に応じた一つが設定される）</summary>
		public class DrawData
		{
			/// <summary>
			/// Add fills only DbBenchMark, DbControlPoint or DbCoordinate and leaves the other
			/// fields null, so a handler should choose the field by the event's Type.
			/// </summary>
			public DbCoordinate DbCoordinate { get; set; }
			public DbBenchMark DbBenchMark { get; set; }
			public DbControlPoint DbControlPoint { get; set; }
			public DbElementPnt DbElementPnt { get; set; }
			public DbIntermediatePnt DbIntermediatePnt { get; set; }
		}

		/// <summary>Cad図形描画引数</summary>
		public class CadDrawEventArgs : EventArgs
		{
			public CadDrawEventArgs(Type type, DrawData data)
			{
				Type = type;
				Data = data;
			}

			/// <summary>座標の種別</summary>
			public Type Type { get; private set; }

			/// <summary>描画する座標</summary>
			public DrawData Data { get; private set; }
		}

		/// <summary>制御起終点（要素点の名称と累加距離）</summary>
		public class ElementPnt
		{
			public string Name { get; set; }
			public Distance CumulativDist { get; set; }
		}

		/// <summary>Cad図形描画要求（描画した図形を返す）</summary>
		public delegate CadEntity CadDrawEventHandler(object sender, CadDrawEventArgs e);

		/// <summary>Cad図形削除要求</summary>
		public delegate void CadDeleteEventHandler(CadEntity entity);

		/// <summary>CADレイヤー生成時（sender は新規ジョブかどうかの bool）</summary>
		public event EventHandler OnCreateCadLayer;

		/// <summary>座標を描画する</summary>
		public event CadDrawEventHandler OnDrawCadControl;

		/// <summary>座標の図形を削除する</summary>
		public event CadDeleteEventHandler OnDeleteCoordinate;

		/// <summary>座標を描画するCADコントロール</summary>
		public CadControl CadControl { get; set; }

		/// <summary>描画した座標の図形</summary>
		public List<CadEntity> CadEntities { get; private set; }

		public List<DbCoordinate> ListCC { get; private set; }
		public List<DbCoordinate> ListSS { get; private set; }
		public List<DbCoordinate> ListUDF { get; private set; }
		public List<DbBenchMark> ListBM { get; private set; }
		public List<DbControlPoint> ListCP { get; private set; }
		public List<DbElementPnt> ListEM { get; private set; }
		public List<DbIntermediatePnt> ListMid { get; private set; }
		public List<DbPI> ListIP { get; private set; }
		public List<DbGmElement> ListGM { get; private set; }
		public List<ElementPnt> ListEMDist { get; private set; }

		public CoordinateControlList()
		{
			// CadEntities is created once here and not in Clear, so reloading the lists in
			// InitialCoordinate keeps the figures already tracked.
			CadEntities = new List<CadEntity>();
			Clear();
		}

		/// <summary>
		/// Replaces each list with a new instance rather than emptying it, so a list reference
		/// taken earlier keeps its old contents.
		/// </summary>
		private void Clear()
		{
			ListCC = new List<DbCoordinate>();
			ListSS = new List<DbCoordinate>();
			ListUDF = new List<DbCoordinate>();
			ListBM = new List<DbBenchMark>();
			ListCP = new List<DbControlPoint>();
			ListEM = new List<DbElementPnt>();
			ListMid = new List<DbIntermediatePnt>();
			ListIP = new List<DbPI>();
			ListGM = new List<DbGmElement>();
			ListEMDist = new List<ElementPnt>();
		}

		/// <summary>
		/// ジョブのデータベースから座標を読み込み、CADレイヤーを作り直す
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="newJob">新規ジョブ（CAD を全て作り直す）</param>
		public void InitialCoordinate(BaseDataCenter dc, bool newJob)
		{
			// Every list is reset before loading. With no open database (DBConnection null) the
			// lists stay empty, and the layer event still fires.
			Clear();
			if (dc.DBConnection != null)
			{
				foreach (DbCoordinate coord in DbCoordinate.GetListFromDB(dc.DBConnection))
				{
					// Maps the stored point type to a CoordinateControl.PointType number. A point
					// that is neither CC, SS nor FS falls into UDF.
					int type = CoordinateControl.ConvertPointType(coord.PointType);
					if (type == (int)CoordinateControl.PointType.CC) ListCC.Add(coord);
					else if (type == (int)CoordinateControl.PointType.SS || type == (int)CoordinateControl.PointType.FS) ListSS.Add(coord);
					else ListUDF.Add(coord);
				}
				ListBM.AddRange(DbBenchMark.GetListFromDB(dc.DBConnection));
				ListCP.AddRange(DbControlPoint.GetListFromDB(dc.DBConnection));
				// With no road selected, Horizontal is null or has ID 0, and the element,
				// geometry, intermediate and PI lists stay empty.
				if (dc.Horizontal != null && dc.Horizontal.HorizontalID != 0)
				{
					int horizontalID = dc.Horizontal.HorizontalID;
					ListEM.AddRange(DbElementPnt.GetElementPntListFromDB(dc.DBConnection, horizontalID));
					ListGM.AddRange(DbGmElement.GetGmElementListFromDB(dc.DBConnection, horizontalID));
					ListMid.AddRange(DbIntermediatePnt.GetListFromDB(dc.DBConnection, horizontalID));
					ListIP.AddRange(DbPI.GetListFromDB(dc.DBConnection, horizontalID));
					// ListEMDist mirrors ListEM in the same order, with one name and cumulative
					// distance pair per element point.
					foreach (DbElementPnt em in ListEM)
					{
						ElementPnt elementPnt = new ElementPnt();
						elementPnt.Name = em.PointCtrl.PointName;
						elementPnt.CumulativDist = em._CumulativeDist;
						ListEMDist.Add(elementPnt);
					}
				}
			}
			if (OnCreateCadLayer != null)
			{
				// The sender is the newJob flag as a boxed bool, not this object.
				OnCreateCadLayer(newJob, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 座標をリストへ追加して描画する
		/// </summary>
		internal void Add(Type type, DbCoordBase coord)
		{
			DrawData data = new DrawData();
			switch (type)
			{
				case Type.BM: ListBM.Add((DbBenchMark)coord); data.DbBenchMark = (DbBenchMark)coord; break;
				case Type.CP: ListCP.Add((DbControlPoint)coord); data.DbControlPoint = (DbControlPoint)coord; break;
				case Type.CC: ListCC.Add((DbCoordinate)coord); data.DbCoordinate = (DbCoordinate)coord; break;
				case Type.SS: ListSS.Add((DbCoordinate)coord); data.DbCoordinate = (DbCoordinate)coord; break;
				// For any type other than BM, CP, CC and SS, coord must be a DbCoordinate or the
				// cast throws. The type is rewritten to UDF, so the handler draws the point on the
				// UDF layer.
				default: ListUDF.Add((DbCoordinate)coord); data.DbCoordinate = (DbCoordinate)coord; type = Type.UDF; break;
			}
			if (OnDrawCadControl != null)
			{
				// The returned figure is kept so that Remove can find it later. A null return
				// means nothing was drawn, and nothing is kept.
				CadEntity entity = OnDrawCadControl(this, new CadDrawEventArgs(type, data));
				if (entity != null)
				{
					CadEntities.Add(entity);
				}
			}
		}

		/// <summary>
		/// 座標をリストから外し、その図形を削除する
		/// </summary>
		internal void Remove(int coordID)
		{
			// Only the CC, SS, UDF, BM and CP lists are searched; the EM, Mid, IP and GM lists are
			// left as they are.
			ListCC.RemoveAll(c => c.CoordID == coordID);
			ListSS.RemoveAll(c => c.CoordID == coordID);
			ListUDF.RemoveAll(c => c.CoordID == coordID);
			ListBM.RemoveAll(c => c.CoordID == coordID);
			ListCP.RemoveAll(c => c.CoordID == coordID);
			// FindAll takes a snapshot of the matches first, so removing from CadEntities inside
			// the loop does not change the collection being enumerated. Only CadPointEntity
			// figures can match.
			foreach (CadEntity entity in CadEntities.FindAll(e => e is CadPointEntity && ((CadPointEntity)e).DataHandle == coordID))
			{
				CadEntities.Remove(entity);
				if (OnDeleteCoordinate != null)
				{
					OnDeleteCoordinate(entity);
				}
			}
		}
	}
}
