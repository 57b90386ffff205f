using System;

namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>Value conversion of the job-information items.</summary>
    internal static class Util
    {
        /// <summary>
        /// Converts a value to another type (int, double, string); null gives the default of the
        /// target type.
        /// </summary>
        internal static TOut Convert<TIn, TOut>(TIn value)
        {
            if (value == null)
            {
                return default(TOut);
            }
            Type type = Nullable.GetUnderlyingType(typeof(TOut)) ?? typeof(TOut);
            return (TOut)System.Convert.ChangeType(value, type);
        }
    }
}
