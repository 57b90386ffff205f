/*
 * Supplies the key names under which road calculation settings are stored. The input-way,
 * direction and dimension names are returned bare. The Stack names are prefixed with the Cogo
 * root, and RegRoot nests that root once more under App.
 */
using System.IO;

namespace ObveDex.Mobile.App
{
    internal static class CogoRoadEditReg
    {
        private static string m_Root = "Cogo";
        internal static string RegRoot { get { return Path.Combine("App", m_Root); } }

        private static string GetRegKey(string keyName)
        {
            // Path.Combine inserts the platform directory separator, so on Windows StackWidth
            // yields Cogo\Width rather than a fixed form.
            return Path.Combine(m_Root, keyName);
        }

        #region Read/WriteReg

        internal static string RegCogoRoadInputWay
        {
            get { return "CogoRoadInputWay"; }
        }

        internal static string RegCogoRoadDirection
        {
            get { return "CogoRoadDirection"; }
        }

        internal static string RegCogoRoadDimention
        {
            get { return "CogoRoadDimention"; }
        }

        internal static string StackCenterName
        {
            get { return GetRegKey("CenterName"); }
        }

        internal static string StackWidth
        {
            get { return GetRegKey("Width"); }
        }

        internal static string StackVertical
        {
            get { return GetRegKey("Vertical"); }
        }

        internal static string StackSlope
        {
            get { return GetRegKey("Slope"); }
        }

        internal static string StackCenterHeight
        {
            get { return GetRegKey("CenterHeight"); }
        }

        internal static string StackHeight
        {
            get { return GetRegKey("Height"); }
        }
        #endregion
    }
}
