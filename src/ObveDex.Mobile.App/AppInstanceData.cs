using ObveDex.Mobile.Measure;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Class AppInstanceData.
	/// </summary>
	public class AppInstanceData
	{
		#region コンストラクタ
		/// <summary>
		/// 未使用
		/// </summary>
		private AppInstanceData()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppInstanceData"/> class.
		/// </summary>
		/// <param name="dataCenter">データセンタ</param>
		public AppInstanceData(DataCenter dataCenter)
		{
			// データセンタ
			m_DataCenter = dataCenter;
			// 測器設置情報
			m_StationSetup = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppInstanceData"/> class.
		/// </summary>
		/// <param name="dataCenter">DataCenter</param>
		/// <param name="stationSetup">StationSetup</param>
		public AppInstanceData(DataCenter dataCenter, StationSetup stationSetup)
		{
			// データセンタ
			m_DataCenter = dataCenter;
			// 測器設置情報
			m_StationSetup = stationSetup;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// データセンタ
		/// </summary>
		private DataCenter m_DataCenter = null;

		/// <summary>
		/// Gets the data center.
		/// </summary>
		/// <value>The data center.</value>
		public DataCenter DataCenter
		{
			// This value is read-only after construction and can be null if the caller passed
			// null.
			get { return m_DataCenter; }
		}

		/// <summary>
		/// 測器設置情報
		/// </summary>
		private StationSetup m_StationSetup = null;

		/// <summary>
		/// Gets the station setup.
		/// </summary>
		/// <value>The station setup.</value>
		public StationSetup StationSetup
		{
			// This is null when the one-argument constructor was used, so callers must check it
			// before use.
			get { return m_StationSetup; }
		}

		/// <summary>
		/// アプリケーションの全終了フラグ（true:アプリケーション全終了）
		/// </summary>
		public bool IsEndApplication { get; set; } = false;

		/// <summary>
		/// プリンタ番号
		/// </summary>
		private int m_PrinterNum = -1;
		/// <summary>
		/// Gets or sets the printer number.
		/// </summary>
		/// <value>The printer number.</value>
		public int PrinterNum
		{
			// The value -1 is the initial value, meaning no printer has been chosen yet.
			get { return m_PrinterNum; }
			set { m_PrinterNum = value; }
		}

		#endregion

	}
}
