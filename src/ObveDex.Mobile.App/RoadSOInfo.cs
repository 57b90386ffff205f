/*
 * Wraps one DbSoItemInfo row for a stake-out item on a road. It exposes the row's SO_ID and passes
 * updates and deletes to that row over the DataCenter's connection.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線の杭打ち情報（横断の構成点の杭打ち項目、ジョブのデータベースの SoItemInfo の一行）
	/// 杭打ちの記録（SO_ID、未記録は null）を持つ。
	/// </summary>
	public class RoadSOInfo
	{
		private readonly DbSoItemInfo m_Info;

		/// <summary>データベースの杭打ち項目から作る</summary>
		public RoadSOInfo(DbSoItemInfo info)
		{
			m_Info = info;
		}

		/// <summary>杭打ちの記録のID（未記録は null）</summary>
		public int? SO_ID
		{
			// Read from the wrapped row on every access, so it shows any later change made to that
			// object.
			get { return m_Info.SO_ID; }
		}

		/// <summary>杭打ち情報をデータベースへ書く</summary>
		public void UpdateToDB(DataCenter dc)
		{
			m_Info.UpdateToDB(dc.DBConnection);
		}

		/// <summary>杭打ち情報をデータベースから消す</summary>
		public void DeleteFromDB(DataCenter dc)
		{
			m_Info.DeleteFromDB(dc.DBConnection);
		}
	}
}
