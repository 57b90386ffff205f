// Stand-in for SQL Server Compact's SqlCeCommand (System.Data.SqlServerCe). Each run hands the
// text and the parameter values on to a Mono.Data.Sqlite command; the few SQL Server Compact words
// the code uses (@@IDENTITY, IDENTITY(1,1) keys, INFORMATION_SCHEMA.TABLES / COLUMNS) are put in
// SQLite's terms.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection { get; set; }

        public new SqlCeTransaction Transaction { get; set; }

        public new SqlCeParameterCollection Parameters { get { return parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlCeTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel()
        {
        }

        /// <summary>Nothing to do: the SQLite statement is prepared when it runs.</summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateInner())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = CreateInner();
            return new SqlCeDataReader(command, command.ExecuteReader());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The behavior is ignored here, so CommandBehavior.CloseConnection leaves the
            // connection open when the reader closes, unlike SQL Server Compact, which closes it.
            return ExecuteReader();
        }

        private SqliteCommand CreateInner()
        {
            if (Connection == null || Connection.Inner == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }

            var command = new SqliteCommand(ToSqlite(CommandText), Connection.Inner);
            if (Transaction != null)
            {
                command.Transaction = Transaction.Inner;
            }

            foreach (DbParameter parameter in parameters)
            {
                // Only the name and the converted value reach SQLite. DbType and Size set on the
                // parameter are dropped here, where SQL Server Compact applies them.
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, ToSqliteValue(parameter.Value)));
            }

            return command;
        }

        private static string ToSqlite(string text)
        {
            return (text ?? string.Empty)
                .Replace("@@IDENTITY", "last_insert_rowid()")
                .Replace("int IDENTITY(1,1) PRIMARY KEY", "INTEGER PRIMARY KEY AUTOINCREMENT")
                .Replace("INFORMATION_SCHEMA.TABLES", "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table')")
                .Replace("INFORMATION_SCHEMA.COLUMNS", "(SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table')");
        }

        /// <summary>
        /// Values go to SQLite as they are; null is SQL NULL, an enum its number, and a value type
        /// of the program (a distance, an angle) the number it converts to.
        /// </summary>
        internal static object ToSqliteValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            if (Type.GetTypeCode(value.GetType()) != TypeCode.Object || value is byte[] || value is Guid)
            {
                return value;
            }
            if (value is IConvertible convertible)
            {
                return convertible.ToDouble(null);
            }
            return value;
        }
    }
}
