/*
 * A distance combo box whose value is held in metres. When Unit is true, text is converted through
 * the configured distance unit; when Unit is false, the plain number is the value. Data parses
 * Text on each read and writes through SetAcceptedText. The history stores metres as invariant
 * round-trip strings and re-formats them with DistanceToText when read back. Validation checks the
 * number as typed against Min and Max, before any unit conversion. ReadStack_Height keeps a
 * separate history key for each Type.
 */
using System.ComponentModel;
using System.Globalization;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 距離の入力履歴付きコンボボックス。
	/// Unit が true のとき、値(Data, m)は設定の距離単位(ConstantData.DistanceUnit)で表示・入力し、
	/// Min / Max もその単位の数値で比べる。Unit が false のとき(勾配など)は数値をそのまま扱う。
	/// 範囲外や数値でない入力は確定時に受け付けず、直前の値に戻す。空の入力の値は Distance.DataEmpty。
	/// </summary>
	public class ComboBoxDistance : BaseComboBox
	{
		/// <summary>表示する小数桁数</summary>
		private const int Decimals = 3;
		/// <summary>高さの履歴のキー(ReadStack_Height、後ろに Type が付く)</summary>
		private const string HeightStackKey = "Height";

		/// <summary>
		/// The double extremes mean no limit until Min or Max is set.
		/// </summary>
		private double m_Min = double.MinValue;
		private double m_Max = double.MaxValue;
		/// <summary>
		/// When false, the value is the typed number itself and is not converted.
		/// </summary>
		private bool m_Unit = true;
		private string m_UnitString = string.Empty;
		private ComboBoxDistanceType m_Type = ComboBoxDistanceType.Distance;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public ComboBoxDistance(IContainer container)
			: base(container)
		{
		}

		#region プロパティ
		/// <summary>最小値(表示の単位の数値)</summary>
		public double Min
		{
			get { return m_Min; }
			set { m_Min = value; }
		}

		/// <summary>最大値(表示の単位の数値)</summary>
		public double Max
		{
			get { return m_Max; }
			set { m_Max = value; }
		}

		/// <summary>設定の距離単位で換算するか</summary>
		[DefaultValue(true)]
		public bool Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; }
		}

		/// <summary>Unit が false のときの単位の文字列(% など)</summary>
		[DefaultValue("")]
		public string UnitString
		{
			get { return m_UnitString; }
			set { m_UnitString = value; }
		}

		/// <summary>値の種類(高さの種類は ReadStack_Height の履歴を分ける)</summary>
		[DefaultValue(ComboBoxDistanceType.Distance)]
		public ComboBoxDistanceType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		/// <summary>
		/// 値(m)。空または数値でない入力は Distance.DataEmpty。
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Distance Data
		{
			get { return TextToDistance(Text); }
			set { SetAcceptedText(DistanceToText(value)); }
		}
		#endregion

		#region 履歴
		/// <summary>
		/// 履歴を読む。最新の履歴を選択し、履歴がなければ defaultValue を表示する。
		/// </summary>
		/// <param name="key">履歴のキー</param>
		/// <param name="defaultValue">履歴がないときの値</param>
		public void ReadStack(string key, Distance defaultValue)
		{
			if (ReadStackValues(key))
			{
				SelectFirstStackItem();
			}
			else
			{
				Data = defaultValue;
			}
		}

		/// <summary>
		/// 高さの履歴(Type ごと)を読む
		/// </summary>
		/// <param name="defaultValue">履歴がないときの値</param>
		public void ReadStack_Height(Distance defaultValue)
		{
			// For example, Type HI reads the key "Height\HI", so each height type keeps its own
			// history.
			ReadStack(HeightStackKey + "\\" + m_Type.ToString(), defaultValue);
		}

		/// <summary>
		/// 表示中の値を履歴の先頭に記録する(m で記録する、空は記録しない)
		/// </summary>
		public void WriteStack()
		{
			Distance value = Data;
			if (value.HasValue)
			{
				// Metres are written in the invariant round-trip form, so the stored value does
				// not depend on the unit or the locale.
				PushStackValue(((double)value).ToString("R", CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// 表示を空にする
		/// </summary>
		public void Empty()
		{
			// The list selection is cleared first, and then the empty value is set as accepted
			// text.
			SelectedIndex = -1;
			Data = Distance.DataEmpty;
		}

		protected override string StackValueToText(string value)
		{
			double meter;
			// An entry that does not parse shows as empty.
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out meter))
			{
				return DistanceToText(meter);
			}
			return string.Empty;
		}
		#endregion

		#region 変換
		/// <summary>
		/// 値を表示の文字列にする
		/// </summary>
		private string DistanceToText(Distance value)
		{
			if (!value.HasValue) { return string.Empty; }
			if (!m_Unit)
			{
				// Without a unit, the value shows with three decimals in the current culture. For
				// example, 2.5 becomes "2.500" where "." is the decimal point.
				return ((double)value).ToString("f" + Decimals);
			}
			return value.ToString(UnitFormat(ConstantData.DistanceUnit));
		}

		/// <summary>
		/// 表示の文字列を値にする(空・数値でないときは DataEmpty)
		/// </summary>
		private Distance TextToDistance(string text)
		{
			double number;
			// Empty text or text that is not a number gives DataEmpty.
			if (!TryParseNumber(text, out number)) { return Distance.DataEmpty; }
			if (!m_Unit)
			{
				return number;
			}
			// The number is turned back into text and parsed by Distance.Parse in the configured
			// unit, which yields metres.
			return Distance.Parse(number.ToString("R"), ConstantData.DistanceUnit);
		}

		/// <summary>
		/// 表示の単位の数値として読む(小数点は "." "," どちらも可)
		/// </summary>
		private static bool TryParseNumber(string text, out double number)
		{
			number = 0;
			if (text == null || text.Trim().Length == 0) { return false; }
			// Surrounding spaces are trimmed, the decimal separator is normalized, and then the
			// text is parsed in the current culture.
			return double.TryParse(NumberDecimalSeparator.Replace(text.Trim()), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
		}

		/// <summary>
		/// Maps IFeet to "I3" and UFeet to "U3"; every other unit, metres included, uses "M3".
		/// </summary>
		private static string UnitFormat(DistanceUnit unit)
		{
			switch (unit)
			{
				case DistanceUnit.IFeet: return "I" + Decimals;
				case DistanceUnit.UFeet: return "U" + Decimals;
			}
			return "M" + Decimals;
		}

		protected override bool IsValidText(string text)
		{
			double number;
			// The comparison uses the number as typed. With a feet unit, Max = 100 means 100 in
			// feet, not in metres.
			return TryParseNumber(text, out number) && m_Min <= number && number <= m_Max;
		}

		protected override string NormalizeText(string text)
		{
			// Text that is not a number normalizes to the empty string.
			return DistanceToText(TextToDistance(text));
		}
		#endregion
	}
}
