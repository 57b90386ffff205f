/*
 * Maps rows of the BgiManager table, each an ID, a title and a visibility flag, to objects and
 * back through SQL Server Compact commands. SearchDB reads rows, with optional filter and sort
 * text added by SqlTool, into new objects through ReadFromDB. UpdateToDB writes the title and
 * visibility for the row with the object's ID, and DeleteFromDB removes one row by ID. Each
 * command is passed to SqlTool.SetTransaction before it runs.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.BgiManager
{
    public class TblBgiManager
    {

        /// <summary>
        /// 背景Id
        /// </summary>
        public int BgiID
        {
            get;
            // The setter is internal: an ID is filled by ReadFromDB or by BgiControl when it
            // builds an object for an update.
            internal set;
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Visible
        /// </summary>
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// テーブルをＳｅＬｅｃｔする
        /// </summary>
        /// <param name="dbConnection">ＤＢのコネクション</param>
        /// <param name="searchCondition">検索条件</param>
        /// <param name="orderCondition">ソートの条件</param>
        /// <returns>戻り値</returns>
        public static List<TblBgiManager> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            // Returns null both for a null connection and when no row is read, since the list is
            // created only with the first row; callers never get an empty list.
            if (dbConnection != null)
            {
                List<TblBgiManager> returnData = null;

                using (var cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, cmd);
                    cmd.CommandText = "SELECT * FROM BgiManager";
                    // The filter and sort text are handed to SqlTool.AddSearchCondition;
                    // BgiControl passes a null filter and "BgiID DESC".
                    cmd.CommandText = SqlTool.AddSearchCondition(cmd.CommandText, searchCondition, orderCondition);

                    using (var reader = SqlCeCommandTool.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            var item = new TblBgiManager();
                            item.ReadFromDB(reader);
                            if (returnData == null)
                            {
                                returnData = new List<TblBgiManager>();
                            }
                            returnData.Add(item);
                        }
                    }
                }

                return returnData;
            }
            return null;
        }

        /// <summary>
        /// 背景テーブルを削除する
        /// </summary>
        /// <param name="dbConnection">ＤＢのコネクション</param>
        /// <param name="bgiID">削除する背景ID</param>
        /// <returns>戻り値がTrue成功、False失敗</returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int bgiID)
        {
            // Returns true only when at least one row was deleted; a null connection or an ID of
            // zero or below runs no command and returns false.
            int returnValue = 0;

            if (dbConnection != null && bgiID > 0)
            {
                using (var cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, cmd);
                    cmd.CommandText = "DELETE FROM BgiManager WHERE BgiID = " + bgiID.ToString();
                    returnValue = SqlCeCommandTool.ExecuteNonQuery(cmd);
                }
            }

            return returnValue > 0;
        }

        /// <summary>
        /// ＤＢからデータを読み込む
        /// </summary>
        /// <param name="reader">DataReader</param>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            // Columns are read by name with direct casts, so a NULL in BgiID, Title or Visible
            // (DBNull) throws InvalidCastException instead of giving a default.
            this.BgiID = (int)reader["BgiID"];
            this.Title = (string)reader["Title"];
            this.Visible = (bool)reader["Visible"];
        }

        /// <summary>
        /// ＤＢを更新する
        /// </summary>
        public bool UpdateToDB(DBConnection dbConnection)
        {
            // The UPDATE is prepared with its parameters declared first and then gets its three
            // values. It returns true when a row with this BgiID was changed, and false when none
            // matched or the connection is null.
            if (dbConnection != null)
            {
                using (var cmd = dbConnection.SqlConnection.CreateCommand())
                {
                    string commandText = "UPDATE BgiManager SET Title = @Title, Visible = @Visible WHERE BgiID = @BgiID";
                    SetupParameters(dbConnection, cmd, commandText, true);

                    SqlTool.SetObject(cmd, "@BgiID", this.BgiID);
                    SqlTool.SetObject(cmd, "@Title", this.Title);
                    SqlTool.SetObject(cmd, "@Visible", this.Visible);

                    return SqlCeCommandTool.ExecuteNonQuery(cmd) > 0;
                }
            }
            return false;
        }


        /// <summary>
        /// SqlCeCommandにトランザクションとパラメータを設定後、コマンドを準備
        /// </summary>
        /// <param name="dbConnection">DB接続情報</param>
        /// <param name="sqlCommand">ＳＱｌＣｅＣｏｍｍａｎｄ</param>
        /// <param name="commandText">設定するコマンド</param>
        /// <param name="isUpdate">Updateの場合はTrue</param>
        /// <returns>成功場合はTrue</returns>
        private static bool SetupParameters(DBConnection dbConnection, SqlCeCommand sqlCommand, string commandText, bool isUpdate)
        {
            // Passes the command to SqlTool.SetTransaction, sets its text and clears earlier
            // parameters. It then declares @Title as NVarChar(255), @Visible as Bit, and @BgiID as
            // Int when isUpdate is true, and calls Prepare, so values must be set afterwards. It
            // returns false and changes nothing when an argument is null or the text is empty.
            if (dbConnection != null && sqlCommand != null && string.IsNullOrEmpty(commandText) == false)
            {
                SqlTool.SetTransaction(dbConnection, sqlCommand);
                sqlCommand.CommandText = commandText;
                sqlCommand.Parameters.Clear();
                if (isUpdate)
                {
                    sqlCommand.Parameters.Add(new SqlCeParameter("@BgiID", System.Data.SqlDbType.Int));
                }
                sqlCommand.Parameters.Add(new SqlCeParameter("@Title", System.Data.SqlDbType.NVarChar, 255));
                sqlCommand.Parameters.Add(new SqlCeParameter("@Visible", System.Data.SqlDbType.Bit));
                sqlCommand.Prepare();

                return true;
            }
            return false;
        }
    }
}
