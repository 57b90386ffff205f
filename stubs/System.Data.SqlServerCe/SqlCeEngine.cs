// Stand-in for SQL Server Compact's SqlCeEngine (System.Data.SqlServerCe): CreateDatabase makes an
// empty SQLite file through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>Makes the database file; it must not exist yet.</summary>
        public void CreateDatabase()
        {
            string path = new SqlCeConnection(LocalConnectionString).DataSource;
            if (IO.File.Exists(path))
            {
                throw new SqliteException("The database file already exists: " + path);
            }

            SqliteConnection.CreateFile(path);
        }

        public void Dispose()
        {
        }
    }
}
