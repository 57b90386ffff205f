using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// The column list of a table written as text: "Name T, Name T, ..." with T one of I (int),
    /// S (string), D (double), B (bit) or T (date and time). Every such column may be NULL.
    /// </summary>
    internal static class ColumnTable
    {
        internal static List<KeyValuePair<string, SqlTool.DBItemType>> Parse(string columns)
        {
            var list = new List<KeyValuePair<string, SqlTool.DBItemType>>();
            foreach (string column in columns.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = column.Trim().Split(' ');
                list.Add(new KeyValuePair<string, SqlTool.DBItemType>(part[0], ToDBItemType(part[1])));
            }
            return list;
        }

        private static SqlTool.DBItemType ToDBItemType(string type)
        {
            switch (type)
            {
                case "S":
                    return SqlTool.DBItemType.String;
                case "D":
                    return SqlTool.DBItemType.Double;
                case "B":
                    return SqlTool.DBItemType.Bit;
                case "T":
                    return SqlTool.DBItemType.DateTime;
                default:
                    return SqlTool.DBItemType.Int;
            }
        }
    }

    /// <summary>
    /// A table row that keeps its values by column name. The table class names its table, its
    /// integer key and its other columns once; the CREATE TABLE, the parameters of the insert, the
    /// reading and the copying of a whole table (DBConverter) follow from that.
    /// </summary>
    /// <typeparam name="T">the table class itself</typeparam>
    internal abstract class ColumnTable<T> : BaseTables
        where T : ColumnTable<T>, new()
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<KeyValuePair<string, SqlTool.DBItemType>> columns;
        private readonly bool identity;

        /// <param name="tableName">table name</param>
        /// <param name="keyNameID">integer key column</param>
        /// <param name="identity">true when the database numbers the key</param>
        /// <param name="columns">the other columns, "Name T, ..." (see ColumnTable)</param>
        protected ColumnTable(string tableName, string keyNameID, bool identity, string columns)
            : base(tableName, keyNameID)
        {
            this.identity = identity;
            this.columns = ColumnTable.Parse(columns);
        }

        /// <summary>The value of a column (the key too); null when NULL.</summary>
        public object this[string column]
        {
            get
            {
                object value;
                return values.TryGetValue(column, out value) ? value : null;
            }
            set
            {
                values[column] = value;
                Modified = true;
            }
        }

        /// <summary>The key of the row.</summary>
        public int ID { get { return Convert.ToInt32(this[KeyNameID] ?? 0); } }

        internal static string GetCreateTable(DBConnection.DataBaseType type)
        {
            T item = new T();
            List<SqlCreate> list = new List<SqlCreate>();
            SqlCreate.AddPrimaryKey(ref list, item.KeyNameID, SqlTool.DBItemType.Int, item.identity);
            foreach (var column in item.columns)
            {
                SqlCreate.AddItem(ref list, column.Key, column.Value, true);
            }
            return SqlCreate.GetCreateTable(item.KeyName, list);
        }

        /// <summary>Every row, in key order; null when there is none.</summary>
        public static List<T> SearchDB(DBConnection dbConnection)
        {
            T item = new T();
            return item.SearchDB<T>(dbConnection, null, item.GetOrderCommandUp());
        }

        /// <summary>The rows that meet the condition (null: all), in key order; null when none.</summary>
        public static List<T> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            T item = new T();
            return item.SearchDB<T>(dbConnection, searchCondition, item.GetOrderCommandUp());
        }

        /// <summary>
        /// The rows that meet the condition, whose value is the parameter @ID (for example
        /// "HorizontalID = @ID"), in key order; null when none.
        /// </summary>
        public static List<T> SearchDB(DBConnection dbConnection, string searchCondition, int id)
        {
            T item = new T();
            List<T> list = new List<T>();
            using (DbCommand command = CreateCommand(dbConnection, SqlTool.AddSearchCondition("SELECT * FROM " + item.KeyName, searchCondition, item.GetOrderCommandUp()), id))
            using (DbDataReader reader = SQLCommandTool.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    T row = new T();
                    row.OnReadFromDB(reader);
                    list.Add(row);
                }
            }
            return list.Count == 0 ? null : list;
        }

        /// <summary>Deletes the rows that meet the condition, whose value is the parameter @ID.</summary>
        public static int DeleteFromDB(DBConnection dbConnection, string searchCondition, int id)
        {
            using (DbCommand command = CreateCommand(dbConnection, SqlTool.AddSearchCondition("DELETE FROM " + new T().KeyName, searchCondition, null), id))
            {
                return SQLCommandTool.ExecuteNonQuery(command);
            }
        }

        private static DbCommand CreateCommand(DBConnection dbConnection, string commandText, int id)
        {
            DbCommand command = dbConnection.SqlConnection.CreateCommand();
            SqlTool.SetTransaction(dbConnection, command);
            command.CommandText = commandText;
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@ID";
            parameter.Value = id;
            command.Parameters.Add(parameter);
            return command;
        }

        /// <summary>The row of the key; null when none.</summary>
        public static T ReadFromDB(DBConnection dbConnection, int id)
        {
            return new T().ReadFromDB<T>(dbConnection, id);
        }

        /// <summary>Writes the changed values of this row.</summary>
        public bool UpdateToDB(DBConnection dbConnection)
        {
            List<string> sets = columns.ConvertAll(column => string.Format("{0} = @{0}", column.Key));
            return UpdateToDB(dbConnection, string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", KeyName, string.Join(", ", sets), KeyNameID));
        }

        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            return new T().Count<T>(dbConnection, searchCondition);
        }

        /// <summary>Inserts the rows; a numbered key is given by the database.</summary>
        public static bool AddToDB(DBConnection dbConnection, List<T> list)
        {
            T item = new T();
            var names = new List<string>();
            if (!item.identity)
            {
                names.Add(item.KeyNameID);
            }
            names.AddRange(item.columns.ConvertAll(column => column.Key));

            string commandText = string.Format("INSERT INTO {0} ({1}) VALUES (@{2})",
                item.KeyName, string.Join(", ", names), string.Join(", @", names));
            return item.AddToDB(dbConnection, list, commandText);
        }

        /// <summary>Inserts the rows keeping their keys (see BaseTables.CopyToDB).</summary>
        public static bool CopyToDB(DBConnection dbConnection, List<T> list)
        {
            T item = new T();
            return item.CopyToDB(dbConnection, list, (row, id) => row.ID - id, AddToDB, DeleteFromDB);
        }

        public static bool DeleteFromDB(DBConnection dbConnection, int id)
        {
            return new T().DeleteFromDB<T>(dbConnection, id);
        }

        protected override void OnSetupParameters(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate)
        {
            if (isUpdate || !identity)
            {
                SqlTool.SetParameters(dbConnection, ref sqlCommand, "@" + KeyNameID, SqlTool.DBItemType.Int);
            }
            foreach (var column in columns)
            {
                SqlTool.SetParameters(dbConnection, ref sqlCommand, "@" + column.Key, column.Value, true);
            }
        }

        protected override void OnSetupDatas<TInput>(DBConnection dbConnection, ref DbCommand sqlCommand, bool isUpdate, TInput input)
        {
            T item = TConverter<TInput, T>(input);
            if (isUpdate || !identity)
            {
                SqlTool.SetObject(sqlCommand, "@" + KeyNameID, item[KeyNameID]);
            }
            foreach (var column in columns)
            {
                SqlTool.SetObject(sqlCommand, "@" + column.Key, item[column.Key]);
            }
        }

        internal override void OnReadFromDB(DbDataReader reader)
        {
            values[KeyNameID] = SqlTool.GetInt(reader, KeyName, KeyNameID);
            foreach (var column in columns)
            {
                values[column.Key] = SqlTool.GetObject(reader, KeyName, column.Key);
            }
            Modified = false;
        }

        protected override void OnSetupLastIndentity<TInput>(DBConnection dbConnection, TInput input)
        {
            if (identity)
            {
                TConverter<TInput, T>(input).values[KeyNameID] = BaseTables.GetLastIndentity(dbConnection);
            }
        }
    }
}
