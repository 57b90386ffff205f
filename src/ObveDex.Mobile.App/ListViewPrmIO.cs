/*
 * Loads and saves five list view column widths under a single registry key. The constructor starts
 * every width at 10. Read replaces all five with the stored values or the supplied default, and
 * Write stores only the widths that differ from the default it is given.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;

    /// <summary>
    /// ListViewクラスで利用するパラメータのIO処理クラス
    /// </summary>
    internal class ListViewPrmIO
    {
        #region -- 定数

        private const string key = @"Settings\ListView";
        private const string ItemWidthNameEnt   = @"ItemWidthName";
        private const string ItemWidthXEnt      = @"ItemWidthX";
        private const string ItemWidthYEnt      = @"ItemWidthY";
        private const string ItemWidthZEnt      = @"ItemWidthZ";
        /// <summary>
        /// Registry value name for the cumulative distance column width.
        /// </summary>
        private const string ItemWidthCulumEnt  = @"ItemWidthCulum";

        #endregion

        public ListViewPrmIO()
        {
            // These widths hold only until Read runs, because Read overwrites every width.
            int defaultvalue = 10;
            WidthCumulativeDist = defaultvalue;
            WidthName = defaultvalue;
            WidthX = defaultvalue;
            WidthY = defaultvalue;
            WidthZ = defaultvalue;
        }

        public int WidthName { get; set; }
        public int WidthX { get; set; }
        public int WidthY { get; set; }
        public int WidthZ { get; set; }
        public int WidthCumulativeDist { get; set; }

        /// <summary>
        /// レジストリの値を取得し、デフォルト値が入力されている場合は、プロパティに格納する
        /// </summary>
        /// <param name="defaultValue"></param>
        public void Read(int defaultValue)
        {
            // Each entry is read on its own, so a missing entry gets defaultValue while the others
            // keep their stored widths.
            this.WidthName = (int)RegistryMgr.GetValue(key, ItemWidthNameEnt, defaultValue);
            this.WidthX = (int)RegistryMgr.GetValue(key, ItemWidthXEnt, defaultValue);
            this.WidthY = (int)RegistryMgr.GetValue(key, ItemWidthYEnt, defaultValue);
            this.WidthZ = (int)RegistryMgr.GetValue(key, ItemWidthZEnt, defaultValue);
            this.WidthCumulativeDist = (int)RegistryMgr.GetValue(key, ItemWidthCulumEnt, defaultValue);
        }

        /// <summary>
        /// 格納しているプロパティを指定したデフォルト値ではない場合、レジストリに記録する
        /// </summary>
        /// <param name="defaultValue"></param>
        public void Write(int defaultValue)
        {
            // A width equal to the default is not written, and any entry already stored stays. For
            // example, with default 60, WidthX 60 and a stored 90, Write skips WidthX and the next
            // Read returns 90.
            if (!Compare(defaultValue, this.WidthName))
                RegistryMgr.SetValue(key, ItemWidthNameEnt, this.WidthName);
            if (!Compare(defaultValue, this.WidthX))
                RegistryMgr.SetValue(key, ItemWidthXEnt, this.WidthX);
            if (!Compare(defaultValue, this.WidthY))
                RegistryMgr.SetValue(key, ItemWidthYEnt, this.WidthY);
            if (!Compare(defaultValue, this.WidthZ))
                RegistryMgr.SetValue(key, ItemWidthZEnt, this.WidthZ);
            if (!Compare(defaultValue, this.WidthCumulativeDist))
                RegistryMgr.SetValue(key, ItemWidthCulumEnt, this.WidthCumulativeDist);
        }

        /// <summary>
        /// 引数を比較
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool Compare(int defaultValue, int data)
        {
            // Plain equality; a true result means the width is left out of the registry write.
            return (defaultValue == data);
        }
    }
}
