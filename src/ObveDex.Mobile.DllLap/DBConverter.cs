/*
 * Wraps the DBManager converter so callers supply progress and cancellation through events instead
 * of passing callbacks.
 */
using System;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DllLap
{
    public class DBConverter
    {
        public bool SqlCEToSQLiteConverter(string fileNameFrom, string fileNameTo)
        {
            // The event delegates are read when this call starts, so attach handlers first; with
            // none attached, null is passed.
            return DBManager.DBConverter.SqlCEToSQLiteConverter(fileNameFrom, fileNameTo, ProgressReport, ProgressCancel);
        }
        public event Action<int, int> ProgressReport;
        public event Func<bool> ProgressCancel;
    }
}
