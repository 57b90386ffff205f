/*
 * Loads and saves the design data of the selected road and opens the vertical and cross-section
 * design screens. Both screen methods first call SetupDesignData, so the form sees data freshly
 * read from the job database for dc.Horizontal: the vertical alignment, its PVI points, the
 * brakes, the cross-section set, and the types and templates. StoreVertical writes edited PVI
 * points back inside one transaction and creates the vertical row if the road has none. It then
 * makes the saved list the DataCenter's current list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.AppCmn.RoadPlan;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 設計データ（メインメニュー[設計データ]の縦断・横断）
	/// 選択中の路線の縦断線形と横断形状を表示し、入力・修正してジョブのデータベースに記録する。
	/// 画面は ObveDex.Mobile.AppCmn.RoadPlan にある。クラスは RoadManager と同じく ObveDex.Mobile.App に置く
	/// （起動側が名前空間 ObveDex.Mobile.RoadPlan を宣言するので、App の中から RoadPlan の名で見つかるように）。
	/// </summary>
	public static class RoadPlan
	{
		/// <summary>
		/// 縦断：選択中の路線の縦断変化点を縦断図と一覧で表示し、入力・修正する
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <returns>OK で記録すれば OK</returns>
		public static DialogResult RoadVertical(DataCenter dc)
		{
			// The data is read again on every open, so the form starts from what the database
			// holds now for dc.Horizontal.
			SetupDesignData(dc);
			using (VerticalDesignForm form = new VerticalDesignForm(dc))
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// 横断：選択中の路線の横断（測点ごとの構成点）を横断図と一覧で表示し、追加・削除する
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <returns>OK で閉じれば OK</returns>
		public static DialogResult RoadXSection(DataCenter dc)
		{
			SetupDesignData(dc);
			using (XSectionDesignForm form = new XSectionDesignForm(dc))
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// 選択中の路線の縦断線形・縦断変化点・ブレーキ・横断群・横断の種類と型板をデータベースから読む。
		/// 縦断線形が無ければ ID 0 の縦断線形（未登録）にする。
		/// </summary>
		/// <param name="dc">データセンター</param>
		internal static void SetupDesignData(DataCenter dc)
		{
			int horizontalID = dc.Horizontal.HorizontalID;
			// A null search result counts as no rows, and only the first vertical found for the
			// road is used.
			List<TblVertical> verticals = TblVertical.SearchDB(dc.DBConnection, "HorizontalID = @ID", horizontalID) ?? new List<TblVertical>();
			// The DataCenter always gets a new vertical named after the road. If no row exists it
			// keeps ID 0, which StoreVertical and RoadCalc.CalcCoordinate treat as not yet stored.
			DbVertical vertical = new DbVertical();
			vertical.Name = dc.Horizontal.Name;
			dc.Vertical = vertical;
			dc.PVIPntList = new List<DbPVIPnt>();
			if (verticals.Count > 0)
			{
				dc.Vertical.VerticalID = verticals[0].ID;
				dc.Vertical.Name = DbRow.Str(verticals[0]["Name"]);
				// PVI points are added in the order the search returns them; nothing here sorts
				// them.
				foreach (TblPVIPnt row in TblPVIPnt.SearchDB(dc.DBConnection, "VerticalID = @ID", dc.Vertical.VerticalID) ?? new List<TblPVIPnt>())
				{
					DbPVIPnt pnt = new DbPVIPnt();
					pnt.PVIPntID = row.ID;
					pnt.CumulativeDist = DbRow.Dist(row["CumulativeDist"]);
					pnt.Height = DbRow.Dist(row["Height"]);
					pnt.VCL = DbRow.Dist(row["VCL"]);
					dc.PVIPntList.Add(pnt);
				}
			}
			dc.BrakeList = new List<DbBrake>();
			// Brake rows are read from the whole table and then filtered in memory by
			// HorizontalID.
			foreach (TblBrake row in (TblBrake.SearchDB(dc.DBConnection) ?? new List<TblBrake>()).FindAll(r => DbRow.Int(r["HorizontalID"]) == horizontalID))
			{
				DbBrake brake = new DbBrake();
				brake.CumulativeDist = DbRow.Dist(row["CumulativeDist"]);
				brake.BeforStationNO = DbRow.Int(row["BeforStationNO"]);
				brake.BeforAddDist = DbRow.Dist(row["BeforAddDist"]);
				brake.AfterStationNO = DbRow.Int(row["AfterStationNO"]);
				brake.AfterAddDist = DbRow.Dist(row["AfterAddDist"]);
				dc.BrakeList.Add(brake);
			}

			List<DbXSections> sets = DbXSections.GetXSectionsListFromDB(dc.DBConnection, horizontalID);
			// Only the first cross-section set is used. With none, XSections is null and the new
			// XSectType keeps empty type and template lists.
			dc.XSections = sets.Count > 0 ? sets[0] : null;
			dc.XSectType = new XSectType();
			if (dc.XSections != null)
			{
				dc.XSectType.DbXSectTypeList.AddRange(DbXSectType.GetAllXSectTypeFromDB(dc.DBConnection, dc.XSections.XSectionsID));
				foreach (TblBuildFormTemplate row in TblBuildFormTemplate.SearchDB(dc.DBConnection, "XSectionsID = @ID", dc.XSections.XSectionsID) ?? new List<TblBuildFormTemplate>())
				{
					dc.XSectType.DbTemplateList.Add(new DbBuildFormTemplate(row));
				}
			}
		}

		/// <summary>
		/// 縦断変化点を選択中の路線の縦断線形に記録する（前の変化点は消す）。縦断線形が無ければ作る。
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="pviPnts">縦断変化点</param>
		internal static void StoreVertical(DataCenter dc, List<DbPVIPnt> pviPnts)
		{
			DBConnection connection = dc.DBConnection;
			// Creating the vertical, deleting the old points and adding the new ones all run in
			// one transaction, so a failure at any step rolls back the database changes.
			connection.BeginTransaction();
			try
			{
				if (dc.Vertical.VerticalID == 0)
				{
					TblVertical vertical = new TblVertical();
					vertical["HorizontalID"] = dc.Horizontal.HorizontalID;
					vertical["Name"] = dc.Vertical.Name;
					TblVertical.AddToDB(connection, new List<TblVertical> { vertical });
					dc.Vertical.VerticalID = vertical.ID;
				}
				// The stored points are replaced, not merged: every existing point of this
				// vertical is deleted first.
				foreach (TblPVIPnt old in TblPVIPnt.SearchDB(connection, "VerticalID = @ID", dc.Vertical.VerticalID) ?? new List<TblPVIPnt>())
				{
					TblPVIPnt.DeleteFromDB(connection, old.ID);
				}
				List<TblPVIPnt> rows = pviPnts.ConvertAll(p =>
				{
					TblPVIPnt row = new TblPVIPnt();
					row["VerticalID"] = dc.Vertical.VerticalID;
					row["CumulativeDist"] = DbRow.Value(p.CumulativeDist);
					row["Height"] = DbRow.Value(p.Height);
					row["VCL"] = DbRow.Value(p.VCL);
					return row;
				});
				TblPVIPnt.AddToDB(connection, rows);
				connection.CommitTransaction();
				// Row IDs are copied back by index after the commit. This relies on ConvertAll
				// keeping the order of pviPnts, so each in-memory point gets the ID of its own new
				// row.
				for (int i = 0; i < rows.Count; i++)
				{
					pviPnts[i].PVIPntID = rows[i].ID;
				}
				// The caller's list object itself becomes dc.PVIPntList, so later changes to that
				// list also change the DataCenter's list.
				dc.PVIPntList = pviPnts;
			}
			catch
			{
				connection.RollBackTransaction();
				// The exception is thrown again after the rollback so the caller sees it;
				// dc.PVIPntList is not replaced in that case.
				throw;
			}
		}
	}
}
