/*
 * Maps rows of the BgiLayer table to objects and writes them back. Each property mirrors one
 * column. ReadFromDB copies a data reader row into the properties. The static SearchDB, Count and
 * DeleteFromDB methods run SQL on a DBConnection after SqlTool.SetTransaction has set the command
 * up. UpdateToDB first has SetupParameters declare typed parameters and prepare the command, then
 * fills them by name from the properties. A null connection makes each method return early with
 * null, 0 or false.
 */
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.BgiManager
{
    public class TblBgiLayer
    {
        #region Fields

        /// <summary>
        /// Internal setters, so outside this assembly the value only comes from a database row
        /// through ReadFromDB.
        /// </summary>
        public int LayerID { get; internal set; }

        public int BgiID { get; internal set; }

        public string LayerName { get; set; }

        public int ColorCode { get; set; }

        /// <summary>
        /// Stored as a raw int here rather than as the CadEntity.LineStyle enum.
        /// </summary>
        public int LineStyle { get; set; }

        public bool Visible { get; set; }

        #endregion

        #region SQLCE

        /// <summary>
        /// Searches the TABLE and returns a LIST of TblBgiLayer
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <param name="searchCondition">The search condition.</param>
        /// <param name="orderCondition">The order condition.</param>
        /// <returns>A list of found TABLE rows.</returns>
        public static List<TblBgiLayer> SearchDB(DBConnection dbConnection,
                                                    string searchCondition,
                                                    string orderCondition)
        {
            if (dbConnection == null) return null;

            // Created only when the first row is read, so an empty result returns null rather than
            // an empty list.
            List<TblBgiLayer> ls = null;
            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                SqlTool.SetTransaction(dbConnection, sqlCommand);
                sqlCommand.CommandText = "SELECT * FROM BgiLayer";
                // SqlTool.AddSearchCondition combines the base SELECT with the given filter and
                // order texts.
                sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText,
                                                                        searchCondition,
                                                                        orderCondition);

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(sqlCommand))
                {
                    while (reader.Read())
                    {
                        TblBgiLayer tbl = new TblBgiLayer();
                        tbl.ReadFromDB(reader);
                        if (ls == null) ls = new List<TblBgiLayer>();
                        ls.Add(tbl);
                    }
                }
            }
            return ls;
        } // SearchDB

        /// <summary>
        /// Searches the TABLE and returns a LIST of TblBgiLayer
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <param name="bgiID">The bgi ID.</param>
        /// <returns>A list of found TABLE rows.</returns>
        static public List<TblBgiLayer> SearchDB(DBConnection dbConnection, int bgiID)
        {
            // For bgiID 5 the filter text is "BgiID = 5", and no ordering is requested.
            string strWhere = "BgiID = " + bgiID.ToString();
            return (SearchDB(dbConnection, strWhere, null));
        } // SearchDB

        /// <summary>
        /// Counts the TABLE rows matching the search condition.
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <param name="searchCondition">The search condition.</param>
        /// <returns></returns>
        public static int Count(DBConnection dbConnection, string searchCondition)
        {
            int count = 0;
            if (dbConnection != null)
            {
                using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                {
                    SqlTool.SetTransaction(dbConnection, sqlCommand);
                    sqlCommand.CommandText = "SELECT COUNT(*) FROM BgiLayer";
                    sqlCommand.CommandText = SqlTool.AddSearchCondition(sqlCommand.CommandText, 
                                                                            searchCondition, 
                                                                            null);
                    // The scalar is unboxed straight to int. A null connection skips the query and
                    // 0 is returned.
                    count = (int)sqlCommand.ExecuteScalar();
                } // using
            } // if
            return count;
        } // Count

        /// <summary>
        /// Deletes the layers of the given bgi ID. Returns true if any row was deleted, otherwise false.
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <param name="bgiID">The bgi ID.</param>
        /// <returns></returns>
        public static bool DeleteFromDB(DBConnection dbConnection, int bgiID)
        {
            int n = 0;
            if (dbConnection != null)
            {
                // Ids of zero or below skip the query entirely, so the method returns false
                // without touching the table.
                if (bgiID > 0)
                {
                    using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
                    {
                        SqlTool.SetTransaction(dbConnection, sqlCommand);
                        // For bgiID 3 the command text becomes "DELETE FROM BgiLayer WHERE BgiID =
                        // 3", which removes every layer of that image.
                        sqlCommand.CommandText = "DELETE FROM BgiLayer WHERE BgiID = " + bgiID.ToString();
                        n = SqlCeCommandTool.ExecuteNonQuery(sqlCommand);
                    } // using
                }
            } // if
            // True only when the reported affected-row count is at least one.
            return (n > 0);
        } // DeleteFromDB(DBConnection dbConnection, int bgiID)

        /// <summary>
        /// Column names must match exactly. Unboxing casts throw InvalidCastException if a column
        /// holds DBNull.
        /// </summary>
        internal void ReadFromDB(SqlCeDataReader reader)
        {
            LayerID = (int)reader["LayerID"];
            BgiID = (int)reader["BgiID"];
            LayerName = (string)reader["LayerName"];
            ColorCode = (int)reader["ColorCode"];
            LineStyle = (int)reader["LineStyle"];
            Visible = (bool)reader["Visible"];
        } // ReadFromDB

        public bool UpdateToDB(DBConnection dbConnection)
        {
            if (dbConnection == null) return false;

            using (SqlCeCommand sqlCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // LayerID is used only in the WHERE clause, so the row's identity never changes,
                // while every other column is overwritten.
                string cmdText = "UPDATE BgiLayer " +
                                 "SET BgiID = @BgiID, LayerName = @LayerName, ColorCode = @ColorCode, " +
                                 "LineStyle = @LineStyle, Visible = @Visible WHERE LayerID = @LayerID";
                 // Declares and prepares the parameters. The SetObject calls below then fill them
                 // by name, so those names must match the ones declared in SetupParameters.
                 SetupParameters(dbConnection, sqlCommand, cmdText, true);
                SqlTool.SetObject(sqlCommand, "@LayerID", LayerID);
                SqlTool.SetObject(sqlCommand, "@BgiID", BgiID);
                SqlTool.SetObject(sqlCommand, "@LayerName", LayerName);
                SqlTool.SetObject(sqlCommand, "@ColorCode", ColorCode);
                SqlTool.SetObject(sqlCommand, "@LineStyle", LineStyle);
                SqlTool.SetObject(sqlCommand, "@Visible", Visible);
                // False when no row has this LayerID.
                return (SqlCeCommandTool.ExecuteNonQuery(sqlCommand) > 0);
            } // using
        } // UpdateToDB

        static bool SetupParameters(DBConnection dbConnection, 
                                    SqlCeCommand sqlCommand, 
                                    string commandText, 
                                    bool isUpdate)
        {
            // Each guard returns false before the command is touched, leaving its text and
            // parameters unchanged.
            if (dbConnection == null) return false;
            if (sqlCommand == null) return false;
            if (string.IsNullOrEmpty(commandText)) return false;
            SqlTool.SetTransaction(dbConnection, sqlCommand);
            sqlCommand.CommandText = commandText;
            // Clearing first lets the same command be set up again without duplicate parameter
            // names.
            sqlCommand.Parameters.Clear();
            // @LayerID is added only for updates. With isUpdate false, the command gets every
            // column parameter except the key.
            if (isUpdate) sqlCommand.Parameters.Add(new SqlCeParameter("@LayerID", System.Data.SqlDbType.Int));
            sqlCommand.Parameters.Add(new SqlCeParameter("@BgiID", System.Data.SqlDbType.Int));
            // LayerName is declared as NVarChar with size 32.
            sqlCommand.Parameters.Add(new SqlCeParameter("@LayerName", System.Data.SqlDbType.NVarChar, 32));
            sqlCommand.Parameters.Add(new SqlCeParameter("@ColorCode", System.Data.SqlDbType.Int));
            sqlCommand.Parameters.Add(new SqlCeParameter("@LineStyle", System.Data.SqlDbType.Int));
            sqlCommand.Parameters.Add(new SqlCeParameter("@Visible", System.Data.SqlDbType.Bit));
            sqlCommand.Prepare(); 
            return true;
        } // SetupParameters(...)

        #endregion
        

    }
}
