/*
 * Compares distances and coordinates after rounding them to 0.001 of the configured distance unit.
 * Round converts metres into that unit, rounds half away from zero, then converts back. Compare,
 * Equals2D and Equals all go through Round, and an empty value sorts below any value.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 設定の距離単位で1mm(フィートは0.001ft)に丸めた値での比較
	/// </summary>
	public static class RoundCalc
	{
		/// <summary>丸めの刻み(設定の距離単位で)</summary>
		private const double Step = 0.001;

		/// <summary>距離を設定の距離単位の刻みで四捨五入する(空は空のまま)</summary>
		public static Distance Round(Distance value)
		{
			if (!value.HasValue)
			{
				return Distance.DataEmpty;
			}
			double perUnit = UnitLength(ConstantData.DistanceUnit);
			// Example in metres: 1.2345 m is 1234.5 steps, which rounds to 1235 and gives 1.235 m.
			// In international feet, 1 m becomes 3280.84 steps, which rounds to 3281 and gives
			// 1.0000488 m.
			return (Distance)(Math.Round((double)value / perUnit / Step, MidpointRounding.AwayFromZero) * Step * perUnit);
		}

		/// <summary>丸めた距離を比較する(-1:lhs小, 0:同じ, 1:lhs大。空は値より小さい)</summary>
		public static int Compare(Distance lhs, Distance rhs)
		{
			if (!lhs.HasValue || !rhs.HasValue)
			{
				// false sorts before true, so an empty value compares as smaller, and two empty
				// values compare as equal (0).
				return lhs.HasValue.CompareTo(rhs.HasValue);
			}
			return ((double)Round(lhs)).CompareTo((double)Round(rhs));
		}

		/// <summary>丸めたN・Eが同じか</summary>
		public static bool Equals2D(Coordinate lhs, Coordinate rhs)
		{
			return Compare(lhs.N, rhs.N) == 0 && Compare(lhs.E, rhs.E) == 0;
		}

		/// <summary>丸めたN・E・Zが同じか(Zはどちらも空でも同じ)</summary>
		public static new bool Equals(Coordinate lhs, Coordinate rhs)
		{
			return Equals2D(lhs, rhs) && Compare(lhs.Z, rhs.Z) == 0;
		}

		/// <summary>距離単位1あたりのm</summary>
		private static double UnitLength(DistanceUnit unit)
		{
			switch (unit)
			{
				// 0.3048 m is the international foot; 1200/3937 m is the US survey foot. Any other
				// unit counts as metres.
				case DistanceUnit.IFeet:
					return 0.3048;
				case DistanceUnit.UFeet:
					return 1200.0 / 3937.0;
			}
			return 1.0;
		}
	}
}
