/*
 * Records one observed point in three linked steps. First it computes the target coordinate from
 * the current station and stores it as a measurement point. Then it writes a raw-observation row
 * and a basic-measure point row, both referring to the station and to the new CoordID. The last
 * row also refers to the raw row's ID, so the three inserts must run in this order.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 基本測量（平面図観測）の観測データの記録
	/// </summary>
	public static class BasicMeasureControl
	{
		/// <summary>
		/// 観測点を記録する。現在の器械点から求めた座標（観測点）、観測データ（TSRawData）と
		/// 基本測量の観測点（BasicMeasurePnt）を登録する。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="tsRawData">観測値（点名・コード・目標高を含む）</param>
		/// <param name="note">メモ</param>
		public static void AddToDB_NewRawData(DataCenter dc, TSRawData tsRawData, string note)
		{
			// The station is read once so that the coordinate, the raw row and the point row all
			// carry the same StationID.
			Station station = dc.CurrentStation;
			SurveyCoordinate coord = new SurveyCoordinate(station.GetTargetCoordinate(tsRawData));
			coord.PointName = tsRawData.PointName;
			coord.PointCode = tsRawData.PointCode;
			coord.Note = note;
			coord.Type = PointTypeT.MeasurePoint;
			coord.TimeStamp = tsRawData.TimeStamp;
			// The returned record holds the CoordID that AddToDB_Coordinate reads back after its
			// insert, and both rows below need it.
			DbCoordinate db = CoordinateControl.AddToDB_Coordinate(dc, coord);

			TblTSRawData raw = new TblTSRawData();
			raw["StationID"] = station.StationID;
			raw["CoordID"] = db.CoordID;
			SetRawValues(raw, tsRawData);
			// raw.ID is read only after this insert, so the point row is built after it.
			TblTSRawData.AddToDB(dc.DBConnection, new List<TblTSRawData> { raw });

			TblBasicMeasurePnt pnt = new TblBasicMeasurePnt();
			pnt["StationID"] = station.StationID;
			pnt["CoordID"] = db.CoordID;
			pnt["TSRawID"] = raw.ID;
			TblBasicMeasurePnt.AddToDB(dc.DBConnection, new List<TblBasicMeasurePnt> { pnt });
		}

		// 観測値の列（HA, VA, SD, HT, MsrDate）を設定する。空の値は NULL
		internal static void SetRawValues<T>(ColumnTable<T> row, TSRawData tsRawData) where T : ColumnTable<T>, new()
		{
			// Each angle is stored as a plain double, or as null when it has no value; distance
			// and target height go through DbRow.Value instead.
			row["HA"] = tsRawData.HorizontalAngle.HasValue ? (object)(double)tsRawData.HorizontalAngle : null;
			row["VA"] = tsRawData.VerticalAngle.HasValue ? (object)(double)tsRawData.VerticalAngle : null;
			row["SD"] = DbRow.Value(tsRawData.SlopeDistance);
			row["HT"] = DbRow.Value(tsRawData.TargetHeight);
			row["MsrDate"] = tsRawData.TimeStamp;
		}
	}
}
