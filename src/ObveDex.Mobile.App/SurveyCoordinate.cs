/*
 * Holds a survey point: a Coordinate plus a name, code, note, database ID, type, data source,
 * recording function and time stamp. Every constructor runs through the parameterless one, so
 * Empty resets all fields before any given values are applied. The copy constructor and Copy take
 * over every field of another instance. Type is stored as an int, while TypeT names its values 0
 * and 1.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測量座標(座標値に点名・コード・出所などを持つ)
	/// </summary>
	public class SurveyCoordinate
	{
		/// <summary>座標の出所</summary>
		public enum DataSourceT
		{
			/// <summary>手入力</summary>
			MANUAL = 0,
			/// <summary>計算</summary>
			Calc = 1,
			/// <summary>QRコード読み取り</summary>
			QRSCAN = 2,
			/// <summary>転送</summary>
			TRANSFER = 3,
		}

		/// <summary>座標の種別</summary>
		public enum TypeT
		{
			/// <summary>道路用</summary>
			ForRoad = 0,
			/// <summary>QRデータ</summary>
			QrData = 1,
		}

		/// <summary>値のない座標</summary>
		public SurveyCoordinate()
		{
			Empty();
		}

		/// <summary>座標値から</summary>
		public SurveyCoordinate(Coordinate coordinate)
			: this()
		{
			// Only the coordinate is set here; the name, code and other fields keep the defaults
			// that Empty gave them.
			Coordinate = coordinate;
		}

		/// <summary>N・E・Zから</summary>
		public SurveyCoordinate(Distance n, Distance e, Distance z)
			: this(new Coordinate(n, e, z))
		{
		}

		/// <summary>N・E・Z・点名から</summary>
		public SurveyCoordinate(Distance n, Distance e, Distance z, string pointName)
			: this(n, e, z)
		{
			PointName = pointName;
		}

		/// <summary>複製</summary>
		public SurveyCoordinate(SurveyCoordinate source)
			: this()
		{
			Copy(source);
		}

		/// <summary>座標値</summary>
		public Coordinate Coordinate { get; set; }

		/// <summary>点名</summary>
		public string PointName { get; set; }

		/// <summary>コード</summary>
		public string PointCode { get; set; }

		/// <summary>備考</summary>
		public string Note { get; set; }

		/// <summary>座標ID(0:未選択, 負:DBにない座標)</summary>
		public int CoordID { get; set; }

		/// <summary>種別(TypeT)</summary>
		public int Type { get; set; }

		/// <summary>座標の出所</summary>
		public DataSourceT DataSource { get; set; }

		/// <summary>記録機能</summary>
		public RecordedFunction RecordedFunction { get; set; }

		/// <summary>記録日時</summary>
		public DateTime TimeStamp { get; set; }

		/// <summary>値を空にする</summary>
		public void Empty()
		{
			Coordinate = new Coordinate();
			PointName = string.Empty;
			PointCode = string.Empty;
			Note = string.Empty;
			CoordID = 0;
			Type = 0;
			DataSource = DataSourceT.MANUAL;
			RecordedFunction = RecordedFunction.Undefined;
			TimeStamp = DateTime.MinValue;
		}

		/// <summary>N・E・Zのどれも値を持たないか</summary>
		public bool IsEmpty()
		{
			// True only when none of N, E and Z has a value. A point with only Z is therefore not
			// empty, yet it still fails IsExist2D.
			return !Coordinate.N.HasValue && !Coordinate.E.HasValue && !Coordinate.Z.HasValue;
		}

		/// <summary>N・Eが値を持っているか</summary>
		public bool IsExist2D()
		{
			return Coordinate.IsExist2D();
		}

		/// <summary>N・E・Zが値を持っているか</summary>
		public bool IsExist3D()
		{
			// Needs both a plan position and a height; N and E alone pass IsExist2D but not this
			// check.
			return Coordinate.IsExist2D() && Coordinate.Z.HasValue;
		}

		/// <summary>全項目を複写する</summary>
		public void Copy(SurveyCoordinate source)
		{
			// Every property is taken over, CoordID included, so the copy carries the same CoordID
			// as its source.
			Coordinate = source.Coordinate;
			PointName = source.PointName;
			PointCode = source.PointCode;
			Note = source.Note;
			CoordID = source.CoordID;
			Type = source.Type;
			DataSource = source.DataSource;
			RecordedFunction = source.RecordedFunction;
			TimeStamp = source.TimeStamp;
		}
	}
}
