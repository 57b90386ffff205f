/*
 * Static helpers that connect the job database to cross-section calculations. They convert between
 * cumulative distance and station names through NumberPoint, and collect sections, build forms and
 * composed points for the selected road, optionally filtered by section type. They also place
 * composed points in plan from a section's centre and angles, and interpolate points by code
 * between two sections. SetComposedPntData and SetComposedPntHeight convert between database
 * points and the ComposedPointData that CalcMain works on.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の計算
	/// 横断の構成線・構成点をデータベースから集め、構成点の座標を求め、前後の横断から途中の横断を
	/// 補間し、測点名と累加距離を変換する。
	/// </summary>
	public class XSectionControl
	{
		#region 測点
		/// <summary>累加距離の測点名（求まらなければ空）</summary>
		public static string GetCenterName(DataCenter instance, Distance cumulativeDist)
		{
			// A new NumberPoint is built from the current alignment and break list on each call,
			// so the result reflects their present state.
			NumberPoint no = new NumberPoint(instance.Horizontal, instance.BrakeList);
			if (no.CalcStationNo(cumulativeDist) == false)
			{
				return string.Empty;
			}
			return no.ToString(RoadInfoPrmIO.GetPrefix(instance));
		}

		/// <summary>測点番号と追加距離の累加距離（求まらなければ DataEmpty）</summary>
		public static Distance GetCumulativeDist(DataCenter instance, int stationNo, Distance addDistance)
		{
			NumberPoint no = new NumberPoint(instance.Horizontal, instance.BrakeList);
			return no.CalcCumulativeDist(stationNo, addDistance) ? no.CumulativeDist : Distance.DataEmpty;
		}

		/// <summary>累加距離にある制御起終点（無ければ null）</summary>
		public static CoordinateControlList.ElementPnt FindXSectionName(Distance cumulativeDist, List<CoordinateControlList.ElementPnt> elementPnts)
		{
			// Distances are compared with RoundCalc.Compare rather than ==, so values that match
			// after its rounding still count as equal. The first match in list order is returned.
			return elementPnts.Find(e => RoundCalc.Compare(e.CumulativDist, cumulativeDist) == 0);
		}

		/// <summary>
		/// 屈曲点（連続した線形が無いとき、要素点で折れる点）にある累加距離か
		/// </summary>
		public static bool CheckBend(BaseDataCenter instance, Distance cumulativeDist)
		{
			return !instance.AlignmentValid && FindXSectionName(cumulativeDist, instance.CoordinateControlList.ListEMDist) != null;
		}
		#endregion

		#region 横断・構成線・構成点の取得
		/// <summary>選択中の路線の横断群ID</summary>
		public static int GetXSectionsID(DataCenter instance)
		{
			// instance.XSections must be set here. GetDbXSectionList is the variant that checks it
			// for null.
			return instance.XSections.XSectionsID;
		}

		/// <summary>選択中の路線の横断（横断群が無ければ null）</summary>
		public static List<DbXSection> GetDbXSectionList(DataCenter instance)
		{
			if (instance.XSections == null)
			{
				return null;
			}
			return DbXSection.GetXSectionListFromDB(instance.DBConnection, instance.XSections.XSectionsID);
		}

		/// <summary>横断の構成線のうち、横断の種類のもの</summary>
		public static List<DbBuildForm> GetBuildFormList(DataCenter instance, int xSectionID, XSectType xsectType)
		{
			List<DbBuildForm> list = DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, xSectionID);
			// Only the first type row is used for filtering. With no type, or a type without rows,
			// every build form of the section is returned.
			if (xsectType != null && xsectType.DbXSectTypeList.Count > 0)
			{
				int xSectTypeID = xsectType.DbXSectTypeList[0].XSectTypeID;
				list = list.FindAll(bf => bf.XSectTypeID == xSectTypeID);
			}
			return list;
		}

		/// <summary>横断の構成点（横断の種類の構成線の順）</summary>
		public static List<DbComposedPnt> GetComposedPointListFromXSectionID(BaseDataCenter instance, int xSectionID, XSectType xsectType)
		{
			List<DbComposedPnt> list = new List<DbComposedPnt>();
			// The cast requires instance to be a DataCenter; any other BaseDataCenter throws
			// InvalidCastException.
			foreach (DbBuildForm bf in GetBuildFormList((DataCenter)instance, xSectionID, xsectType))
			{
				list.AddRange(DbComposedPnt.GetComposedPntListFromDB(instance.DBConnection, bf.BuildFormID));
			}
			return list;
		}

		/// <summary>
		/// データベースの横断を、横断の種類の構成線を持つ横断にする
		/// 断面変化の横断は、変化前と変化後の二つの横断になる。
		/// </summary>
		public static List<XSection> XSectionByXSectType(DataCenter instance, DbXSection dbXSection, XSectType xsectType)
		{
			List<XSection> list = new List<XSection>();
			List<DbBuildForm> buildForms = GetBuildFormList(instance, dbXSection.XSectionID, xsectType);
			// A section-change section yields two objects, first with XSectChg false and then
			// true. Each holds only the build forms whose CheckAttributesXSectChg result matches
			// that value. Any other section yields one object with all its build forms.
			foreach (bool xSectChg in dbXSection.XSectChg ? new[] { false, true } : new[] { false })
			{
				XSection xSec = new XSection(dbXSection);
				xSec.XSectChg = xSectChg;
				xSec.BuildForm = dbXSection.XSectChg
					? buildForms.FindAll(bf => bf.CheckAttributesXSectChg(instance.DBConnection) == xSectChg)
					: buildForms;
				list.Add(xSec);
			}
			return list;
		}
		#endregion

		#region 構成点の計算
		/// <summary>
		/// データベースの構成点の値で構成点の座標を求める
		/// </summary>
		public static void CalcComposedPointCoordinate(XSection xSec, DbComposedPnt dbComposedPnt, ComposedPoint composedPoint, bool alignmentValid)
		{
			composedPoint.CLLength = dbComposedPnt.CLOffset;
			composedPoint.Height = dbComposedPnt.H;
			CalcComposedPointCoordinate(xSec, composedPoint, alignmentValid);
		}

		/// <summary>
		/// 構成点の座標を、横断の中心から横断方向へ CL離れ 進んだ位置に求める
		/// （横断方向は接線からの方向角。方向角が無ければ接線に直角、右が正）。
		/// 構成点の高さ（標高）を座標の標高とする。
		/// </summary>
		public static void CalcComposedPointCoordinate(XSection xSec, ComposedPoint composedPoint, bool alignmentValid)
		{
			// A direction angle of exactly 0 counts as unset and becomes π/2, a right angle to the
			// tangent. For example, tangent 0, an unset direction and CLLength 5 give azimuth π/2,
			// so N is unchanged and E grows by 5. Azimuth is measured from N toward E.
			double direction = (double)xSec.DirectionAngle == 0.0 ? Math.PI / 2.0 : (double)xSec.DirectionAngle;
			double azimuth = xSec.TangentLineAngle + direction;
			Coordinate center = xSec.CenterCoordinate;
			composedPoint.Coordinate = new Coordinate(
				center.N + composedPoint.CLLength * Math.Cos(azimuth),
				center.E + composedPoint.CLLength * Math.Sin(azimuth),
				composedPoint.Height);
		}

		/// <summary>構成点を計算データにする</summary>
		public static List<ComposedPointData> SetComposedPntData(List<DbComposedPnt> composedPnts)
		{
			// The source row is kept in ComposedPnt so that SetComposedPntHeight can build a
			// ComposedPoint from it again.
			return composedPnts.ConvertAll(p =>
			{
				ComposedPointData data = new ComposedPointData();
				data.ComposedPnt = p;
				data.Code = p.CPCode;
				data.CLLength = p.CLOffset;
				data.Height = p.H;
				return data;
			});
		}

		/// <summary>計算データを構成点にする</summary>
		public static List<ComposedPoint> SetComposedPntHeight(List<ComposedPointData> composedPointData)
		{
			return composedPointData.ConvertAll(d =>
			{
				ComposedPoint point = new ComposedPoint(d.ComposedPnt);
				point.Code = d.Code;
				point.CLLength = d.CLLength;
				point.Height = d.Height;
				return point;
			});
		}

		/// <summary>
		/// 前後の横断の同じコードの構成点から、途中の累加距離の構成点を直線補間で求める
		/// </summary>
		public static void CalcMain(BaseDataCenter instance, List<ComposedPointData> dataP, List<ComposedPointData> dataN, XSection xSecP, XSection xSecN, Distance cumulativeDist, List<ComposedPointData> results)
		{
			// t is the fraction of the way from the previous section to the next, and it is not
			// clamped. For example, sections at 100 and 120 and a distance of 105 give t 0.25, so
			// offsets 3.0 and 5.0 become 3.5. Equal section distances give t 0, which copies the
			// previous values.
			double length = xSecN.CumulativDist - xSecP.CumulativDist;
			double t = length == 0.0 ? 0.0 : (cumulativeDist - xSecP.CumulativDist) / length;
			foreach (ComposedPointData p in dataP)
			{
				// Only codes found in both lists produce a result, in dataP order. If dataN holds
				// a code twice, the first one is used. Each result carries the next section's
				// ComposedPnt.
				ComposedPointData n = dataN.Find(d => d.Code == p.Code);
				if (n == null) continue;
				ComposedPointData data = new ComposedPointData();
				data.ComposedPnt = n.ComposedPnt;
				data.Code = p.Code;
				data.CLLength = p.CLLength + (n.CLLength - p.CLLength) * t;
				data.Height = p.Height + (n.Height - p.Height) * t;
				results.Add(data);
			}
		}

		/// <summary>
		/// 型板の構成の種類を構成点に合わせる。
		/// 構成点は構成の種類を持たない（呼び出し側が読む構成の種類は無い）ので、変えるものは無い。
		/// </summary>
		protected static void ChangeComponentType(int databaseVersion, DbBuildFormTemplate template, ComposedPoint composedPoint)
		{
		}
		#endregion
	}
}
