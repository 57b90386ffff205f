/*
 * Converts raw column values, where null stands for NULL, into the row classes' types and back.
 * Null reads as 0, false, null or Distance.DataEmpty, and any other value goes through Convert.
 */
namespace ObveDex.Mobile.DBManager
{
    using System;
    using ObveDex.Mobile.Common;

    /// <summary>Column values of a table row (null is NULL) to and from the row classes' types.</summary>
    internal static class DbRow
    {
        internal static int Int(object value)
        {
            return value == null ? 0 : Convert.ToInt32(value);
        }

        internal static bool Bool(object value)
        {
            return value != null && Convert.ToBoolean(value);
        }

        internal static string Str(object value)
        {
            return value == null ? null : Convert.ToString(value);
        }

        internal static Distance Dist(object value)
        {
            return value == null ? Distance.DataEmpty : new Distance(Convert.ToDouble(value));
        }

        internal static object Value(Distance value)
        {
            // This is the reverse of Dist: a Distance without a value is stored as null, so
            // DataEmpty round-trips as NULL.
            return value.HasValue ? (object)(double)value : null;
        }
    }
}
