/*
 * Wraps one row of the stake-out table that links a coordinate ID to its stake-out record. The
 * constructor is private, so instances come only from CreateSOInfo, which inserts a new row, or
 * from GetListFromDB, which loads every row. Update and delete act on the wrapped row by its ID.
 */
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標の杭打ち情報（ジョブのデータベースの SoCoordItemInfo の一行）
	/// 杭打ちする座標と、杭打ちの記録（SO_ID、未記録は null）を持つ。
	/// </summary>
	public class CoordSOInfo
	{
		private readonly TblSoCoordItemInfo m_Row;

		private CoordSOInfo(TblSoCoordItemInfo row)
		{
			m_Row = row;
		}

		/// <summary>杭打ちの記録のID（未記録は null）</summary>
		public int? SO_ID
		{
			// A non-null value is converted with Convert.ToInt32, so any numeric column type
			// within int range works.
			get { return m_Row["SO_ID"] == null ? (int?)null : System.Convert.ToInt32(m_Row["SO_ID"]); }
		}

		/// <summary>杭打ちする座標のID</summary>
		internal int CoordID
		{
			get { return System.Convert.ToInt32(m_Row["CoordID"]); }
		}

		/// <summary>座標の杭打ち情報を作ってデータベースに加える</summary>
		public static CoordSOInfo CreateSOInfo(DataCenter dc, int coordID)
		{
			TblSoCoordItemInfo row = new TblSoCoordItemInfo();
			row["CoordID"] = coordID;
			// A new row starts as checked and not yet measured.
			row["Checked"] = true;
			row["Measured"] = false;
			TblSoCoordItemInfo.AddToDB(dc.DBConnection, new List<TblSoCoordItemInfo> { row });
			return new CoordSOInfo(row);
		}

		/// <summary>杭打ち情報をデータベースから消す</summary>
		public static void DeleteFromDB(DataCenter dc, CoordSOInfo info)
		{
			TblSoCoordItemInfo.DeleteFromDB(dc.DBConnection, info.m_Row.ID);
		}

		/// <summary>杭打ち情報をデータベースへ書く</summary>
		public static void UpdateToDB(DataCenter dc, CoordSOInfo info)
		{
			info.m_Row.UpdateToDB(dc.DBConnection);
		}

		/// <summary>ジョブの座標の杭打ち情報</summary>
		internal static List<CoordSOInfo> GetListFromDB(DBConnection dbConnection)
		{
			// A null search result becomes an empty list, so callers never get null.
			return (TblSoCoordItemInfo.SearchDB(dbConnection) ?? new List<TblSoCoordItemInfo>()).ConvertAll(row => new CoordSOInfo(row));
		}
	}
}
