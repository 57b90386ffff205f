namespace ObveDex.Mobile.DBManager
{
    using System.Data.Common;
    using System.Data.SqlServerCe;

    /// <summary>
    /// SQLCommandTool for the SQL Server Compact commands of the background-image tables: the
    /// same retrying runs, typed for SqlCeCommand.
    /// </summary>
    internal class SqlCeCommandTool
    {
        internal static int ExecuteNonQuery(SqlCeCommand sqlCommand)
        {
            return SQLCommandTool.ExecuteNonQuery(sqlCommand);
        }

        internal static SqlCeDataReader ExecuteReader(SqlCeCommand sqlCommand)
        {
            return (SqlCeDataReader)SQLCommandTool.ExecuteReader(sqlCommand);
        }
    }
}
