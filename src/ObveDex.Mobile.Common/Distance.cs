/*
 * Holds a length in metres as a double and converts it to and from international feet and US
 * survey feet for parsing and display. A single sentinel value, DataEmpty, marks a distance with
 * no value. HasValue tests for it, the arithmetic operators pass it on when either operand is
 * empty, and ToString turns it into an empty string. Implicit casts to and from double let it mix
 * with plain arithmetic, and the IConvertible members hand it to code that expects a double.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 距離クラス(値はメートルで保持)
	/// </summary>
	public struct Distance : IConvertible, IFormattable
	{
		/// <summary>国際フィート(m)</summary>
		private const double IFeetMeter = 0.3048;
		/// <summary>USサーベイフィート(m)</summary>
		private const double UFeetMeter = 1200.0 / 3937.0;

		/// <summary>距離値(m)</summary>
		private double DistanceValue;

		/// <summary>
		/// 常に無効な値
		/// <para>比較専用</para>
		/// </summary>
		public static Distance DataEmpty = (Distance)0.000000000000000000000000000000000001;

		/// <summary>
		/// 距離に値をセットする
		/// </summary>
		/// <param name="distance">距離(m)</param>
		public Distance(double distance)
		{
			DistanceValue = distance;
		}

		/// <summary>距離値を持っているか</summary>
		public bool HasValue
		{
			// Compares exactly with the sentinel 1e-36. Only a distance built from that exact
			// double counts as empty, so zero and any computed value count as present.
			get { return DistanceValue != DataEmpty.DistanceValue; }
		}

		/// <summary>m → 国際フィート</summary>
		public double ToIFeet()
		{
			// Divides by 0.3048, so 1 m gives about 3.2808 international feet.
			return DistanceValue / IFeetMeter;
		}

		/// <summary>m → USサーベイフィート</summary>
		public double ToUFeet()
		{
			// Divides by 1200/3937, so 1 m gives 3937/1200 ≈ 3.28083 US survey feet, slightly
			// fewer than international feet.
			return DistanceValue / UFeetMeter;
		}

		/// <summary>
		/// 文字列を変換する(指定単位で読み、mで保持する)
		/// </summary>
		/// <param name="distanceString">変換対象文字列</param>
		/// <param name="unit">単位</param>
		/// <returns>距離</returns>
		public static Distance Parse(string distanceString, DistanceUnit unit)
		{
			// Rewrites the decimal mark to the current culture's before double.Parse, so both
			// "1.5" and "1,5" read as one and a half; a malformed string still throws from
			// double.Parse.
			distanceString = NumberDecimalSeparator.Replace(distanceString);
			double value = double.Parse(distanceString);
			// Feet are turned into metres by multiplying, so "10" in IFeet becomes 3.048 m; any
			// other unit leaves the number as metres.
			switch (unit)
			{
				case DistanceUnit.IFeet:
					value *= IFeetMeter;
					break;
				case DistanceUnit.UFeet:
					value *= UFeetMeter;
					break;
			}
			return new Distance(value);
		}

		#region ToString変換処理
		/// <summary>文字列へ変換する。</summary>
		public override string ToString()
		{
			return this.ToString(null, null);
		}

		/// <summary>指定フォーマットに従い文字列に変換する。</summary>
		/// <param name="format">先頭文字が単位(M:m, I:国際フィート, U:USフィート)、続く数字が小数桁数</param>
		public string ToString(string format)
		{
			return this.ToString(format, null);
		}

		/// <summary>指定フォーマットに従い文字列に変換する。空の距離は空文字列。</summary>
		public string ToString(string format, IFormatProvider provider)
		{
			if (!this.HasValue)
			{
				return string.Empty;
			}
			// With no format, the raw metre value is printed in the default general form.
			if (format == null)
			{
				return this.DistanceValue.ToString(format, provider);
			}
			double value = this.DistanceValue;
			// The first letter picks the unit and is replaced by "f", so the rest is the decimal
			// count. With 1 m, "M3" gives "1.000", "I2" gives "3.28" and "U4" gives "3.2808". A
			// format with any other first letter goes to double.ToString unchanged and shows
			// metres.
			if (format.StartsWith("M"))
			{
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("I"))
			{
				value = this.ToIFeet();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("U"))
			{
				value = this.ToUFeet();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			return value.ToString(format, provider);
		}
		#endregion

		#region 演算子
		/// <summary>
		/// Negation and the four binary operators return DataEmpty when an operand is empty, so a
		/// missing value flows through a chain of calculations instead of turning into a number.
		/// Multiplication and division act on the plain metre values, and dividing by a zero
		/// distance gives an infinite or NaN value, not DataEmpty.
		/// </summary>
		public static Distance operator -(Distance lhs)
		{
			return lhs.HasValue ? new Distance(-lhs.DistanceValue) : DataEmpty;
		}

		public static Distance operator +(Distance lhs, Distance rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue + rhs.DistanceValue) : DataEmpty;
		}

		public static Distance operator -(Distance lhs, Distance rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue - rhs.DistanceValue) : DataEmpty;
		}

		public static Distance operator *(Distance lhs, Distance rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue * rhs.DistanceValue) : DataEmpty;
		}

		public static Distance operator /(Distance lhs, Distance rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue / rhs.DistanceValue) : DataEmpty;
		}

		/// <summary>暗黙のキャスト演算子(double)</summary>
		public static implicit operator double(Distance distance)
		{
			// The raw value is returned even for an empty distance, so an empty one converts to
			// 1e-36.
			return distance.DistanceValue;
		}

		/// <summary>暗黙のキャスト演算子(距離)</summary>
		public static implicit operator Distance(double value)
		{
			// Any double becomes a distance; DataEmpty itself is built through this cast.
			return new Distance(value);
		}

		/// <summary>
		/// Goes through Equals, which compares the stored doubles exactly, so two empty distances
		/// are equal.
		/// </summary>
		public static bool operator ==(Distance lhs, Distance rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Distance lhs, Distance rhs)
		{
			return !lhs.Equals(rhs);
		}

		public override bool Equals(object obj)
		{
			return (obj is Distance) && DistanceValue == ((Distance)obj).DistanceValue;
		}

		public override int GetHashCode()
		{
			return DistanceValue.GetHashCode();
		}
		#endregion

		#region IConvertible メンバ (DBのパラメータ値として渡される)
		/// <summary>
		/// Reports Double so consumers treat the value as a double. The integer conversions go
		/// through Convert, which rounds to the nearest integer and throws OverflowException when
		/// the value does not fit; ToDateTime and ToChar from a double throw InvalidCastException.
		/// </summary>
		public TypeCode GetTypeCode() { return TypeCode.Double; }
		/// <summary>
		/// An empty distance converts to true, because the sentinel is not zero.
		/// </summary>
		bool IConvertible.ToBoolean(IFormatProvider provider) { return DistanceValue != 0; }
		byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(DistanceValue); }
		char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(DistanceValue); }
		DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(DistanceValue); }
		decimal IConvertible.ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(DistanceValue); }
		double IConvertible.ToDouble(IFormatProvider provider) { return DistanceValue; }
		short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(DistanceValue); }
		int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(DistanceValue); }
		long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(DistanceValue); }
		sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(DistanceValue); }
		float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(DistanceValue); }
		string IConvertible.ToString(IFormatProvider provider) { return DistanceValue.ToString(provider); }
		object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(DistanceValue, conversionType, provider); }
		ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(DistanceValue); }
		uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(DistanceValue); }
		ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(DistanceValue); }
		#endregion
	}
}
