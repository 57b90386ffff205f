/*
 * Writes cross-section data into the job database. AddNewPnts stores the given composed points
 * under one build form, optionally as control points, each with a target row and a target-point
 * row. MakeupXSection rewrites an existing section. It sets the section's attribute bits, then
 * moves each matching composed point to the offset and height that XSectionControl.CalcMain
 * interpolates from the neighbouring sections.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の作成（構成点をデータベースへ書き込む）
	/// </summary>
	public class XSectionBuilder
	{
		/// <summary>
		/// 構成線の構成点をデータベースへ加える
		/// </summary>
		/// <param name="dbConnection">ジョブのデータベース接続</param>
		/// <param name="cumulativeDist">横断の累加距離</param>
		/// <param name="centerHeight">横断の中心の標高</param>
		/// <param name="composedPoints">構成点（中心からの距離と標高。標高の無い点は中心の標高）</param>
		/// <param name="buildForm">構成線</param>
		/// <param name="control">管理点として加える（ターゲットも登録する）</param>
		public static void AddNewPnts(DBConnection dbConnection, Distance cumulativeDist, Distance centerHeight, List<ComposedPoint> composedPoints, DbBuildForm buildForm, bool control)
		{
			// The section is loaded only to supply XSectionsID for the target rows, and it is
			// loaded even when control is false.
			DbXSection xsec = new DbXSection();
			xsec.ReadFromDB(dbConnection, buildForm.XSectionID);
			foreach (ComposedPoint cp in composedPoints)
			{
				DbComposedPnt pnt = cp.ComposedPnt;
				pnt.BuildFormID = buildForm.BuildFormID;
				pnt.CPCode = cp.Code;
				pnt.CLOffset = cp.CLLength;
				// A point without its own height takes the centre height. For example, a null
				// Height with centerHeight 12.300 is stored as H 12.300.
				pnt.H = cp.Height.HasValue ? cp.Height : centerHeight;
				pnt.LocationType = cp.LocationType;
				pnt.Controled = control;
				// The target rows below read pnt.ComposedPntID and ct.FormCtrlTargetID after the
				// AddToDB calls, so those saves must come first.
				pnt.AddToDB(dbConnection);
				if (control)
				{
					// 管理点のターゲットレコードを追加する（XSectionBuilderEx の新規指定と同じ）
					DbFormCtrlTarget ct = new DbFormCtrlTarget();
					// Both ends name the same point, which marks a single-point target.
					// FormCtrlTargetForm also treats equal ends this way and keeps such targets
					// out of its user list.
					ct.ComposedPntID1 = pnt.ComposedPntID;
					ct.ComposedPntID2 = pnt.ComposedPntID;
					ct.XSectionsID = xsec.XSectionsID;
					ct.AddToDB(dbConnection);
					DbFormCtrlTargetPnt ctpnt = new DbFormCtrlTargetPnt();
					ctpnt.BuildFormID = pnt.BuildFormID;
					ctpnt.ComposedPntID = pnt.ComposedPntID;
					ctpnt.FormCtrlTargetID = ct.FormCtrlTargetID;
					ctpnt.AddToDB(dbConnection);
				}
			}
		}

		/// <summary>
		/// 累加距離にある横断を通常の横断として作り直す。
		/// 横断の属性から deleteAttributes を落として addAttributes を立て、構成線ごとに、前後の横断の
		/// 同じ型板の構成線の構成点を累加距離で直線補間して、コードの同じ構成点の CL離れと標高にする
		/// （構成点は消さないので、杭打ちの記録は残る）。前後の一方にしか横断が無ければその形のまま。
		/// </summary>
		/// <param name="instance">データセンターのインスタンス</param>
		/// <param name="xSecFormDatas">横断と構成線の対応（累加距離順。作り直す横断を含まないもの）</param>
		/// <param name="cumulativeDist">横断の累加距離</param>
		/// <param name="addAttributes">追加する属性</param>
		/// <param name="deleteAttributes">削除する属性</param>
		/// <returns>累加距離に横断が無いか、対応が無ければ false</returns>
		public static bool MakeupXSection(DataCenter instance, List<DbXSectionFormData> xSecFormDatas, Distance cumulativeDist, int addAttributes, int deleteAttributes)
		{
			DBConnection conn = instance.DBConnection;
			DbXSection xsdb = DbXSection.SearchDbByCumulativeDist(conn, instance.XSections.XSectionsID, cumulativeDist);
			DbXSectionFormData prev = xSecFormDatas.FindLast(f => f.XSection.CumulativeDist <= cumulativeDist);
			DbXSectionFormData next = xSecFormDatas.Find(f => f.XSection.CumulativeDist >= cumulativeDist);
			if (xsdb == null || (prev == null && next == null))
			{
				return false;
			}
			// With only one neighbour, both sides use it. CalcMain then sees zero length and t =
			// 0, so the points copy that section's shape.
			prev = prev ?? next;
			next = next ?? prev;

			// Bits are cleared before new ones are set, so a bit in both masks ends up set. For
			// example, Attributes 0110 with delete 0100 and add 0001 gives 0011.
			xsdb.Attributes = (xsdb.Attributes & ~deleteAttributes) | addAttributes;
			xsdb.UpdateToDB(conn);
			foreach (DbBuildForm bf in DbBuildForm.GetBuildFormListFromDB(conn, xsdb.XSectionID))
			{
				DbBuildForm bfP = prev.BuildForms.Find(b => b.TemplateID == bf.TemplateID);
				DbBuildForm bfN = next.BuildForms.Find(b => b.TemplateID == bf.TemplateID);
				// A build form whose template is missing from either neighbour keeps its stored
				// points.
				if (bfP == null || bfN == null)
				{
					continue;
				}
				List<ComposedPointData> results = new List<ComposedPointData>();
				XSectionControl.CalcMain(instance,
					XSectionControl.SetComposedPntData(DbComposedPnt.GetComposedPntListFromDB(conn, bfP.BuildFormID)),
					XSectionControl.SetComposedPntData(DbComposedPnt.GetComposedPntListFromDB(conn, bfN.BuildFormID)),
					new XSection(prev.XSection), new XSection(next.XSection), cumulativeDist, results);
				foreach (DbComposedPnt cp in DbComposedPnt.GetComposedPntListFromDB(conn, bf.BuildFormID))
				{
					// Points are matched by code. A point with no result for its code keeps its
					// values, and no point is ever added or removed.
					ComposedPointData data = results.Find(d => d.Code == cp.CPCode);
					if (data != null)
					{
						cp.CLOffset = data.CLLength;
						cp.H = data.Height;
						cp.UpdateToDB(conn);
					}
				}
			}
			return true;
		}
	}
}
