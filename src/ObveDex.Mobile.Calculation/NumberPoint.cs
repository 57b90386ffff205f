/*
 * Converts between station notation (number × pitch + extra distance) and cumulative distance,
 * taking account of brakes where the numbering restarts. Each Calc method stores its result in
 * StationNO, AddDist and CumulativeDist, so the caller runs one of them and then reads those
 * properties or ToString. The pitch starts at the road default and changes only through
 * CalcCumulativeDistForSP, which affects every later call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
	/// <summary>
	/// 測点(測点番号＋追加距離)と累加距離の換算。
	/// 測点値(測点番号×ピッチ＋追加距離)はブレーキがなければ累加距離と同じで、
	/// ブレーキの後ではブレーキ後の測点値からの距離で数える。
	/// </summary>
	public class NumberPoint
	{
		/// <summary>ブレーキ(累加距離順)</summary>
		private readonly List<DbBrake> m_Brakes;

		/// <summary>測点のピッチ</summary>
		private double m_Interval = DefaultValueRoad.Pitch;

		/// <summary>累加距離</summary>
		public Distance CumulativeDist { get; private set; } = Distance.DataEmpty;

		/// <summary>測点番号</summary>
		public int StationNO { get; private set; }

		/// <summary>追加距離</summary>
		public Distance AddDist { get; private set; } = Distance.DataEmpty;

		/// <summary>
		/// 平面線形とブレーキの一覧から作成する(ブレーキは null でもよい)
		/// </summary>
		public NumberPoint(DbHorizontal horizontal, List<DbBrake> brakes)
		{
			// A null brake list becomes an empty one, so no search below needs a null check.
			m_Brakes = brakes ?? new List<DbBrake>();
		}

		/// <summary>
		/// 測点から累加距離を求める。一覧の後ろのブレーキから、測点値がブレーキ後の測点値以上となる区間で数える
		/// </summary>
		public bool CalcCumulativeDist(int stationNo, Distance addDist)
		{
			// The nominal station value: with a pitch of 20, NO.3 + 5 gives 65.
			double station = stationNo * m_Interval + (addDist.HasValue ? (double)addDist : 0.0);
			double cumulative = station;
			// Scanning from the end picks the last listed brake whose after-station is at or below
			// the value, so this relies on the list order.
			for (int i = m_Brakes.Count - 1; i >= 0; i--)
			{
				double after = AfterStation(m_Brakes[i]);
				if (after <= station)
				{
					// Example: a brake at cumulative 500 that restarts at station value 400 maps
					// station value 420 to 500 + 20 = 520.
					cumulative = (double)m_Brakes[i].CumulativeDist + (station - after);
					break;
				}
			}
			StationNO = stationNo;
			// AddDist is recomputed from station, so an empty addDist comes back as 0.
			AddDist = station - stationNo * m_Interval;
			CumulativeDist = cumulative;
			return true;
		}

		/// <summary>
		/// 累加距離から測点番号と追加距離を求める
		/// </summary>
		public bool CalcStationNo(Distance cumulativeDist)
		{
			if (!cumulativeDist.HasValue || m_Interval <= 0.0)
			{
				return false;
			}
			// The brake at or before the distance gives the base; station = after-station +
			// distance past the brake.
			DbBrake brake = SearchNearestDist(cumulativeDist, m_Brakes);
			double station = (brake == null) ? (double)cumulativeDist
				: AfterStation(brake) + ((double)cumulativeDist - (double)brake.CumulativeDist);
			// 0.1μm未満の端数は測点の切れ目に寄せる
			StationNO = (int)Math.Floor(station / m_Interval + 1.0e-9);
			// Clamped at 0 so that the nudge cannot leave a tiny negative extra distance.
			AddDist = Math.Max(0.0, station - StationNO * m_Interval);
			CumulativeDist = cumulativeDist;
			return true;
		}

		/// <summary>
		/// 累加距離から、指定のピッチで測点番号と追加距離を求める
		/// </summary>
		public bool CalcCumulativeDistForSP(Distance cumulativeDist, Distance interval)
		{
			if (interval.HasValue && (double)interval > 0.0)
			{
				// An empty or non-positive interval keeps the current pitch; a valid one remains
				// for later calls.
				m_Interval = interval;
			}
			return CalcStationNo(cumulativeDist);
		}

		/// <summary>累加距離を設定する</summary>
		public void SetCumulativeDist(Distance cumulativeDist)
		{
			CumulativeDist = cumulativeDist;
		}

		/// <summary>測点名(例 "NO.3+5.000"。追加距離がなければ "NO.3")</summary>
		public string ToString(string prefix)
		{
			string name = prefix + StationNO.ToString(CultureInfo.InvariantCulture);
			// An extra distance that rounds to 0 at 3 decimals is dropped, so 0.0004 prints as
			// NO.3.
			if (AddDist.HasValue && Math.Round((double)AddDist, 3) != 0.0)
			{
				name += "+" + ((double)AddDist).ToString("0.000", CultureInfo.InvariantCulture);
			}
			return name;
		}

		/// <summary>累加距離の位置またはその手前で一番近いブレーキ(なければ null)</summary>
		public static DbBrake SearchNearestDist(Distance cumulativeDist, List<DbBrake> brakes)
		{
			DbBrake nearest = null;
			foreach (DbBrake brake in brakes ?? new List<DbBrake>())
			{
				// Keeps the brake with the largest cumulative distance not past the target; the
				// list order does not matter here.
				if ((double)brake.CumulativeDist <= (double)cumulativeDist &&
					(nearest == null || (double)brake.CumulativeDist > (double)nearest.CumulativeDist))
				{
					nearest = brake;
				}
			}
			return nearest;
		}

		/// <summary>累加距離より先で一番近いブレーキ(なければ null)</summary>
		public static DbBrake SearchNearestOverDist(Distance cumulativeDist, List<DbBrake> brakes)
		{
			DbBrake nearest = null;
			foreach (DbBrake brake in brakes ?? new List<DbBrake>())
			{
				// The mirror search: the smallest cumulative distance strictly beyond the target.
				if ((double)brake.CumulativeDist > (double)cumulativeDist &&
					(nearest == null || (double)brake.CumulativeDist < (double)nearest.CumulativeDist))
				{
					nearest = brake;
				}
			}
			return nearest;
		}

		/// <summary>ブレーキ後の測点値</summary>
		private double AfterStation(DbBrake brake)
		{
			// If AfterStationNO holds text, it is read with the invariant culture, using '.' as
			// the decimal mark.
			return Convert.ToDouble(brake.AfterStationNO, CultureInfo.InvariantCulture) * m_Interval + (double)brake.AfterAddDist;
		}
	}
}
