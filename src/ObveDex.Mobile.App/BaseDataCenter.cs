/*
 * Holds the state of the open job: database connection, job info, log, background data, the
 * station, the coordinate work list and the selected road's horizontal, vertical and cross-section
 * data. The coordinate list and the station are created once and cannot be replaced, so callers
 * change their contents. Every other member is a plain settable property that callers fill in.
 */
using System.Collections.Generic;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データセンターの基底クラス
	/// 現在のジョブのデータベース接続、ジョブ情報、座標ワークリスト、ログ、測器設置、
	/// 選択中の路線（平面・縦断・横断）を保持する。
	/// </summary>
	public class BaseDataCenter
	{
		/// <summary>
		/// Readonly: the same list object lives as long as the data center, so references handed
		/// out earlier stay current.
		/// </summary>
		private readonly CoordinateControlList m_CoordinateControlList = new CoordinateControlList();
		private readonly Station m_CurrentStation = new Station();

		/// <summary>ジョブのデータベース接続（ジョブ未選択時は null）</summary>
		public DBConnection DBConnection { get; set; }

		/// <summary>ジョブ情報</summary>
		public JobInfo JobInfo { get; set; }

		/// <summary>座標ワークリスト</summary>
		public CoordinateControlList CoordinateControlList
		{
			get { return m_CoordinateControlList; }
		}

		/// <summary>ジョブのログ</summary>
		public LogWriter LogWriter { get; set; }

		/// <summary>現在の測器設置</summary>
		public Station CurrentStation
		{
			get { return m_CurrentStation; }
		}

		/// <summary>選択中の路線の平面線形（ジョブ未選択時は null、路線未選択時は ID 0）</summary>
		public DbHorizontal Horizontal { get; set; }

		/// <summary>選択中の路線の縦断線形</summary>
		public DbVertical Vertical { get; set; }

		/// <summary>選択中の路線の横断群</summary>
		public DbXSections XSections { get; set; }

		/// <summary>横断の種類（テンプレート）</summary>
		public XSectType XSectType { get; set; }

		/// <summary>線形の連続性を考慮した計算を行う</summary>
		public bool AlignmentValid { get; set; }

		/// <summary>ブレーキ（測点の不連続）のリスト</summary>
		public List<DbBrake> BrakeList { get; set; }

		/// <summary>縦断変化点のリスト</summary>
		public List<DbPVIPnt> PVIPntList { get; set; }

		/// <summary>背景図データ</summary>
		public BgiData BgiData { get; set; }

		/// <summary>既知点を参照するジョブのパス（未設定時は空）</summary>
		public string ControlJobPath { get; set; }

		/// <summary>
		/// 設計データを読み込んだジョブかどうか（設計ファイルの情報を持つか）
		/// </summary>
		public bool IsDesignDataJob()
		{
			// With no job connection there is nothing to query, so the answer is false.
			if (DBConnection == null) return false;
			using (var command = DBConnection.SqlConnection.CreateCommand())
			{
				// The command joins the connection's current transaction so it runs in the same
				// transaction as the job's other work.
				command.Transaction = DBConnection.Transaction;
				command.CommandText = "SELECT COUNT(*) FROM DesignFileInfo";
				// Any row in DesignFileInfo marks the job as one with design data.
				return System.Convert.ToInt32(command.ExecuteScalar()) > 0;
			}
		}
	}
}
