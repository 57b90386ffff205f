using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Class StationSetup.
    /// </summary>
    public class StationSetup : RootModule
    {
		/// <summary>
		/// X,Y,H=0.0 の座標入力が行われたか trueは済み 
		/// </summary>
		private bool m_CoordCheckDone = false;

		/// <summary>
		///  データのチェック
		/// </summary>
		/// <returns></returns>
		public bool CheckStationSetupModule()
		{
			// This check always fails as written, whatever the state.
			return false;
		}

		/// <summary>
		/// 座標の設定(2D / 3D)
		/// </summary>
		/// <returns></returns>
		public bool CheckStationSetup()
		{
			// These two methods always succeed as written, without inspecting any data.
			return true;
		}
		/// <summary>
		/// 座標の設定(3D)
		/// </summary>
		/// <returns></returns>
		public bool StationSetupModule()
		{
			return true;
		}

		#region 設計座標数値 プロパティ
		/// <summary>
		/// X,Y,H=0.0 の座標入力が行われたか 入力済みはtrue
		/// </summary>
		/// <value><c>true</c> if [coord check done]; otherwise, <c>false</c>.</value>
		public bool CoordCheckDone
		{
			// The flag starts false, meaning the X, Y, H = 0.0 coordinate input has not been done
			// yet; this class never sets it itself.
			get { return m_CoordCheckDone; }
			set { m_CoordCheckDone = value; }
		}
		#endregion

        #region Protecedプロパティ

        /// <summary>
        /// Gets or sets the station.
        /// </summary>
        /// <value>The station.</value>
        public Station Station { get; set; }
        #endregion

    }
}
