/*
 * An angle combo box whose value is held in radians and shown in the unit read from the registry.
 * Data parses Text on each read and writes through SetAcceptedText. The history stores radians as
 * invariant round-trip strings and re-renders them in the current unit when read back. IsValidText
 * converts the value to degrees to check Min and Max, and NormalizeText parses and re-formats what
 * was typed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 角度の入力履歴付きコンボボックス。
	/// 値(Data, rad)は設定の角度単位(レジストリ Settings\Unit の Angle、既定は DMS = ddd.mmss)で表示・入力する。
	/// Min / Max は度で比べ、範囲外や数値でない入力は確定時に受け付けず直前の値に戻す。
	/// </summary>
	public class ComboBoxAngle : BaseComboBox
	{
		/// <summary>
		/// The int extremes mean no limit until Min or Max is set.
		/// </summary>
		private int m_Min = int.MinValue;
		private int m_Max = int.MaxValue;
		private bool m_RoundDecimalMax = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public ComboBoxAngle(IContainer container)
			: base(container)
		{
		}

		#region プロパティ
		/// <summary>最小値(度)</summary>
		public int Min
		{
			get { return m_Min; }
			set { m_Min = value; }
		}

		/// <summary>最大値(度)</summary>
		public int Max
		{
			get { return m_Max; }
			set { m_Max = value; }
		}

		/// <summary>
		/// 値(rad)。空または数値でない入力は Angle.DataEmpty。
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Angle Data
		{
			get { return TextToAngle(Text); }
			set { SetAcceptedText(AngleToText(value)); }
		}

		/// <summary>設定の角度単位</summary>
		private static AngleUnit AngleUnit
		{
			// The setting is re-read from the registry on every access, so a unit change affects
			// the next format or parse.
			get { return (AngleUnit)(int)RegistryMgr.GetValue("Settings\\Unit", "Angle", 0); }
		}
		#endregion

		/// <summary>
		/// 表示の桁数を、その単位で表示できる最大の桁数にする
		/// </summary>
		public void SetRoundDecimalMax()
		{
			// This switch is one-way; it adds one digit to every format in AngleToText.
			m_RoundDecimalMax = true;
		}

		#region 履歴
		/// <summary>
		/// 履歴を読む。最新の履歴を選択し、履歴がなければ defaultValue を表示する。
		/// </summary>
		/// <param name="key">履歴のキー</param>
		/// <param name="defaultValue">履歴がないときの値</param>
		public void ReadStack(string key, Angle defaultValue)
		{
			if (ReadStackValues(key))
			{
				// Runs only when ReadStackValues reports saved entries; otherwise the default is
				// shown through Data.
				SelectFirstStackItem();
			}
			else
			{
				Data = defaultValue;
			}
		}

		/// <summary>
		/// 表示中の値を履歴の先頭に記録する(rad で記録する、空は記録しない)
		/// </summary>
		public void WriteStack()
		{
			Angle value = Data;
			if (value.HasValue)
			{
				// The "R" format in the invariant culture writes the radians so they parse back
				// exactly, whatever the locale.
				PushStackValue(((double)value).ToString("R", CultureInfo.InvariantCulture));
			}
		}

		protected override string StackValueToText(string value)
		{
			double radian;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out radian))
			{
				// The stored radians are formatted in the current unit, so history written under
				// one unit is shown in whatever unit is set now.
				return AngleToText(radian);
			}
			// An entry that does not parse shows as empty.
			return string.Empty;
		}
		#endregion

		#region 変換
		/// <summary>
		/// 値を表示の文字列にする(DMS は秒の小数 0 桁、最大 1 桁)
		/// </summary>
		private string AngleToText(Angle value)
		{
			if (!value.HasValue) { return string.Empty; }
			// For example, Degree uses "D4", or "D5" after SetRoundDecimalMax.
			int extra = m_RoundDecimalMax ? 1 : 0;
			switch (AngleUnit)
			{
				case AngleUnit.Degree: return value.ToString("D" + (4 + extra));
				case AngleUnit.Gon: return value.ToString("G" + (4 + extra));
				case AngleUnit.Mil: return value.ToString("M" + (2 + extra));
				case AngleUnit.Radian: return value.ToString("R" + (5 + extra));
			}
			// Any unit value that is not one of the four cases above uses the S format.
			return value.ToString("S" + extra);
		}

		/// <summary>
		/// 表示の文字列を値にする(空・数値でないときは DataEmpty)
		/// </summary>
		private static Angle TextToAngle(string text)
		{
			// Null or whitespace-only text is treated as no value before any parsing is tried.
			if (text == null || text.Trim().Length == 0) { return Angle.DataEmpty; }
			try
			{
				// Only FormatException and OverflowException become DataEmpty; any other exception
				// from Angle.Parse propagates.
				return Angle.Parse(text, AngleUnit);
			}
			catch (FormatException)
			{
				return Angle.DataEmpty;
			}
			catch (OverflowException)
			{
				return Angle.DataEmpty;
			}
		}

		protected override bool IsValidText(string text)
		{
			Angle value = TextToAngle(text);
			if (!value.HasValue) { return false; }
			// Min and Max are whole degrees. For example, text that parses to π/2 rad becomes 90,
			// and that passes with Min 0 and Max 360.
			double degree = (double)value * 180.0 / Math.PI;
			return m_Min <= degree && degree <= m_Max;
		}

		protected override string NormalizeText(string text)
		{
			// Text that does not parse normalizes to the empty string.
			return AngleToText(TextToAngle(text));
		}
		#endregion
	}
}
