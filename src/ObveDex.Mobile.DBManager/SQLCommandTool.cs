/*
 * Wraps ADO.NET command execution and connection opening in a retry pattern. Each internal entry
 * point calls a private helper up to twice, pausing 500 ms after a failed attempt, then makes one
 * last unguarded call so that a lasting error reaches the caller as an exception. The helpers
 * recover in different ways: the non-query helper runs VACUUM on the same command and reissues the
 * original text, and the open helper launches SqlServerCeClean.exe from the assembly's folder
 * against the database. The reader and SQLite-open helpers just swallow the error. No state is
 * shared between calls.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace ObveDex.Mobile.DBManager
{
  internal class SQLCommandTool
  {
    internal static int ExecuteNonQuery(DbCommand sqlCommand)
    {
      int data = -1;
      for (int index = 0; index < 2; ++index)
      {
        if (SQLCommandTool.ExecuteNonQueryMain(sqlCommand, ref data))
          return data;
        // If both guarded attempts report failure, about one second of sleep passes before the
        // final unguarded call.
        Thread.Sleep(500);
      }
      return sqlCommand.ExecuteNonQuery();
    }

    private static bool ExecuteNonQueryMain(DbCommand sqlCommand, ref int data)
    {
      bool succeeded = false;
      try
      {
        data = sqlCommand.ExecuteNonQuery();
        succeeded = true;
      }
      catch
      {
        // The same command object runs VACUUM, so its original text is saved and then put back
        // before the rerun; if VACUUM or the rerun throws, that exception leaves this method.
        string commandText = sqlCommand.CommandText;
        sqlCommand.CommandText = "VACUUM";
        sqlCommand.ExecuteNonQuery();
        sqlCommand.CommandText = commandText;
        data = sqlCommand.ExecuteNonQuery();
        succeeded = true;
      }
      return succeeded;
    }

    internal static int ExecuteNonQuery(DbConnection sqlconnection, string commandText)
    {
      using (DbCommand sqlCommand = sqlconnection.CreateCommand())
      {
        sqlCommand.CommandText = commandText;
        return SQLCommandTool.ExecuteNonQuery(sqlCommand);
      }
    }

    internal static DbDataReader ExecuteReader(DbCommand sqlCommand)
    {
      DbDataReader data = null;
      for (int index = 0; index < 2; ++index)
      {
        if (SQLCommandTool.ExecuteReaderMain(sqlCommand, ref data))
          return data;
        Thread.Sleep(500);
      }
      return sqlCommand.ExecuteReader();
    }

    private static bool ExecuteReaderMain(DbCommand sqlCommand, ref DbDataReader data)
    {
      bool succeeded = false;
      try
      {
        data = sqlCommand.ExecuteReader();
        succeeded = true;
      }
      catch
      {
      }
      return succeeded;
    }

    internal static void Open(DbConnection sqlconnection)
    {
      for (int index = 0; index < 2; ++index)
      {
        if (SQLCommandTool.OpenMain(sqlconnection))
          return;
        Thread.Sleep(500);
      }
      sqlconnection.Open();
    }

    private static bool OpenMain(DbConnection sqlConnection)
    {
      bool succeeded = false;
      try
      {
        sqlConnection.Open();
        succeeded = true;
      }
      catch
      {
        string databasePath = SQLCommandTool.QuotePath(sqlConnection.Database);
        // WaitForExit blocks until the external process ends, so the next Open attempt works on
        // the result, yet this attempt still returns false.
        Process.Start(SQLCommandTool.QuotePath(SQLCommandTool.SqlServerCeCleanPath), databasePath).WaitForExit();
      }
      return succeeded;
    }

    private static string SqlServerCeCleanPath
    {
      get
      {
        Uri uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
        // CodeBase is a URI, so LocalPath leaves out any part after '#'; adding the unescaped
        // Fragment back keeps such a folder name whole before the directory is taken.
        return Path.Combine(Path.GetDirectoryName(uri.LocalPath + Uri.UnescapeDataString(uri.Fragment)), "SqlServerCeClean.exe");
      }
    }

    private static string QuotePath(string path) => $"\"{path}\"";

    internal static void CreateDatabase(SQLiteConnection engine)
    {
      for (int index = 0; index < 2; ++index)
      {
        if (SQLCommandTool.CreateDatabaseMain(engine))
          return;
        Thread.Sleep(500);
      }
      engine.Open();
    }

    private static bool CreateDatabaseMain(SQLiteConnection engine)
    {
      bool succeeded = false;
      try
      {
        engine.Open();
        succeeded = true;
      }
      catch
      {
      }
      return succeeded;
    }
  }
}
