// Stand-in for SQL Server Compact's SqlCeTransaction (System.Data.SqlServerCe): an SQLite
// transaction of Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal SqliteTransaction Inner { get; private set; }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        protected override DbConnection DbConnection { get { return connection; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
