/*
 * Parses a station name into a station number and an added distance, and derives the cumulative
 * distance from the standard pitch. CreateRoadData_FromPointName first clears the result
 * properties and fills them only when parsing succeeds, so Success must be checked before reading
 * them.
 */
using System.Globalization;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 測点名（接頭辞＋測点番号＋追加距離、例 "NO.3+5.000"）の解析
	/// 累加距離は標準のピッチ（DefaultValueRoad.Pitch）で求める。
	/// </summary>
	public class RoadPointName
	{
		/// <summary>解析できた</summary>
		public bool Success { get; private set; }

		/// <summary>測点番号</summary>
		public int StationNO { get; private set; }

		/// <summary>追加距離（無ければ DataEmpty）</summary>
		public Distance AddDist { get; set; }

		/// <summary>標準のピッチでの累加距離（解析できなければ DataEmpty）</summary>
		public Distance CumulativeDist { get; private set; }

		public RoadPointName()
		{
			AddDist = Distance.DataEmpty;
			CumulativeDist = Distance.DataEmpty;
		}

		/// <summary>
		/// 測点名を測点番号と追加距離に分ける
		/// </summary>
		/// <param name="pointName">測点名</param>
		public void CreateRoadData_FromPointName(string pointName)
		{
			Success = false;
			AddDist = Distance.DataEmpty;
			CumulativeDist = Distance.DataEmpty;

			// 接頭辞（数字の前の文字）を除く
			int start = 0;
			while (start < pointName.Length && !char.IsDigit(pointName[start])) start++;
			// Text before the first digit is dropped, so "NO.3+5.000" becomes "3+5.000" and splits
			// into "3" and "5.000". A name with no digit leaves an empty string, which fails the
			// integer parse.
			string[] parts = pointName.Substring(start).Split('+');
			int stationNo;
			if (parts.Length > 2 || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out stationNo))
			{
				return;
			}
			double addDist = 0.0;
			if (parts.Length == 2)
			{
				if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out addDist))
				{
					return;
				}
				AddDist = addDist;
			}
			StationNO = stationNo;
			// For "NO.3+5.000" this is 3 × Pitch + 5. Without a '+' part the added distance used
			// here is 0, while AddDist stays empty.
			CumulativeDist = stationNo * DefaultValueRoad.Pitch + addDist;
			Success = true;
		}
	}
}
