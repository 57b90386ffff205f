/*
 * Builds the settings menu: six top-level entries, each bound to a delegate that opens one modal
 * dialog and returns a DialogResult. The third entry sets no delegate and holds a one-item child
 * menu instead. Only the initial-settings entry keeps state. It stores the sender's DataCenter in
 * m_DataCenter so that the two event handlers the dialog raises can each build a JobManagerTool
 * from it while the dialog is open.
 */
using System.Windows.Forms;

using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Base;
using ObveDex.Mobile.AppCmn;
using ObveDex.Mobile.AppCmn.Settings;	// 通信設定フォーム
using ObveDex.Mobile.AppCmn.RoadManager;
using ObveDex.Mobile.AppCmn.StnSetup;	// 測器起動設定
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.UIParts;

using App.DataExchange;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// m_DataCenter stays null until InitialSettings has run once, and after that it holds the
	/// DataCenter of the most recent sender.
	/// </summary>
	class MainMemu_Settings : RootModule
	{
		// 初期設定（測器接続確認）でデータセンタが必要なため.
		private DataCenter m_DataCenter;

		/// <summary>
		/// クラスの構築
		/// </summary>
		public MainMemu_Settings()
		{
			MainMemuSettings();
		}

		/// <summary>
		/// BasicMenu_Settingのメニュー設定
		/// </summary>
		private void MainMemuSettings()
		{
			// Six slots, and every index from 0 to 5 is filled below, so adding an entry means
			// raising this count too.
			int num = 6;
			
			// メニューアイテム初期化
			AppMenu = new AppMenuItem[num];

			AppMenu[0] = new AppMenuItem();
			AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuCommSettings);
			AppMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleCommSettings;
 			AppMenu[0].ExecFunc= CommSettings;

            AppMenu[1] = new AppMenuItem();
			AppMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleInitialSettings;
			AppMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MenuInitialSettings);
			AppMenu[1].ExecFunc = InitialSettings;

			AppMenu[2] = new AppMenuItem();
			AppMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MenuApp);
			AppMenu[2].Title = ObveDex.Mobile.App.Properties.Resources.TitleAppSettings;
            AppMenu[2].HelpContents = "";

			// アプリケーション設定の子メニュー
			AppMenu[2].ChildMenu = new AppMenuItem[1];

			// The application-settings entry has no ExecFunc, so its only action is this child,
			// which opens the form-control settings dialog.
			AppMenu[2].ChildMenu[0] = new AppMenuItem();
			AppMenu[2].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuFormCtrl);
			AppMenu[2].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleFormCtrlSettings;
			AppMenu[2].ChildMenu[0].ExecFunc = FormCtrlSettings;

			AppMenu[3] = new AppMenuItem();
			AppMenu[3].LargeIcon = AppResources.LoadIcon(IconType.MenuRegString);
			AppMenu[3].Title = ObveDex.Mobile.App.Properties.Resources.TitleRegString;
			AppMenu[3].ExecFunc = RegString;

			AppMenu[4] = new AppMenuItem();
			AppMenu[4].LargeIcon = AppResources.LoadIcon(IconType.MenuRegCode);
			AppMenu[4].Title = ObveDex.Mobile.App.Properties.Resources.TitleRegCode;
			AppMenu[4].ExecFunc = RegCode;

			AppMenu[5] = new AppMenuItem();
			AppMenu[5].LargeIcon = AppResources.LoadIcon(IconType.Menu_JobConvert);
			AppMenu[5].Title = ObveDex.Mobile.App.Properties.Resources.TitleJobConvert;
			AppMenu[5].ExecFunc = JobConvert;


        }

		/// <summary>
		/// 通信設定ファイル編集画面呼出し
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult CommSettings(object sender)
		{
			// The using block disposes the form after ShowDialog returns, and the dialog's own
			// result is handed back to the menu unchanged.
			using (CommPrmForm form = new CommPrmForm())
			{
				return form.ShowDialog();
			}
		}

        /// <summary>
        /// 装備フォームコントロール設定画面呼出し
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult FormCtrlSettings(object sender)
		{
			using (FormCtrlSettingForm form = new FormCtrlSettingForm())
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// 初期設定
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult InitialSettings(object sender)
		{
			// The cast is unchecked, so any sender that is not an AppInstanceData throws
			// InvalidCastException here.
			AppInstanceData app = (AppInstanceData)sender;
			// This must be stored before the dialog is shown, because both event handlers read
			// m_DataCenter while the dialog runs.
			m_DataCenter = app.DataCenter;
			using (InitialPrmForm form = new InitialPrmForm(app.DataCenter.CurrentStation))
			{
				form.IsSelectedJobInfoEvent += new InitialPrmForm.InitialPrmEventHandler(IsSelectedJobInfo);
                form.CreateNewJobEvent += new InitialPrmForm.InitialPrmEventHandler(CreateNewJob);
				
				form.ShowDialog();
				// OK is returned whatever result the dialog itself closed with.
				return DialogResult.OK;
			}
		}
		private bool IsSelectedJobInfo()
		{
			// The dialog raises this through IsSelectedJobInfoEvent, and each call asks a fresh
			// JobManagerTool over the stored DataCenter.
			if (new JobManagerTool(m_DataCenter).IsSelected_JobInfo())
			{
				return true;
			}
			return false;
		}
		// 初期設定（測器接続確認）で新規ジョブ作成用
		private  bool CreateNewJob()
		{
			JobManagerTool tool = new JobManagerTool(m_DataCenter);
            // Only an OK result from JobManagerNew(false) tells the dialog that a job was created.
            if (DialogResult.OK == tool.JobManagerNew(false))
			{
				return true;
			}
			else
			{
				// On any other result the static JobInfoPrmIO.JobFullPath is cleared to empty
				// before false goes back to the dialog.
				JobInfoPrmIO.JobFullPath = string.Empty;
			}
			return false;
		}
		/// <summary>
		/// 登録文字列選択画面呼出し
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult RegString(object sender)
		{
			using (EditRegStringForm form = new EditRegStringForm())
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// コードリスト選択画面呼出し
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult RegCode(object sender)
		{
			using (CodeListSelectForm form = new CodeListSelectForm())
			{
				// EditMode is set before ShowDialog so that the form is already in that mode when
				// it opens.
				form.EditMode = true;
				return form.ShowDialog();
			}
		}

        // データコンバートボタン
        private DialogResult JobConvert(object sender)
        {
			// RemoteData carries both the sender's DataCenter and its StationSetup into the
			// conversion form, and the sender is cast twice, once for each.
			RemoteData remote = new RemoteData();
			remote.DataCenter = ((AppInstanceData)sender).DataCenter;
			remote.StationSetup = ((AppInstanceData)sender).StationSetup;
			using(JobConvertFormO form = new JobConvertFormO(remote))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                return form.ShowDialog();
            }
		}
	}
}
