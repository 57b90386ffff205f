namespace ObveDex.Mobile.DBManager
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.IO;
    using ObveDex.Mobile.DBManager.Tables;
    using TblDefinitionList = ObveDex.Mobile.DBManager.Tables.TblJobInfo;

    /// <summary>Converter from SQL CE DB to SQLite DB</summary>
    public class DBConverter
    {
        /// <summary>Open database connection</summary>
        /// <param name="dbPath">Open database filename.</param>
        /// <param name="type">DB Type</param>
        /// <returns>Database object.</returns>
        public static DBConnection OpenDB(string dbPath, DBConnection.DataBaseType type)
        {
            // Open the file.
            if (File.Exists(dbPath))
            {
                // The connection is returned already open. The caller owns it and must close it.
                var dbConnection = new DBConnection();
                dbConnection.Open(dbPath, type);
                return dbConnection;
            }
            else
            {
                // A missing file yields null instead of an exception. Any caller that uses the
                // result must handle that case.
                return null;
            }
        }

        /// <summary>Create database connection</summary>
        /// <param name="dbPath">Create database filename.</param>
        /// <param name="type">DB Type</param>
        /// <returns>Database object.</returns>
        public static DBConnection CreateDB(string dbPath, DBConnection.DataBaseType type)
        {
            // Delete the existing file.
            if (File.Exists(dbPath))
            {
                // Any existing file at the destination path is removed first, so the new database
                // always starts empty. The earlier contents of that path are lost even if the
                // conversion later fails or is cancelled.
                File.Delete(dbPath);
            }

            // A fresh connection object is made for every call. Nothing is shared between the
            // source and destination connections.
            var dbConnection = new DBConnection();
            // Create runs only after the old file is gone, so it never opens or appends to a
            // previous destination file.
            dbConnection.Create(dbPath, type);
            // Unlike OpenDB, this always returns a connection. Ownership passes to the caller, who
            // must close it.
            return dbConnection;
        }

        /// <summary>Convert table</summary>
        /// <param name="dbConnectionFrom">access destination DB</param>
        /// <param name="dbConnectionTo">access conversion destination DB</param>
        /// <param name="funcProgressReport">Progress Report Function</param>
        /// <param name="funcProgressCancel">Convert Cancel Function</param>
        /// <returns>Conversion success flag (true: complete conversion, false: conversion canceled)</returns>
        public static bool ConvertTbl(DBConnection dbConnectionFrom, DBConnection dbConnectionTo, Action<int, int> funcProgressReport, Func<bool> funcProgressCancel)
        {
            // Get the total number of records
            int totalCount = 0;
            // Copying the keys into a new list means the loop walks a snapshot rather than the
            // static dictionary itself. Tables are counted in the dictionary's enumeration order,
            // which the loop below repeats for conversion.
            foreach (var key in new List<string>(GetTableCountDic.Keys))
            {
                // Each count delegate is looked up by the same key that ConvertTableDic uses. A
                // table added to one dictionary but not the other makes the progress total
                // disagree with the rows actually copied.
                GetTableCountProc getTableCount = GetTableCountDic[key];

                // A null entry is skipped, so that table adds nothing to the total. Every entry in
                // the shown initializer is a method group, so none is null as written.
                if (getTableCount != null)
                {
                    // A null search condition counts every row of the table in the source
                    // database, per the delegate's contract. Only the source connection is read
                    // here; the destination is not touched while counting.
                    totalCount += getTableCount(dbConnectionFrom, null);
                }
            }

            // Conversion
            int convertedCount = 0;
            // The conversion pass uses a snapshot of keys, in the order the dictionary enumerates
            // them. Both initializers list the same keys in the same order, so tables are copied
            // in the order they are counted.
            foreach (var key in new List<string>(ConvertTableDic.Keys))
            {
                // The converter for each key reads from the source and writes to the destination.
                // Each one returns the number of rows it read, not a count taken from the
                // destination.
                ConvertTableProc convertTable = ConvertTableDic[key];

                // A null converter is passed over. No progress is then reported for it, and no
                // cancel check is made for that key.
                if (convertTable != null)
                {
                    // The running total grows by one table at a time. It can differ from
                    // totalCount if a table's Count and SearchDB disagree, so a caller must not
                    // assume it reaches totalCount exactly.
                    convertedCount += convertTable(dbConnectionFrom, dbConnectionTo);

                    // Progress report
                    if (funcProgressReport != null)
                    {
                        // Progress goes out once per table, never per row. With two tables of 100
                        // and 50 rows, the calls are (150, 100) and then (150, 150). A table with
                        // 0 rows still produces a call with an unchanged converted count.
                        funcProgressReport(totalCount, convertedCount);
                    }

                    // If it is CANCEL, it exits.
                    if (funcProgressCancel != null && funcProgressCancel() == true)
                    {
                        // On cancel, the tables already copied stay in the destination and the
                        // later ones are absent. The caller receives false but still goes on to
                        // stamp the job version and close both files.
                        return false;
                    }
                }
            }

            // True is returned only when every key has been processed without a cancel. An
            // exception from any converter leaves this method without reaching either return.
            return true;
        }

        /// <summary>Get number of list</summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="list">List</param>
        /// <returns>Number of lists</returns>
        private static int GetListCount<T>(List<T> list)
        {
            // A null list is treated as an empty table and counts 0. The converters can then
            // return a count even when SearchDB produced nothing.
            if (list != null)
            {
                // This is the number of rows read from the source, which is the figure that feeds
                // the progress counter.
                return list.Count;
            }

            // Returning 0 for a null list keeps the running total in ConvertTbl unchanged for that
            // table.
            return 0;
        }

        /// <summary>Convert data list to SQLiteDB, TblAlignment</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblAlignment(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblAlignment> list = TblAlignment.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblAlignment.CopyToDB(dbConnectionTo, list);

            // The row count read from the source is returned whatever the destination write did.
            // Each converter below follows this same read, write and count pattern.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBasicMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBasicMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBasicMeasurePnt> list = TblBasicMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBasicMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBenchMark</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBenchMark(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBenchMark> list = TblBenchMark.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBenchMark.AddToDB(dbConnectionTo, list);

            // This table is written with AddToDB instead of CopyToDB. The count returned is still
            // the number of rows read.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBrake</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBrake(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBrake> list = TblBrake.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBrake.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBSRawData</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBSRawData(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBSRawData> list = TblBSRawData.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBSRawData.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBuildForm</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBuildForm(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBuildForm> list = TblBuildForm.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBuildForm.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblBuildFormTemplate</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblBuildFormTemplate(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblBuildFormTemplate> list = TblBuildFormTemplate.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblBuildFormTemplate.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblComposedPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblComposedPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblComposedPnt> list = TblComposedPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblComposedPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblControlPoint</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblControlPoint(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblControlPoint> list = TblControlPoint.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblControlPoint.AddToDB(dbConnectionTo, list);

            // This table is also written with AddToDB. Its return value is taken from the source
            // list length, as with the others.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblCoordinate</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblCoordinate(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblCoordinate> list = TblCoordinate.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblCoordinate.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblCrossPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblCrossPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblCrossPnt> list = TblCrossPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblCrossPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblCRS</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblCRS(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblCRS> list = TblCRS.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblCRS.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblDesignFileInfo</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblDesignFileInfo(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblDesignFileInfo> list = TblDesignFileInfo.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblDesignFileInfo.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblElementPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblElementPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblElementPnt> list = TblElementPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblElementPnt.AddToDB(dbConnectionTo, list);

            // AddToDB is used here as well. The count reflects the rows read from the source.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblExistingBuildForm</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblExistingBuildForm(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblExistingBuildForm> list = TblExistingBuildForm.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblExistingBuildForm.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblExistingComposedPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblExistingComposedPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblExistingComposedPnt> list = TblExistingComposedPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblExistingComposedPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblExistingMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblExistingMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblExistingMeasurePnt> list = TblExistingMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblExistingMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblExistingMeasurePnts</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblExistingMeasurePnts(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblExistingMeasurePnts> list = TblExistingMeasurePnts.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblExistingMeasurePnts.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblFormControlMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblFormControlMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblFormControlMeasurePnt> list = TblFormControlMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblFormControlMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblFormControlMeasurePnts</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblFormControlMeasurePnts(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblFormControlMeasurePnts> list = TblFormControlMeasurePnts.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblFormControlMeasurePnts.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblFormCtrlTarget</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblFormCtrlTarget(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblFormCtrlTarget> list = TblFormCtrlTarget.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblFormCtrlTarget.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblFormCtrlTargetPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblFormCtrlTargetPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblFormCtrlTargetPnt> list = TblFormCtrlTargetPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblFormCtrlTargetPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblGmElement</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblGmElement(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblGmElement> list = TblGmElement.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblGmElement.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblHorizontal</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblHorizontal(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblHorizontal> list = TblHorizontal.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblHorizontal.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblImpRawData</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblImpRawData(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblImpRawData> list = TblImpRawData.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblImpRawData.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblIntermediatePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblIntermediatePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblIntermediatePnt> list = TblIntermediatePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblIntermediatePnt.AddToDB(dbConnectionTo, list);

            // AddToDB is used for this table. The count comes from the list read from the source.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblPI</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblPI(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblPI> list = TblPI.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblPI.AddToDB(dbConnectionTo, list);

            // AddToDB is used for this table. The returned count is the source list length.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblPointNameControl</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblPointNameControl(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblPointNameControl> list = TblPointNameControl.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblPointNameControl.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblPVIPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblPVIPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblPVIPnt> list = TblPVIPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblPVIPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblRoad</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblRoad(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblRoad> list = TblRoad.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblRoad.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblSoCoordItemInfo</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblSoCoordItemInfo(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblSoCoordItemInfo> list = TblSoCoordItemInfo.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblSoCoordItemInfo.AddToDB(dbConnectionTo, list);

            // AddToDB is used for this table. The count is taken from the list read from the
            // source.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblSoItemInfo</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblSoItemInfo(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblSoItemInfo> list = TblSoItemInfo.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblSoItemInfo.AddToDB(dbConnectionTo, list);

            // AddToDB is used for this table. The returned count is the source row count.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblStakeOut</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblStakeOut(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblStakeOut> list = TblStakeOut.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblStakeOut.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblStation</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblStation(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblStation> list = TblStation.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblStation.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblStationRefPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblStationRefPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblStationRefPnt> list = TblStationRefPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblStationRefPnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblStructureInfo</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblStructureInfo(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblStructureInfo> list = TblStructureInfo.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblStructureInfo.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblSubPitch</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblSubPitch(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblSubPitch> list = TblSubPitch.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblSubPitch.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTemplatePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTemplatePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTemplatePnt> list = TblTemplatePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTemplatePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXMeasurePnt> list = TblXMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXMeasurePnts</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXMeasurePnts(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXMeasurePnts> list = TblXMeasurePnts.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXMeasurePnts.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXMeasureTapeOffset</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXMeasureTapeOffset(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXMeasureTapeOffset> list = TblXMeasureTapeOffset.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXMeasureTapeOffset.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXRadialMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXRadialMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXRadialMeasurePnt> list = TblXRadialMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXRadialMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXRadialMeasurePnts</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXRadialMeasurePnts(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXRadialMeasurePnts> list = TblXRadialMeasurePnts.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXRadialMeasurePnts.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXRadialMeasurePole</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXRadialMeasurePole(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXRadialMeasurePole> list = TblXRadialMeasurePole.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXRadialMeasurePole.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXSecCoordMeasurePnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXSecCoordMeasurePnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXSecCoordMeasurePnt> list = TblXSecCoordMeasurePnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXSecCoordMeasurePnt.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXSection</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXSection(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXSection> list = TblXSection.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXSection.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXSectionRefPnt</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXSectionRefPnt(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXSectionRefPnt> list = TblXSectionRefPnt.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXSectionRefPnt.AddToDB(dbConnectionTo, list);

            // AddToDB is used for this table. The count returned is still the number of source
            // rows.
            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXSections</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXSections(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXSections> list = TblXSections.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXSections.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblXSectType</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblXSectType(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblXSectType> list = TblXSectType.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblXSectType.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTkDirectionPoint</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTkDirectionPoint(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTkDirectionPoint> list = TblTkDirectionPoint.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTkDirectionPoint.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTkMeasureData</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTkMeasureData(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTkMeasureData> list = TblTkMeasureData.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTkMeasureData.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTkMeasuringCondition</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTkMeasuringCondition(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTkMeasuringCondition> list = TblTkMeasuringCondition.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTkMeasuringCondition.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTkStation</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTkStation(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTkStation> list = TblTkStation.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTkStation.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblTSRawData</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblTSRawData(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblTSRawData> list = TblTSRawData.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblTSRawData.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblVertical</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblVertical(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblVertical> list = TblVertical.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblVertical.CopyToDB(dbConnectionTo, list);

            return GetListCount(list);
        }

        /// <summary>Convert data list to SQLiteDB, TblDefinitionList</summary>
        /// <param name="dbConnectionFrom">SQLCE DB</param>
        /// <param name="dbConnectionTo">SQLite DB</param>
        /// <returns>Converted dimension</returns>
        private static int ConvertTblDefinitionList(DBConnection dbConnectionFrom, DBConnection dbConnectionTo)
        {
            // Get a convert source list from SQLCE DB.
            List<TblDefinitionList> list = TblDefinitionList.SearchDB(dbConnectionFrom);

            // Add a convert source list to SQLite DB.
            TblDefinitionList.CopyToDB(dbConnectionTo, list);

            // This is the last key in both dictionaries, so when nothing is cancelled, the
            // progress call after this table is the final one.
            return GetListCount(list);
        }

        /// <summary>Convert SQLCE DB to SQLiteDB</summary>
        /// <param name="fileNameFrom">Convert access to SQLCE DB file name</param>
        /// <param name="fileNameTo">Convert access to SQLite DB file name</param>
        /// <param name="funcProgressReport">Progress Report Function</param>
        /// <param name="funcProgressCancel">Convert Cancel Function</param>
        /// <returns>Conversion success flag (true: complete conversion, false: conversion canceled)</returns>
        public static bool SqlCEToSQLiteConverter(string fileNameFrom, string fileNameTo, Action<int, int> funcProgressReport, Func<bool> funcProgressCancel)
        {
            // Open the convert source DB (SQLCE) file.
            DBConnection dbConnectionFrom = OpenDB(fileNameFrom, DBConnection.DataBaseType.SqlCompact);
            if (dbConnectionFrom == null)
            {
                return false;
            }

            // Create a convert destination DB (SQLite) file.
            DBConnection dbConnectionTo = CreateDB(fileNameTo, DBConnection.DataBaseType.SQLight);

            // DB Convert
            bool isConvert = ConvertTbl(dbConnectionFrom, dbConnectionTo, funcProgressReport, funcProgressCancel);

            // Rewrite job version
            JobVersion.DelteFromDB(dbConnectionTo);
            // The version row is deleted and then written with the fixed value 420. This runs
            // whether the conversion completed or was cancelled, so even a partly filled file
            // carries that version.
            JobVersion.AddtoDB(dbConnectionTo, 420);

            // Close DB.
            dbConnectionFrom.Close();
            // The destination is closed after the version row is written. Swapping these steps
            // would leave the file without its version.
            dbConnectionTo.Close();

            // The result reflects only whether the conversion was cancelled. The version stamp and
            // the closing of both files have already happened in either case.
            return isConvert;
        }

        /// <summary>Delegated type of number of records to be converted</summary>
        /// <param name="dbConnectionFrom">access destination DB</param>
        /// <param name="searchCondition">search conditions. Search all if Null.</param>
        private delegate int GetTableCountProc(DBConnection dbConnectionFrom, string searchCondition);

        /// <summary>Delegated function type for dimension transformations</summary>
        /// <param name="dbConnectionFrom">access destination DB</param>
        /// <param name="dbConnectionTo">access conversion destination DB</param>
        private delegate int ConvertTableProc(DBConnection dbConnectionFrom, DBConnection dbConnectionTo);

        #region Static field

        /// <summary>Total number of conversion objects.</summary>
        private static readonly Dictionary<string, GetTableCountProc> GetTableCountDic = new Dictionary<string, GetTableCountProc>
                                                                                    {
                                                                                        { "TblAlignment", TblAlignment.Count },
                                                                                        { "TblBasicMeasurePnt", TblBasicMeasurePnt.Count },
                                                                                        { "TblBenchMark", TblBenchMark.Count },
                                                                                        { "TblBrake", TblBrake.Count },
                                                                                        { "TblBSRawData", TblBSRawData.Count },
                                                                                        { "TblBuildForm", TblBuildForm.Count },
                                                                                        { "TblBuildFormTemplate", TblBuildFormTemplate.Count },
                                                                                        { "TblComposedPnt", TblComposedPnt.Count },
                                                                                        { "TblControlPoint", TblControlPoint.Count },
                                                                                        { "TblCoordinate", TblCoordinate.Count },
                                                                                        { "TblCrossPnt", TblCrossPnt.Count },
                                                                                        { "TblCRS", TblCRS.Count },
                                                                                        { "TblDesignFileInfo", TblDesignFileInfo.Count },
                                                                                        { "TblElementPnt", TblElementPnt.Count },
                                                                                        { "TblExistingBuildForm", TblExistingBuildForm.Count },
                                                                                        { "TblExistingComposedPnt", TblExistingComposedPnt.Count },
                                                                                        { "TblExistingMeasurePnts", TblExistingMeasurePnts.Count },
                                                                                        { "TblExistingMeasurePnt", TblExistingMeasurePnt.Count },
                                                                                        { "TblFormControlMeasurePnt", TblFormControlMeasurePnt.Count },
                                                                                        { "TblFormControlMeasurePnts", TblFormControlMeasurePnts.Count },
                                                                                        { "TblFormCtrlTarget", TblFormCtrlTarget.Count },
                                                                                        { "TblFormCtrlTargetPnt", TblFormCtrlTargetPnt.Count },
                                                                                        { "TblGmElement", TblGmElement.Count },
                                                                                        { "TblHorizontal", TblHorizontal.Count },
                                                                                        { "TblImpRawData", TblImpRawData.Count },
                                                                                        { "TblIntermediatePnt", TblIntermediatePnt.Count },
                                                                                        { "TblPI", TblPI.Count },
                                                                                        { "TblPointNameControl", TblPointNameControl.Count },
                                                                                        { "TblPVIPnt", TblPVIPnt.Count },
                                                                                        { "TblRoad", TblRoad.Count },
                                                                                        { "TblSoCoordItemInfo", TblSoCoordItemInfo.Count },
                                                                                        { "TblSoItemInfo", TblSoItemInfo.Count },
                                                                                        { "TblStakeOut", TblStakeOut.Count },
                                                                                        { "TblStation", TblStation.Count },
                                                                                        { "TblStationRefPnt", TblStationRefPnt.Count },
                                                                                        { "TblStructureInfo", TblStructureInfo.Count },
                                                                                        { "TblSubPitch", TblSubPitch.Count },
                                                                                        { "TblTemplatePnt", TblTemplatePnt.Count },
                                                                                        { "TblXMeasurePnt", TblXMeasurePnt.Count },
                                                                                        { "TblXMeasurePnts", TblXMeasurePnts.Count },
                                                                                        { "TblXMeasureTapeOffset", TblXMeasureTapeOffset.Count },
                                                                                        { "TblXRadialMeasurePnt", TblXRadialMeasurePnt.Count },
                                                                                        { "TblXRadialMeasurePnts", TblXRadialMeasurePnts.Count },
                                                                                        { "TblXRadialMeasurePole", TblXRadialMeasurePole.Count },
                                                                                        { "TblXSecCoordMeasurePnt", TblXSecCoordMeasurePnt.Count },
                                                                                        { "TblXSection", TblXSection.Count },
                                                                                        { "TblXSectionRefPnt", TblXSectionRefPnt.Count },
                                                                                        { "TblXSections", TblXSections.Count },
                                                                                        { "TblXSectType", TblXSectType.Count },
                                                                                        { "TblTkDirectionPoint", TblTkDirectionPoint.Count },
                                                                                        { "TblTkMeasureData", TblTkMeasureData.Count },
                                                                                        { "TblTkMeasuringCondition", TblTkMeasuringCondition.Count },
                                                                                        { "TblTkStation", TblTkStation.Count },
                                                                                        { "TblTSRawData", TblTSRawData.Count },
                                                                                        { "TblVertical", TblVertical.Count },
                                                                                        { "TblDefinitionList", TblDefinitionList.Count }
                                                                                    };

        /// <summary>Conversion processing functions for each DB.</summary>
        private static readonly Dictionary<string, ConvertTableProc> ConvertTableDic = new Dictionary<string, ConvertTableProc>
                                                                                    {
                                                                                        { "TblAlignment", ConvertTblAlignment },
                                                                                        { "TblBasicMeasurePnt", ConvertTblBasicMeasurePnt },
                                                                                        { "TblBenchMark", ConvertTblBenchMark },
                                                                                        { "TblBrake", ConvertTblBrake },
                                                                                        { "TblBSRawData", ConvertTblBSRawData },
                                                                                        { "TblBuildForm", ConvertTblBuildForm },
                                                                                        { "TblBuildFormTemplate", ConvertTblBuildFormTemplate },
                                                                                        { "TblComposedPnt", ConvertTblComposedPnt },
                                                                                        { "TblControlPoint", ConvertTblControlPoint },
                                                                                        { "TblCoordinate", ConvertTblCoordinate },
                                                                                        { "TblCrossPnt", ConvertTblCrossPnt },
                                                                                        { "TblCRS", ConvertTblCRS },
                                                                                        { "TblDesignFileInfo", ConvertTblDesignFileInfo },
                                                                                        { "TblElementPnt", ConvertTblElementPnt },
                                                                                        { "TblExistingBuildForm", ConvertTblExistingBuildForm },
                                                                                        { "TblExistingComposedPnt", ConvertTblExistingComposedPnt },
                                                                                        { "TblExistingMeasurePnts", ConvertTblExistingMeasurePnts },
                                                                                        { "TblExistingMeasurePnt", ConvertTblExistingMeasurePnt },
                                                                                        { "TblFormControlMeasurePnt", ConvertTblFormControlMeasurePnt },
                                                                                        { "TblFormControlMeasurePnts", ConvertTblFormControlMeasurePnts },
                                                                                        { "TblFormCtrlTarget", ConvertTblFormCtrlTarget },
                                                                                        { "TblFormCtrlTargetPnt", ConvertTblFormCtrlTargetPnt },
                                                                                        { "TblGmElement", ConvertTblGmElement },
                                                                                        { "TblHorizontal", ConvertTblHorizontal },
                                                                                        { "TblImpRawData", ConvertTblImpRawData },
                                                                                        { "TblIntermediatePnt", ConvertTblIntermediatePnt },
                                                                                        { "TblPI", ConvertTblPI },
                                                                                        { "TblPointNameControl", ConvertTblPointNameControl },
                                                                                        { "TblPVIPnt", ConvertTblPVIPnt },
                                                                                        { "TblRoad", ConvertTblRoad },
                                                                                        { "TblSoCoordItemInfo", ConvertTblSoCoordItemInfo },
                                                                                        { "TblSoItemInfo", ConvertTblSoItemInfo },
                                                                                        { "TblStakeOut", ConvertTblStakeOut },
                                                                                        { "TblStation", ConvertTblStation },
                                                                                        { "TblStationRefPnt", ConvertTblStationRefPnt },
                                                                                        { "TblStructureInfo", ConvertTblStructureInfo },
                                                                                        { "TblSubPitch", ConvertTblSubPitch },
                                                                                        { "TblTemplatePnt", ConvertTblTemplatePnt },
                                                                                        { "TblXMeasurePnt", ConvertTblXMeasurePnt },
                                                                                        { "TblXMeasurePnts", ConvertTblXMeasurePnts },
                                                                                        { "TblXMeasureTapeOffset", ConvertTblXMeasureTapeOffset },
                                                                                        { "TblXRadialMeasurePnt", ConvertTblXRadialMeasurePnt },
                                                                                        { "TblXRadialMeasurePnts", ConvertTblXRadialMeasurePnts },
                                                                                        { "TblXRadialMeasurePole", ConvertTblXRadialMeasurePole },
                                                                                        { "TblXSecCoordMeasurePnt", ConvertTblXSecCoordMeasurePnt },
                                                                                        { "TblXSection", ConvertTblXSection },
                                                                                        { "TblXSectionRefPnt", ConvertTblXSectionRefPnt },
                                                                                        { "TblXSections", ConvertTblXSections },
                                                                                        { "TblXSectType", ConvertTblXSectType },
                                                                                        { "TblTkDirectionPoint", ConvertTblTkDirectionPoint },
                                                                                        { "TblTkMeasureData", ConvertTblTkMeasureData },
                                                                                        { "TblTkMeasuringCondition", ConvertTblTkMeasuringCondition },
                                                                                        { "TblTkStation", ConvertTblTkStation },
                                                                                        { "TblTSRawData", ConvertTblTSRawData },
                                                                                        { "TblVertical", ConvertTblVertical },
                                                                                        { "TblDefinitionList", ConvertTblDefinitionList }
                                                                                    };

        #endregion
    }
}
