/*
 * Holds the data shared by the background image pages: the DataCenter, which is fixed at
 * construction because its setter is private, and a list of BgiControl objects that callers may
 * replace.
 */
using System.Collections.Generic;
using ObveDex.Mobile.BgiManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
	///　データのプロパティ
	/// </summary>
	class BackGroundImageData
	{
        //プロパティ
        private DataCenter m_DataCenter;
        public DataCenter DataCenter
        {
            get { return this.m_DataCenter; }
            private set { this.m_DataCenter = value; }
        }
        public List<BgiControl> BgiControls { get; set; }

		/// <summary>
		/// 背景図用のデータ格納用クラスを生成
		/// </summary>
		/// <param name="dc">データセンター</param>
		public BackGroundImageData(DataCenter dc)
		{
            this.DataCenter = dc;
        }
	}
}
