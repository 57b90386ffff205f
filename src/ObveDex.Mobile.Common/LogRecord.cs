/*
 * Writes one job-log record as comma-separated lines to a TextWriter supplied by the caller. A
 * caller opens a record with LogStart, adds attribute, point and child lines, and closes it with
 * LogEnd, which repeats the tag stored by LogStart. Every line goes through WriteLine, which does
 * nothing when no writer was given. Format turns values into text, printing distances in metres
 * with four decimals and using the invariant culture for the rest.
 */
using System;
using System.Globalization;
using System.IO;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// ジョブログの1記録を書き込む。
	/// 記録は「T,タグ番号,日時」で始まり、属性は「A,属性番号,値」、終わりは「E,タグ番号」の1行ずつ。
	/// </summary>
	public class LogRecord
	{
		/// <summary>ログの書き込み先</summary>
		private readonly TextWriter m_Writer;

		/// <summary>開始中の記録のタグ番号</summary>
		private int m_Tag;

		/// <summary>
		/// 記録を作成する
		/// </summary>
		/// <param name="writer">ジョブのログ(なければ書き込まない)</param>
		/// <param name="station">現在の器械点</param>
		public LogRecord(TextWriter writer, Station station)
		{
			// A null writer is allowed; every write is then skipped.
			m_Writer = writer;
		}

		/// <summary>記録を開始する</summary>
		/// <param name="tag">タグ番号(TagNo)</param>
		public void LogStart(int tag)
		{
			m_Tag = tag;
			// Local time in a fixed pattern with the invariant culture, so the date separators
			// stay slashes whatever the device culture.
			WriteLine("T", tag.ToString(), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
		}

		/// <summary>記録を終了する</summary>
		public void LogEnd()
		{
			// Writes the tag of the last LogStart; with no earlier LogStart it writes 0.
			WriteLine("E", m_Tag.ToString());
		}

		/// <summary>属性値を書く(距離はm、角度はdms)</summary>
		/// <param name="atr">属性番号(AtrNo)</param>
		/// <param name="value">値</param>
		public void LogOutValue<T>(int atr, T value)
		{
			// The value is boxed into object, so Format can still tell a Distance or an Angle from
			// other types.
			WriteLine("A", atr.ToString(), Format(value));
		}

		/// <summary>整数の属性(方式など)を書く</summary>
		public void LogOutAtrb(int atr, int value)
		{
			WriteLine("A", atr.ToString(), value.ToString());
		}

		/// <summary>点P1を書く</summary>
		/// <param name="is3D">標高も書くか</param>
		public void LogOutCoordP1(SurveyCoordinate coord, bool is3D) { LogOutCoord("P1", coord, is3D); }
		/// <summary>点P2を書く</summary>
		public void LogOutCoordP2(SurveyCoordinate coord, bool is3D) { LogOutCoord("P2", coord, is3D); }
		/// <summary>点P3を書く</summary>
		public void LogOutCoordP3(SurveyCoordinate coord, bool is3D) { LogOutCoord("P3", coord, is3D); }
		/// <summary>点P4を書く</summary>
		public void LogOutCoordP4(SurveyCoordinate coord, bool is3D) { LogOutCoord("P4", coord, is3D); }
		/// <summary>計算点C1を書く</summary>
		public void LogOutCoordC1(SurveyCoordinate coord, bool is3D) { LogOutCoord("C1", coord, is3D); }
		/// <summary>計算点C2を書く</summary>
		public void LogOutCoordC2(SurveyCoordinate coord, bool is3D) { LogOutCoord("C2", coord, is3D); }

		/// <summary>円1の中心と半径を書く</summary>
		public void LogOutCoordCP1(SurveyCoordinate coord, Distance radius, bool is3D)
		{
			LogOutCoord("CP1", coord, is3D);
			// The radius goes on its own "R" line after the centre line, for example
			// "R,CP1,25.0000".
			WriteLine("R", "CP1", Format(radius));
		}

		/// <summary>円2の中心と半径を書く</summary>
		public void LogOutCoordCP2(SurveyCoordinate coord, Distance radius, bool is3D)
		{
			LogOutCoord("CP2", coord, is3D);
			WriteLine("R", "CP2", Format(radius));
		}

		/// <summary>DBに登録した座標を書く</summary>
		/// <param name="kind">種別記号</param>
		public void LogOutDbCoord(SurveyCoordinate coord, string kind)
		{
			// Database points always carry the elevation.
			LogOutCoord(kind, coord, true);
		}

		/// <summary>面積計算の構成点を書く</summary>
		public void LogChildCalArea(string pointName, Coordinate coord)
		{
			WriteLine("S", pointName, Format(coord.N), Format(coord.E), Format(coord.Z));
		}

		/// <summary>路線計算の参照点を書く</summary>
		public void LogChildCalRefPt(SurveyCoordinate refCoord, string name, Coordinate center,
			Distance offsetDist, Distance height, Distance cumulativeDist, string memo)
		{
			LogOutCoord("REF", refCoord, true);
			WriteLine("S", name, Format(center.N), Format(center.E), Format(center.Z),
				Format(offsetDist), Format(height), Format(cumulativeDist), memo);
		}

		/// <summary>勾配(%)の記録文字列</summary>
		public static string ToString_rVp(double percent)
		{
			// NaN becomes an empty field; 2.5 gives "2.500%".
			return double.IsNaN(percent) ? string.Empty : percent.ToString("f3", CultureInfo.InvariantCulture) + "%";
		}

		/// <summary>法勾配(1:n)の記録文字列</summary>
		public static string ToString_rGD(double ratio)
		{
			// NaN and infinity become an empty field; 1.5 gives "1:1.500".
			return (double.IsNaN(ratio) || double.IsInfinity(ratio)) ? string.Empty : "1:" + ratio.ToString("f3", CultureInfo.InvariantCulture);
		}

		/// <summary>点を1行で書く(点名,N,E[,Z])</summary>
		private void LogOutCoord(string label, SurveyCoordinate coord, bool is3D)
		{
			Coordinate c = coord.Coordinate;
			// The line holds the label, the point name, N and E, and adds Z only when is3D is
			// true.
			if (is3D)
			{
				WriteLine(label, coord.PointName, Format(c.N), Format(c.E), Format(c.Z));
			}
			else
			{
				WriteLine(label, coord.PointName, Format(c.N), Format(c.E));
			}
		}

		/// <summary>値を記録用の文字列にする</summary>
		private static string Format(object value)
		{
			if (value is Distance)
			{
				// An empty distance gives an empty field; 12.34567 m gives "12.3457".
				return ((Distance)value).ToString("M4", CultureInfo.InvariantCulture);
			}
			if (value is Angle)
			{
				return ((Angle)value).ToString("S1", CultureInfo.InvariantCulture);
			}
			// Other values go through Convert.ToString with the invariant culture, so decimals
			// always use a dot, and null gives an empty field.
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>カンマ区切りで1行書く</summary>
		private void WriteLine(params string[] items)
		{
			if (m_Writer == null)
			{
				return;
			}
			// Items are joined as they are, with no quoting.
			m_Writer.WriteLine(string.Join(",", items));
		}
	}
}
