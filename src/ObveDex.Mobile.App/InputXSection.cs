/*
 * Adds, replaces and deletes cross sections in the database through the DataCenter's connection,
 * each step inside its own transaction. AddXSection first makes sure the XSections and XSectType
 * records exist by calling Initialize. It refuses a station that is off the center line, and it
 * removes an unprotected section already at the same cumulative distance. It then writes one
 * section record, one build form and the section's points. EditXSection either replaces the old
 * section through AddXSection when the distance changes, or rewrites one build form's points in
 * place. DeleteXSection removes build forms and their data, and deletes the section record once
 * none remain.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の追加、削除
	/// </summary>
	public class InputXSection
	{
		/// <summary>
		/// 横断を追加する
		/// </summary>
		/// <param name="instance">データセンターのインスタンス</param>
		/// <param name="xsection">横断のオブジェクト</param>
		/// <param name="connectFlag">トライアングルメッシュにつながりがあるか</param>
		/// <returns>成功の場合はtrue， 失敗の場合はfalseを返す</returns>
		public static bool AddXSection( DataCenter instance, XSection xsection, bool connectFlag )
		{
			// Initialize loads or creates the XSections and XSectType records on first use, so the
			// XSectionsID and template list read below have values.
			if( instance.XSections == null || instance.XSections.XSectionsID == 0 )
			{
				Initialize( instance );
			}
			List<ComposedPoint> compPnts = xsection.ComposedPoints;
			Distance cumulativeDist = xsection.CumulativDist;

			// 横断点がなければ処理しない
			if( compPnts == null || compPnts.Count == 0 ) return false;

			// A zero HorizontalID means no alignment is loaded, so there is no center line to
			// place the section on.
			if( instance.Horizontal.HorizontalID == 0 || !instance.Horizontal.IsOnCenterLine( cumulativeDist ))
			{
				return false;
			}

			// 指定された数次と同じ横断があるかを確認する
			List<XSectionData> xsecList = XSectionControlEx.GetGlobalXSectionDataList();
			if( xsecList != null && xsecList.Count > 0 )
			{
				// Stations are matched with RoundCalc.Compare equal to zero, not exact equality,
				// so two distances that RoundCalc treats as the same count as one station.
				XSectionData xsec = xsecList.Find( delegate( XSectionData xsect )
				{
					return RoundCalc.Compare(xsect.XSection.CumulativDist, cumulativeDist ) == 0;
				});
				if( xsec != null )
				{
					foreach( DbBuildForm bf in xsec.BuildForm )
					{
						// The mask is 7 (bits 0 to 2). This method itself writes 1 or 2 into
						// bf.Attributes, so a section added here cannot be overwritten by a later
						// add at the same station.
						if( (bf.Attributes & (1 << 0 | 1 << 1 | 1 << 2)) != 0 )
						{
							return false;
						}
					}
					// Bit 8 on the section record also protects it from replacement.
					if( (xsec.XSection.Attributes & (1 << 8)) != 0 )
					{
						return false;
					}
					// DeleteXSection opens and commits its own transaction, so this removal is
					// kept even if the insert below rolls back.
					DeleteXSection( instance, xsec.XSection );
				}
			}

			bool rtnFlag = false;
			try 
			{
				instance.DBConnection.BeginTransaction();

				// 横断番号オブジェクトを作る
				DbXSection dbxsec = new DbXSection();
				// The new record always belongs to the current XSections group and is a control
				// section with no names.
				dbxsec.XSectionsID = instance.XSections.XSectionsID;
				dbxsec.ControlSect = true;
				dbxsec.CumulativeDist = cumulativeDist;
				dbxsec.XSectionName = null;
				dbxsec.XSectionName2 = null;
				dbxsec.AddToDB( instance.DBConnection );

				// newXSec only carries the caller's center coordinate; its Z is the elevation
				// handed to AddNewPnts.
				XSection newXSec = new XSection( dbxsec );
				newXSec.CenterCoordinate = xsection.CenterCoordinate;

				// 型板のリストを作る
				List<DbBuildForm> bfList = new List<DbBuildForm>();

				DbBuildForm bf = null;
				DbBuildFormTemplate template = null;
				// 新規データ
				if( xsection.BuildForm.Count != 0 )
				{
					// The caller's first build form is used only to find its template; that form
					// itself is not reused, because a new one is always written below.
					bf = DbBuildForm.SearchDB( instance.DBConnection,
						xsection.BuildForm[0].BuildFormID );
					if( bf != null )
					{
						template = DbBuildFormTemplate.SearchDB(
							instance.DBConnection, bf.TemplateID );
					}
				}
				// Fallback order: if no template is cached, create and cache "Template1";
				// otherwise use the cached template whose Number is 1, or else the first one in
				// the list.
				if( template == null )
				{
					// 標準型板を追加
					if( instance.XSectType.DbTemplateList.Count == 0 )
					{
						template = new DbBuildFormTemplate();
						template.XSectionsID = instance.XSections.XSectionsID;
						template.Name = "Template1";
						template.AddToDB( instance.DBConnection );
						instance.XSectType.DbTemplateList.Add( template );
					}

					// 標準型板を使う
					else
					{
						foreach( DbBuildFormTemplate tmp in
							instance.XSectType.DbTemplateList )
						{
							if( tmp.Number == 1 )
							{
								template = tmp;
								break;
							}
						}
						if( template == null )
						{
							template = instance.XSectType.DbTemplateList[0];
						}
					}
				}
				if( template == null )
				{
					instance.DBConnection.RollBackTransaction();
					return false;
				}

				// 横断を追加するとき，常に型板を追加する
				bf = new DbBuildForm();
				// The value is 2 (bit 1) when connected to the triangle mesh and 1 (bit 0)
				// otherwise.
				bf.Attributes = connectFlag? 1 << 1: 1 << 0;
				bf.XSectionID = dbxsec.XSectionID;
				// XSectTypeID keeps its default when no cross-section type is loaded.
				if( instance.XSectType.DbXSectTypeList.Count != 0 )
				{
					bf.XSectTypeID = instance.XSectType.DbXSectTypeList[0].XSectTypeID;
				}
				bf.Template = template;				
				bf.AddToDB( instance.DBConnection );

				// 横断点追加
				foreach( ComposedPoint cp in compPnts )
				{
					// Each point's Code is copied into its DB record before saving, so the stored
					// point keeps the code.
					cp.ComposedPnt.CPCode = cp.Code;
				}
				// The points are stored under the new build form, at this station and at the
				// center elevation.
				XSectionBuilder.AddNewPnts( instance.DBConnection, cumulativeDist,
					newXSec.CenterCoordinate.Z,
					compPnts, bf, dbxsec.ControlSect );

				instance.DBConnection.CommitTransaction();
				rtnFlag = true;
			}
			catch( Exception ex )
			{
				// Any failure rolls back the whole insert, shows the message and makes the method
				// return false.
				instance.DBConnection.RollBackTransaction();
				MesBox.Show( ex.Message );
				rtnFlag = false;
			}

			return rtnFlag;
		}
		/// <summary>
		/// 横断を削除する
		/// </summary>
		/// <param name="dc">データセンターのインスタンス</param>
		/// <param name="xsec">削除する横断</param>
		public static void DeleteXSection( DataCenter dc, XSection xsec )
		{
			// Runs in its own transaction, so a caller that already holds an open transaction on
			// this connection should not call it.
			try{
				dc.DBConnection.BeginTransaction();

				// 削除する型板のリスト
				DbXSection dbXSec = xsec.DbXSection;
				List<DbBuildForm> bfList = xsec.BuildForm;
				// 横断、型板、横断ポイント
				if( bfList != null && bfList.Count > 0 )
				{
					foreach( DbBuildForm build in bfList )
					{
						// Removes the build form together with the data stored under it.
						DbBuildForm.DeleteRelatedDataFromDB( dc.DBConnection, build.BuildFormID, true );

						// もし既に別の型板バージョンに使われていない場合はテンプレートを削除
						if( DbBuildFormTemplate.SearchDB(
							dc.DBConnection, build.TemplateID ) == null )
						{
							// When the build form's template can no longer be found in the DB, it
							// is also dropped from the cached list, so AddXSection will not pick a
							// template that is gone.
							DbBuildFormTemplate template = dc.XSectType.DbTemplateList.Find(
								delegate( DbBuildFormTemplate temp )
								{
									return temp.TemplateID == build.TemplateID;
								}
								);
							if( template != null )
							{
								dc.XSectType.DbTemplateList.Remove( template );
							}
						}
					}
				}

				// 削除後の型板の数を数える
				bfList = DbBuildForm.GetBuildFormListFromDB( dc.DBConnection,
					dbXSec.XSectionID );
				// 横断を削除
				if( bfList == null || bfList.Count == 0 )
				{
					// The section record is deleted only when no build form is left under it.
					dbXSec.DeleteFromDB( dc.DBConnection );
				}

				dc.DBConnection.CommitTransaction();
			}
			catch( Exception ex )
			{
				dc.DBConnection.RollBackTransaction();
				MesBox.Show( ex.Message );
			}

		}

		/// <summary>
		/// Convenience overload that deletes the section held by an XSectionData.
		/// </summary>
		public static void DeleteXSection( DataCenter dc, XSectionData xSecData )
		{
			DeleteXSection( dc, xSecData.XSection );
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="dc">データセンターのインスタンス</param>
		private static void Initialize( DataCenter dc )
		{
			// Without a loaded alignment nothing is created, and the caller's DataCenter stays
			// unchanged.
			if( dc.Horizontal == null || dc.Horizontal.HorizontalID == 0 )
			{
				return;
			}
			try
			{
				dc.DBConnection.BeginTransaction();
				// XSectionsを作る
				DbXSections dbXsecs = null;
				if( dc.XSections == null || dc.XSections.XSectionsID == 0 )
				{
					// Reuses the first XSections record of this alignment. Otherwise it creates
					// one, and links the vertical alignment only when VerticalID is positive.
					List<DbXSections> secList =
						DbXSections.GetXSectionsListFromDB( dc.DBConnection,
						dc.Horizontal.HorizontalID );

					// ないなら新規作成
					if( secList == null || secList.Count == 0 )
					{
						dbXsecs = new DbXSections();
						dbXsecs.AlignmentID = dc.Horizontal.HorizontalID;
						if( dc.Vertical.VerticalID > 0 )
						{
							dbXsecs.VerticalID = dc.Vertical.VerticalID;
						}
						dbXsecs.AddToDB( dc.DBConnection );
					}
					// あるなら第一番目を使う
					else
					{
						dbXsecs = secList[0];
					}
					dc.XSections = dbXsecs;
				}
				else
				{
					dbXsecs = dc.XSections;
				}

				// 横断タイプを作る
				DbXSectType dbXsectType = null;
				// Loads the first cross-section type, or creates one. dc.XSectType is replaced
				// with a new XSectType that holds only this type.
				if( dc.XSectType == null || dc.XSectType.DbXSectTypeList.Count == 0 )
				{
					List<DbXSectType> typeList = DbXSectType.GetAllXSectTypeFromDB(
						dc.DBConnection, dbXsecs.XSectionsID );
					if( typeList.Count > 0 )
					{
						dbXsectType = typeList[0];
					}
					else
					{
						dbXsectType = new DbXSectType();
						dbXsectType.XSectionsID = dbXsecs.XSectionsID;
						dbXsectType.AddToDB( dc.DBConnection );
					}
					XSectType xsType = new XSectType();
					xsType.DbXSectTypeList.Add( dbXsectType );
					dc.XSectType = xsType;
				}

				dc.DBConnection.CommitTransaction();
			}
			catch
			{
				// Errors are rolled back silently, so dc may keep its earlier XSections and
				// XSectType.
				dc.DBConnection.RollBackTransaction();
			}
		}


		/// <summary>
		/// 横断編集（削除＋追加）
		/// </summary>
		/// <param name="instance">データセンターのインスタンス</param>
		/// <param name="xsecOld">削除対象数次</param>
		/// <param name="xsecNew">新規横断</param>
		/// <param name="connectFlagNew">新横断はトライアングルのつながりがあるか</param>
		/// <returns>成功の場合はtrueを返す</returns>
		public static bool EditXSection( DataCenter instance,
			XSection xsecOld, XSection xsecNew, bool connectFlagNew )
		{
			// 削除対象横断は編集中の場合は処理しない
			if( (xsecOld.Attributes & (1 << 30)) != 0 )
			{
				// Bit 30 marks a section that is being edited; MakeupXSection also refuses
				// sections with this bit.
				return false;
			}

			// 新規横断は先頭型板がなければ処理しない
			if( xsecNew.BuildForm.Count == 0 ) return false;

			// 旧横断は先頭型板がなければ処理しない
			if( xsecOld.BuildForm.Count == 0 ) return false;

			// 新規横断は中心線上にないとだめ
			if( instance.Horizontal.HorizontalID == 0 ||
				!instance.Horizontal.IsOnCenterLine( xsecNew.CumulativDist ) )
			{
				return false;
			}

			bool result = true;
			// 数次が変わる場合
			if( RoundCalc.Compare(xsecOld.CumulativDist, xsecNew.CumulativDist ) != 0 )
			{
				// 指定された数次と同じ横断があるかを確認する
				DbXSection dbXSec = DbXSection.SearchDbByCumulativeDist( 
					instance.DBConnection,
					instance.XSections.XSectionsID, xsecNew.CumulativDist );
				List<DbBuildForm> bflist = new List<DbBuildForm>();
				if( dbXSec != null )
				{
					List<DbBuildForm> dblist =
						DbBuildForm.GetBuildFormListFromDB(
							instance.DBConnection, dbXSec.XSectionID );
					foreach( DbBuildForm dbBuild in dblist )
					{
						// The mask is 23 (bits 0, 1, 2 and 4); any such build form at the target
						// station blocks the move.
						if( (dbBuild.Attributes & (1 << 0 | 1 << 1 | 1 << 2 | 1 << 4)) != 0 )
						{
							return false;
						}
					}
				}

				try
				{
					// 横断削除
					if( DbBuildForm.GetBuildFormListFromDB(
						instance.DBConnection, xsecOld.DbXSection.XSectionID ).Count > 1 )
					{
						// When the old section has more than one build form, only the first one is
						// removed and the section stays; otherwise the whole section and its data
						// go.
						DbBuildForm.DeleteRelatedDataFromDB( instance.DBConnection,
						xsecOld.BuildForm[0].BuildFormID, true );
					}
					else
					{
						DbXSection.DeleteRelatedDataFromDB( instance.DBConnection,
							xsecOld.DbXSection.XSectionID, true );
					}

					if( dbXSec != null )
					{
						// The unprotected section already at the target station is removed so the
						// new one can take that station.
						DbXSection.DeleteRelatedDataFromDB( instance.DBConnection, 
							dbXSec.XSectionID, true );
					}

					// 横断追加
					result = AddXSection( instance, xsecNew, connectFlagNew );
					// A false result from AddXSection is routed into the catch, which rolls back
					// and returns false.
					if( result )
					{
						instance.DBConnection.CommitTransaction();
						return true;
					}
					else
					{
						throw new Exception();
					}
				}
				catch
				{
					// ロールバック
					instance.DBConnection.RollBackTransaction();
					return false;
				}
			}
			else
			{
				// 更新
				try
				{
					List<ComposedPoint> compPnts = xsecNew.ComposedPoints;

					// 横断点がなければ処理しない
					if( compPnts == null || compPnts.Count == 0 ) return false;

					// ビルドフォームを更新する
					DbBuildForm buildNew = xsecNew.BuildForm[0];
					// Same attribute encoding as AddXSection: 2 when connected, 1 otherwise.
					buildNew.Attributes = connectFlagNew? 1 << 1: 1 << 0;
					// The new build form must match one of the old section's forms by BuildFormID;
					// otherwise false is returned before any transaction opens.
					int index = xsecOld.BuildForm.FindIndex( delegate ( DbBuildForm bf )
					{
						return bf.BuildFormID == buildNew.BuildFormID ;
					}
					);
					if( index < 0 ) return false;
					// The transaction starts only after all checks pass, so the early returns need
					// no rollback.
					instance.DBConnection.BeginTransaction();
					buildNew.UpdateToDB( instance.DBConnection );
					DbBuildForm buildOld = xsecOld.BuildForm[index];

					// 横断点を削除
					foreach( ComposedPoint cp in xsecOld.ComposedPoints )
					{
						// Only points belonging to the matched build form are deleted; points
						// under the section's other build forms are left as they are.
						if( cp.BuildFormID == buildOld.BuildFormID )
						{
							DbComposedPnt.DeleteRelatedDataFromDB( instance.DBConnection,
								cp.ComposedPntID, true );
						}
					}

					// 横断点を追加
					XSectionBuilder.AddNewPnts( instance.DBConnection, xsecNew.CumulativDist,
						xsecNew.CenterCoordinate.Z, xsecNew.ComposedPoints, buildNew, true );

					instance.DBConnection.CommitTransaction();
					result = true;
				}
				catch( Exception ex )
				{
					instance.DBConnection.RollBackTransaction();
					MesBox.Show( ex.Message );
				}
				return result;

			}
		}
	}
}
