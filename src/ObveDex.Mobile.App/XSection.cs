/*
 * Wraps one database cross-section row for calculation. The constructor copies cumulative distance
 * and the control-section and section-change flags from the row, starts all three lists empty and
 * marks the added distance as empty. The other properties are left for callers to fill. Attributes
 * and BuildFormID are read from the row and from the first build form each time rather than
 * stored.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断（一つの測点の横断面）
	/// データベースの横断、その構成線と構成点、中心線上の位置と方向を保持する。
	/// </summary>
	public class XSection
	{
		/// <summary>空の横断</summary>
		public XSection()
			: this(new DbXSection())
		{
		}

		/// <summary>データベースの横断から作る</summary>
		/// <param name="dbXSection">データベースの横断</param>
		public XSection(DbXSection dbXSection)
		{
			// The flags are copied, so XSectionControl.XSectionByXSectType can set XSectChg
			// separately on each copy without touching the row. Attributes still reads the row
			// directly.
			DbXSection = dbXSection;
			CumulativDist = dbXSection.CumulativeDist;
			ControlSect = dbXSection.ControlSect;
			XSectChg = dbXSection.XSectChg;
			BuildForm = new List<DbBuildForm>();
			ComposedPoints = new List<ComposedPoint>();
			ComposedPntListByBuildForm = new List<List<ComposedPoint>>();
			AddDistance = Distance.DataEmpty;
		}

		/// <summary>データベースの横断</summary>
		public DbXSection DbXSection { get; private set; }

		/// <summary>構成線</summary>
		public List<DbBuildForm> BuildForm { get; set; }

		/// <summary>最初の構成線のID（構成線が無ければ 0）</summary>
		public int BuildFormID
		{
			get { return BuildForm.Count > 0 ? BuildForm[0].BuildFormID : 0; }
		}

		/// <summary>構成点</summary>
		public List<ComposedPoint> ComposedPoints { get; set; }

		/// <summary>構成線ごとの構成点</summary>
		public List<List<ComposedPoint>> ComposedPntListByBuildForm { get; set; }

		/// <summary>中心の構成点</summary>
		public ComposedPoint CenterComposedPoint { get; set; }

		/// <summary>累加距離</summary>
		public Distance CumulativDist { get; set; }

		/// <summary>中心線上の座標</summary>
		public Coordinate CenterCoordinate { get; set; }

		/// <summary>測点名</summary>
		public string Name { get; set; }

		/// <summary>測点番号</summary>
		public int StationNo { get; set; }

		/// <summary>追加距離</summary>
		public Distance AddDistance { get; set; }

		/// <summary>管理断面</summary>
		public bool ControlSect { get; set; }

		/// <summary>断面変化（前後で形の異なる断面）</summary>
		public bool XSectChg { get; set; }

		/// <summary>線形の連続性を考慮して計算した</summary>
		public bool AlignmentValid { get; set; }

		/// <summary>構造物の種別</summary>
		public StructureType StructureType { get; set; }

		/// <summary>横断の基準となる接線の方向角</summary>
		public Angle TangentLineAngle { get; set; }

		/// <summary>横断の方向角（接線からの角度）</summary>
		public Angle DirectionAngle { get; set; }

		/// <summary>横断の属性（XSectAttributesT のビット）</summary>
		public int Attributes
		{
			get { return DbXSection.Attributes; }
		}

		/// <summary>方向の基準とする参照点（無ければ null）</summary>
		public int? TargetPntID { get; private set; }

		/// <summary>
		/// 横断の基準に中心線の接線そのものを使うか（線形の連続性を考慮する場合）
		/// </summary>
		public bool IsTangentPureAngle(bool alignmentValid)
		{
			return alignmentValid;
		}
	}
}
