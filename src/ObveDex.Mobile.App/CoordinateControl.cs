/*
 * Keeps the job's coordinates in step in two places: the database tables and the
 * CoordinateControlList held by the data center. Most searches run over a flat list that
 * AllCoordinates builds from the in-memory categories; SearchCoordinateByNameAndType reads the
 * database instead. Add methods insert a record, write its CoordID back into the caller's
 * SurveyCoordinate and add it to the matching category. Update methods load the record by ID,
 * overwrite it from the coordinate, save it, then remove it from the list and add it again. Type
 * changes delete the old record and add a new one, which replaces the caller's CoordID.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標の登録・更新・検索
	/// ジョブのデータベースの座標（観測点・水準点・制御点）を読み書きし、座標ワークリストと
	/// その図形を合わせて更新する。
	/// </summary>
	public class CoordinateControl
	{
		/// <summary>座標の種別（座標一覧・地図の表示区分）</summary>
		public enum PointType
		{
			/// <summary>
			/// The first four reuse the database's type bits; the rest are extra single bits from
			/// 0x1000 upward for display categories.
			/// </summary>
			CP = PointTypeT.ControlPoint,
			BM = PointTypeT.BenchMarkPoint,
			MID = PointTypeT.IntermediatePoint,
			UDF = PointTypeT.MeasurePoint,
			CC = 0x1000,
			SS = 0x2000,
			FS = 0x4000,
			CP2 = 0x8000
		}

		private readonly DataCenter m_DataCenter;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public CoordinateControl(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
		}

		#region 検索
		/// <summary>座標IDで座標を検索する（無ければ null）</summary>
		public SurveyCoordinate SearchCoordinateByID(int coordID)
		{
			return SearchCoordinateByID(m_DataCenter, coordID);
		}

		/// <summary>点名で座標を検索する</summary>
		public List<SurveyCoordinate> SearchCoordinateByName(string pointName)
		{
			// Exact string comparison across all categories, so every point sharing the name is
			// returned.
			return AllCoordinates(m_DataCenter).FindAll(c => c.PointName == pointName);
		}

		/// <summary>座標IDで座標を検索する（無ければ null）</summary>
		public static SurveyCoordinate SearchCoordinateByID(DataCenter dc, int coordID)
		{
			// Returns the first match in category order: CC, SS, UDF, BM, CP, EM, Mid, IP.
			return AllCoordinates(dc).Find(c => c.CoordID == coordID);
		}

		/// <summary>座標種別（PointTypeT のビット）の座標を検索する</summary>
		public static List<SurveyCoordinate> SearchCoordinateByType(DataCenter dc, int pointType)
		{
			// Example: a mask of ControlPoint | BenchMarkPoint returns points that have either
			// bit.
			return AllCoordinates(dc).FindAll(c => CheckPointTypeT(c.Type, pointType));
		}

		/// <summary>
		/// データベースから点名と種別（0 は全種別）で記録済みの座標を検索する
		/// </summary>
		public static List<SurveyCoordinate> SearchCoordinateByNameAndType(DBConnection dbConnection, string pointName, int pointType, int horizontalID)
		{
			List<SurveyCoordinate> list = new List<SurveyCoordinate>();
			foreach (DbCoordinate coord in DbCoordinate.GetListFromDB(dbConnection))
			{
				// Unlike the other searches this reads the database directly, so it also finds
				// records that are not in the in-memory list; pointType 0 skips the type test.
				if (coord.PointCtrl.PointName == pointName && (pointType == 0 || CheckPointTypeT(coord.PointType, pointType)))
				{
					list.Add(ConvertToSurveyCoordinate(coord));
				}
			}
			return list;
		}

		/// <summary>
		/// 入力した座標と同名の座標（自身以外）があるかどうか（あれば existCoord に返す）
		/// </summary>
		public static bool CheckExistSameNameCoordinateByInput(DataCenter dc, SurveyCoordinate coordinate, ref SurveyCoordinate existCoord)
		{
			// Comparing CoordID excludes the point itself, so keeping a point's own name is not a
			// conflict; existCoord is left unchanged when nothing is found.
			SurveyCoordinate found = AllCoordinates(dc).Find(c => c.PointName == coordinate.PointName && c.CoordID != coordinate.CoordID);
			if (found == null) return false;
			existCoord = found;
			return true;
		}

		/// <summary>
		/// 既知点ジョブ（DataCenter.ControlJobPath）の座標を読み込む
		/// </summary>
		public static List<DbCoordinate> GetCoordinateListFromControlJob(DataCenter dc)
		{
			DBConnection connection = new DBConnection();
			// The control job is opened with the current job's database type, so a job must be
			// open.
			connection.Open(dc.ControlJobPath, dc.DBConnection.DBType);
			try
			{
				return DbCoordinate.GetListFromDB(connection);
			}
			finally
			{
				// finally closes this second connection even if reading throws.
				connection.Close();
			}
		}

		private static List<SurveyCoordinate> AllCoordinates(DataCenter dc)
		{
			// Each call builds a fresh list and converts every entry, so each search walks the
			// whole job. Setting fields on the returned SurveyCoordinate objects does not change
			// the list's records.
			CoordinateControlList list = dc.CoordinateControlList;
			List<SurveyCoordinate> all = new List<SurveyCoordinate>();
			foreach (DbCoordBase c in list.ListCC) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListSS) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListUDF) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListBM) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListCP) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListEM) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListMid) all.Add(ConvertToSurveyCoordinate(c));
			foreach (DbCoordBase c in list.ListIP) all.Add(ConvertToSurveyCoordinate(c));
			return all;
		}
		#endregion

		#region 杭打ち
		/// <summary>ジョブの座標の杭打ち情報</summary>
		public static List<CoordSOInfo> GetCoordSOInfoList(DataCenter dc)
		{
			return CoordSOInfo.GetListFromDB(dc.DBConnection);
		}

		/// <summary>座標の杭打ち情報（無ければ null）</summary>
		public static CoordSOInfo GetCoordSOInfo(DataCenter dc, SurveyCoordinate coord)
		{
			// Each call loads every stake-out row from the database and takes the first one with
			// the matching CoordID.
			return GetCoordSOInfoList(dc).Find(info => info.CoordID == coord.CoordID);
		}

		/// <summary>杭打ち情報の座標</summary>
		public static SurveyCoordinate GetSOCoordinate(DataCenter dc, CoordSOInfo info)
		{
			return SearchCoordinateByID(dc, info.CoordID);
		}

		/// <summary>杭打ち情報をデータベースへ書く</summary>
		public static void SetCoordSOInfo(DataCenter dc, CoordSOInfo info)
		{
			CoordSOInfo.UpdateToDB(dc, info);
		}
		#endregion

		#region 判定・変換
		/// <summary>座標種別が指定のビットのどれかを持つか</summary>
		public static bool CheckPointTypeT(int type, int mask)
		{
			// Example: type 0x1001 with mask 0x1000 gives true; a mask of 0 always gives false.
			return (type & mask) != 0;
		}

		/// <summary>
		/// 座標の次元：0 = 値なし（または北・東の片方のみ）、1 = 標高のみ、2 = 平面のみ、3 = 3次元
		/// </summary>
		public static int CheckCoordinateDimension(Coordinate coord)
		{
			// Example: N and E set with Z empty gives 2 + 0 = 2; only Z gives 0 + 1 = 1; N without
			// E gives 0.
			if (coord.N.HasValue != coord.E.HasValue) return 0;
			return (coord.N.HasValue ? 2 : 0) + (coord.Z.HasValue ? 1 : 0);
		}

		/// <summary>座標の値が登録できる組み合わせか</summary>
		public static bool CheckCoordinate(Coordinate coord)
		{
			// Any result but 0 passes, so a height-only coordinate is accepted.
			return CheckCoordinateDimension(coord) != 0;
		}

		/// <summary>データベースの座標種別（PointTypeT）を表示区分（PointType）に変換する</summary>
		public static int ConvertPointType(int pointType)
		{
			// Bits above the low 16 are dropped. A type that carries none of the listed bits
			// becomes UDF; otherwise all of its low bits are returned, possibly more than one.
			int type = pointType & 0xFFFF;
			const int known = (int)(PointType.CP | PointType.BM | PointType.MID | PointType.CC | PointType.SS | PointType.FS | PointType.CP2);
			return (type & known) == 0 ? (int)PointType.UDF : type;
		}

		/// <summary>データベースの座標を測量座標に変換する（null は null）</summary>
		public static SurveyCoordinate ConvertToSurveyCoordinate(DbCoordBase coord)
		{
			if (coord == null) return null;
			SurveyCoordinate surveyCoord = new SurveyCoordinate();
			surveyCoord.CoordID = coord.CoordID;
			surveyCoord.Coordinate = coord.CoordValue;
			surveyCoord.PointName = coord.PointCtrl.PointName;
			surveyCoord.PointCode = coord.PointCtrl.FCode;
			surveyCoord.Note = coord.Remark;
			surveyCoord.Type = coord.PointType;
			return surveyCoord;
		}

		/// <summary>測量座標から登録用の座標を作る</summary>
		public static DbCoordinate ConvertToSetDbCoordinate(SurveyCoordinate coord)
		{
			DbCoordinate db = new DbCoordinate();
			SetDbCoordBase(db, coord);
			return db;
		}

		/// <summary>座標ワークリストの座標（無ければ登録用の座標）を返す</summary>
		public static DbCoordBase ConvertToDbCoordinate(DataCenter dc, SurveyCoordinate coord, int coordID)
		{
			// Returns the cached record when one with this ID exists, and then the fields in coord
			// are ignored. A new unsaved record is built from coord only when none is found.
			DbCoordBase found = Find(dc.CoordinateControlList, coordID);
			return found ?? ConvertToSetDbCoordinate(coord);
		}

		private static void SetDbCoordBase(DbCoordBase db, SurveyCoordinate coord)
		{
			db.CoordValue = coord.Coordinate;
			db.PointCtrl.PointName = coord.PointName;
			db.PointCtrl.FCode = coord.PointCode;
			db.Remark = coord.Note;
			db.PointType = coord.Type;
		}

		/// <summary>
		/// Searches five categories in this order; EM, Mid and IP records are not looked at here.
		/// </summary>
		private static DbCoordBase Find(CoordinateControlList list, int coordID)
		{
			return (DbCoordBase)list.ListUDF.Find(c => c.CoordID == coordID)
				?? (DbCoordBase)list.ListCC.Find(c => c.CoordID == coordID)
				?? (DbCoordBase)list.ListSS.Find(c => c.CoordID == coordID)
				?? (DbCoordBase)list.ListBM.Find(c => c.CoordID == coordID)
				?? list.ListCP.Find(c => c.CoordID == coordID);
		}
		#endregion

		#region 登録
		/// <summary>観測点を登録して描画する</summary>
		public static DbCoordinate AddToDB_Coordinate(DataCenter dc, SurveyCoordinate coord)
		{
			// CoordID is read from the record only after AddToDB, and it is needed both by the
			// caller and by the list entry.
			DbCoordinate db = ConvertToSetDbCoordinate(coord);
			db.AddToDB(dc.DBConnection);
			coord.CoordID = db.CoordID;
			// The record always goes to the UDF category, whatever coord.Type holds.
			dc.CoordinateControlList.Add(CoordinateControlList.Type.UDF, db);
			return db;
		}

		/// <summary>計測した座標を記録する</summary>
		public static DbCoordinate RecordToDB_Coordinate(DataCenter dc, SurveyCoordinate coord)
		{
			return AddToDB_Coordinate(dc, coord);
		}

		/// <summary>水準点を登録して描画する</summary>
		public static DbBenchMark AddToDB_BenchMark(DataCenter dc, SurveyCoordinate coord, string className)
		{
			DbBenchMark db = new DbBenchMark();
			SetDbCoordBase(db, coord);
			// The type is forced after SetDbCoordBase, so the record becomes a bench mark while
			// coord.Type itself is left unchanged.
			db.PointType = PointTypeT.BenchMarkPoint;
			db.ClassName = className;
			db.AddToDB(dc.DBConnection);
			coord.CoordID = db.CoordID;
			dc.CoordinateControlList.Add(CoordinateControlList.Type.BM, db);
			return db;
		}

		/// <summary>制御点を登録して描画する</summary>
		public static DbControlPoint AddToDB_ControlPoint(DataCenter dc, SurveyCoordinate coord, string className)
		{
			DbControlPoint db = new DbControlPoint();
			SetDbCoordBase(db, coord);
			db.PointType = PointTypeT.ControlPoint;
			db.ClassName = className;
			db.AddToDB(dc.DBConnection);
			coord.CoordID = db.CoordID;
			dc.CoordinateControlList.Add(CoordinateControlList.Type.CP, db);
			return db;
		}
		#endregion

		#region 更新
		/// <summary>観測点を更新する</summary>
		public static void UpdateToDB_Coordinate(DataCenter dc, SurveyCoordinate coord)
		{
			// The record is reloaded from the database, not taken from the list, and all of its
			// base fields are overwritten from coord.
			DbCoordinate db = DbCoordinate.SearchDB(dc.DBConnection, coord.CoordID);
			SetDbCoordBase(db, coord);
			db.UpdateToDB(dc.DBConnection);
			// Remove followed by Add puts the refreshed record in the UDF category, even if it had
			// been listed under another one.
			dc.CoordinateControlList.Remove(coord.CoordID);
			dc.CoordinateControlList.Add(CoordinateControlList.Type.UDF, db);
		}

		/// <summary>水準点を更新する</summary>
		public static void UpdateToDB_BenchMark(DataCenter dc, SurveyCoordinate coord, string className)
		{
			DbBenchMark db = DbBenchMark.SearchDB(dc.DBConnection, coord.CoordID);
			SetDbCoordBase(db, coord);
			db.ClassName = className;
			db.UpdateToDB(dc.DBConnection);
			dc.CoordinateControlList.Remove(coord.CoordID);
			dc.CoordinateControlList.Add(CoordinateControlList.Type.BM, db);
		}

		/// <summary>制御点を更新する</summary>
		public static void UpdateToDB_ControlPoint(DataCenter dc, SurveyCoordinate coord, string className)
		{
			DbControlPoint db = DbControlPoint.SearchDB(dc.DBConnection, coord.CoordID);
			SetDbCoordBase(db, coord);
			db.ClassName = className;
			db.UpdateToDB(dc.DBConnection);
			dc.CoordinateControlList.Remove(coord.CoordID);
			dc.CoordinateControlList.Add(CoordinateControlList.Type.CP, db);
		}

		/// <summary>観測点を水準点に変える</summary>
		public static void UpdateToDB_CoordinateToBenchMark(DataCenter dc, SurveyCoordinate coord, string className)
		{
			// The old record is deleted first; the new bench mark's CoordID is then written into
			// coord.
			DeleteCoordinate(dc, coord.CoordID);
			AddToDB_BenchMark(dc, coord, className);
		}

		/// <summary>観測点を制御点に変える</summary>
		public static void UpdateToDB_CoordinateToControlPoint(DataCenter dc, SurveyCoordinate coord, string className)
		{
			DeleteCoordinate(dc, coord.CoordID);
			AddToDB_ControlPoint(dc, coord, className);
		}

		/// <summary>水準点を観測点に変える</summary>
		public static void UpdateToDB_BenchMarkToCoordinate(DataCenter dc, SurveyCoordinate coord)
		{
			DbBenchMark.SearchDB(dc.DBConnection, coord.CoordID).DeleteFromDB(dc.DBConnection);
			dc.CoordinateControlList.Remove(coord.CoordID);
			// The type is set before adding, so both the new record and coord say measurement
			// point.
			coord.Type = PointTypeT.MeasurePoint;
			AddToDB_Coordinate(dc, coord);
		}

		/// <summary>制御点を観測点に変える</summary>
		public static void UpdateToDB_ControlPointToCoordinate(DataCenter dc, SurveyCoordinate coord)
		{
			DbControlPoint.SearchDB(dc.DBConnection, coord.CoordID).DeleteFromDB(dc.DBConnection);
			dc.CoordinateControlList.Remove(coord.CoordID);
			coord.Type = PointTypeT.MeasurePoint;
			AddToDB_Coordinate(dc, coord);
		}

		private static void DeleteCoordinate(DataCenter dc, int coordID)
		{
			// Removes the database record and the list entry together so that the two stay in
			// step.
			DbCoordinate.SearchDB(dc.DBConnection, coordID).DeleteFromDB(dc.DBConnection);
			dc.CoordinateControlList.Remove(coordID);
		}
		#endregion
	}
}
