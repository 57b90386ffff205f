/*
 * Holds an air pressure as a double in hectopascals and makes it behave like a number: implicit
 * conversions to and from double, the arithmetic operators and IConvertible all work on that one
 * stored value. A reserved tiny value, DataEmpty, marks a missing reading. HasValue tests for it,
 * the operators return it instead of computing, and the unit conversions pass it through
 * unchanged. Round and the unit-aware ToString and Parse move between hPa, mmHg and inHg through
 * the four static conversion helpers, so the value kept in the struct is always in hPa.
 */
using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 圧力クラス
    /// </summary>
    public struct Pressure : IConvertible, IFormattable
    {
        /// <summary>
        /// 気圧値
        /// </summary>
        private double PressureValue;   // hPa

        /// <summary>
        /// 常に無効な値
        /// <para>比較専用</para>
        /// </summary>
        public static Pressure DataEmpty = (Pressure)0.000000000000000000000000000000000001;

        /// <summary>
        /// 気圧に値をセットする
        /// </summary>
        /// <param name="pressure">気圧・値</param>
        public Pressure(double pressure)
        {
            // No check is made here. Passing exactly DataEmpty's value yields an empty pressure,
            // while default(Pressure), which holds 0, counts as a real reading of 0 hPa.
            PressureValue = pressure;
        }

        /// <summary>
        /// 等価比較を行う
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>等価・不等価</returns>
        public override bool Equals(System.Object obj)
        {
                // Equality is an exact comparison of the stored doubles with no tolerance. Values
                // that differ only by rounding error are unequal, and NaN is unequal even to
                // itself. The == and != operators and HasValue all depend on this.
                if (obj is Pressure)
                {
                    Pressure rhs = (Pressure)obj;
                    return PressureValue == rhs.PressureValue;
                }

                return false;
        }

        /// <summary>
        /// ハッシュ化
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            return PressureValue.GetHashCode();
        }

        #region IConvertible メンバ

        /// <summary>
        /// TypeCodeの取得
        /// </summary>
        /// <returns>TypeCode</returns>
        public TypeCode GetTypeCode()
        {
            // Reporting Double lets Convert and other IConvertible callers treat the struct as a
            // double. Each conversion below works from the hPa value.
            return TypeCode.Double;
        }

        /// <summary>
        /// bool型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            // Any nonzero value converts to true, including the DataEmpty marker; only exactly 0
            // hPa gives false.
            return PressureValue == 0 ? false : true;
        }

        /// <summary>
        /// Byte型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        byte IConvertible.ToByte(IFormatProvider provider)
        {
            // Convert rounds the double to the nearest integer with ties to even, and throws
            // OverflowException outside 0 to 255. The other integer conversions below follow the
            // same rounding with their own ranges, so 1013.5 becomes 1014 as an Int32.
            return Convert.ToByte(this.PressureValue);
        }

        /// <summary>
        /// Char型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        char IConvertible.ToChar(IFormatProvider provider)
        {
            // Convert has no double-to-char conversion and throws InvalidCastException for any
            // value.
            return Convert.ToChar(this.PressureValue);
        }

        /// <summary>
        /// 日付型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        System.DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            // Convert has no double-to-DateTime conversion and throws InvalidCastException for any
            // value.
            return Convert.ToDateTime(this.PressureValue);
        }

        /// <summary>
        /// decimal型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(this.PressureValue);
        }

        /// <summary>
        /// double型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        double IConvertible.ToDouble(IFormatProvider provider)
        {
            // Returned as is, so an empty pressure yields its raw marker value rather than any
            // sign of being empty.
            return this.PressureValue;
        }

        /// <summary>
        /// Short型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(this.PressureValue);
        }

        /// <summary>
        /// Int型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(this.PressureValue);
        }

        /// <summary>
        /// Long型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(this.PressureValue);
        }

        /// <summary>
        /// SByte型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(this.PressureValue);
        }

        /// <summary>
        /// Single型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(this.PressureValue);
        }

        /// <summary>
        /// String型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        string IConvertible.ToString(IFormatProvider provider)
        {
            // Ignores provider and formats with the current culture. For an empty pressure it
            // returns the marker digits, whereas ToString(format, provider) returns an empty
            // string.
            return this.PressureValue.ToString();
        }

        /// <summary>
        /// 型変換
        /// </summary>
        /// <param name="conversionType">変換対象</param>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Delegates to Convert.ChangeType on the double, so the target type must be one that
            // double can convert to; other types throw InvalidCastException.
            return System.Convert.ChangeType(this.PressureValue, conversionType, provider);
        }
        /// <summary>
        /// UInt16型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(this.PressureValue);
        }

        /// <summary>
        /// UInt32型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(this.PressureValue);
        }

        /// <summary>
        /// UInt64型への変換
        /// </summary>
        /// <param name="provider">通貨・日付・数値時刻等の書式指定用パラメータ</param>
        /// <returns>変換値</returns>
        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(this.PressureValue);
        }

        #endregion

        #region 演算子

        /// <summary>
        /// 単行演算子(+=)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <returns>値</returns>
        public static Pressure operator +(Pressure lhs)
        {
            // Returns the operand unchanged, so an empty pressure stays empty.
            return lhs;
        }

        /// <summary>
        /// 単行演算子(-=)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <returns>値</returns>
        public static Pressure operator -(Pressure lhs)
        {
            // Negating an empty pressure returns DataEmpty rather than the negated marker, which
            // would otherwise read as a real value.
            return lhs.HasValue ? new Pressure(-lhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 単行演算子(++)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <returns>値</returns>
        public static Pressure operator ++(Pressure lhs)
        {
            // ++ and -- step by 1 hPa, and an empty pressure stays empty.
            return lhs.HasValue ? new Pressure(lhs.PressureValue + 1) : DataEmpty;
        }

        /// <summary>
        /// 単行演算子(--)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <returns>値</returns>
        public static Pressure operator --(Pressure lhs)
        {
            return lhs.HasValue ? new Pressure(lhs.PressureValue - 1) : DataEmpty;
        }

        /// <summary>
        /// 二項演算子(足す)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <param name="rhs">値</param>
        /// <returns>計算結果</returns>
        public static Pressure operator +(Pressure lhs, Pressure rhs)
        {
            // Every binary operator returns DataEmpty when either side is empty. A missing reading
            // therefore spreads through sums, differences, products, quotients and remainders
            // instead of adding its tiny marker value.
            return (lhs.HasValue && rhs.HasValue) ? new Pressure(lhs.PressureValue + rhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 二項演算子(引く)
        /// </summary>
        /// <param name="lhs">値</param>
        /// <param name="rhs">値</param>
        /// <returns>計算結果</returns>
        public static Pressure operator -(Pressure lhs, Pressure rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Pressure(lhs.PressureValue - rhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 乗算演算子
        /// </summary>
        /// <param name="lhs">値</param>
        /// <param name="rhs">値</param>
        /// <returns>計算結果</returns>
        public static Pressure operator *(Pressure lhs, Pressure rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Pressure(lhs.PressureValue * rhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 除算演算子
        /// </summary>
        /// <param name="lhs">値</param>
        /// <param name="rhs">値</param>
        /// <returns>計算結果</returns>
        public static Pressure operator /(Pressure lhs, Pressure rhs)
        {
            // Division follows double rules: dividing by a zero Pressure yields infinity or NaN
            // rather than throwing.
            return (lhs.HasValue && rhs.HasValue) ? new Pressure(lhs.PressureValue / rhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 剰余
        /// </summary>
        /// <param name="lhs">値</param>
        /// <param name="rhs">値</param>
        /// <returns></returns>
        public static Pressure operator %(Pressure lhs, Pressure rhs)
        {
            // This is the double remainder, whose sign follows lhs, so -5 % 3 gives -2.
            return (lhs.HasValue && rhs.HasValue) ? new Pressure(lhs.PressureValue % rhs.PressureValue) : DataEmpty;
        }

        /// <summary>
        /// 暗黙のキャスト演算子(double)
        /// </summary>
        /// <param name="pressure">値</param>
        /// <returns>変換値</returns>
        public static implicit operator double(Pressure pressure)
        {
            // Returns the raw double, so an empty pressure converts to its marker value; check
            // HasValue first.
            return pressure.PressureValue;
        }

        /// <summary>
        /// 暗黙のキャスト演算子(気圧）
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換値</returns>
        public static implicit operator Pressure(double value)
        {
            // Used for the (Pressure) casts throughout this struct. It accepts any double,
            // including the marker value.
            return new Pressure(value);
        }

        /// <summary>
        /// ==演算子
        /// </summary>
        /// <param name="lhs">計算対象</param>
        /// <param name="rhs">計算対象</param>
        /// <returns>等価比較結果</returns>
        public static bool operator ==(Pressure lhs, Pressure rhs)
        {
            // Uses exact double equality through Equals.
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// !=演算子
        /// </summary>
        /// <param name="lhs">計算対象</param>
        /// <param name="rhs">計算対象</param>
        /// <returns>等価比較結果</returns>
        public static bool operator !=(Pressure lhs, Pressure rhs)
        {
            return !lhs.Equals(rhs);
        }

        #endregion

        #region その他メソッド

        /// <summary>
        /// 気圧値を持っているか
        /// </summary>
        public bool HasValue
        {
            get
            {
                // Empty means the stored double equals the tiny value in DataEmpty's initializer
                // exactly. Zero, negative values and every other number count as present.
                return ((Pressure)this.PressureValue != DataEmpty);
            }
        }

        /// <summary>
        /// hPa → mmHg変換
        /// </summary>
        /// <returns></returns>
        public double ToMillimeterHg()
        {
            // An empty pressure returns the marker value, not a converted number.
            return HechtPascalToMillimeterHg(this.PressureValue);
        }

        /// <summary>
        /// hPa → inHg変換
        /// </summary>
        /// <returns></returns>
        public double ToInchHg()
        {
            return HechtPascalToInchHg(this.PressureValue);
        }

        /// <summary>
        /// 気圧単位のヘクトパスカルからmmHｇへ
        /// </summary>
        /// <param name="hPa">ヘクトパスカル</param>
        /// <returns>ミリメートル水銀</returns>
        public static double HechtPascalToMillimeterHg(double hPa)
        {
            // Divides by 1.33322387415 hPa per mmHg, so 1013.25 hPa gives 760.0 mmHg. The marker
            // is checked first and returned unchanged instead of being scaled into an
            // ordinary-looking tiny value.
            return ((Pressure)hPa == DataEmpty) ? (double)DataEmpty : (double)(hPa / 1.33322387415d);
        }

        /// <summary>
        /// hPa→inHg
        /// </summary>
        /// <param name="hPa">ヘクトパスカル</param>
        /// <returns>吋水銀柱(inHg)</returns>
        public static double HechtPascalToInchHg(double hPa)
        {
            // 33.86388640341 is 25.4 times the mmHg factor, since an inch is 25.4 mm. For example,
            // 1013.25 hPa gives about 29.92 inHg.
            return ((Pressure)hPa == DataEmpty) ? (double)DataEmpty : (double)(hPa / 33.86388640341d);
        }

        /// <summary>
        /// mmHg → hPa 変換
        /// </summary>
        /// <param name="mmHg">mmHg</param>
        /// <returns>hPa</returns>
        public static double MillimeterHgToHechtPascal(double mmHg)
        {
            // Inverse of HechtPascalToMillimeterHg: 760 mmHg gives about 1013.25 hPa. The marker
            // passes through unchanged.
            return ((Pressure)mmHg == DataEmpty) ? (double)DataEmpty : (double)(mmHg * 1.33322387415d);
        }

        /// <summary>
        /// inHg → hPa 変換
        /// </summary>
        /// <param name="inHg">inHg</param>
        /// <returns>hPa</returns>
        public static double InchHgToHechtPascal(double inHg)
        {
            // Inverse of HechtPascalToInchHg, with the same pass-through for the marker.
            return ((Pressure)inHg == DataEmpty) ? (double)DataEmpty : (double)(inHg * 33.86388640341d);
        }

        /// <summary>
        /// 指定精度まで4捨5入
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        public Pressure Round(PressureUnit unit, double precision)
        {
            // Rounds a copy; this value is not changed.
            return Round(this, unit, precision);
        }

        /// <summary>
        /// 指定精度まで四捨五入
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="unit">単位</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        public static Pressure Round(Pressure value, PressureUnit unit, double precision)
        {
            // An empty pressure is never rounded and stays empty.
            if (!value.HasValue)
            {
                return DataEmpty;
            }

            double precisionvalue = 0.0;
            // Moves into the requested unit so the rounding lands on that unit's grid. A unit
            // outside these three cases leaves precisionvalue at 0.0, and the result is then 0
            // hPa.
            switch (unit)
            {
                case PressureUnit.HechtPascal:
                    precisionvalue = value.PressureValue;
                    break;
                case PressureUnit.MillimeterHg:
                    precisionvalue = value.ToMillimeterHg();
                    break;
                case PressureUnit.InchHg:
                    precisionvalue = value.ToInchHg();
                    break;
            }

            // Dividing by precision turns each step into a whole number: 1013.25 hPa at precision
            // 0.1 becomes 10132.5. precision must be nonzero.
            precisionvalue /= precision;

            // Math.Round rounds halves to even by default, and the division can leave
            // 10132.4999... instead of 10132.5. A 0.001 push away from zero makes halves round
            // outward: 10132.5 becomes 10132.501, rounds to 10133, and ends as 1013.3 hPa. Values
            // less than 0.001 below a half are pushed up as well.
            Pressure sep = precisionvalue >= 0 ? 0.001 : -0.001;
            precisionvalue = System.Math.Round(precisionvalue + sep, 0);

            precisionvalue *= precision;

            // mmHg and inHg results go back to hPa, so the stored value lies on the grid only when
            // shown in that unit again. For example, 760.0 mmHg is stored as about 1013.25 hPa.
            switch (unit)
            {
                case PressureUnit.MillimeterHg:
                    precisionvalue = MillimeterHgToHechtPascal(precisionvalue);
                    break;
                case PressureUnit.InchHg:
                    precisionvalue = InchHgToHechtPascal(precisionvalue);
                    break;
            }

            return new Pressure(precisionvalue);
        }

        #region ToString変換処理
        /// <summary>
        /// 文字列へ変換する。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null format and provider give the general number format in the current culture.
            return this.ToString(null, null);
        }

        /// <summary>
        /// 指定フォーマットに従い文字列に変換する。
        /// </summary>
        /// <param name="format">フォーマット</param>
        /// <returns>文字列</returns>
        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

		/// <summary>
		/// 指定フォーマットに従い文字列に変換する。
		/// </summary>
		/// <param name="format">フォーマット</param>
		/// <param name="provider">書式プロバイダ</param>
		/// <returns></returns>
        public string ToString(string format, System.IFormatProvider provider)
        {
            // An empty pressure prints as an empty string, whatever the format.
            if (!this.HasValue)
            {
                return string.Empty;
            }

            if (format == null)
            {
                return this.PressureValue.ToString(format, provider);
            }

            double tempPressure = 0.0;

            if (format.StartsWith("H"))
            {
                tempPressure = this.PressureValue;
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("M"))
            {
                tempPressure = this.ToMillimeterHg();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("I"))
            {
                tempPressure = this.ToInchHg();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else
            {
                // Any other format string is applied to the hPa value as an ordinary double
                // format.
                tempPressure = this.PressureValue;
            }

            return tempPressure.ToString(format, provider);
        }
        #endregion
        #endregion
        #region Parse変換処理
        /// <summary>
        /// 文字列を変換する
        /// </summary>
        /// <param name="pressureString">変換対象文字列</param>
        /// <param name="unit">単位</param>
        /// <returns>気圧</returns>
        public static Pressure Parse(string pressureString, PressureUnit unit)
        {
            // The text goes through NumberDecimalSeparator.Replace first. double.Parse then reads
            // it with the current culture and throws FormatException on text it cannot read.
            pressureString = NumberDecimalSeparator.Replace(pressureString);
            double pressureValue = double.Parse(pressureString);

            // The parsed number is taken to be in unit and converted to hPa. HechtPascal and any
            // other unit keep it as parsed, and a parsed marker value stays empty.
            switch (unit)
            {
                case PressureUnit.MillimeterHg:
                    pressureValue = MillimeterHgToHechtPascal(pressureValue);
                    break;
                case PressureUnit.InchHg:
                    pressureValue = InchHgToHechtPascal(pressureValue);
                    break;
            }

            return new Pressure(pressureValue);
        }

        #endregion
    }
}
