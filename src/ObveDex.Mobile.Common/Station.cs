/*
 * Holds the instrument station's set-up: its position, instrument height, backsight bearing and
 * names. It turns one total-station observation into the coordinates of the sighted point. Copy
 * takes every value from another Station, including the backsight name, whose setter is private.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 器械点(器械点座標・器械高・後視点)
	/// </summary>
	public class Station
	{
		/// <summary>器械点のID(DBの器械点)</summary>
		public int StationID { get; set; }

		/// <summary>器械点設置が済んでいるか</summary>
		public bool SetupDone { get; set; }

		/// <summary>器械点名</summary>
		public string InstrumentName { get; set; } = string.Empty;

		/// <summary>器械点座標</summary>
		public Coordinate InstrumentCoordinate { get; set; } = new Coordinate();

		/// <summary>器械高</summary>
		public Distance InstrumentHeight { get; set; } = Distance.DataEmpty;

		/// <summary>後視点の方向角(器械の水平角はこの方向角に合わせてある)</summary>
		public Angle BackSightAngle { get; set; } = Angle.DataEmpty;

		/// <summary>後視点名</summary>
		public string BackSightName { get; private set; } = string.Empty;

		/// <summary>後視点名を設定する</summary>
		public void SetBackSightName(string name)
		{
			BackSightName = name;
		}

		/// <summary>値を複写する</summary>
		public void Copy(Station station)
		{
			StationID = station.StationID;
			SetupDone = station.SetupDone;
			InstrumentName = station.InstrumentName;
			InstrumentCoordinate = station.InstrumentCoordinate;
			InstrumentHeight = station.InstrumentHeight;
			BackSightAngle = station.BackSightAngle;
			BackSightName = station.BackSightName;
		}

		/// <summary>
		/// 観測値から視準点の座標を求める
		/// (水平角を方向角、鉛直角を天頂角とする。高さは器械高・目標高・標高があるときだけ求める)
		/// </summary>
		/// <param name="rawData">観測値</param>
		/// <returns>視準点の座標</returns>
		public Coordinate GetTargetCoordinate(TSRawData rawData)
		{
			// If the plan position, either angle or the slope distance is missing, a default
			// Coordinate is returned.
			if (!InstrumentCoordinate.IsExist2D() || !rawData.HorizontalAngle.HasValue ||
				!rawData.VerticalAngle.HasValue || !rawData.SlopeDistance.HasValue)
			{
				return new Coordinate();
			}
			// The vertical angle is a zenith angle. A 100 m slope distance at 60° gives hd 86.6
			// and vd 50; at 90° it gives hd 100 and vd 0.
			double hd = rawData.SlopeDistance * Math.Sin(rawData.VerticalAngle);
			double vd = rawData.SlopeDistance * Math.Cos(rawData.VerticalAngle);
			Distance z = Distance.DataEmpty;
			// The height needs station elevation, instrument height and target height; otherwise Z
			// stays empty while N and E are still computed. For example, Z 10, instrument 1.5, vd
			// 0 and target 1.6 give 9.9.
			if (InstrumentCoordinate.Z.HasValue && InstrumentHeight.HasValue && rawData.TargetHeight.HasValue)
			{
				z = (double)InstrumentCoordinate.Z + (double)InstrumentHeight + vd - (double)rawData.TargetHeight;
			}
			// The horizontal angle is used as a bearing clockwise from north, so at 90° the point
			// lies hd east of the station.
			return new Coordinate(
				(double)InstrumentCoordinate.N + hd * Math.Cos(rawData.HorizontalAngle),
				(double)InstrumentCoordinate.E + hd * Math.Sin(rawData.HorizontalAngle),
				z);
		}
	}
}
