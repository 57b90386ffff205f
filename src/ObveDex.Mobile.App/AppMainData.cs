/*
 * Holds state shared by the main menu: registry key names, the menu module grid, the package code,
 * and the DataCenter and StationSetup instances. It also opens dialogs on the menu's behalf. The
 * map view and the station-setup check both first ask a new JobManagerTool over the same
 * DataCenter whether a job is selected, and do nothing when none is. DataCenter must therefore be
 * assigned before either is called. Each dialog is shown modally inside a using block, so it is
 * disposed as soon as it closes.
 */
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using AppCmn.DataEdit;
using AppCmn.RoadManager;
using AppUnit.DataCenter;
using ObveDex.Mobile.App.Functions.MapView.MapAll;
using AppUnit.Settings;
using AppUnit.Directories;
using Microsoft.Win32;
using ObveDex.Mobile.App.Functions.PointInput;
using ObveDex.Mobile.App.MyMenu;
using AppCmn.RoadUtility;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データ格納用クラス
	/// </summary>
	internal class AppMainData
	{
		// プログラムID、パスワードチェック用のレジストリに登録する「キー名」
		internal static string RegKey_Security = "Settings\\Security";
		// メインメニュー関連のレジストリに登録する「キー名」
		internal static string RegKey_MainMenu = "App\\Main";
		// マイメニュー関連のレジストリに登録する「キー名」
		internal static string RegKey_MyMenu = "App\\Main\\MyMenu";

		/// <summary>
		/// メインメニュー左右のボタンリストの数
		/// </summary>
		public const int MaxMyMenuButton = 15;

		/// <summary>
		/// Jagged array of menu modules, stored and returned unchanged by the RootModule property.
		/// </summary>
		private	RootModule[][] m_rootModule;	// メニュー
		private uint m_Package;					// パッケージ

		/// <summary>
		/// Passed to every dialog and JobManagerTool created here; assigned through the DataCenter
		/// property.
		/// </summary>
		private	DataCenter		m_DataCenter;		// DataCenterｲﾝｽﾀﾝｽ
		private	StationSetup	m_StationSetup;		// StationSetupｲﾝｽﾀﾝｽ

		/// <summary>
		/// ルートモジュール
		/// </summary>
		public RootModule[][] RootModule {
			get { return this.m_rootModule; }
			set { this.m_rootModule = value; }
		}

		/// <summary>
		/// パッケージ
		/// </summary>
		public uint Package {
			get { return m_Package;}
			set { m_Package = value;}
		}

		/// <summary>
		/// DataCentre
		/// </summary>
		internal DataCenter DataCenter {
			get { return this.m_DataCenter; }
			set { this.m_DataCenter = value; }
		}

		/// <summary>
		/// StationSetup
		/// </summary>
		internal StationSetup StationSetup {
			get { return this.m_StationSetup; }
			set { this.m_StationSetup = value; }
		}

		/// <summary>
		/// バージョン情報の表示
		/// </summary>
		/// <returns></returns>
		internal bool ShowAbout() {
			// The using block disposes the dialog once ShowDialog returns, after its Confirmation
			// flag has been read.
			using (AboutForm _form = new AboutForm())
			{
				_form.ShowDialog();

				bool ret = _form.Confirmation;
			}

			return false;
		}

		/// <summary>
		/// 点の地図を表示
		/// </summary>
		internal void MapView() {
			if(this.CheckSelected_JobInfo()){
				using (MapAllForm _form = new MapAllForm(this.m_DataCenter))
				{
					_form.ShowDialog();
				}
			}
		}

		internal void CheckStationSetupModule() {
			if(!this.CheckSelected_JobInfo()){
				return;
			}

			// ﾌﾚｰﾑのｸﾘｱ
			Application.DoEvents();
			// Application.DoEvents above lets pending window messages, such as repaints, be
			// handled before this check takes over the thread. StationSetup is not checked for
			// null here, so it must already be assigned.
			this.StationSetup.CheckStationSetupModule();
		}

		/// <summary>
		/// 選択ジョブ情報のチェック
		/// </summary>
		/// <returns></returns>
		private bool CheckSelected_JobInfo() {
			// A fresh tool is built on every call over the current DataCenter field, so it always
			// sees whichever instance was last assigned.
			JobManagerTool jtool = new JobManagerTool(this.m_DataCenter);
			return jtool.CheckSelected_JobInfo();
		}
	}
}
