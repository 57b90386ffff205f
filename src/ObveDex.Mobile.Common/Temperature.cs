/*
 * Holds a temperature in degrees Celsius as a double, with the same empty-value convention as
 * Distance. The sentinel DataEmpty is tested by HasValue and printed by ToString as an empty
 * string. Implicit casts to and from double make it usable in arithmetic, and the IConvertible
 * members expose it as a double.
 */
using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// 温度クラス(値は℃で保持)
	/// </summary>
	public struct Temperature : IConvertible
	{
		/// <summary>温度値(℃)</summary>
		private double TemperatureValue;

		/// <summary>
		/// 常に無効な値
		/// <para>比較専用</para>
		/// </summary>
		public static Temperature DataEmpty = (Temperature)0.000000000000000000000000000000000001;

		/// <summary>
		/// 温度に値をセットする
		/// </summary>
		/// <param name="temperature">温度(℃)</param>
		public Temperature(double temperature)
		{
			TemperatureValue = temperature;
		}

		/// <summary>温度値を持っているか</summary>
		public bool HasValue
		{
			// Compares exactly with the sentinel 1e-36, so 0 ℃ counts as a real value.
			get { return TemperatureValue != DataEmpty.TemperatureValue; }
		}

		/// <summary>文字列へ変換する(空の温度は空文字列)</summary>
		public override string ToString()
		{
			// Uses the current culture, so the decimal mark follows the device settings.
			return HasValue ? TemperatureValue.ToString() : string.Empty;
		}

		/// <summary>暗黙のキャスト演算子(double)</summary>
		public static implicit operator double(Temperature temperature)
		{
			// An empty temperature converts to the sentinel itself, which is almost zero.
			return temperature.TemperatureValue;
		}

		/// <summary>暗黙のキャスト演算子(温度)</summary>
		public static implicit operator Temperature(double value)
		{
			return new Temperature(value);
		}

		/// <summary>
		/// Compares the stored doubles exactly. No == operator is declared, so comparing two
		/// Temperature values goes through Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj is Temperature) && TemperatureValue == ((Temperature)obj).TemperatureValue;
		}

		public override int GetHashCode()
		{
			return TemperatureValue.GetHashCode();
		}

		#region IConvertible メンバ (DBのパラメータ値として渡される)
		/// <summary>
		/// Works like Distance. Integer conversions are rounded by Convert and throw
		/// OverflowException when out of range, and an empty value converts to true in ToBoolean.
		/// </summary>
		public TypeCode GetTypeCode() { return TypeCode.Double; }
		bool IConvertible.ToBoolean(IFormatProvider provider) { return TemperatureValue != 0; }
		byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(TemperatureValue); }
		char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(TemperatureValue); }
		DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(TemperatureValue); }
		decimal IConvertible.ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(TemperatureValue); }
		double IConvertible.ToDouble(IFormatProvider provider) { return TemperatureValue; }
		short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(TemperatureValue); }
		int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(TemperatureValue); }
		long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(TemperatureValue); }
		sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(TemperatureValue); }
		float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(TemperatureValue); }
		string IConvertible.ToString(IFormatProvider provider) { return TemperatureValue.ToString(provider); }
		object IConvertible.ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(TemperatureValue, conversionType, provider); }
		ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(TemperatureValue); }
		uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(TemperatureValue); }
		ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(TemperatureValue); }
		#endregion
	}
}
