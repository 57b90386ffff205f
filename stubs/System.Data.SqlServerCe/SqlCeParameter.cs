// Stand-in for SQL Server Compact's SqlCeParameter and SqlCeParameterCollection
// (System.Data.SqlServerCe). The collection takes any DbParameter: the command hands names and
// values on to Mono.Data.Sqlite when it runs.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameter : DbParameter
    {
        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string name, SqlDbType type)
        {
            ParameterName = name;
            DbType = ToDbType(type);
        }

        public SqlCeParameter(string name, SqlDbType type, int size)
            : this(name, type)
        {
            Size = size;
        }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override int Size { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        private static DbType ToDbType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Int:
                    return DbType.Int32;
                case SqlDbType.BigInt:
                    return DbType.Int64;
                case SqlDbType.Float:
                    return DbType.Double;
                case SqlDbType.Real:
                    return DbType.Single;
                case SqlDbType.Bit:
                    return DbType.Boolean;
                case SqlDbType.DateTime:
                    return DbType.DateTime;
                // Every other SqlDbType, such as Decimal, UniqueIdentifier or Image, falls to
                // String here, where SQL Server Compact gives Decimal, Guid or Binary.
                default:
                    return DbType.String;
            }
        }
    }

    public class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> list = new List<DbParameter>();

        public override int Count { get { return list.Count; } }

        public override object SyncRoot { get { return ((ICollection)list).SyncRoot; } }

        public override int Add(object value)
        {
            list.Add((DbParameter)value);
            return list.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            list.Clear();
        }

        public override bool Contains(object value)
        {
            return list.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)list).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return list.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return list.FindIndex(p => p.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            list.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            list.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return list[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException(parameterName);
            }
            return list[index];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            list[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            list[IndexOf(parameterName)] = value;
        }
    }
}
