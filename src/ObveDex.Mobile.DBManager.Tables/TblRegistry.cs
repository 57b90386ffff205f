/*
 * Maps the DefinitionList table, the same table used by TblJobInfo, keyed by the string Term with
 * one value per row in StrData, IntData or FloatData. Static methods create a throwaway instance
 * and pass this table's SQL or conditions to BaseTables. Lookups and deletes take a path pattern
 * that passes through SqlHelper.ConvertWildCard and is appended after the key column. Because the
 * key comes from the caller, the INSERT writes Term explicitly and nothing is read back afterward.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

using Microsoft.SqlServer.Server;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Registry DataBase
    /// </summary>
    internal class TblRegistry : BaseTables
    {
        #region constructor

        public TblRegistry()
            :
            base(TABLE_NAME, "Term")
        {
            // Term starts empty, so the first non-empty Term assignment raises Modified. The value
            // fields start null until set.
            this.term = String.Empty;
            this.strData = null;
            this.intData = null;
            this.floatData = null;
        }

        #endregion

        #region auto properties

        public string Term
        {
            get
            {
                return this.term;
            }
            set
            {
                // Writing an equal value does not raise Modified, so only real changes count.
                if (this.term != value)
                {
                    this.term = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string term;

        public string StrData
        {
            get
            {
                return this.strData;
            }
            set
            {
                if (this.strData != value)
                {
                    this.strData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private string strData;

        public int? IntData
        {
            get
            {
                return this.intData;
            }
            set
            {
                // This is a lifted nullable comparison, so null against 0 counts as a change.
                if (this.intData != value)
                {
                    this.intData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }

        }
        private int? intData;


        public double? FloatData
        {
            get
            {
                return this.floatData;
            }
            set
            {
                if (this.floatData != value)
                {
                    this.floatData = value;

                    // 修正されたフラグを立てる
                    this.Modified = true;
                }
            }
        }
        private double? floatData;

        #endregion

        /// <summary>
        /// テーブル名
        /// </summary>
        const string TABLE_NAME = "DefinitionList";

        #region construction methods

        public static List<TblRegistry> SearchDB(DBConnection dbConnection, string fullPath)
        {
            TblRegistry item = new TblRegistry();
            // Builds the full SELECT itself, with the key column followed by the converted
            // fullPath, and adds no ORDER BY, so row order is whatever the database returns.
            var sqlCommand = String.Format("SELECT * FROM {0} WHERE {1} {2}", item.KeyName, item.KeyNameID, SqlHelper.ConvertWildCard(fullPath));
            return item.SearchDB<TblRegistry>(dbConnection, sqlCommand);
        }


        /// <summary>
        /// レジストリ情報リストをテーブルDefinitionListに保存
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="list"></param>
        public static bool AddToDB(DBConnection dbConnection, List<TblRegistry> list)
        {
            TblRegistry item = new TblRegistry();
            // The statement is identical to TblJobInfo's INSERT, since both classes target the
            // same table and columns.
            string sqlCommand = "INSERT INTO DefinitionList (Term, StrData, IntData, FloatData) VALUES (@Term, @StrData, @IntData, @FloatData)";
            return item.AddToDB(dbConnection, list, sqlCommand);
        }

        /// <summary>
        /// レジストリ情報リストでテーブルDefinitionListを更新
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="list"></param>
        public static bool UpdateToDB(DBConnection dbConnection, List<TblRegistry> list)
        {
            TblRegistry item = new TblRegistry();
            // Term appears only in the WHERE clause, so keys are never changed by this update.
            string sqlCommand = "UPDATE DefinitionList SET StrData = @StrData, IntData = @IntData, FloatData = @FloatData WHERE Term = @Term";
            return item.UpdateToDB(dbConnection, sqlCommand, list);
        }


        /// <summary>
        /// Count the records in the table Registry
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            TblRegistry item = new TblRegistry();
            return item.Count<TblRegistry>(dbConnection, searchCondition);
        }

        /// <summary>
        /// Delete the record from the table Registry
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static int DeleteFromDB(DBConnection dbConnection, string fullPath)
        {
            TblRegistry item = new TblRegistry();
            // Deletes by the same kind of key pattern that SearchDB uses, so a pattern that
            // matches several terms removes every matching row. The result is the count returned
            // by BaseTables.
            var condition = String.Format("{0} {1}", item.KeyNameID, SqlHelper.ConvertWildCard(fullPath));
            return item.DeleteFromDB<TblRegistry>(dbConnection, condition);
        }


        /// <summary>
        /// Get the list of Primary Keys meets the search condition
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns></returns>
        public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
        {
            TblRegistry item = new TblRegistry();
            return item.GetPrimarykeyList<TblRegistry>(dbConnection, searchCondition, desc);
        }

        #endregion

        #region Abstract methodes from BaseTables

        protected override void OnSetupParameters(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate)
        {
            // All four parameters serve both INSERT and UPDATE, so isUpdate is not consulted.
            // @Term is sized 32.
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@Term", SqlTool.DBItemType.String, 32);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@StrData", SqlTool.DBItemType.String, true);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@IntData", SqlTool.DBItemType.Int, true);
            SqlTool.SetParameters(dbConnection, ref sqlCommand, "@FloatData", SqlTool.DBItemType.Double, true);
        }

        protected override void OnSetupDatas<T>(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate, T input)
        {
            TblRegistry item = TConverter<T, TblRegistry>(input);

            // Values are bound by name from the backing fields of the converted row.
            SqlTool.SetObject(sqlCommand, "@Term", item.term);
            SqlTool.SetObject(sqlCommand, "@StrData", item.strData);
            SqlTool.SetObject(sqlCommand, "@IntData", item.intData);
            SqlTool.SetObject(sqlCommand, "@FloatData", item.floatData);
        }

        internal override void OnReadFromDB(DbDataReader reader)
        {
            // フラグをクリアする
            this.Modified = false;

            this.term = SqlTool.GetString(reader, KeyName, "Term");
            this.strData = SqlTool.GetString(reader, KeyName, "StrData", null);
            // Uses the nullable getter, so a NULL IntData stays null. FloatData is handled below.
            this.intData = SqlTool.GetIntNull(reader, KeyName, "IntData");

            var tempFloat = SqlTool.GetDoubleNull(reader, KeyName, "FloatData");

            // A NULL FloatData column becomes 0, so such a row reads the same as one that stores
            // 0.0.
            if (tempFloat != null)
            {
                this.floatData = tempFloat;
            }
            else
            {
                this.floatData = 0;
            }
        }

        protected override void OnSetupLastIndentity<T>(DBConnection dbConnection, T input)
        {
            // --> 不要（主キーが自動的につけられないので）
        }

        #endregion
    }
}
