/*
 * Reads a job's type, structure type and correction settings from the job database's
 * DefinitionList table, where each setting is a row keyed by Term. The value is held in either the
 * IntData or the FloatData column. The constructor runs one scalar query per setting through Read,
 * and ReadInt or ReadDouble turn a missing row or a NULL into 0. An empty table therefore gives
 * the zero value of each enum and no corrections.
 */
using System;
using System.Data.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ジョブ情報
	/// ジョブのデータベースの定義リスト（DefinitionList：Term と値）から、ジョブの種別・構造物種別・
	/// 補正の設定を読み込む。
	/// </summary>
	public class JobInfo
	{
		/// <summary>
		/// ジョブのデータベースから読み込む
		/// </summary>
		/// <param name="dbConnection">ジョブのデータベース接続</param>
		public JobInfo(DBConnection dbConnection)
		{
			JobType = (JobType)ReadInt(dbConnection, "JobType");
			StructureType = (StructureType)ReadInt(dbConnection, "StructureType");
			SchemaVersion = dbConnection.GetSchemaVersion();
			CRConst = ReadDouble(dbConnection, "CRConst");
			// Any nonzero IntData turns the correction on, and a missing term leaves it off.
			UseCRCorrection = ReadInt(dbConnection, "UseCRCorrection") != 0;
			UseProjectionCorrection = ReadInt(dbConnection, "UseProjectionCorrection") != 0;
		}

		/// <summary>ジョブの種別</summary>
		public JobType JobType { get; private set; }

		/// <summary>構造物の種別</summary>
		public StructureType StructureType { get; private set; }

		/// <summary>構造物の種別（表示用）</summary>
		public string StructureTypeString
		{
			get { return StructureType.ToString(); }
		}

		/// <summary>スキーマのバージョン（例：200 = Ver2.0）</summary>
		public int SchemaVersion { get; private set; }

		/// <summary>球差気差の係数</summary>
		public double CRConst { get; private set; }

		/// <summary>球差気差補正を行う</summary>
		public bool UseCRCorrection { get; private set; }

		/// <summary>投影補正を行う</summary>
		public bool UseProjectionCorrection { get; private set; }

		private static object Read(DBConnection dbConnection, string term, string column)
		{
			using (DbCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				// The column name is joined into the SQL text, so it must be one of the fixed
				// names passed by ReadInt or ReadDouble. The term is bound as a parameter.
				command.CommandText = "SELECT " + column + " FROM DefinitionList WHERE Term = @Term";
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@Term";
				parameter.Value = term;
				command.Parameters.Add(parameter);
				// Enlists in the connection's current transaction, so the read works while a
				// transaction is open.
				command.Transaction = dbConnection.Transaction;
				object value = command.ExecuteScalar();
				// ExecuteScalar returns null when no row matches and DBNull for a NULL cell, and
				// both come out as null here.
				return value == DBNull.Value ? null : value;
			}
		}

		private static int ReadInt(DBConnection dbConnection, string term)
		{
			object value = Read(dbConnection, term, "IntData");
			return value == null ? 0 : Convert.ToInt32(value);
		}

		private static double ReadDouble(DBConnection dbConnection, string term)
		{
			object value = Read(dbConnection, term, "FloatData");
			return value == null ? 0.0 : Convert.ToDouble(value);
		}
	}
}
