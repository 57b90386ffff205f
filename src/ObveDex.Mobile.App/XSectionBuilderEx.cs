/*
 * Computes a cross section at a given station and stores it, or updates the stored one, with
 * attribute bits added and removed. MakeupXSection gets the section from
 * XSectionControlEx.CalcXSection and then works inside one transaction. It either creates the
 * section record or updates the bits on an existing one. It then stores new build forms and points
 * when no stored build form matches a cached template; otherwise it passes the matches to
 * UpdatePnts. UpdatePnts turns each computed point's control flag on or off and adds or deletes
 * the control-target records that go with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断編集処理
	/// </summary>
	public static class XSectionBuilderEx
	{
		/// <summary>
		/// 横断にコード（「YA」）入力
		/// </summary>
		/// <param name="instance">データセンターのインスタンス</param>
		/// <param name="cumulativeDist">追加する累加距離</param>
		/// <param name="addAttributes">追加する属性</param>
		/// <param name="deleteAttributes">削除する属性</param>
		/// <returns>横断を作成できない場合はfalseを返す</returns>
		public static bool MakeupXSection( DataCenter instance,
			Distance cumulativeDist, 
			int addAttributes, int deleteAttributes )
		{
			DBConnection conn = instance.DBConnection;
			XSection xsec = new XSection();
			// 横断作成
			if( XSectionControlEx.CalcXSection( instance, 
				cumulativeDist, xsec, instance.XSectType ) == CalcResultStatus.Error ||
				xsec.ComposedPoints.Count == 0 )
			{
				// Nothing is written when the calculation fails or yields no points.
				return false;
			}
			try{
				conn.BeginTransaction();
				List<DbBuildForm> bflist = null;

				DbXSection xsdb = DbXSection.SearchDbByCumulativeDist(
					conn, instance.XSections.XSectionsID, cumulativeDist );
				if( xsdb == null )
				{
					// 新規に横断データを作成
					xsdb = new DbXSection();
					xsdb.XSectionsID = instance.XSections.XSectionsID;
					// ControlSect is true only when addAttributes has neither bit 1 nor bit 2; for
					// example, 2 gives false and 1 gives true.
					xsdb.ControlSect = (addAttributes & (1 << 1 | 1 << 2)) == 0;
					xsdb.CumulativeDist = cumulativeDist;
					xsdb.Attributes = addAttributes;
					xsdb.AddToDB( conn );
				}
				else
				{
					// A section being edited (bit 30) is left untouched: the empty transaction is
					// committed and false is returned.
					if( (xsdb.Attributes & (1 << 30)) != 0 )
					{
						conn.CommitTransaction(); 
						return false;
					}

					// 属性を更新
					xsdb.Attributes &= ~deleteAttributes;
					xsdb.Attributes |= addAttributes;
					xsdb.ControlSect = (addAttributes & (1 << 1 | 1 << 2)) == 0;
					xsdb.UpdateToDB( conn );

					// 型板のリストを取得
					bflist = new List<DbBuildForm>();
					List<DbBuildForm> buildList =
						DbBuildForm.GetBuildFormListFromDB( conn, xsdb.XSectionID );
					// Only build forms whose template is in the cached template list are kept, in
					// that list's order.
					foreach( DbBuildFormTemplate template in instance.XSectType.DbTemplateList )
					{
						DbBuildForm bf = buildList.Find( delegate( DbBuildForm build )
						{
							return build.TemplateID == template.TemplateID;
						});
						if( bf != null ) bflist.Add( bf );
					}
				}

				// 新規に横断データを追加する
				if( bflist == null || bflist.Count == 0 )
				{
					// Every computed build form that has points gets a new record with Attributes
					// 0, and its points are stored under it.
					for( int ind = 0; ind < xsec.BuildForm.Count; ++ind )
					{
						// 型板に対応する横断点のリスト
						List<ComposedPoint> cpList = new List<ComposedPoint>();

						// Points are taken by position from ComposedPntListByBuildForm when it has
						// that many entries; otherwise they are filtered by BuildFormID.
						if( ind < xsec.ComposedPntListByBuildForm.Count )
						{
							cpList = xsec.ComposedPntListByBuildForm[ind];
						}
						else
						{
							// 型板に対応する横断点を取得する
							cpList = xsec.ComposedPoints.FindAll( delegate( ComposedPoint cp )
							{
								return cp.BuildFormID == xsec.BuildForm[ind].BuildFormID;
							});
						}

						// データベースに追加
						if( cpList.Count > 0 )
						{
							DbBuildForm bf = new DbBuildForm();
							bf.Template = xsec.BuildForm[ind].Template;
							bf.XSectTypeID = xsec.BuildForm[ind].XSectTypeID;
							bf.XSectionID = xsdb.XSectionID;
							bf.Attributes = 0;
							bf.AddToDB( conn );

							XSectionBuilder.AddNewPnts( instance.DBConnection,
								cumulativeDist, xsec.CenterCoordinate.Z,
								cpList, bf, xsdb.ControlSect );
						}
					}
				}
				else
				{
					// Existing build forms are not rewritten; only the control state of the points
					// changes.
					UpdatePnts( instance, cumulativeDist, xsec, bflist, xsdb.ControlSect);
				}

				conn.CommitTransaction();
			}
			catch
			{
				conn.RollBackTransaction();
				return false;
			}

			return true;
		}

		/// <summary>
		/// 横断点のコントロール属性を更新する
		/// </summary>
		/// <param name="instance">データセンターのインスタンス</param>
		/// <param name="cumulativeDist">累加距離</param>
		/// <param name="xsec">横断</param>
		/// <param name="bfList">型板のリスト</param>
		/// <param name="control">コントロール点とするか</param>
		private static void UpdatePnts( DataCenter instance, Distance cumulativeDist, XSection xsec,
			List<DbBuildForm> bfList, bool control )
		{
			// コントロールターゲットのリストを取得
			List<DbFormCtrlTargetPnt> ctPntList =
				new List<DbFormCtrlTargetPnt>(); 
			List<DbFormCtrlTarget> ctList =
				new List<DbFormCtrlTarget>();
			// All control-target records for the given build forms are loaded once, so each point
			// is then matched in memory.
			foreach( DbBuildForm bf in bfList )
			{
				List<DbFormCtrlTargetPnt> tempCtPntList =
					DbFormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB( instance.DBConnection,
					bf.BuildFormID );
				if( tempCtPntList != null ) ctPntList.AddRange( tempCtPntList );

				List<DbFormCtrlTarget> tempCtList =
					DbFormCtrlTarget.GetFormCtrlTargetListFromDB( instance.DBConnection,
					bf.BuildFormID );
				if( tempCtList != null ) ctList.AddRange( tempCtList );
			}
			// 横断点を更新する
			for( int ind = 0; ind < xsec.ComposedPoints.Count; ++ind )
			{
				// A point going from controlled to not controlled loses its target-point records
				// and every target that names it at either end. A point becoming controlled gets
				// one target with both ends set to itself, plus a target-point record that links
				// it to its build form.
				DbComposedPnt cp = xsec.ComposedPoints[ind].ComposedPnt;
				// 削除する場合
				if( cp.Controled != null && cp.Controled == true && !control )
				{
					// 座標データベースを更新
					foreach( DbFormCtrlTargetPnt tgtpt in ctPntList.FindAll( 
						delegate( DbFormCtrlTargetPnt tgtpt )
						{
							return tgtpt.ComposedPntID == cp.ComposedPntID;
						}))
					{
						tgtpt.DeleteFromDB( instance.DBConnection );
					}
					foreach( DbFormCtrlTarget tgt in ctList.FindAll(
						delegate( DbFormCtrlTarget tgt )
						{
							return tgt.ComposedPntID1 == cp.ComposedPntID ||
							tgt.ComposedPntID2 == cp.ComposedPntID;
						}))
					{
						tgt.DeleteFromDB( instance.DBConnection );
					}
				}
				// 新規指定の場合
				if( ( cp.Controled == null || cp.Controled == false ) && control )
				{
					// ターゲットレコードを追加する
					DbFormCtrlTarget ct = new DbFormCtrlTarget();
					ct.ComposedPntID1 = cp.ComposedPntID;
					ct.ComposedPntID2 = cp.ComposedPntID;
					ct.XSectionsID = instance.XSections.XSectionsID;
					ct.AddToDB( instance.DBConnection );

					// テンプレートレコードを追加する
					DbFormCtrlTargetPnt ctpnt = new DbFormCtrlTargetPnt();
					ctpnt.BuildFormID = cp.BuildFormID;
					ctpnt.ComposedPntID = cp.ComposedPntID;
					// ct.FormCtrlTargetID is read only after ct.AddToDB, so ct is inserted first.
					ctpnt.FormCtrlTargetID = ct.FormCtrlTargetID;
					ctpnt.AddToDB( instance.DBConnection );

				}
				// コントロール点属性を更新
				cp.Controled = control;
				// データベースを更新する
				if( cp.ComposedPntID != 0 ) cp.UpdateToDB( instance.DBConnection );
			}
		}


	}
}
