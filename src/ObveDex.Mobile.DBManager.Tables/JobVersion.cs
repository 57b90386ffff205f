namespace ObveDex.Mobile.DBManager.Tables
{
    using System;

    /// <summary>
    /// Table JobVersion: the one row that holds the version of the job file.
    /// </summary>
    internal class JobVersion : ColumnTable<JobVersion>
    {
        public JobVersion()
            : base("JobVersion", "Version", false, "")
        {
        }

        /// <summary>Deletes the version row.</summary>
        public static int DelteFromDB(DBConnection dbConnection)
        {
            return DeleteFromDB(dbConnection, "DELETE FROM JobVersion");
        }

        /// <summary>Writes the version row.</summary>
        public static bool AddtoDB(DBConnection dbConnection, int version)
        {
            JobVersion item = new JobVersion();
            item["Version"] = version;
            return AddToDB(dbConnection, new System.Collections.Generic.List<JobVersion> { item });
        }

        /// <summary>The version of the job file, 0 when none is written.</summary>
        internal static int GetVersion(DBConnection dbConnection)
        {
            return Convert.ToInt32(GetObject(dbConnection, "SELECT MAX(Version) FROM JobVersion") ?? 0);
        }
    }
}
