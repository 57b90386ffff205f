// Stand-in for System.Data.SQLite's SQLiteParameter (its NuGet package can't be had here): a named
// value the command hands on to Mono.Data.Sqlite.
using System.Data.SqlServerCe;

namespace System.Data.SQLite
{
    public class SQLiteParameter : SqlCeParameter
    {
        public SQLiteParameter(string name, DbType type)
        {
            ParameterName = name;
            DbType = type;
        }

        public SQLiteParameter(string name, DbType type, int size)
            : this(name, type)
        {
            Size = size;
        }

        public SQLiteParameter(string name, object value)
            : base(name, value)
        {
        }
    }
}
