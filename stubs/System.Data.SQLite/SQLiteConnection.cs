// Stand-in for System.Data.SQLite's SQLiteConnection (its NuGet package can't be had here). Both
// this and the SQL Server Compact stand-in hand on to Mono.Data.Sqlite, so it is the SqlCe
// stand-in's connection that makes a missing database file when it opens, as SQLite does.
using System.Data.SqlServerCe;

namespace System.Data.SQLite
{
    public class SQLiteConnection : SqlCeConnection
    {
        public SQLiteConnection(string connectionString)
            : base(connectionString)
        {
        }

        internal override bool CreatesMissingFile { get { return true; } }
    }
}
