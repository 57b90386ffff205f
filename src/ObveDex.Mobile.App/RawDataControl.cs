/*
 * Turns one stored total-station observation into a TSRawData value. The angles, slope distance
 * and target height are read from its table row, and the point name and code come from the linked
 * coordinate, if there is one.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 観測データ（ジョブのデータベースの TSRawData）の変換
	/// </summary>
	public class RawDataControl
	{
		/// <summary>
		/// データベースの観測データを観測値（角度・距離・目標高、計測点の点名とコード）にする
		/// </summary>
		public static TSRawData ConvertToDc(DataCenter dc, DbTSRawData dbTSRawData)
		{
			// Reads the full table row by the observation's ID, because the angle and distance
			// columns are taken from the row by column name.
			TblTSRawData row = TblTSRawData.ReadFromDB(dc.DBConnection, dbTSRawData.TSRawID);
			TSRawData raw = new TSRawData();
			// A null column becomes Distance.DataEmpty rather than zero, so a missing value is not
			// mistaken for a measurement.
			raw.HorizontalAngle = Value(row["HA"]);
			raw.VerticalAngle = Value(row["VA"]);
			raw.SlopeDistance = Value(row["SD"]);
			raw.TargetHeight = Value(row["HT"]);
			raw.TimeStamp = dbTSRawData.MsrDate;
			// Without a linked coordinate, or when the coordinate is not found, PointName and
			// PointCode keep their defaults.
			if (dbTSRawData.CoordID.HasValue)
			{
				DbCoordinate coord = DbCoordinate.SearchDB(dc.DBConnection, dbTSRawData.CoordID.Value);
				if (coord != null)
				{
					raw.PointName = coord.PointCtrl.PointName;
					raw.PointCode = coord.PointCtrl.FCode;
				}
			}
			return raw;
		}

		private static double Value(object value)
		{
			return value == null ? (double)Distance.DataEmpty : System.Convert.ToDouble(value);
		}
	}
}
