namespace ObveDex.Mobile.DBManager
{
    using System;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Data.SQLite;
    using ObveDex.Mobile.DBManager.Tables;

    /// <summary>
    /// The connection to one job database file, with at most one open transaction that every
    /// command of the table classes joins (SqlTool.SetTransaction).
    /// </summary>
    public class DBConnection
    {
        /// <summary>Database engine of a job file.</summary>
        public enum DataBaseType
        {
            /// <summary>SQL Server Compact (.moj of the older jobs).</summary>
            SqlCompact,
            /// <summary>SQLite.</summary>
            SQLight,
            /// <summary>SQL Server.</summary>
            SQLServer,
        }

        /// <summary>Engine of the open file.</summary>
        public DataBaseType DBType { get; private set; }

        /// <summary>Path of the open file.</summary>
        public string FilePath { get; private set; }

        /// <summary>The open connection, null while closed.</summary>
        public SqlCeConnection SqlConnection { get; private set; }

        /// <summary>The open transaction, null when none.</summary>
        public SqlCeTransaction Transaction { get; private set; }

        /// <summary>Opens an existing job file.</summary>
        /// <param name="path">file path</param>
        /// <param name="type">its engine</param>
        public void Open(string path, DataBaseType type)
        {
            FilePath = path;
            DBType = type;
            Open();
        }

        /// <summary>Opens the file of the last Open or Create again (after Close).</summary>
        public void Open()
        {
            SqlConnection = (DBType == DataBaseType.SQLight) ? new SQLiteConnection(ConnectionString) : new SqlCeConnection(ConnectionString);
            SQLCommandTool.Open(SqlConnection);
        }

        /// <summary>Creates a new job file with every table of the job, and leaves it open.</summary>
        /// <param name="path">file path (must not exist)</param>
        /// <param name="type">its engine</param>
        public void Create(string path, DataBaseType type)
        {
            FilePath = path;
            DBType = type;

            if (type == DataBaseType.SQLight)
            {
                var connection = new SQLiteConnection(ConnectionString);
                SQLCommandTool.CreateDatabase(connection);
                SqlConnection = connection;
            }
            else
            {
                using (var engine = new SqlCeEngine(ConnectionString))
                {
                    engine.CreateDatabase();
                }
                Open();
            }

            BeginTransaction();
            try
            {
                foreach (Func<DataBaseType, string> getCreateTable in CreateTables)
                {
                    using (DbCommand command = SqlConnection.CreateCommand())
                    {
                        SqlTool.SetTransaction(this, command);
                        command.CommandText = getCreateTable(type);
                        SQLCommandTool.ExecuteNonQuery(command);
                    }
                }
                CommitTransaction();
            }
            catch
            {
                RollBackTransaction();
                throw;
            }
        }

        /// <summary>Closes the file; an open transaction is rolled back.</summary>
        public void Close()
        {
            if (Transaction != null)
            {
                RollBackTransaction();
            }
            if (SqlConnection != null)
            {
                SqlConnection.Close();
                SqlConnection = null;
            }
        }

        /// <summary>Starts the transaction that the following commands join.</summary>
        public void BeginTransaction()
        {
            Transaction = SqlConnection.BeginTransaction();
        }

        /// <summary>Commits the open transaction.</summary>
        public void CommitTransaction()
        {
            if (Transaction != null)
            {
                Transaction.Commit();
                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <summary>Rolls the open transaction back.</summary>
        public void RollBackTransaction()
        {
            if (Transaction != null)
            {
                Transaction.Rollback();
                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <summary>The job version written in the file (JobVersion table), 0 when none.</summary>
        public int GetDatabaseVersion()
        {
            return JobVersion.GetVersion(this);
        }

        /// <summary>The schema version of the file (SQLite's user_version), 0 unless set.</summary>
        public int GetSchemaVersion()
        {
            using (DbCommand command = SqlConnection.CreateCommand())
            {
                SqlTool.SetTransaction(this, command);
                command.CommandText = "PRAGMA user_version";
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        private string ConnectionString { get { return "Data Source=" + FilePath; } }

        /// <summary>The CREATE TABLE of each table of a job.</summary>
        private static readonly Func<DataBaseType, string>[] CreateTables =
        {
            TblJobInfo.GetCreateTable,
            TblPointNameControl.GetCreateTable,
            JobVersion.GetCreateTable,
            TblAlignment.GetCreateTable,
            TblBasicMeasurePnt.GetCreateTable,
            TblBenchMark.GetCreateTable,
            TblBrake.GetCreateTable,
            TblBSRawData.GetCreateTable,
            TblBuildForm.GetCreateTable,
            TblBuildFormTemplate.GetCreateTable,
            TblComposedPnt.GetCreateTable,
            TblControlPoint.GetCreateTable,
            TblCoordinate.GetCreateTable,
            TblCrossPnt.GetCreateTable,
            TblCRS.GetCreateTable,
            TblDesignFileInfo.GetCreateTable,
            TblElementPnt.GetCreateTable,
            TblExistingBuildForm.GetCreateTable,
            TblExistingComposedPnt.GetCreateTable,
            TblExistingMeasurePnts.GetCreateTable,
            TblExistingMeasurePnt.GetCreateTable,
            TblFormControlMeasurePnt.GetCreateTable,
            TblFormControlMeasurePnts.GetCreateTable,
            TblFormCtrlTarget.GetCreateTable,
            TblFormCtrlTargetPnt.GetCreateTable,
            TblGmElement.GetCreateTable,
            TblHorizontal.GetCreateTable,
            TblImpRawData.GetCreateTable,
            TblIntermediatePnt.GetCreateTable,
            TblPI.GetCreateTable,
            TblPVIPnt.GetCreateTable,
            TblRoad.GetCreateTable,
            TblSoCoordItemInfo.GetCreateTable,
            TblSoItemInfo.GetCreateTable,
            TblStakeOut.GetCreateTable,
            TblStation.GetCreateTable,
            TblStationRefPnt.GetCreateTable,
            TblStructureInfo.GetCreateTable,
            TblSubPitch.GetCreateTable,
            TblTemplatePnt.GetCreateTable,
            TblXMeasurePnt.GetCreateTable,
            TblXMeasurePnts.GetCreateTable,
            TblXMeasureTapeOffset.GetCreateTable,
            TblXRadialMeasurePnt.GetCreateTable,
            TblXRadialMeasurePnts.GetCreateTable,
            TblXRadialMeasurePole.GetCreateTable,
            TblXSecCoordMeasurePnt.GetCreateTable,
            TblXSection.GetCreateTable,
            TblXSectionRefPnt.GetCreateTable,
            TblXSections.GetCreateTable,
            TblXSectType.GetCreateTable,
            TblTkDirectionPoint.GetCreateTable,
            TblTkMeasureData.GetCreateTable,
            TblTkMeasuringCondition.GetCreateTable,
            TblTkStation.GetCreateTable,
            TblTSRawData.GetCreateTable,
            TblVertical.GetCreateTable,
        };
    }
}
