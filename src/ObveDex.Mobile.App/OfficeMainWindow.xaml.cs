/*
 * Main ribbon window of the office application: it builds the shared data and CAD components,
 * fills a five-category menu table of root modules, and hosts the map form in a Windows Forms
 * host. The constructor creates the components, wires road-data and coordinate-list callbacks, and
 * builds the menu table; only then does the map form receive the data center. Each ribbon button
 * click builds a fresh AppInstanceData from the data center and station setup and calls Do on a
 * fixed path in that table, such as RootModule[category][0].AppMenu[i].ChildMenu[j]. The first
 * activation runs the password check, then auto-update and the connect form once per process.
 * Window bounds are loaded from and saved to WindowPrmIO, and closing asks for confirmation only
 * after the password check has passed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Controls.Ribbon;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Media;
using ObveDex.Mobile.Common;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.RoadManager;
using ObveDex.Mobile.Settings;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.JobManager;
using ObveDex.Mobile.RoadPlan;
using ObveDex.Mobile.DataBase;
using ObveDex.Mobile.Mission;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Printer;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// メインメニュー
	/// </summary>
	public partial class MainWindow : RibbonWindow
	{
		/// <summary>
		/// プリンタ番号
		/// </summary>
		public int PrinterNum
		{
			// Starts at -1, is replaced in the constructor by PrintUtility's default printer
			// index, and is rewritten by PrintModule after every print run.
			get { return m_PrinterNum; }
			set { m_PrinterNum = value; }
		}

		/// <summary>アプリデータ</summary>
		AppMainData m_Data = new AppMainData();
		/// <summary>カテゴリインデックス</summary>
		int m_CategoryIndex = 0;
		/// <summary>データセンターコンポーネント</summary>
		DataCenterComponent dataCenterComponent;
		/// <summary>トータルステーションコントロール(TS)</summary>
		TSControl tsControl;
		/// <summary>道路CADコンポーネント</summary>
		RoadCadComponent roadCadComponent;
		/// <summary>開発CADコンポーネント</summary>
		DevelopmentCadComponent developmentCadComponent;
		/// <summary>コンポーネント</summary>
		private System.ComponentModel.IContainer components;
		/// <summary>地図表示画面の選択用</summary>
		MapAllForm m_MapAllForm;
		/// <summary>
		/// プリンタ番号
		/// </summary>
		int m_PrinterNum = -1;
		/// <summary>プログラム実行回避用</summary>
		static bool bExecupdate = false;
		/// <summary>ActivatedFlag</summary>
		bool m_OnActivatedBlockFlag = false;
		/// <summary>最後にメッセージを表示するように成功したか</summary>
		bool m_ShowEndMessageFlag = false;

		//==========
		const int MenuJob = 0;
		/// <summary>
		/// These indices follow the order of the SetMainMenu_ calls in CreateRootModuleInstance
		/// (Job, Printer, Remote, Cogo, Utility), which each take the next m_CategoryIndex slot;
		/// changing that call order changes which module every handler reaches.
		/// </summary>
		const int MenuPrint = 1;
		const int MenuRemote = 2;
		const int MenuCogo = 3;
		const int MenuUtility = 4;
		//==========

		/// <summary>
		///  メインメニューのコンストラクタ
		/// </summary>
		public MainWindow()
		{
			// Must run first: SetLargeImageSrc and the event handlers use the ribbon buttons and
			// windowsFormsHost1, which exist only after the XAML is loaded.
			InitializeComponent();
			// Registry root and application name are set before Initalize_MainMenu, so the
			// parameter reads and writes it triggers (job key, angle and correction parameters)
			// use this root.
			RegistryMgr.RegistryRoot = @"Software\ObveDex\LANDRiV-Office\";
			RegistryMgr.ApplicationName = @"LANDRiV Office";

			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			// Each component is handed the same container; CreateRootModuleInstance then reads the
			// data center and the road CAD control from these instances, so they must exist before
			// Initalize_MainMenu.
			this.tsControl = new TSControl(this.components);
			this.roadCadComponent = new RoadCadComponent(this.components);
			this.dataCenterComponent = new DataCenterComponent(this.components);
			this.developmentCadComponent = new DevelopmentCadComponent(this.components);

			// Two handlers on the same event, registered in this order: the map is redrawn from
			// both CAD components, then the title is updated from the current job name.
			this.roadCadComponent.RoadDataSetuped += new EventHandler(this.roadDataSetuped);
			this.roadCadComponent.RoadDataSetuped += new EventHandler(this.SetTitle);

			//データをクリアする
			m_Data.StationSetup = new StationSetup();
			// The map form is created before the menu is built but is initialized only afterwards,
			// because CreateRootModuleInstance is what fills m_Data.DataCenter, which
			// MapAllForm.Initialize receives.
			m_MapAllForm = new MapAllForm();

			//画面に移るボタンを作成
			Initalize_MainMenu();

			//MapAllにDataCenterを渡す
			m_MapAllForm.Initialize(m_Data.DataCenter);

			// 設定されてるプリンタ番号取得
			m_PrinterNum = PrintUtility.GetDefaultPrinterIndex();

			// Runs last, after the ribbon buttons from InitializeComponent exist; at this point
			// m_PrinterNum already holds the default printer index rather than -1.
			SetLargeImageSrc();
		}

		#region CreateInstance()

		/// <summary>
		///　モジュールを作成する
		/// </summary>
		private void CreateRootModuleInstance()
		{
            // Builds the five-category module table and links the coordinate work list to the road
            // CAD control. Called once from Initalize_MainMenu: m_CategoryIndex starts at 0 and
            // each SetMainMenu_ call advances it, ending at 5, the length of the outer array.
            m_Data.Package = AppPackageTool.Package;
			//データセンター、CADコントロールなどから取得する
			m_Data.DataCenter = dataCenterComponent.DataCenter;
			// The coordinate work list draws onto the road CAD control, and the three callbacks
			// below route its layer creation, drawing and deletion requests back to that control.
			m_Data.DataCenter.CoordinateControlList.CadControl = roadCadComponent.RoadCadControl;

			m_Data.DataCenter.CoordinateControlList.OnCreateCadLayer += new EventHandler(OnCreateCadLayer); // CADレイヤー生成時のイベント
			m_Data.DataCenter.CoordinateControlList.OnDrawCadControl += new CoordinateControlList.CadDrawEventHandler(OnDrawCoordinate); // 座標ワークリスト描画
			m_Data.DataCenter.CoordinateControlList.OnDeleteCoordinate += new CoordinateControlList.CadDeleteEventHandler(OnDeleteCoordinate); // 座標ワークリストから座標を削除
				
			// Five slots, one for each SetMainMenu_ call below; the inner arrays are created by
			// those calls.
			m_Data.RootModule = new RootModule[5][];
			
			// The table is filled first, then every module is given a getter for the whole table,
			// then OnInitialModule runs on each module. GetRootModule is therefore set on every
			// module before any OnInitialModule call.
			SetMainMenu_Job();
			SetMainMenu_Printer();
			SetMainManu_Remote();
			SetMainMenu_Cogo();
			SetMainMenu_Utility();
			//ソフトキーの実装
			SetRootModule();
			//IsEnable状態によって、表示の切り替え
			LoadOnInitialModule();
		}

		/// <summary>
		/// 測量メニューを作成する
		/// </summary>
		private void SetMainMenu_Job()
		{
			// Each category holds a single module, so handlers always use index [0] inside a
			// category.
			m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
			m_Data.RootModule[m_CategoryIndex][0] = new MainMenu_Job();
			m_CategoryIndex++;
		}

		/// <summary>
		/// 印刷メニューを作成する
		/// </summary>
		private void SetMainMenu_Printer()
		{
			m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
			m_Data.RootModule[m_CategoryIndex][0] = new Printer();
			m_CategoryIndex++;
		}

		/// <summary>
		/// 遠隔メニューを作成する
		/// </summary>
		private void SetMainManu_Remote()
		{
			m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
			m_Data.RootModule[m_CategoryIndex][0] = new Remote();
			m_CategoryIndex++;
		}

		/// <summary>
		/// 測量計算メニューを作成する
		/// </summary>
		private void SetMainMenu_Cogo()
		{
			m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
			m_Data.RootModule[m_CategoryIndex][0] = new Cogo();
			m_CategoryIndex++;
		}

		/// <summary>
		/// ユーティリティメニューを作成する
		/// </summary>
		private void SetMainMenu_Utility()
		{
			m_Data.RootModule[m_CategoryIndex] = new RootModule[1];
			m_Data.RootModule[m_CategoryIndex][0] = new MainMemu_Settings();
			m_CategoryIndex++;
		}
		#endregion

		#region "SetRootModule()"
		/// <summary>
		/// ソフトキーの実装。データセンター、アプリケーションメニューでソフトキーを作成する
		/// </summary>
		private void SetRootModule()
		{
			// Walks every category and every module, skipping null slots, and gives each module
			// access to the complete menu table.
			for (int x = 0; x < m_Data.RootModule.Length; x++)
			{
				if (m_Data.RootModule[x] != null)
				{
					foreach (RootModule item in m_Data.RootModule[x])
					{
						//nullチェック
						if (item != null)
						{
							// The lambda reads m_Data.RootModule each time it is called rather
							// than capturing the array once, so a module always sees whatever
							// table the field holds at call time.
							item.GetRootModule = () => m_Data.RootModule;
						}
					}
				}
			}
		}
		#endregion

		#region "LoadOnInitialModule()"
		/// <summary>
		/// 各機能でOnInitialModule()を呼ぶ
		/// </summary>
		private void LoadOnInitialModule()
		{
			// Same traversal and null checks as SetRootModule; it must run after it, because both
			// walk the table that CreateRootModuleInstance has just filled.
			for (int x = 0; x < m_Data.RootModule.Length; x++)
			{
				if (m_Data.RootModule[x] != null)
				{
					foreach (RootModule item in m_Data.RootModule[x])
					{
						//nullチェック
						if (item != null)
						{
							item.OnInitialModule();
						}
					}
				}
			}
		}
		#endregion

		#region "OnCreateCadLayer()"
		/// <summary>
		/// CADレイヤー生成
		/// </summary>
		/// <param name="sender">引数に何名を渡して使用しているかのチェック</param>
		/// <param name="e">EventArgs</param>
		private void OnCreateCadLayer(object sender, EventArgs e)
		{
			// The sender doubles as a flag: only a boxed bool is read, and any other object leaves
			// reDraw false. A null sender makes GetType throw, and the catch below shows that
			// error. For example, sender = true rebuilds everything, while sender = this only
			// reinitializes the coordinate layer.
			try
			{
				bool reDraw = false;
				if (sender.GetType() == typeof(bool))
				{
					reDraw = (bool)sender;
				}
				//新規作成の場合
				if (reDraw)
				{
					// Full reset: both CAD components get new instances, road data is cleared, the
					// coordinate layer is rebuilt, and the map form caches are cleared through the
					// types, not through m_MapAllForm.
					roadCadComponent.SetNewInstance();
					roadCadComponent.RoadCadControl.ClearRoadData(dataCenterComponent.DataCenter);
					roadCadComponent.RoadCadControl.InitializeCoordinateLayer(dataCenterComponent.DataCenter);

					developmentCadComponent.SetNewInstance();
					developmentCadComponent.ClearLayer();

					MapSelectForm.Clear();
					MapAllForm.Clear();
				}
				else
				{
					// Without a redraw request only the coordinate layer is rebuilt from the data
					// center; the road data and development layers are kept.
					roadCadComponent.RoadCadControl.InitializeCoordinateLayer(dataCenterComponent.DataCenter);
				}
			}
			catch (Exception ex)
			{
				// Errors are shown to the user and swallowed, so the coordinate list that raised
				// the event carries on.
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "RoadDataSetuped()"
		/// <summary>
		/// RoadDataが読み込まれた時に呼ばれる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void roadDataSetuped(object sender, EventArgs e)
		{
			try
			{
				// Redraws the hosted map from both CAD components whenever road data has been set
				// up.
				m_MapAllForm.DrawData(roadCadComponent, developmentCadComponent);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion


		#region "OnDrawCoordinate()"
		/// <summary>
		/// Cad図形描画要求(座標ﾜｰｸﾘｽﾄｺｰﾙﾊﾞｯｸ　■追加)
		/// </summary>
		/// <param name="sender">this</param>
		/// <param name="e">Cad図形描画引数</param>
		/// <returns>Cad図形</returns>
		private CadEntity OnDrawCoordinate(object sender, CoordinateControlList.CadDrawEventArgs e)
		{
			try
			{
				// Draws the coordinate on the road CAD control and returns the resulting entity to
				// the coordinate work list.
				return roadCadComponent.RoadCadControl.DrawCoordinate(sender, e);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			// Reached only after an exception has been shown; the caller then gets null instead of
			// an entity.
			return null;
		}
		#endregion

		#region "OnDeleteCoordinate()"
		/// <summary>
		/// Cad図形削除(座標ﾜｰｸﾘｽﾄｺｰﾙﾊﾞｯｸ　■追加)
		/// </summary>
		/// <param name="entity">Cad図形削除</param>
		private void OnDeleteCoordinate(CadEntity entity)
		{
			try
			{
				// Removes the entity belonging to a deleted coordinate from the road CAD control;
				// failures are shown and not rethrown.
				roadCadComponent.RoadCadControl.DeleteEntity(entity);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion





		#region "Initalize_MainMenu()"

		/// <summary>
		/// 起動直後の初期化
		/// </summary>
		private void Initalize_MainMenu()
		{
			// Order matters: the menu table and m_Data.DataCenter must exist before the job is
			// cleared, the current job key is written and the TS parameters are read.
			CreateRootModuleInstance();
			JobManager.Clear(dataCenterComponent.DataCenter);
			//カレント測量ジョブを書き込む
			JobInfoPrmIO.WriteCurrentJobKey();
			InitializeTSCorrInfo();
		}
		#endregion

		#region "InitializeTSCorrInfo()"

		/// <summary>
		/// TSに補正情報を送信する
		/// </summary>
		private void InitializeTSCorrInfo()
		{
			// Reads the stored angle parameters and copies the vertical-angle zero direction into
			// the total station control, so later TS use starts from the saved setting.
			AnglePrmIO anglePrmIO = new AnglePrmIO();
			anglePrmIO.Read();
			tsControl.VA0Direction = anglePrmIO.V0Direction;

			new CorrectionPrmIO().Read();
		}
		#endregion


		#region "SetTitle()"
		/// <summary>
		/// タイトルを変更する
		/// </summary>
		/// <param name="sender">this</param>
		/// <param name="e">EventArgs</param>
		private void SetTitle(object sender, EventArgs e)
		{
			try
			{
				// An empty job name gives just "LANDRiV Office"; a name such as "Site A" gives
				// "Site A - LANDRiV Office". A null name is not equal to "" and ends up as " -
				// LANDRiV Office".
				if (JobInfoPrmIO.JobName == "")
				{
					this.Title = "LANDRiV Office";
				}
				else
				{
					this.Title = JobInfoPrmIO.JobName + " - LANDRiV Office";
				}
				
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "イベント"

		#region "windowsFormsHost1_Loaded()"
		/// <summary>
		/// WindowsFormHost1がロードされたときに呼ばれるイベント
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">routed-event</param>
		private void windowsFormsHost1_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Docking is set before the panel becomes the host's child, so the map fills the
				// host area as soon as it is attached.
				m_MapAllForm.Panel.Dock = System.Windows.Forms.DockStyle.Fill;

				//WindowsFormsHostにMapAllFormをConfigureする
				windowsFormsHost1.Child = m_MapAllForm.Panel;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "form_Loaded()"

		/// <summary>
		/// RibbonMenuがロードされた時に呼ばれるイベント
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">event-arguments</param>
		void form_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Restores the saved size and position; if reading fails, the error is shown and
				// the window keeps its XAML size and position.
				WindowPrmIO prm = new WindowPrmIO();
				prm.Read();
				this.Width = prm.Width;
				this.Height = prm.Height;
				this.Left = prm.Left;
				this.Top = prm.Top;
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "form_Closed()"
		/// <summary>
		/// RibbonMenuが閉じられた時に呼ばれるイベント
		/// </summary>
		/// <param name="sender">呼出し元</param>
		/// <param name="e">delegate</param>
		void form_Closed(object sender, EventArgs e)
		{
			try
			{
				// The stored values are read first so that Write keeps any other fields in
				// WindowPrmIO; only the four bounds are overwritten.
				WindowPrmIO prm = new WindowPrmIO();
				prm.Read();

				// A minimized window saves nothing, so the bounds from the last normal session
				// stay on record.
				if (this.WindowState == WindowState.Minimized)
				{
					return;
				}
				// The double values are truncated to int, so a width of 1024.6 is stored as 1024.
				prm.Width = (int)this.Width;
				prm.Height = (int)this.Height;
				prm.Left = (int)this.Left;
				prm.Top = (int)this.Top;

				prm.Write();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region OnActivated()
		/// <summary>
		/// Sets Title after this RibbonWindow been activated
		/// </summary>
		/// <param name="e">event-arguments</param>
		protected override void OnActivated(EventArgs e)
		{
			// Handles every activation of the window: the password check comes first, and the
			// update and connect steps run only once per process.
			try
			{
				//PassWordモジュール実行
				if (!CheckPasswordModule())
				{
					return;
				}

				//プログラムの実行回避
				if (bExecupdate == false)
				{
					// The flag is static, so this block runs at most once per process even across
					// several MainWindow instances; it is set before the calls, so a throwing
					// ExecUpdate is not retried on the next activation.
					bExecupdate = true;
					// 自動アップデートを繰り返しチェックしないようにするため、フラグを立てる
					new AutoUpdate().ExecUpdate();

					// The connect form is shown modeless, after the update check has run.
					new ConnectForm().Show();
				}

				// The base handler and the map form's activation callback run on every activation
				// that passes the password gate, not only the first.
				base.OnActivated(e);
				m_MapAllForm.CallOnActivated();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		/// <summary>
		/// PassWord照会及び入力
		/// </summary>
		private bool CheckPasswordModule()
		{
			// Activated ●■ ここから
			if (m_OnActivatedBlockFlag == false)
			{
				// Set before checking, so only the first activation asks for the password; every
				// later activation returns true without checking again.
				m_OnActivatedBlockFlag = true;
				// A check that ends in an error has not passed: the window closes as on Cancel.
				bool passed = false;
				try
				{
					passed = CheckPassword();
				}
				catch (Exception ex)
				{
					UIParts.ExceptionMessage.Show(ex);
				}
				if (!passed)
				{
					// Close runs inside the activation handler; m_ShowEndMessageFlag is still
					// false, so RibbonWindow_Closing lets the window close without asking.
					this.Close();
					return false;
				}
				// Only a passed check enables the exit confirmation in RibbonWindow_Closing.
				m_ShowEndMessageFlag = true;
			}
			return true;
		}

		/// <summary>
		/// PassWordチェック
		/// </summary>
		private bool CheckPassword()
		{
			//照合できていない場合、パスワード入力画面を表示する
			using (AuthorizationForm frm = new AuthorizationForm(AuthorizationForm.Mode.NewInput)) // 新規作成でOK
			{
				// The version and assembly name are written before the authorization state is
				// read, whether or not the dialog is shown.
				WriteVersionToReg();
				// If the form already reports a passed check, no dialog appears. Otherwise only
				// Cancel fails the check; any other dialog result counts as passed. The using
				// block disposes the form on every path.
				if (frm.AuthorizationCheck == false)
				{
					if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					{
						return false;
					}
					return true;
				}
				else
				{
					return true;
				}
			}
		}
		#endregion

		#region "WriteVersionToReg()"

		/// <summary>
		/// レジストリにバージョン番号を書き込む
		/// </summary>
		private void WriteVersionToReg()
		{
			// Copies the executing assembly's version, in its four-part dotted form, and its
			// simple name into JobOpenDataFromReg's static properties.
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			ObveDex.Mobile.Common.JobOpenDataFromReg.Version = asm.GetName().Version.ToString();
			ObveDex.Mobile.Common.JobOpenDataFromReg.SoftwarName = asm.GetName().Name;
		}
		#endregion

		#region OnDeactivated()
		/// <summary>
		/// Prevents invisible rectangle behind this RibbonWindow.
		/// </summary>
		/// <param name="e">event-arguments</param>
		protected override void OnDeactivated(EventArgs e)
		{
			try
			{
				// The base handler runs first; the map form is reset to its default area only when
				// it exists.
				base.OnDeactivated(e);
				if (m_MapAllForm != null)
					m_MapAllForm.SetDefaultArea();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "AppInstanceData取得"
		/// <summary>
		/// 測量メニュー、計算メニュー、地図画面のAppInstanceData取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private AppInstanceData GetAppInstanceData(object sender, EventArgs e)
		{         

			// Builds a new object on every call from the data center component and the shared
			// station setup; sender and e are not read.
			return new AppInstanceData(dataCenterComponent.DataCenter, m_Data.StationSetup);
		}
		/// <summary>
		/// 印刷メニューのAppInstanceData取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private AppInstanceData GetAppInstanceData_Printer(object sender, EventArgs e)
		{
			// Same as GetAppInstanceData but also carries the current printer number, which the
			// print module may change.
			return new AppInstanceData(dataCenterComponent.DataCenter, m_Data.StationSetup) { PrinterNum = PrinterNum };
		}
		#endregion

		#region "ribbonButton_JobSelect_Click()"

		/// <summary>
		/// ボタン_測量ｼﾞｮﾌﾞ選択
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_JobSelect_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// JobModule calls RootModule[MenuJob][0].AppMenu[index].Do. Job menu slots used
				// here: 0 job select, 1 road select, 2 coordinate data, 3 road plan submenu, 4
				// survey data submenu, 5 data export and import, 6 job log. The DialogResult it
				// returns is ignored by the click handlers.
				JobModule(sender, e, 0);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 測量ジョブメニューのモジュール
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult JobModule(object sender, RoutedEventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[index].Do(instanceData);
		}
		#endregion

		#region "ribbonButton_RoadSelect_Click()"

		/// <summary>
		/// ボタン_道路ﾌｧｲﾙ選択
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_RoadSelect_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Slot 1 of the job menu, road file selection.
				JobModule(sender, e, 1);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_CoordData_Click()"

		/// <summary>
		/// ボタン_座標ﾃﾞｰﾀ
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_CoordData_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Slot 2 of the job menu, coordinate data.
				JobModule(sender, e, 2);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion

		#region "ribbonButton_RoadPlanCenter_Click()"

		/// <summary>
		/// ボタン_道路計画表示・ｾﾝﾀｰ
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_RoadPlanCenter_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// RoadPlanModule reaches AppMenu[3].ChildMenu[index] of the job menu: 0 center, 1
				// vertical, 2 cross section.
				RoadPlanModule(sender, e, 0);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 道路計画メニューを取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult RoadPlanModule(object sender, RoutedEventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[3].ChildMenu[index].Do(instanceData);
		}
		#endregion

		#region "ribbonButton_RoadPlanVertical_Click()"
		/// <summary>
		/// ボタン_道路計画表示・道路断面
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_RoadPlanVertical_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Road plan child 1, vertical section.
				RoadPlanModule(sender, e, 1);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_RoadPlanXSection_Click()"
		/// <summary>
		/// ボタン_道路計画表示・道路横断
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_RoadPlanXSection_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Road plan child 2, cross section.
				RoadPlanModule(sender, e, 2);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_SurveyDataBasicMeasure_Click()"
		/// <summary>
		/// ボタン_測量計算・基本測量
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataBasicMeasure_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// SurveyDataModule reaches AppMenu[4].ChildMenu[index] of the job menu: 0 basic
				// survey and 3 traverse are called directly, while 1 and 2 are submenus reached
				// through SurveyDataXSection and SurveyDataFormCtrl.
				SurveyDataModule(sender, e, 0);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 測量計算メニューのモジュール
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult SurveyDataModule(object sender, EventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[4].ChildMenu[index].Do(instanceData);
		}
		#endregion

		#region "横断データ入力"
		#region "ribbonButton_SurveyDataXSection_Click()"
		/// <summary>
		/// ボタン_ 測量計算・横断データ入力
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataXSection_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// SurveyDataXSection goes one level deeper, to
				// AppMenu[4].ChildMenu[1].ChildMenu[index]: 0 manual input, 1 road selection, 2
				// width check.
				SurveyDataXSection(sender, e, 0);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_SurveyDataXSectionRoad_Click()"
		/// <summary>
		/// ボタン_ 測量計算・横断道路指定
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataXSectionRoad_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Cross-section child 1, road selection input.
				SurveyDataXSection(sender, e, 1);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_SurveyDataXSectionWH_Click()"
		/// <summary>
		/// ボタン_ 測量計算・横断幅員検測
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataXSectionWH_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Cross-section child 2, width check input.
				SurveyDataXSection(sender, e, 2);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "SurveyDataXSection()"
		/// <summary>
		/// 横断データ入力のメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult SurveyDataXSection(object sender, RoutedEventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[4].ChildMenu[1].ChildMenu[index].Do(instanceData);
		}
		#endregion

		#endregion

		#region "フォームコントロール配置位置"
		#region "ribbonButton_SurveyDataFormCtrl_Control_Click()"
		/// <summary>
		/// ボタン_ シーン側登録
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataFormCtrl_Control_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// SurveyDataFormCtrl reaches AppMenu[4].ChildMenu[2].ChildMenu[index]: 0 control,
				// 1 user, 2 area registration.
				SurveyDataFormCtrl(sender, e, 0);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "SurveyDataFormCtrl()"
		/// <summary>
		/// フォームコントロール配置位置のメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult SurveyDataFormCtrl(object sender, RoutedEventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[4].ChildMenu[2].ChildMenu[index].Do(instanceData);
		}
		#endregion

		#region "ribbonButton_SurveyDataFormCtrl_User_Click()"
		/// <summary>
		/// ボタン_ ユーザー登録
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataFormCtrl_User_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Form control child 1, user registration.
				SurveyDataFormCtrl(sender, e, 1);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_SurveyDataFormCtrl_Area_Click()"
		/// <summary>
		/// ボタン_広域ソフトキー登録
		/// </summary>
		/// <param name="sender">ThisWindow</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataFormCtrl_Area_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Form control child 2, area registration.
				SurveyDataFormCtrl(sender, e, 2);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
		#endregion

		#region "ribbonButton_SurveyDataTraver_Click()"
		/// <summary>
		/// ボタン_トラバースデータ入力
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_SurveyDataTraver_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Survey data child 3, traverse input, through the same helper as basic survey.
				SurveyDataModule(sender, e, 3);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "ribbonButton_DataExport_Click()"
		/// <summary>
		/// ボタン_データ出力
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_DataExport_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// DataExportImport reaches AppMenu[5].ChildMenu[index] of the job menu: 0 export,
				// 1 import.
				DataExportImport(sender, e, 0);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// データ出力・取込のメニュー
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private DialogResult DataExportImport(object sender, RoutedEventArgs e, int index)
		{
			//AppInstanceDataを取得
			AppInstanceData instanceData = GetAppInstanceData(sender, e);
			//各ボタンのModule実行
			return m_Data.RootModule[MenuJob][0].AppMenu[5].ChildMenu[index].Do(instanceData);
		}
		#endregion

		#region "ribbonButton_DataImport_Click()"
		/// <summary>
		/// ボタン_データ取込
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_DataImport_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Export and import child 1, data import.
				DataExportImport(sender, e, 1);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region "クリック"
		#region "ribbonButton_JobLog_Click()"
		/// <summary>
		/// ボタン_測量ｼﾞｮﾌﾞログ
		/// </summary>
		/// <param name="sender">引数に何を渡して使用しているか確認</param>
		/// <param name="e">RoutedEventArgs</param>
		private void ribbonButton_JobLog_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Slot 6 of the job menu, the job log, reached through JobModule like job select.
				JobModule(sender, e, 6);
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
        }
        #endregion
        #endregion

        #region "印刷"

        #region "ribbonButton_PrintCoord_Click()"
        /// <summary>
        /// ボタン_印刷・座標
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_PrintCoord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // PrintModule uses the printer variant of AppInstanceData and, after Do returns,
                // copies instanceData.PrinterNum back into PrinterNum, so a printer chosen in one
                // print run becomes the default for the next. If Do throws, that copy is skipped
                // and the number stays unchanged. Print slots: 0 coordinates, 1 center, 2
                // vertical, 3 cross section.
                PrintModule(sender, e, 0);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region "ribbonButton_PrintCenter_Click()"
        /// <summary>
        /// ボタン_印刷・道路計画図（センター）
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_PrintCenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Print slot 1, road plan center.
                PrintModule(sender, e, 1);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region "ribbonButton_PrintVertical_Clic()"
        /// <summary>
        /// 印刷・道路計画図（縦断）
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_PrintVertical_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Print slot 2, road plan vertical.
                PrintModule(sender, e, 2);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region "ribbonButton_PrintXSection_Click()"
        /// <summary>
        /// ボタン_印刷・道路計画図（横断）
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_PrintXSection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Print slot 3, road plan cross section.
                PrintModule(sender, e, 3);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "PrintModule()"
        /// <summary>
        /// 印刷メニューのモジュール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="index"></param>
        private DialogResult PrintModule(object sender, RoutedEventArgs e, int index)
        {
            //AppInstanceDataを取得
            AppInstanceData instanceData = GetAppInstanceData_Printer(sender, e);
            //各ボタンのModule実行
            DialogResult result = m_Data.RootModule[MenuPrint][0].AppMenu[index].Do(instanceData);
            //引数指定後のプリンタ番号取得
            PrinterNum = instanceData.PrinterNum;
            
            // The result is returned only after the printer number has been stored.
            return result;
        }
        #endregion

        #endregion

        #region "Cogo"

        #region "ribbonButton_Cogo4Point_Click()"
        /// <summary>
        /// ボタン_Cogo・2次元補正逆算・四点
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_Cogo4Point_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // CogoCPModule reaches RootModule[MenuCogo][0].AppMenu[0].ChildMenu[index]: 0 four
                // point, 1 two line, 2 line circle, 3 circle circle, 4 VA.
                CogoCPModule(sender, e, 0);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "CogoCPModule()"
        /// <summary>
        /// 2次元補正逆算メニューのModule
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="index"></param>
        private DialogResult CogoCPModule(object sender, RoutedEventArgs e, int index)
        {
            //AppInstanceDataを取得
            AppInstanceData instanceData = GetAppInstanceData(sender, e);
            //各ボタンのModule実行
            return m_Data.RootModule[MenuCogo][0].AppMenu[0].ChildMenu[index].Do(instanceData);
        }
        #endregion

        #region "ribbonButton_Cogo2Line_Click()"
        /// <summary>
        /// ボタン_Cogo・2次元補正逆算・2線交点
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_Cogo2Line_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cogo submenu child 1, intersection of two lines.
                CogoCPModule(sender, e, 1);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoLineCircle_Click()"
        /// <summary>
        /// ボタン_Cogo・2次元補正逆算・線円交点
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_CogoLineCircle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cogo submenu child 2, intersection of a line and a circle.
                CogoCPModule(sender, e, 2);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoCircleCircle_Click()"
        /// <summary>
        /// ボタン_Cogo・2次元補正逆算・円円交点
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_CogoCircleCircle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cogo submenu child 3, intersection of two circles.
                CogoCPModule(sender, e, 3);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoV_Click()"
        /// <summary>
        /// ボタン_Cogo・2次元補正逆算・VA指定
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_CogoV_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cogo submenu child 4, VA.
                CogoCPModule(sender, e, 4);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoOffset_Click()"
        /// <summary>
        /// ボタン_Cogo・オフセット
        /// </summary>
        private void ribbonButton_CogoOffset_Click(object sender, RoutedEventArgs e)
        {
            // The Cogo items below call Do inline rather than through a helper: AppMenu[1] offset,
            // [2] area, [3] the angle submenu with two children, [4] horizontal alignment, [5]
            // vertical alignment.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);
                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[1].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoArea_Click()"
        /// <summary>
        /// ボタン_Cogo・面積
        /// </summary>
        private void ribbonButton_CogoArea_Click(object sender, RoutedEventArgs e)
        {
            // Cogo slot 2, area.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);
                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[2].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoCoordToAngle_Click()"
        /// <summary>
        /// ボタン_Cogo・座標→角度距離
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_CogoCoordToAngle_Click(object sender, RoutedEventArgs e)
        {
            // Angle submenu child 0, coordinates to angle and distance.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);
                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[3].ChildMenu[0].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoAngleToCoord_Click()"
        /// <summary>
        /// ボタン_Cogo・角度距離→座標
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_CogoAngleToCoord_Click(object sender, RoutedEventArgs e)
        {
            // Angle submenu child 1, angle and distance to coordinates.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);
                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[3].ChildMenu[1].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoRoad_Click()"
        /// <summary>
        /// ボタン_Cogo・平面
        /// </summary>
        private void ribbonButton_CogoRoad_Click(object sender, RoutedEventArgs e)
        {
            // Cogo slot 4, shown with the horizontal alignment icon.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);
                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[4].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_CogoRoadOffset_Click()"
        /// <summary>
        /// ボタン_Cogo・レベル
        /// </summary>
        private void ribbonButton_CogoRoadOffset_Click(object sender, RoutedEventArgs e)
        {
            // Cogo slot 5, shown with the vertical alignment icon.
            try
            {
                //AppInstanceDataを取得
                AppInstanceData instanceData = GetAppInstanceData(sender, e);

                //各ボタンのModule実行
                m_Data.RootModule[MenuCogo][0].AppMenu[5].Do(instanceData);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #endregion

        #region "ユーティリティ"

        /// <summary>
        /// ユーティリティを呼び出すモジュール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="index"></param>
        private DialogResult UtilityModule(object sender, RoutedEventArgs e, int index)
        {
            //AppInstanceDataを取得
            AppInstanceData instanceData = GetAppInstanceData(sender, e);
            //各ボタンのModule実行
            return m_Data.RootModule[MenuUtility][0].AppMenu[index].Do(instanceData);
        }

        /// <summary>
        /// ユーティリティから起動初期画面設定（その他）を呼び出すモジュール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="index"></param>
        private DialogResult AppSettingsModule(object sender, RoutedEventArgs e, int index)
        {
            //AppInstanceDataを取得
            AppInstanceData instanceData = GetAppInstanceData(sender, e);
            //各ボタンのModule実行
            return m_Data.RootModule[MenuUtility][0].AppMenu[2].ChildMenu[index].Do(instanceData);
        }

        #region "ribbonButton_UtilityInit_Click()"
        /// <summary>
        /// ボタン_ユーティリティ・初期設定
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_UtilityInit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // UtilityModule reaches RootModule[MenuUtility][0].AppMenu[index]; the buttons
                // here use 1 initial settings, 3 registry strings, 4 code file import and 5 batch
                // conversion, while AppSettingsModule reaches AppMenu[2].ChildMenu[index].
                UtilityModule(sender, e, 1);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_UtilityInit_FormCtrl_Click()"
        /// <summary>
        /// ボタン_ユーティリティ・初期設定・機能選択位置
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_UtilityInit_FormCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Child 0 of utility slot 2, the function selection position setting.
                AppSettingsModule(sender, e, 0);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_RegString_Click()"
        /// <summary>
        /// ボタン_ユーティリティ・レジストリ文字列
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_RegString_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Utility slot 3, registry strings.
                UtilityModule(sender, e, 3);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_UtilityAttribute_Click()"
        /// <summary>
        /// ボタン_ユーティリティ・コードファイル取込
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_UtilityAttribute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Utility slot 4, code file import.
                UtilityModule(sender, e, 4);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_JobConvert_Click()"
        /// <summary>
        /// ボタン_ユーティリティ・バッチファイル変換
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_JobConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Utility slot 5, batch file conversion.
                UtilityModule(sender, e, 5);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #endregion

        #region "遠隔"
        #region "ribbonButton_RemoteSync_Click()"
        /// <summary>
        /// ボタン_遠隔・受信開始
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_RemoteSync_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // RemoteModule reaches RootModule[MenuRemote][0].AppMenu[index]: 0 start
                // receiving, 1 send work information.
                RemoteModule(sender, e, 0);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 遠隔メニューのモジュール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="index"></param>
        private DialogResult RemoteModule(object sender, RoutedEventArgs e, int index)
        {
            //AppInstanceDataを取得
            AppInstanceData instanceData = GetAppInstanceData(sender, e);
            //各ボタンのModule実行
            return m_Data.RootModule[MenuRemote][0].AppMenu[index].Do(instanceData);
        }
        #endregion

        #region "ribbonButton_RemoteSend_Click()"
        /// <summary>
        /// ボタン_遠隔・作業情報送信
        /// </summary>
        /// <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_RemoteSend_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Remote slot 1, sending work information.
                RemoteModule(sender, e, 1);
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #endregion

        #region "Version"

        #region "ribbonButton_Version_Click()"
        /// <summary>
        /// RibbonMenuのMenuItem
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_Version_Click(object sender, EventArgs e)
        {
            try
            {
                // The about form is shown modally and disposed when it closes.
                using (AboutForm ver = new AboutForm())
                {
                    ver.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_AppEnd_Click()"
        /// <summary>
        /// RibbonMenuのMenuItemAppEnd
        ///  <param name="sender">引数に何を渡して使用しているか確認</param>
        /// <param name="e">RoutedEventArgs</param>
        /// </summary>
        private void ribbonButton_AppEnd_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises RibbonWindow_Closing, which may cancel the close after the
                // confirmation prompt.
                this.Close();
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }

        }
        #endregion

        #endregion

        #region "RibbonWindow_Closing()"

        /// <summary>
        /// RibbonWindowが閉じるように通知されたときに呼ばれる
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">RibbonWindow・通知</param>
        private void RibbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
				// Without a passed password check, for example when a failed check closes the
				// window, no confirmation is asked and the close goes ahead.
				if (!m_ShowEndMessageFlag)
				{
					return;
				}
				// Only No cancels the close; any other answer, or an exception while showing the
				// box, lets the window close.
				if (MesBox.Show(Properties.Resources.EndMessage, System.Windows.Forms.MessageBoxIcon.Question)
                   == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "ribbonButton_Help_Click()"

        /// <summary>
        /// Help Buttonがクリックされた時に呼び出されるメソッドです。
        /// </summary>
        /// <param name="sender">ThisWindow</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ribbonButton_Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //ヘルプ
                m_MapAllForm.ShowHelp("LANDRiV");
            }
            catch (Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region "Ribbon_PreviewMouseDoubleClick()"
        /// <summary>
        /// BarのPreviewMouseDoubleClickイベントが呼ばれるのをキャンセルします
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ribbon_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the tunneling preview event handled stops a double click on the ribbon from
            // reaching the ribbon's own double-click handling or its child elements.
            e.Handled = true;
        }
        #endregion

        #region "SetLargeImageSrc"
		/// <summary>
		/// ボタンに画像をセットする
		/// </summary>
		private void SetLargeImageSrc()
		{
			// Every ribbon image is loaded by IconType through GetImageSrc; the buttons must
			// already exist, so this runs after InitializeComponent.
			MenuItemVersion.ImageSource = GetImageSrc(IconType.Common_VersionInfo);
			MenuItemAppEnd.ImageSource = GetImageSrc(IconType.ApplicationQuit);

			Button_JobSelect.LargeImageSource = GetImageSrc(IconType.Menu_JobList);
			Button_LoadSelect.LargeImageSource = GetImageSrc(IconType.Menu_Road);
			Button_CoordData.LargeImageSource = GetImageSrc(IconType.Menu_Coord);
            Button_DesignData.LargeImageSource = GetImageSrc(IconType.Menu_DesignData);
            Button_Center.LargeImageSource = GetImageSrc(IconType.Menu_Center);
			Button_Vertical.LargeImageSource = GetImageSrc(IconType.Menu_Vertical);
			Button_XSection.LargeImageSource = GetImageSrc(IconType.Menu_XSection);
            Button_SurveyData.LargeImageSource = GetImageSrc(IconType.Menu_SurveyData);
            Button_SurveyDataBasicMeasure.LargeImageSource = GetImageSrc(IconType.Menu_BasicSurveyInput);
            Button_SurveyXSection.LargeImageSource = GetImageSrc(IconType.Menu_XSectionInput);
            Button_SurveyDataXSection.LargeImageSource = GetImageSrc(IconType.Menu_XSectionManualInput);
            Button_SurveyDataXSectionRoad.LargeImageSource = GetImageSrc(IconType.Menu_XSectionRoadSelectInput);
            Button_SurveyDataXSectionWH.LargeImageSource = GetImageSrc(IconType.Menu_XSectionCheckMeasruingInput);
            Button_SurveyDataFormCtrl.LargeImageSource = GetImageSrc(IconType.Menu_FormCtrlInput);
            Button_SurveyDataFormCtrl_Control.LargeImageSource = GetImageSrc(IconType.Menu_FormCtrl_ControlInput);
            Button_SurveyDataFormCtrl_User.LargeImageSource = GetImageSrc(IconType.Menu_FormCtrl_UserInput);
            Button_SurveyDataFormCtrl_Area.LargeImageSource = GetImageSrc(IconType.Menu_FormCtrl_AreaInput);
			Button_SurveyDataTraver.LargeImageSource = GetImageSrc(IconType.Menu_TraverseInput);
			Button_DataInOut.LargeImageSource = GetImageSrc(IconType.Menu_DataIn);
			Button_DataExport.LargeImageSource = GetImageSrc(IconType.Menu_DataExport);
			Button_DataImport.LargeImageSource = GetImageSrc(IconType.Menu_DataImport);
			Button_Log.LargeImageSource = GetImageSrc(IconType.Menu_JobLog);
			Button_Print.LargeImageSource = GetImageSrc(IconType.Menu_Printer_Setting);
			// The print buttons reuse the coordinate, center, vertical and cross-section icons of
			// the job menu.
			Button_PrintCoord.LargeImageSource = GetImageSrc(IconType.Menu_Coord);
			Button_PrintCenter.LargeImageSource = GetImageSrc(IconType.Menu_Center);
			Button_PrintVertical.LargeImageSource = GetImageSrc(IconType.Menu_Vertical);
			Button_PrintXSection.LargeImageSource = GetImageSrc(IconType.Menu_XSection);
			Button_CogoCP.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D);
			Button_Cogo4Point.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_4P);
			Button_Cogo2Line.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_2Line);
			Button_CogoLineCircle.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_LineCircle);
			Button_CogoCircleCircle.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_CircleCircle);
			Button_CogoV.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_VA);
			Button_CogoOffset.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_Offset);
			Button_CogoArea.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_Area);
			Button_CogoAngle.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_Angle);
			Button_CogoCoordToAngle.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_WToAngle);
			Button_CogoAngleToCoord.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_AngleToW);
            Button_CogoRoad.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_HorzAlignment);
            Button_CogoRoadOffset.LargeImageSource = GetImageSrc(IconType.Menu_Cogo2D_VertAlignment);
			Button_UtilityInit.LargeImageSource = GetImageSrc(IconType.Menu_Others);
			Button_UtilityInitApp.LargeImageSource = GetImageSrc(IconType.Menu_Initialize);
			Button_UtilityInitApp_FormCtrl.LargeImageSource = GetImageSrc(IconType.Menu_Initialize_FunctionsSelectPosition);
			Button_RegStr.LargeImageSource = GetImageSrc(IconType.Menu_RegStr);
			Button_UtilityAttribute.LargeImageSource = GetImageSrc(IconType.Menu_Attribute);
			Button_RemoteSync.LargeImageSource = GetImageSrc(IconType.Menu_Remote);
            Button_JobConvert.LargeImageSource = GetImageSrc(IconType.Menu_JobConvert);
        }

		/// <summary>
		/// ボタンに画像をセットする
		/// </summary>
		/// <param name="iconType">イメージのIconType</param>
		/// <returns>画像</returns>
		private ImageSource GetImageSrc(IconType iconType)
		{
			// Converts the icon handle into a WPF bitmap source; Int32Rect.Empty takes the whole
			// icon and the empty size options keep its own size.
			return Imaging.CreateBitmapSourceFromHIcon(
					AppResources.LoadIcon(iconType).Handle,
					System.Windows.Int32Rect.Empty,
					BitmapSizeOptions.FromEmptyOptions());
		}
        #endregion
    }
}
