/*
 * Maps rows of the PointNameControl table, where each row has an integer PointID key plus a
 * PointName and an FCode. Static methods create a throwaway instance and hand this table's SQL,
 * IDs or callbacks to BaseTables, while the instance methods act on a single row. The INSERT
 * leaves PointID out, and OnSetupLastIndentity copies the value from BaseTables.GetLastIndentity
 * onto the item. Updates bind PointID only when isUpdate is set, and setters raise Modified only
 * on a real change.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using Microsoft.SqlServer.Server;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Point Name Control
    /// </summary>
    internal class TblPointNameControl : BaseTables
    {
        #region constructor

        public TblPointNameControl()
            :
            base(TABLE_NAME, "PointID")
        {
            // pointID 0 marks a row with no key yet. DeleteFromDB() refuses any ID that is not
            // above 0.
            this.pointID = 0;
            this.pointName = null;
            this.fCode = null;
        }

        #endregion

        #region auto properties

        public int PointID
        {
            get
            {
                return this.pointID;
            }
            // Only code in this assembly can assign the key. Otherwise it is filled by
            // OnReadFromDB or OnSetupLastIndentity.
            internal set
            {
                if (this.pointID != value)
                {
                    this.pointID = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private int pointID;

        public string PointName
        {
            get
            {
                return this.pointName;
            }
            set
            {
                if (this.pointName != value)
                {
                    this.pointName = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string pointName;

        public string FCode
        {
            get
            {
                return this.fCode;
            }
            set
            {
                if (this.fCode != value)
                {
                    this.fCode = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string fCode;


        #endregion

        private const string TABLE_NAME = "PointNameControl";

        #region construction methods

        /// <summary>
        /// ポイント名リストをテーブルPointNameControlに保存
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="list"></param>
        public static bool AddToDB(DBConnection dbConnection, List<TblPointNameControl> list)
        {
            TblPointNameControl item = new TblPointNameControl();
            // PointID is omitted so the database supplies it. For each inserted item,
            // OnSetupLastIndentity then reads that value back.
            string sqlCommand = "INSERT INTO PointNameControl (PointName, FCode) VALUES (@PointName, @FCode)";
            return item.AddToDB(dbConnection, list, sqlCommand);
        }
        public static bool CopyToDB(DBConnection dbConnection, List<TblPointNameControl> list)
        {
            TblPointNameControl item = new TblPointNameControl();
            // BaseTables performs the copy using three callbacks from this class: the ID
            // difference, the batch insert and the delete by ID.
            return item.CopyToDB(
                dbConnection, 
                list, 
                new BaseTables.OnFuncCalcDiffID<TblPointNameControl>(CalcDiffID), 
                new BaseTables.OnFuncAddToDB<TblPointNameControl>(AddToDB), 
                new BaseTables.OnfuncDeleteFromDB(DeleteFromDB));
        }
        private static int CalcDiffID(TblPointNameControl item, int id)
        {
            // Gives the offset between the row's PointID and the given id. For example, PointID 12
            // with id 10 gives 2, and PointID 3 with id 10 gives -7.
            return item.PointID - id;
        }
        /// <summary>
        /// DBから対応のレコードを読み取る
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="pointID">読み取るレコードのPointID</param>
        /// <returns></returns>
        public static TblPointNameControl ReadFromDB(DBConnection dbConnection, int pointID)
        {
            TblPointNameControl item = new TblPointNameControl();
            // The lookup uses pointID as the key value and returns the record read through
            // OnReadFromDB.
            return item.ReadFromDB<TblPointNameControl>(dbConnection, pointID);
        }

        /// <summary>
        /// 検索して、結果をリストで返す
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static List<TblPointNameControl> SearchDB(DBConnection dbConnection)
        {
            TblPointNameControl item = new TblPointNameControl();
            return item.SearchDB<TblPointNameControl>(dbConnection, null, item.GetOrderCommandUp());
        }
        public static List<TblPointNameControl> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
        {
            TblPointNameControl item = new TblPointNameControl();
            // Both strings are passed to BaseTables exactly as given.
            return item.SearchDB<TblPointNameControl>(dbConnection, searchCondition, orderCondition);
        }

        /// <summary>
        /// レコード件数を取得する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            TblPointNameControl item = new TblPointNameControl();
            return item.Count<TblPointNameControl>(dbConnection, searchCondition);
        }

        /// <summary>
        /// テーブル情報を削除する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int pointID)
        {
            TblPointNameControl item = new TblPointNameControl();
            return item.DeleteFromDB<TblPointNameControl>(dbConnection, pointID);
        }
        /// <summary>
        /// 検索条件に該当するレコードを削除する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="searchCondition">検索条件</param>
        /// <returns></returns>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            TblPointNameControl item = new TblPointNameControl();
            // The condition is inserted as given, without ConvertWildCard. For example, "> 5"
            // produces DELETE FROM <KeyName> WHERE <KeyNameID> > 5. The returned count comes from
            // SQLCommandTool.ExecuteNonQuery.
            string sqlCommand =
                String.Format("DELETE FROM {0} WHERE {1} {2}",
                    item.KeyName, item.KeyNameID, searchCondition);
            return SQLCommandTool.ExecuteNonQuery(dbConnection.SqlConnection, sqlCommand);
        }


        /// <summary>
        /// 検索条件に該当する主キーのリストを取得する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="searchCondition"></param>
        /// <returns></returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            TblPointNameControl item = new TblPointNameControl();
            return item.GetPrimarykeyList<TblPointNameControl>(dbConnection, searchCondition, desc);
        }

        #endregion

        #region Abstract methodes from BaseTables

        /// <summary>
        /// DBを更新
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public bool UpdateToDB(DBConnection dbConnection)
        {
            // PointID appears only in the WHERE clause, so this update changes PointName and FCode
            // but never the key.
            string sqlCommand = "UPDATE PointNameControl SET PointName = @PointName, FCode = @FCode WHERE PointID = @PointID";
            return base.UpdateToDB(dbConnection, sqlCommand);
        }
        /// <summary>
        /// ポイント名情報をDBに保存
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public bool AddToDB(DBConnection dbConnection)
        {
            if (dbConnection != null)
            {
                List<TblPointNameControl> list = new List<TblPointNameControl>(1);
                list.Add(this);
                return AddToDB(dbConnection, list);
            }
            return false;
        }

        /// <summary>
        /// DBから削除
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public bool DeleteFromDB(DBConnection dbConnection)
        {
            // Rows with pointID 0 or below are skipped without a database call. After an attempted
            // delete, Modified is raised whether or not the delete succeeded.
            if (dbConnection != null && pointID > 0)
            {
                bool ret = DeleteFromDB(dbConnection, pointID);
                this.Modified = true;
                return ret;
            }
            return false;
        }

        protected override void OnSetupParameters(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate)
        {
            if (isUpdate)
            {
                // @PointID is declared only for UPDATE, because the INSERT statement has no
                // PointID column.
                SqlTool.SetParameters(dbConnection, ref sqlCommand, "@PointID", SqlTool.DBItemType.Int);
            }
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@PointName", SqlTool.DBItemType.String, true);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@FCode", SqlTool.DBItemType.String, true);
        }

        protected override void OnSetupDatas<T>(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate, T input)
        {
            TblPointNameControl item = TConverter<T, TblPointNameControl>(input);
            if (isUpdate)
            {
                // The key is bound under the same isUpdate condition as its parameter declaration,
                // keeping the two in step.
                SqlTool.SetObject(sqlCommand, "@PointID", item.pointID);
            }
            SqlTool.SetObject(sqlCommand, "@PointName", item.pointName);
            SqlTool.SetObject(sqlCommand, "@FCode", item.fCode);
        }

        internal override void OnReadFromDB(DbDataReader reader)
        {
            // フラグをクリアする
            this.Modified = false;

            // Fields are set directly after Modified is cleared, so the row reads as unmodified.
            this.pointID = SqlTool.GetInt(reader, this.KeyName, "PointID");
            this.pointName = SqlTool.GetString(reader, this.KeyName, "PointName", null);
            this.fCode = SqlTool.GetString(reader, this.KeyName, "FCode");
        }

        protected override void OnSetupLastIndentity<T>(DBConnection dbConnection, T input)
        {
            TblPointNameControl item = TConverter<T, TblPointNameControl>(input);
            // The new key is written to the field, bypassing the setter, so this assignment does
            // not raise Modified.
            item.pointID = BaseTables.GetLastIndentity(dbConnection);
        }

        internal static string GetCreateTable(DBConnection.DataBaseType type)
        {
            List<SqlCreate> list = new List<SqlCreate>();
            // PointID goes through AddPrimaryKey, whereas TblJobInfo marks Term through
            // IsPrimaryKey. This matches the INSERT, which leaves the key to the database.
            SqlCreate.AddPrimaryKey(ref list, "PointID", SqlTool.DBItemType.Int);
            SqlCreate.AddItem(ref list, "PointName", SqlTool.DBItemType.String, true);
            SqlCreate.AddItem(ref list, "FCode", SqlTool.DBItemType.String, true);

            return SqlCreate.GetCreateTable(TABLE_NAME, list);
        }
        #endregion
    }
}
