// Stand-in for SQL Server Compact's SqlCeDataReader (System.Data.SqlServerCe): reads rows of a
// Mono.Data.Sqlite reader. SQLite gives every integer as Int64; like SQL Server Compact's int
// columns, this reader gives those that fit as Int32.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader inner)
        {
            this.command = command;
            this.inner = inner;
        }

        private static object ToCeValue(object value)
        {
            // Any integer that fits becomes Int32, whatever the column's declared type. A bigint
            // column holding 5 gives Int32 here, where SQL Server Compact gives Int64.
            if (value is long number && number >= int.MinValue && number <= int.MaxValue)
            {
                return (int)number;
            }
            return value;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }

        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override int Depth { get { return inner.Depth; } }

        public override int FieldCount { get { return inner.FieldCount; } }

        public override bool HasRows { get { return inner.HasRows; } }

        public override bool IsClosed { get { return inner.IsClosed; } }

        public override int RecordsAffected { get { return inner.RecordsAffected; } }

        public override bool GetBoolean(int ordinal)
        {
            return Convert.ToBoolean(GetValue(ordinal));
        }

        public override byte GetByte(int ordinal)
        {
            return inner.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return inner.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return inner.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return inner.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return inner.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(GetValue(ordinal));
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = inner.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type == typeof(float) ? typeof(double) : type;
        }

        public override float GetFloat(int ordinal)
        {
            return inner.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return inner.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return inner.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(GetValue(ordinal));
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(GetValue(ordinal));
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal);
        }

        /// <summary>The column's index; unknown names throw IndexOutOfRangeException.</summary>
        public override int GetOrdinal(string name)
        {
            int ordinal = inner.GetOrdinal(name);
            if (ordinal < 0)
            {
                throw new IndexOutOfRangeException(name);
            }
            return ordinal;
        }

        public override string GetString(int ordinal)
        {
            return Convert.ToString(GetValue(ordinal));
        }

        /// <summary>
        /// The value of the column; a "real" column (which Mono.Data.Sqlite gives as a float) as
        /// the double SQLite keeps.
        /// </summary>
        public override object GetValue(int ordinal)
        {
            if (!inner.IsDBNull(ordinal) && string.Equals(inner.GetDataTypeName(ordinal), "numeric", StringComparison.OrdinalIgnoreCase))
            {
                return NumericValue(ordinal);
            }
            object value = inner.GetValue(ordinal);
            return (value is float) ? inner.GetDouble(ordinal) : ToCeValue(value);
        }

        /// <summary>
        /// SQLite keeps in a "numeric" column what was written (an integer, a real or a text such
        /// as a date), where Mono.Data.Sqlite would give a decimal of each: this gives what is kept.
        /// </summary>
        private object NumericValue(int ordinal)
        {
            try
            {
                return ToCeValue(inner.GetInt64(ordinal));
            }
            catch (InvalidCastException)
            {
            }
            try
            {
                return inner.GetDouble(ordinal);
            }
            catch (InvalidCastException)
            {
            }
            return inner.GetString(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public override bool NextResult()
        {
            return inner.NextResult();
        }

        public override bool Read()
        {
            return inner.Read();
        }

        public override void Close()
        {
            inner.Close();
            command.Dispose();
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
