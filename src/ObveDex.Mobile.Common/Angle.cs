/*
 * Angle value type that stores radians, with DataEmpty marking "no value". Arithmetic operators
 * spread emptiness, and Normalization and Round keep it. Parsing, formatting and rounding convert
 * units through ToUnitValue and FromUnitValue, carrying DMS as total seconds. IConvertible exposes
 * the raw radian value as a double.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 角度クラス(値はラジアンで保持)
	/// </summary>
	public struct Angle : IConvertible, IFormattable
	{
		/// <summary>1周(ラジアン)</summary>
		private const double Circle = Math.PI * 2.0;

		/// <summary>角度値(rad)</summary>
		private double AngleValue;

		/// <summary>
		/// 常に無効な値
		/// <para>比較専用</para>
		/// </summary>
		public static Angle DataEmpty = (Angle)0.000000000000000000000000000000000001;

		/// <summary>
		/// 角度に値をセットする
		/// </summary>
		/// <param name="angle">角度(rad)</param>
		public Angle(double angle)
		{
			AngleValue = angle;
		}

		/// <summary>角度値を持っているか</summary>
		public bool HasValue
		{
			// Emptiness is a comparison against DataEmpty's stored value, so an angle built from
			// exactly that number also counts as empty.
			get { return AngleValue != DataEmpty.AngleValue; }
		}

		/// <summary>
		/// 0≦θ＜2πに正規化する(空の角度は空のまま)
		/// </summary>
		public Angle Normalization()
		{
			return Normalization(this);
		}

		/// <summary>
		/// 0≦θ＜2πに正規化する(空の角度は空のまま)
		/// </summary>
		public static Angle Normalization(Angle angle)
		{
			if (!angle.HasValue)
			{
				return DataEmpty;
			}
			// C# % keeps the sign of the dividend, so −π/2 stays −π/2 here, and the next step
			// lifts it to 3π/2.
			double value = angle.AngleValue % Circle;
			if (value < 0.0)
			{
				value += Circle;
			}
			// Adding 2π to a very small negative remainder can round to exactly 2π, so it is
			// folded to 0 to keep the upper bound exclusive.
			if (value >= Circle)
			{
				value = 0.0;
			}
			return new Angle(value);
		}

		/// <summary>
		/// 指定単位の値に変換する(DMSは秒)
		/// </summary>
		private static double ToUnitValue(double radian, AngleUnit unit)
		{
			switch (unit)
			{
				case AngleUnit.DMS:
					// DMS values are handled as total seconds, so 1 rad is about 206264.8 seconds.
					return radian * 180.0 / Math.PI * 3600.0;
				case AngleUnit.Degree:
					return radian * 180.0 / Math.PI;
				case AngleUnit.Gon:
					return radian * 200.0 / Math.PI;
				case AngleUnit.Mil:
					return radian * 3200.0 / Math.PI;
			}
			return radian;
		}

		/// <summary>
		/// 指定単位の値からラジアンに変換する(DMSは秒)
		/// </summary>
		private static double FromUnitValue(double value, AngleUnit unit)
		{
			switch (unit)
			{
				case AngleUnit.DMS:
					return value / 3600.0 * Math.PI / 180.0;
				case AngleUnit.Degree:
					return value * Math.PI / 180.0;
				case AngleUnit.Gon:
					return value * Math.PI / 200.0;
				case AngleUnit.Mil:
					return value * Math.PI / 3200.0;
			}
			return value;
		}

		/// <summary>
		/// 指定単位・刻みで丸める(四捨五入)
		/// </summary>
		/// <param name="unit">単位</param>
		/// <param name="precision">刻み(DMSは秒、その他はその単位)</param>
		/// <returns>丸めた角度</returns>
		public Angle Round(AngleUnit unit, double precision)
		{
			if (!this.HasValue)
			{
				return DataEmpty;
			}
			// Dividing by the step before rounding lets any step size be used. Example: 10.3° with
			// unit Degree and step 0.5 gives 20.6, which rounds to 21, so the result is 10.5°.
			double value = ToUnitValue(this.AngleValue, unit) / precision;
			value = Math.Round(value, MidpointRounding.AwayFromZero) * precision;
			return new Angle(FromUnitValue(value, unit));
		}

		#region Parse/ToString変換処理
		/// <summary>
		/// 文字列を変換する(DMSは ddd.mmss 形式)
		/// </summary>
		/// <param name="angleString">変換対象文字列</param>
		/// <param name="unit">単位</param>
		/// <returns>角度</returns>
		public static Angle Parse(string angleString, AngleUnit unit)
		{
			angleString = NumberDecimalSeparator.Replace(angleString).Trim();
			if (unit != AngleUnit.DMS)
			{
				// Strings in units other than DMS are parsed as a plain number in the current
				// culture and then scaled by FromUnitValue.
				return new Angle(FromUnitValue(double.Parse(angleString), unit));
			}
			string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			// The sign is removed here and applied to the total seconds, so "-12.3045" is negative
			// in degrees, minutes and seconds alike.
			bool minus = angleString.StartsWith("-");
			string[] parts = angleString.TrimStart('-', '+').Split(new string[] { separator }, StringSplitOptions.None);
			double degree = double.Parse(parts[0].Length == 0 ? "0" : parts[0]);
			string fraction = (parts.Length > 1) ? parts[1] : string.Empty;
			// Padding to four digits reads a short fraction as leading minutes, so "12.3" means
			// 12°30'00".
			fraction = fraction.PadRight(4, '0');
			double minute = double.Parse(fraction.Substring(0, 2));
			double second = double.Parse(fraction.Substring(2, 2));
			if (fraction.Length > 4)
			{
				// Digits after the fourth are fractional seconds, so "12.304512" gives 45.12
				// seconds.
				second += double.Parse("0" + separator + fraction.Substring(4));
			}
			// Example: "12.3045" gives 12·3600 + 30·60 + 45 = 45045 seconds.
			double seconds = degree * 3600.0 + minute * 60.0 + second;
			return new Angle(FromUnitValue(minus ? -seconds : seconds, AngleUnit.DMS));
		}

		/// <summary>文字列へ変換する。</summary>
		public override string ToString()
		{
			return this.ToString(null, null);
		}

		/// <summary>指定フォーマットに従い文字列に変換する。</summary>
		/// <param name="format">先頭文字が単位(S:DMS(ddd.mmss), D:度, G:gon, M:mil, R:rad)、続く数字が小数桁数(DMSは秒以下の桁数)</param>
		public string ToString(string format)
		{
			return this.ToString(format, null);
		}

		/// <summary>指定フォーマットに従い文字列に変換する。空の角度は空文字列。</summary>
		public string ToString(string format, IFormatProvider provider)
		{
			if (!this.HasValue)
			{
				return string.Empty;
			}
			if (string.IsNullOrEmpty(format))
			{
				// With no format, the raw radians are printed.
				return this.AngleValue.ToString(format, provider);
			}
			// The digits after the unit letter set the decimal places, so "D3" prints degrees to
			// three decimals; a lone letter means 0.
			int digits = (format.Length > 1) ? int.Parse(format.Substring(1)) : 0;
			switch (format[0])
			{
				case 'S':
					return ToDMSString(digits, provider);
				case 'D':
					return ToUnitValue(this.AngleValue, AngleUnit.Degree).ToString("f" + digits, provider);
				case 'G':
					return ToUnitValue(this.AngleValue, AngleUnit.Gon).ToString("f" + digits, provider);
				case 'M':
					return ToUnitValue(this.AngleValue, AngleUnit.Mil).ToString("f" + digits, provider);
				case 'R':
					return this.AngleValue.ToString("f" + digits, provider);
			}
			// An unrecognised first letter passes the whole format to double.ToString on the
			// radians.
			return this.AngleValue.ToString(format, provider);
		}

		/// <summary>
		/// ddd.mmss[s..] 形式の文字列(秒は指定桁で四捨五入)
		/// </summary>
		private string ToDMSString(int digits, IFormatProvider provider)
		{
			double seconds = ToUnitValue(this.AngleValue, AngleUnit.DMS);
			bool minus = seconds < 0.0;
			double scale = Math.Pow(10.0, digits);
			// The total is rounded to the last printed digit before it is split, so carries come
			// out right: 59.96 seconds with one digit becomes the next minute rather than 60.0.
			long total = (long)Math.Round(Math.Abs(seconds) * scale, MidpointRounding.AwayFromZero);
			long secondUnit = (long)(60 * scale);
			long degree = total / (secondUnit * 60);
			long minute = (total / secondUnit) % 60;
			// Example: 45045.27 seconds with digits 1 gives total 450453 and secondUnit 600, so
			// the parts are 12°, 30' and 453, printed as "12.30453".
			long second = total % secondUnit;
			string separator = (provider != null) ? System.Globalization.NumberFormatInfo.GetInstance(provider).NumberDecimalSeparator
				: System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
			// Seconds are zero-padded to two whole digits plus the requested decimals, with no
			// separator inside, which gives the ddd.mmss form.
			return (minus ? "-" : string.Empty) + degree.ToString() + separator + minute.ToString("00") + second.ToString(new string('0', 2 + digits));
		}
		#endregion

		#region 演算子
		public static Angle operator +(Angle lhs, Angle rhs)
		{
			// Any empty operand yields an empty result, so missing values spread through angle
			// arithmetic.
			return (lhs.HasValue && rhs.HasValue) ? new Angle(lhs.AngleValue + rhs.AngleValue) : DataEmpty;
		}

		public static Angle operator -(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Angle(lhs.AngleValue - rhs.AngleValue) : DataEmpty;
		}

		public static Angle operator /(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? new Angle(lhs.AngleValue / rhs.AngleValue) : DataEmpty;
		}

		/// <summary>暗黙のキャスト演算子(double)</summary>
		public static implicit operator double(Angle angle)
		{
			return angle.AngleValue;
		}

		/// <summary>暗黙のキャスト演算子(角度)</summary>
		public static implicit operator Angle(double value)
		{
			return new Angle(value);
		}

		public static bool operator ==(Angle lhs, Angle rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Angle lhs, Angle rhs)
		{
			return !lhs.Equals(rhs);
		}

		public override bool Equals(object obj)
		{
			// Equality is exact on radians, so two angles that differ only by rounding noise are
			// unequal.
			return (obj is Angle) && AngleValue == ((Angle)obj).AngleValue;
		}

		public override int GetHashCode()
		{
			return AngleValue.GetHashCode();
		}
		#endregion

		#region IConvertible メンバ (DBのパラメータ値として渡される)
		/// <summary>
		/// The type code reports Double, and each conversion uses the radian value, so a database
		/// parameter receives radians.
		/// </summary>
		public TypeCode GetTypeCode() { return TypeCode.Double; }
		bool IConvertible.ToBoolean(IFormatProvider provider) { return AngleValue != 0; }
		byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(AngleValue); }
		char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(AngleValue); }
		DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(AngleValue); }
		decimal IConvertible.ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(AngleValue); }
		double IConvertible.ToDouble(IFormatProvider provider) { return AngleValue; }
		short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(AngleValue); }
		int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(AngleValue); }
		long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(AngleValue); }
		sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(AngleValue); }
		float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(AngleValue); }
		string IConvertible.ToString(IFormatProvider provider) { return AngleValue.ToString(provider); }
		object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(AngleValue, conversionType, provider); }
		ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(AngleValue); }
		uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(AngleValue); }
		ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(AngleValue); }
		#endregion
	}
}
