// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe), which can't be had
// here. It hands on to Mono.Data.Sqlite: a job file (.moj) is an SQLite file.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to a job file. "Data Source=path" names the file; opening a missing file fails
    /// as SQL Server Compact does (SqlCeEngine.CreateDatabase makes it).
    /// </summary>
    public class SqlCeConnection : DbConnection
    {
        internal SqliteConnection Inner { get; private set; }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        /// <summary>The file named by "Data Source".</summary>
        public override string DataSource
        {
            get
            {
                var builder = new DbConnectionStringBuilder();
                builder.ConnectionString = ConnectionString ?? string.Empty;
                object path;
                return builder.TryGetValue("Data Source", out path) ? Convert.ToString(path) : string.Empty;
            }
        }

        public override string Database { get { return DataSource; } }

        public override string ServerVersion { get { return Inner != null ? Inner.ServerVersion : string.Empty; } }

        public override ConnectionState State { get { return Inner != null ? Inner.State : ConnectionState.Closed; } }

        /// <summary>Whether opening makes a missing file (SQLite does, SQL Server Compact does not).</summary>
        internal virtual bool CreatesMissingFile { get { return false; } }

        public override void Open()
        {
            if (!CreatesMissingFile && !IO.File.Exists(DataSource))
            {
                throw new SqliteException("The database file cannot be found: " + DataSource);
            }

            Inner = new SqliteConnection("Data Source=" + DataSource + ";Version=3");
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
                Inner.Dispose();
                Inner = null;
            }
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction();
        }

        public new SqlCeCommand CreateCommand()
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = this;
            return command;
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
