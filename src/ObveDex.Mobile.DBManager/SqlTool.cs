/*
 * Connects the app's typed values and ADO.NET commands for both SQLite and SqlClient connections.
 * Writing takes two steps. A SetParameters overload first adds a typed parameter, and the
 * DBConnection's DBType decides whether it is an SQLiteParameter or a SqlParameter. A Set* method
 * then fills that parameter's Value by name, turning null or empty input into DBNull. Reading goes
 * through GetReaderInfo, which finds a column by its plain or key-qualified name and reports NULL,
 * after which each Get* method returns a typed value or a fixed empty or default one.
 * AddSearchCondition and SetTransaction prepare the command text and the transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
  public class SqlTool
  {
    private const int SSCE_M_INTEGRITYVIOLATION_MSTR = 25025;

    internal static string AddSearchCondition(
      string commandText,
      string searchCondition,
      string orderCondition)
    {
      // Null or empty text is returned unchanged. Otherwise ("SELECT * FROM T", "A = 1", "Name")
      // gives "SELECT * FROM T WHERE A = 1 ORDER BY Name", and a null condition or order skips its
      // clause.
      if (string.IsNullOrEmpty(commandText))
        return commandText;
      commandText = commandText + (searchCondition == null ? string.Empty : " WHERE " + searchCondition);
      if (orderCondition != null)
        commandText = commandText + " ORDER BY " + orderCondition;
      return commandText;
    }

    internal static bool SetTransaction(DBConnection dbConnection, DbCommand sqlCommand)
    {
      if (dbConnection == null || sqlCommand == null)
        return false;
      // Without a transaction on the connection the command is left as it is and true is still
      // returned; false means only that an argument was null.
      if (dbConnection.Transaction != null)
        sqlCommand.Transaction = dbConnection.Transaction;
      return true;
    }

    public static bool SetObject(DbCommand sqlCommand, string name, object data)
    {
      if (sqlCommand == null || string.IsNullOrEmpty(name))
        return false;
      // The parameter is looked up by name, so it must already have been added through
      // SetParameters. A null value is replaced by DBNull.Value, the ADO.NET marker for SQL NULL.
      if (data != null)
        sqlCommand.Parameters[name].Value = data;
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static bool SetAngle(DbCommand sqlCommand, string name, Angle data)
    {
      // Unlike SetObject and SetDateTime, this method and the Distance, Temperature and Pressure
      // setters do not check the name for empty.
      if (sqlCommand == null)
        return false;
      // An Angle without a value is stored as NULL; otherwise the Angle value itself is assigned
      // to Value, not a double taken from it.
      if (data.HasValue)
        sqlCommand.Parameters[name].Value = data;
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static bool SetDistance(DbCommand sqlCommand, string name, Distance data)
    {
      if (sqlCommand == null)
        return false;
      if (data.HasValue)
        sqlCommand.Parameters[name].Value = data;
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static bool SetTemperature(DbCommand sqlCommand, string name, Temperature data)
    {
      if (sqlCommand == null)
        return false;
      if (data.HasValue)
        sqlCommand.Parameters[name].Value = data;
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static bool SetPressure(DbCommand sqlCommand, string name, Pressure data)
    {
      if (sqlCommand == null)
        return false;
      if (data.HasValue)
        sqlCommand.Parameters[name].Value = data;
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static bool SetDateTime(DbCommand sqlCommand, string name, DateTime? data)
    {
      if (sqlCommand == null || string.IsNullOrEmpty(name))
        return false;
      if (data.HasValue)
        sqlCommand.Parameters[name].Value = data.Value.ToString("yyyy-MM-dd HH:mm:ss");
      else
        sqlCommand.Parameters[name].Value = DBNull.Value;
      return true;
    }

    public static Distance GetDistance(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        // A null reader, a missing column or a NULL value all give Distance.DataEmpty, so absent
        // data and a stored empty value read the same.
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return (Distance) (isNull ? (double) Distance.DataEmpty : reader.GetDouble(index));
      }
      return Distance.DataEmpty;
    }

    private static bool GetReaderInfo(
      DbDataReader reader,
      string key,
      string name,
      ref int index,
      ref bool isNull)
    {
      if (reader != null && !string.IsNullOrEmpty(name))
      {
        try
        {
          // A name the reader does not know surfaces here as IndexOutOfRangeException and is
          // turned into index -1, so the lookup can go on to the qualified name.
          index = reader.GetOrdinal(name);
        }
        catch (IndexOutOfRangeException)
        {
          index = -1;
        }
        if (0 <= index)
        {
          isNull = reader.IsDBNull(index);
          return true;
        }
        // Example: key "P" and name "PointID" first try "PointID", then "P.PointID", which covers
        // readers that report table-qualified column names.
        string qualifiedName = string.Format("{0}.{1}", key, name);
        try
        {
          index = reader.GetOrdinal(qualifiedName);
        }
        catch (IndexOutOfRangeException)
        {
          index = -1;
        }
        if (0 <= index)
        {
          isNull = reader.IsDBNull(index);
          return true;
        }
      }
      // Reached for a null reader, an empty name or a column found under neither form; isNull is
      // then left untouched.
      return false;
    }

    public static Angle GetAngle(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return (Angle) (isNull ? (double) Angle.DataEmpty : reader.GetDouble(index));
      }
      return Angle.DataEmpty;
    }

    public static Temperature GetTemperature(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return (Temperature) (isNull ? (double) Common.Temperature.DataEmpty : reader.GetDouble(index));
      }
      return Common.Temperature.DataEmpty;
    }

    public static Pressure GetPressure(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return (Pressure) (isNull ? (double) Common.Pressure.DataEmpty : reader.GetDouble(index));
      }
      return Common.Pressure.DataEmpty;
    }

    public static DateTime GetDateTime(DbDataReader reader, string key, string name)
    {
      DateTime? dateTimeNull = SqlTool.GetDateTimeNull(reader, key, name);
      // A missing column or a NULL date becomes DateTime.MinValue.
      return !dateTimeNull.HasValue ? DateTime.MinValue : dateTimeNull.GetValueOrDefault();
    }

    public static DateTime? GetDateTimeNull(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
        {
          if (isNull)
            return new DateTime?();
          // The reader's ToString text decides how the value is read. A reader whose text contains
          // "SqlCe" gives native dates through GetDateTime; any other reader is expected to hold
          // text like that written by SetDateTime, which DateTime.Parse reads using the current
          // culture.
          return reader.ToString().IndexOf("SqlCe") != -1 ? new DateTime?(reader.GetDateTime(index)) : new DateTime?(DateTime.Parse(reader.GetString(index)));
        }
      }
      return new DateTime?();
    }

    public static int GetInt(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return !isNull ? reader.GetInt32(index) : 0;
      }
      return 0;
    }

    public static int? GetIntNull(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return isNull ? new int?() : new int?(reader.GetInt32(index));
      }
      return new int?();
    }

    public static bool GetBool(DbDataReader reader, string key, string name)
    {
      int index = 0;
      bool isNull = false;
      // The chain stops at the first failing check, so a null reader, a missing column or a NULL
      // value gives false without calling GetBoolean.
      return reader != null && SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index && !isNull && reader.GetBoolean(index);
    }

    public static bool? GetBoolNull(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return isNull ? new bool?() : new bool?(reader.GetBoolean(index));
      }
      return new bool?();
    }

    public static double? GetDoubleNull(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return isNull ? new double?() : new double?(reader.GetDouble(index));
      }
      return new double?();
    }

    public static string GetString(DbDataReader reader, string key, string name)
    {
      return SqlTool.GetString(reader, key, name, string.Empty);
    }

    public static string GetString(
      DbDataReader reader,
      string key,
      string name,
      string defalutValue)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return !isNull ? reader.GetString(index) : defalutValue;
      }
      return defalutValue;
    }

    public static object GetObject(DbDataReader reader, string key, string name)
    {
      if (reader != null)
      {
        int index = 0;
        bool isNull = false;
        if (SqlTool.GetReaderInfo(reader, key, name, ref index, ref isNull) && 0 <= index)
          return isNull ? null : reader.GetValue(index);
      }
      return null;
    }

    public static bool SetParameters(
      DBConnection dbConnection,
      ref DbCommand sqlCommand,
      string name,
      SqlTool.DBItemType type)
    {
      // String parameters get a default size of 255; every other type goes to the unsized
      // overload.
      return type == SqlTool.DBItemType.String ? SqlTool.SetParameters(dbConnection, ref sqlCommand, name, type, 255, false) : SqlTool.SetParameters(dbConnection, ref sqlCommand, name, type, false);
    }

    public static bool SetParameters(
      DBConnection dbConnection,
      ref DbCommand sqlCommand,
      string name,
      SqlTool.DBItemType type,
      bool isNull)
    {
      // A String type is passed on to the sized overload with 255, because CreateParameter builds
      // parameters without a size.
      if (type == SqlTool.DBItemType.String)
        return SqlTool.SetParameters(dbConnection, ref sqlCommand, name, type, 255, isNull);
      if (sqlCommand == null || string.IsNullOrEmpty(name))
        return false;
      // On the non-SQLite branch, CreateParameter builds a SqlParameter typed by its
      // SqlDbType.
      sqlCommand.Parameters.Add(SqlTool.CreateParameter(dbConnection, name, type));
      // IsNullable is only ever set to true here and is never reset to false.
      if (isNull)
        sqlCommand.Parameters[name].IsNullable = true;
      return true;
    }

    private static object CreateParameter(
      DBConnection dbConnection,
      string name,
      SqlTool.DBItemType type)
    {
      if (string.IsNullOrEmpty(name))
        return null;
      // Only DBType SQLight gets an SQLiteParameter; every other connection type gets a
      // SqlParameter typed through ConvertDBTypeToSqlDbType.
      if (dbConnection.DBType == DBConnection.DataBaseType.SQLight)
        return new SQLiteParameter(name, SqlTool.ConvertDBTypeToDbType(type));
      return new SqlParameter(name, SqlTool.ConvertDBTypeToSqlDbType(type));
    }

    public static bool SetParameters(
      DBConnection dbConnection,
      ref DbCommand sqlCommand,
      string name,
      SqlTool.DBItemType type,
      int parameterSize)
    {
      return SqlTool.SetParameters(dbConnection, ref sqlCommand, name, type, parameterSize, false);
    }

    public static bool SetParameters(
      DBConnection dbConnection,
      ref DbCommand sqlCommand,
      string name,
      SqlTool.DBItemType type,
      int parameterSize,
      bool isNull)
    {
      // This overload accepts only the String type: any other type returns false and leaves the
      // command unchanged.
      if (sqlCommand == null || string.IsNullOrEmpty(name) || type != SqlTool.DBItemType.String)
        return false;
      // CreateStringParameter builds a SqlParameter rather than an SQLiteParameter when the
      // connection is not SQLite.
      sqlCommand.Parameters.Add(SqlTool.CreateStringParameter(dbConnection, name, parameterSize));
      if (isNull)
        sqlCommand.Parameters[name].IsNullable = true;
      return true;
    }

    private static object CreateStringParameter(
      DBConnection dbConnection,
      string name,
      int parameterSize)
    {
      if (string.IsNullOrEmpty(name))
        return null;
      SqlTool.DBItemType type = SqlTool.DBItemType.String;
      if (dbConnection.DBType == DBConnection.DataBaseType.SQLight)
        return new SQLiteParameter(name, SqlTool.ConvertDBTypeToDbType(type), parameterSize);
      return new SqlParameter(name, SqlTool.ConvertDBTypeToSqlDbType(type), parameterSize);
    }

    private static System.Data.DbType ConvertDBTypeToDbType(SqlTool.DBItemType type)
    {
      System.Data.DbType dbType = System.Data.DbType.Int32;
      switch (type)
      {
        case SqlTool.DBItemType.String:
          dbType = System.Data.DbType.String;
          break;
        case SqlTool.DBItemType.Double:
          dbType = System.Data.DbType.Double;
          break;
        case SqlTool.DBItemType.Bit:
          dbType = System.Data.DbType.Boolean;
          break;
        case SqlTool.DBItemType.DateTime:
          // DateTime maps to String on SQLite because SetDateTime writes dates as formatted text
          // and SQLite has no separate date storage type.
          dbType = System.Data.DbType.String;
          break;
        // Int and any value not listed fall back to Int32.
        default:
          dbType = System.Data.DbType.Int32;
          break;
      }
      return dbType;
    }

    private static SqlDbType ConvertDBTypeToSqlDbType(SqlTool.DBItemType type)
    {
      SqlDbType sqlDbType = SqlDbType.Int;
      switch (type)
      {
        case SqlTool.DBItemType.String:
          sqlDbType = SqlDbType.NVarChar;
          break;
        case SqlTool.DBItemType.Double:
          sqlDbType = SqlDbType.Float;
          break;
        case SqlTool.DBItemType.Bit:
          sqlDbType = SqlDbType.Bit;
          break;
        case SqlTool.DBItemType.DateTime:
          // For SqlClient parameters DateTime keeps the native SqlDbType.DateTime type.
          sqlDbType = SqlDbType.DateTime;
          break;
        default:
          sqlDbType = SqlDbType.Int;
          break;
      }
      return sqlDbType;
    }

    internal static T GetListHead<T>(List<T> list)
    {
      // Returns default(T), meaning null for reference types and the zero value for structs, when
      // the list is null or empty; otherwise the first element.
      return list == null || list.Count == 0 ? default (T) : list[0];
    }

    public static void CatchDeleteException(DBConnection dbConnection, SqlException e)
    {
      if (dbConnection.DBType == DBConnection.DataBaseType.SQLight)
      {
        // For SQLight connections the exception is swallowed only when it holds exactly one error
        // and its ErrorCode equals SSCE_M_INTEGRITYVIOLATION_MSTR. For other connections any
        // exception with a single error is swallowed, and everything else is thrown again.
        if (e.Errors.Count != 1 || e.ErrorCode != SSCE_M_INTEGRITYVIOLATION_MSTR)
          throw e;
      }
      else if (e.Errors.Count != 1)
        throw e;
    }

    /// <summary>
    /// Column kinds that ConvertDBTypeToDbType maps for SQLite and ConvertDBTypeToSqlDbType maps
    /// for SqlClient; Int is also the default branch in both.
    /// </summary>
    public enum DBItemType
    {
      Int,
      String,
      Double,
      Bit,
      DateTime,
    }
  }
}
