/*
 * Records one backsight observation at an instrument station as a BSRawData row. The row links the
 * station by its ID and the backsight point by the first coordinate found under the station's
 * backsight name.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 器械点（測器設置）の記録
	/// </summary>
	public class StationControl
	{
		/// <summary>
		/// 器械点の後視の観測をデータベース（BSRawData）へ記録する。
		/// 後視点は器械点の後視点名の座標（無ければ座標なし）。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="rawData">後視の観測</param>
		/// <param name="station">器械点</param>
		public static void AddToDB_BSRaw(DataCenter dc, TSRawData rawData, Station station)
		{
			List<SurveyCoordinate> backSight = new CoordinateControl(dc).SearchCoordinateByName(station.BackSightName);
			TblBSRawData row = new TblBSRawData();
			row["StationID"] = station.StationID;
			// With no coordinate of that name CoordID gets null; with several, only the first one
			// is used.
			row["CoordID"] = backSight.Count > 0 ? (object)backSight[0].CoordID : null;
			row["HA"] = Value(rawData.HorizontalAngle, rawData.HorizontalAngle.HasValue);
			row["VA"] = Value(rawData.VerticalAngle, rawData.VerticalAngle.HasValue);
			row["SD"] = Value(rawData.SlopeDistance, rawData.SlopeDistance.HasValue);
			row["HT"] = Value(rawData.TargetHeight, rawData.TargetHeight.HasValue);
			row["MsrDate"] = rawData.TimeStamp;
			TblBSRawData.AddToDB(dc.DBConnection, new List<TblBSRawData> { row });
		}

		/// <summary>
		/// Turns a measurement that has no value into null, so the column is written as null rather
		/// than as the raw number.
		/// </summary>
		private static object Value(double value, bool hasValue)
		{
			return hasValue ? (object)value : null;
		}
	}
}
