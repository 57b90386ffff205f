/*
 * Base class for row objects that each map to one database table, named by KeyName, with KeyNameID
 * as its key column. Derived classes supply the column-specific parts through abstract hooks:
 * OnSetupParameters declares command parameters once per command, OnSetupDatas binds one row's
 * values, OnReadFromDB fills a new instance from a reader row, and OnSetupLastIndentity stores a
 * generated key after an insert. The shared helpers create a DbCommand on the connection and
 * attach the connection's transaction through SqlTool.SetTransaction. They then run inserts,
 * updates, selects, counts and deletes, building most SQL text by formatting the table and key
 * names into it. The Modified flag starts true and is cleared only after a write that succeeds.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;

namespace ObveDex.Mobile.DBManager.Tables
{
    internal abstract class BaseTables
    {
        //currentフィールドの変更通知
        public bool Modified
        {
            get
            {
                return modifiedField;
            }
            set
            {
                // AddToDB clears this per inserted item and UpdateToDB clears it on this instance
                // after an update that affects rows; nothing else in this class sets it back to
                // true.
                modifiedField = value;
            }
        }

        /// <summary>
        /// Table name formatted directly into the generated SELECT, DELETE and COUNT text; it is
        /// set only by the constructor.
        /// </summary>
        protected string KeyName { get; private set; }

        /// <summary>
        /// Key column name used in WHERE and ORDER BY clauses and in GetOrderCommandUp.
        /// </summary>
        protected string KeyNameID { get; private set; }


        //currentプロパティの変更通知用の変数
        private bool modifiedField;

        /// <summary>
        /// Called after the command's parameters are cleared and before Prepare; it must declare
        /// every parameter that OnSetupDatas later fills, and isUpdate tells an insert apart from
        /// an update.
        /// </summary>
        protected abstract void OnSetupParameters(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate);

        /// <summary>
        /// Called before each execution to copy input's values into the parameters declared by
        /// OnSetupParameters.
        /// </summary>
        protected abstract void OnSetupDatas<T>(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate, T input)
            where T : BaseTables;

        /// <summary>
        /// SearchFromDBMain calls this on a newly constructed T for each row the reader returns.
        /// </summary>
        internal abstract void OnReadFromDB(DbDataReader reader);

        /// <summary>
        /// AddToDB calls this right after each insert that does not report -1 rows, before the next
        /// item is inserted, so a last-insert lookup such as GetLastIndentity still sees that
        /// item's row.
        /// </summary>
        protected abstract void OnSetupLastIndentity<T>(DBConnection dbConnection, T input)
            where T : BaseTables;

        public delegate void OnCommand<T>(DBConnection dbConnection, DbCommand sqlCommand, ref List<T> t);

        public delegate void OnRead<T0, T1>(DbDataReader reader, ref T0 t0, ref T1 t1);

        public delegate void OnRead<T>(DbDataReader reader, ref T t);

        /// <summary>
        /// CopyToDB passes batches of items to this delegate and does not check its return value.
        /// </summary>
        public delegate bool OnFuncAddToDB<T>(DBConnection dbConnection, List<T> list);

        /// <summary>
        /// CopyToDB calls this with an expected sequential ID and treats a non-zero result as a
        /// repeat count, and calls it with 0 and treats the result as an ID to delete.
        /// </summary>
        public delegate int OnFuncCalcDiffID<T>(T item, int id);

        public delegate bool OnfuncDeleteFromDB(DBConnection dbConnection, int id);


        /// <summary>
        /// Derived types pass their table and key column names here. A new instance starts with
        /// Modified true, so UpdateToDB will write it until an update succeeds.
        /// </summary>
        public BaseTables(string keyName, string keyNameID)
        {
            this.Modified = true;

            KeyName = keyName;
            KeyNameID = keyNameID;
        }


        /// <summary>
        /// Inserts every item with one prepared command: parameters are declared once, then each
        /// item's values are bound and executed. It returns true whenever the connection and list
        /// are non-null, even for an empty list, a failed setup or failed rows, so success per item
        /// shows only in that item's Modified flag.
        /// </summary>
        protected bool AddToDB<T>(DBConnection dbConnection, List<T> list, string commandText)
            where T : BaseTables, new()
        {
            if ((dbConnection != null) && (list != null))
            {
                using (DbCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (SetupParameters(dbConnection, sqlCommand, commandText, false))
                    {
                        foreach (var item in list)
                        {
                            SetupDatas(dbConnection, sqlCommand, false, item);

                            int affectedRows = SQLCommandTool.ExecuteNonQuery(sqlCommand);


                            // An affected-row count of -1 counts as failure: the item keeps
                            // Modified true and gets no generated key.
                            if (-1 != affectedRows)
                            {
                                OnSetupLastIndentity(dbConnection, item);
                                item.Modified = false;
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        private bool SetupParameters(DBConnection dbConnection, DbCommand sqlCommand, string commandText, bool isUpdate)
        {
            if ((dbConnection != null) && (sqlCommand != null) && (!string.IsNullOrEmpty(commandText)))
            {
                SqlTool.SetTransaction(dbConnection, sqlCommand);
                sqlCommand.CommandText = commandText;

                // Clearing first lets the hook declare the full parameter set again on a reused
                // command.
                sqlCommand.Parameters.Clear();
                OnSetupParameters(dbConnection, ref sqlCommand, isUpdate);
                // Prepare runs after the parameters exist, so the same command can be executed
                // once per row with only the bound values changing.
                sqlCommand.Prepare();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing for a null command or row; AddToDB and UpdateToDB ignore the returned flag
        /// and execute the command anyway.
        /// </summary>
        private bool SetupDatas<T>(DBConnection dbConnection, DbCommand sqlCommand, bool isUpdate, T data) where T : BaseTables
        {
            if ((sqlCommand != null) && (data != null))
            {
                OnSetupDatas(dbConnection, ref sqlCommand, isUpdate, data);

                return true;
            }

            return false;
        }


        /// <summary>
        /// Walks the list in order, comparing each item with an expected sequential ID. Items that
        /// match are queued and inserted in batches. For an item that is off by a non-zero count,
        /// the pending batch is flushed first, then the item is inserted singly and an ID is
        /// deleted that many times. The method returns true whenever the connection and list exist,
        /// whatever the delegates return.
        /// </summary>
        protected bool CopyToDB<T>(DBConnection dbConnection, List<T> list, OnFuncCalcDiffID<T> funcCalcDiffID, OnFuncAddToDB<T> funcAddToDB, OnfuncDeleteFromDB funcDeleteFromDB)
            where T : BaseTables, new()
        {
            if ((dbConnection != null) && (list != null))
            {
                List<T> addList = new List<T>();
                int index = 0;

                for (int i = 0; i < list.Count; i++)
                {
                    // The expected ID is the 1-based position plus the offset learned at the last
                    // mismatch; with no mismatch yet, item i is checked against i + 1.
                    int newIndex = i + 1 + index;
                    T item = list[i];

                    int Num = funcCalcDiffID(item, newIndex);

                    if (Num != 0)
                    {
                        // Flushing the queued items first keeps them inserted ahead of this item's
                        // single inserts, in list order.
                        AddToDBList(dbConnection, funcAddToDB, addList);
                        addList.Clear();

                        // Re-bases the offset on this item's ID. If funcCalcDiffID(item, 0)
                        // returns 5 at i = 2, index becomes 5 - 3 = 2, so the next item (i = 3) is
                        // checked against 3 + 1 + 2 = 6.
                        index = (funcCalcDiffID(item, 0) - (i + 1));

                        // Each pass inserts the item alone and then deletes the ID returned by
                        // funcCalcDiffID(item, 0); a negative Num runs no passes.
                        for (int j = 0; j < Num; j++)
                        {
                            AddToDBItem(dbConnection, funcAddToDB, item);

                            int deleteID = funcCalcDiffID(item, 0);
                            funcDeleteFromDB(dbConnection, deleteID);
                        }

                        // The item is queued as well, so it is inserted again with the next batch
                        // flush.
                        addList.Add(item);
                    }
                    else
                    {
                        addList.Add(item);
                    }
                }

                // Inserts whatever is still queued after the last item.
                AddToDBList(dbConnection, funcAddToDB, addList);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wraps one item in a new list so it goes through the same batch delegate.
        /// </summary>
        private static void AddToDBItem<T>(DBConnection dbConnection, OnFuncAddToDB<T> funcAddToDB, T item)
            where T : BaseTables, new()
        {
            List<T> list = new List<T>();
            list.Add(item);

            AddToDBList(dbConnection, funcAddToDB, list);
        }

        /// <summary>
        /// A null or empty list, or a null delegate, leads to no call, so flushing an empty queue
        /// does nothing.
        /// </summary>
        private static void AddToDBList<T>(DBConnection dbConnection, OnFuncAddToDB<T> funcAddToDB, List<T> addList)
            where T : BaseTables, new()
        {
            if ((addList != null) && (addList.Count > 0) && (funcAddToDB != null))
            {
                funcAddToDB(dbConnection, addList);
            }
        }


        /// <summary>
        /// Writes this instance only while Modified is true; with Modified false it returns false
        /// without touching the database. Modified is cleared and true returned only if at least
        /// one row was affected.
        /// </summary>
        protected bool UpdateToDB(DBConnection dbConnection, string commandText)
        {
            if ((dbConnection != null) && (modifiedField == true))
            {
                using (DbCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (SetupParameters(dbConnection, sqlCommand, commandText, true))
                    {
                        SetupDatas(dbConnection, sqlCommand, true, this);

                        int affectedRows = SQLCommandTool.ExecuteNonQuery(sqlCommand);

                        if (affectedRows > 0)
                        {
                            modifiedField = false;
                        }

                        return (affectedRows > 0);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The gate and the flag that gets cleared belong to this instance, not to the items. The
        /// items are updated in order with one prepared command, and the method returns true if any
        /// of those updates affected a row.
        /// </summary>
        protected bool UpdateToDB<T>(DBConnection dbConnection, string commandText, List<T> list)
            where T : BaseTables, new()
        {
            if ((dbConnection != null) && (modifiedField == true))
            {
                using (DbCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    if (SetupParameters(dbConnection, sqlCommand, commandText, true))
                    {
                        bool updateFlag = false;

                        foreach (var item in list)
                        {
                            SetupDatas(dbConnection, sqlCommand, true, item);

                            int affectedRows = SQLCommandTool.ExecuteNonQuery(sqlCommand);

                            if (affectedRows > 0)
                            {
                                modifiedField = false;
                                updateFlag = true;
                            }
                        }

                        return updateFlag;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An id of 0 or less returns null with no query. The id is formatted into the text: with
        /// KeyName T, KeyNameID ID and id 7 the query is SELECT * FROM T WHERE ID = 7.
        /// </summary>
        protected T ReadFromDB<T>(DBConnection dbConnection, int id)
            where T : BaseTables, new()
        {
            if ((dbConnection != null) && (id > 0))
            {
                string commandText = string.Format("SELECT * FROM {0} WHERE {1} = {2}",
                                                              KeyName, KeyNameID, id.ToString());

                return ReadFromDBMain<T>(dbConnection, commandText);
            }

            return default(T);
        }

        private static T ReadFromDBMain<T>(DBConnection dbConnection, string commandText)
            where T : BaseTables, new()
        {
            // The full result list is built first and then passed to SqlTool.GetListHead.
            return SqlTool.GetListHead(SearchFromDBMain<T>(dbConnection, commandText));
        }

        /// <summary>
        /// Returns null rather than an empty list when no row is read, because the list is created
        /// on the first row. Each row becomes a new T filled by its own OnReadFromDB, which is why
        /// T needs a parameterless constructor.
        /// </summary>
        private static List<T> SearchFromDBMain<T>(DBConnection dbConnection, string commandText)
            where T : BaseTables, new()
        {
            if (dbConnection != null)
            {
                List<T> list = null;

                using (DbCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlCommand);
                    sqlCommand.CommandText = commandText;

                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlCommand))
                    {
                        while (reader.Read())
                        {
                            T item = new T();
                            item.OnReadFromDB(reader);

                            if (list == null)
                            {
                                list = new List<T>();
                            }

                            list.Add(item);
                        }
                    }
                }

                return list;
            }

            return null;
        }

        private static object GetObjectMain(DBConnection dbConnection, string commandText)
        {
            if (dbConnection != null)
            {
                using (DbCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlCommand);
                    sqlCommand.CommandText = commandText;
                    var data = sqlCommand.ExecuteScalar();
                    // A NULL value is mapped to null, so callers get null for a missing connection
                    // as well as for a NULL result.
                    return (data == System.DBNull.Value) ? null : data;
                }
            }

            return null;
        }


        /// <summary>
        /// Reads the whole table without ordering and passes the result to GetListHead, so the row
        /// order is whatever the database returns.
        /// </summary>
        protected T ReadFromDB<T>(DBConnection dbConnection)
            where T : BaseTables, new()
        {
            if (dbConnection != null)
            {
                string commandText = string.Format("SELECT * FROM {0}", KeyName);

                return ReadFromDBMain<T>(dbConnection, commandText);
            }

            return default(T);
        }


        /// <summary>
        /// Starts from a table-wide SELECT and lets SqlTool.AddSearchCondition append the filter
        /// and ordering text.
        /// </summary>
        protected List<T> SearchDB<T>(DBConnection dbConnection, string searchCondition, string orderCondition)
            where T : BaseTables, new()
        {
            string commandText = string.Format("SELECT * FROM {0}", KeyName);
            commandText = SqlTool.AddSearchCondition(commandText, searchCondition, orderCondition);

            return SearchFromDBMain<T>(dbConnection, commandText);
        }


        protected List<T> SearchDB<T>(DBConnection dbConnection, string commandText)
            where T : BaseTables, new()
        {
            return SearchFromDBMain<T>(dbConnection, commandText);
        }


        protected int Count<T>(DBConnection dbConnection, string searchCondition)
            where T : BaseTables, new()
        {
            string commandText = string.Format("SELECT COUNT(*) FROM {0}", KeyName);
            commandText = SqlTool.AddSearchCondition(commandText, searchCondition, null);

            object countObject = GetObjectMain(dbConnection, commandText);
            // Providers return COUNT(*) as either Int64 or Int32; both are narrowed to int, and
            // any other result type, or null, gives 0.
            if (countObject is System.Int64)
            {
                return (Int32)((countObject == null) ? 0 : (Int64)countObject);
            }
            else if (countObject is System.Int32)
            {
                return (countObject != null) ? (Int32)countObject : 0;
            }

            return 0;
        }


        /// <summary>
        /// True only when at least one row was deleted; the id is formatted into the WHERE clause
        /// the same way as in ReadFromDB.
        /// </summary>
        protected bool DeleteFromDB<T>(DBConnection dbConnection, int id)
            where T : BaseTables, new()
        {
            string commandText = string.Format("DELETE FROM {0} WHERE {1} = {2}",
                                                          KeyName, KeyNameID, id.ToString());

            return (DeleteFromDB(dbConnection, commandText) > 0);
        }

        protected int DeleteFromDB<T>(DBConnection dbConnection, string searchCondition)
            where T : BaseTables, new()
        {
            string commandText = string.Format("DELETE FROM {0}", KeyName);
            commandText = SqlTool.AddSearchCondition(commandText, searchCondition, null);

            // T cannot be inferred for either generic overload, so this call binds to the
            // non-generic static DeleteFromDB(DBConnection, string) and returns its affected-row
            // count.
            return DeleteFromDB(dbConnection, commandText);
        }


        /// <summary>
        /// Returns the key values in key order, ascending or descending. NULL keys are skipped, no
        /// match gives an empty list, and null is returned only for a null connection.
        /// </summary>
        protected List<int> GetPrimarykeyList<T>(DBConnection dbConnection, string searchCondition, bool desc)
            where T : BaseTables, new()
        {
            if (dbConnection != null)
            {
                List<int> primaryKeyList = new List<int>();
                string commandText = string.Format("SELECT {1} FROM {0}", KeyName, KeyNameID);

                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;
                    sqlComamnd.CommandText = SqlTool.AddSearchCondition(sqlComamnd.CommandText, searchCondition, null);
                    // ORDER BY is appended after AddSearchCondition so that it follows any WHERE
                    // text.
                    sqlComamnd.CommandText += string.Format(" ORDER BY {0}", KeyNameID);

                    if (desc)
                    {
                        sqlComamnd.CommandText += " DESC";
                    }

                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlComamnd))
                    {
                        while (reader.Read())
                        {
                            if (reader[0] != System.DBNull.Value)
                            {
                                primaryKeyList.Add(Convert.ToInt32(reader[0]));
                            }
                        }
                    }
                }

                return primaryKeyList;
            }

            return null;
        }

        public static int GetColumnCounts(DBConnection dbConnection, string tableName)
        {
            if (dbConnection.DBType == DBConnection.DataBaseType.SQLight)
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    sqlComamnd.CommandText = string.Format("PRAGMA table_info({0})", tableName);

                    int count = 0;
                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlComamnd))
                    {
                        while (reader.Read())
                        {
                            ++count;
                        }
                    }

                    return count;
                }
            }
            else
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    sqlComamnd.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName";

                    DbParameter parameter = sqlComamnd.CreateParameter();
                    parameter.ParameterName = "@tableName";
                    parameter.Value = (object)tableName ?? System.DBNull.Value;
                    sqlComamnd.Parameters.Add(parameter);

                    // The direct unboxing cast needs the scalar to be an Int32, which is what SQL
                    // Server's COUNT(*) returns.
                    return (int)sqlComamnd.ExecuteScalar();
                }
            }
        }


        /// <summary>
        /// Returns false only when an argument is missing; once the ALTER TABLE text from
        /// SqlCreate.AddColumn has run it returns true, and a database error comes out as an
        /// exception.
        /// </summary>
        public static bool AddColumn(DBConnection dbConnection, string tableName, string columnName, SqlTool.DBItemType type)
        {
            if ((dbConnection == null) || (string.IsNullOrEmpty(tableName)) || (string.IsNullOrEmpty(columnName)))
            {
                return false;
            }

            using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
            {
                sqlComamnd.CommandText = SqlCreate.AddColumn(tableName, columnName, type);
                sqlComamnd.ExecuteNonQuery();

                return true;
            }
        }


        /// <summary>
        /// With KeyNameID ID this returns "ID ASC", suitable as the orderCondition of SearchDB.
        /// </summary>
        public string GetOrderCommandUp()
        {
            return string.Format("{0} ASC", KeyNameID);
        }


        /// <summary>
        /// Runs commandText and hands each row to readFunction, which accumulates into t0 and t1 by
        /// reference. It returns true whenever the connection exists, even when no row is read.
        /// </summary>
        internal static bool ReadFromDB<T0, T1>(DBConnection dbConnection, string commandText, OnRead<T0, T1> readFunction, ref T0 t0, ref T1 t1)
        {
            if (dbConnection != null)
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;

                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlComamnd))
                    {
                        while (reader.Read())
                        {
                            if (readFunction != null)
                            {
                                readFunction(reader, ref t0, ref t1);
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as the two-value overload, accumulating into one value.
        /// </summary>
        internal static bool ReadFromDB<T>(DBConnection dbConnection, string commandText, OnRead<T> readFunction, ref T t)
        {
            if (dbConnection != null)
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;

                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlComamnd))
                    {
                        while (reader.Read())
                        {
                            if (readFunction != null)
                            {
                                readFunction(reader, ref t);
                            }
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The command is not executed here: text and transaction are set, and readFunction runs
        /// the command and fills t. The command is disposed when the delegate returns.
        /// </summary>
        internal static void CreateCommand<T>(DBConnection dbConnection, string commandText, OnCommand<T> readFunction, ref List<T> t)
            where T : BaseTables, new()
        {
            if (dbConnection != null)
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;

                    if (readFunction != null)
                    {
                        readFunction(dbConnection, sqlComamnd, ref t);
                    }
                }
            }
        }

        internal static object GetObject(DBConnection dbConnection, string commandText)
        {
            return GetObjectMain(dbConnection, commandText);
        }

        /// <summary>
        /// For each result row it reads the column named keyNameID plus PointID and PointType into
        /// a DeleteParams. It returns null when an input is missing or no row is read.
        /// </summary>
        internal static List<DbCoordBase.DeleteParams> GetCoordDeleteParams(DBConnection dbConnection, string commandText, string keyName, string keyNameID)
        {
            List<DbCoordBase.DeleteParams> param = null;
            string trackTablePrimaryKey = keyNameID;

            if ((dbConnection != null) && (!string.IsNullOrEmpty(commandText)) && (!string.IsNullOrEmpty(trackTablePrimaryKey)))
            {
                using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;

                    using (DbDataReader reader = SQLCommandTool.ExecuteReader(sqlComamnd))
                    {
                        while (reader.Read())
                        {
                            if (param == null)
                            {
                                param = new List<DbCoordBase.DeleteParams>();
                            }

                            int trackTableKeyValue = SqlTool.GetInt(reader, string.Empty, trackTablePrimaryKey);
                            int refKeyValue = SqlTool.GetInt(reader, string.Empty, "PointID");
                            int refKeyType = SqlTool.GetInt(reader, string.Empty, "PointType");

                            param.Add(new DbCoordBase.DeleteParams(trackTableKeyValue, refKeyValue, refKeyType));
                        }
                    }
                }
            }

            return param;
        }

        /// <summary>
        /// Runs any non-query text and returns the affected-row count reported by SQLCommandTool,
        /// or 0 for a null connection.
        /// </summary>
        public static int DeleteFromDB(DBConnection dbConnection, string commandText)
        {
            int rowcount = 0;

            if (dbConnection != null)
            {
                using (var sqlComamnd = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlComamnd);
                    sqlComamnd.CommandText = commandText;

                    rowcount = SQLCommandTool.ExecuteNonQuery(sqlComamnd);
                }

            }

            return rowcount;
        }

        /// <summary>
        /// The cast goes through object, so it succeeds only when input's runtime type converts to
        /// T2 by reference or unboxing; otherwise it throws InvalidCastException. A null input
        /// returns default(T2).
        /// </summary>
        protected T2 TConverter<T1, T2>(T1 input)
        {
            if (input != null)
            {
                return (T2)(object)input;
            }

            return default(T2);
        }

        internal static int GetLastIndentity(DBConnection dbConnection)
        {
            int id = 0;

            using (DbCommand sqlComamnd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    sqlComamnd.Transaction = dbConnection.Transaction;
                }

                if (dbConnection.DBType == DBConnection.DataBaseType.SQLServer)
                {
                    sqlComamnd.CommandText = "SELECT @@IDENTITY";
                }
                else
                {
                    sqlComamnd.CommandText = "SELECT last_insert_rowid()";
                }

                // Convert.ToInt32 accepts both the decimal returned for @@IDENTITY and SQLite's
                // 64-bit rowid.
                id = Convert.ToInt32(sqlComamnd.ExecuteScalar());
            }

            return id;
        }


    }
}
