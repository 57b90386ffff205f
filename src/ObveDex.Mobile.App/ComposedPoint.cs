/*
 * Wraps a cross-section composed point from the database and adds working values used in
 * calculation. The row constructor copies the CL offset, height, code, location type and control
 * flag into settable properties, so later reassignments change only this object. ComposedPntID and
 * BuildFormID always read through to the row. The copy constructor shares the same row reference
 * and also carries Coordinate, SlopeType and MeasuredFormCtrl.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の構成点
	/// データベースの構成点に、計算した中心線からの距離・高さ・座標を加えて保持する。
	/// </summary>
	public class ComposedPoint
	{
		/// <summary>空の構成点（中心などの計算点）</summary>
		public ComposedPoint()
			: this(new DbComposedPnt())
		{
		}

		/// <summary>データベースの構成点から作る</summary>
		/// <param name="composedPnt">データベースの構成点</param>
		public ComposedPoint(DbComposedPnt composedPnt)
		{
			// Reassigning these properties later does not reassign the row's fields. Coordinate,
			// SlopeType and MeasuredFormCtrl are not taken from the row and keep their defaults
			// until set.
			ComposedPnt = composedPnt;
			CLLength = composedPnt.CLOffset;
			Height = composedPnt.H;
			Code = composedPnt.CPCode;
			LocationType = composedPnt.LocationType;
			Control = composedPnt.Controled;
		}

		/// <summary>構成点を写した構成点を作る（データベースの構成点は同じもの）</summary>
		/// <param name="source">元の構成点</param>
		public ComposedPoint(ComposedPoint source)
		{
			// Only the reference is taken, so both objects point at one database row.
			ComposedPnt = source.ComposedPnt;
			Code = source.Code;
			CLLength = source.CLLength;
			Height = source.Height;
			Coordinate = source.Coordinate;
			LocationType = source.LocationType;
			SlopeType = source.SlopeType;
			Control = source.Control;
			MeasuredFormCtrl = source.MeasuredFormCtrl;
		}

		/// <summary>データベースの構成点を写した構成点を作る</summary>
		public static ComposedPoint CopyComposedPoint(DbComposedPnt composedPnt)
		{
			// Does the same as the constructor that takes a row.
			return new ComposedPoint(composedPnt);
		}

		/// <summary>データベースの構成点</summary>
		public DbComposedPnt ComposedPnt { get; private set; }

		/// <summary>構成点ID</summary>
		public int ComposedPntID
		{
			get { return ComposedPnt.ComposedPntID; }
		}

		/// <summary>構成線ID</summary>
		public int BuildFormID
		{
			get { return ComposedPnt.BuildFormID; }
		}

		/// <summary>構成点コード</summary>
		public string Code { get; set; }

		/// <summary>中心線からの距離（CL離れ）</summary>
		public Distance CLLength { get; set; }

		/// <summary>高さ</summary>
		public Distance Height { get; set; }

		/// <summary>座標</summary>
		public Coordinate Coordinate { get; set; }

		/// <summary>位置区分（左・中・右）</summary>
		public LocationType LocationType { get; set; }

		/// <summary>勾配の区分</summary>
		public SlopeType SlopeType { get; set; }

		/// <summary>管理点</summary>
		public bool Control { get; set; }

		/// <summary>出来形管理で計測済み</summary>
		public bool MeasuredFormCtrl { get; set; }
	}
}
