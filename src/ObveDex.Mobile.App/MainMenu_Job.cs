/*
 * Builds the job menu: seven top-level entries, with nested child menus for design data,
 * observation data and data import/export, plus the handlers they run. Most handlers follow one
 * path. They cast the sender to AppInstanceData and wrap its DataCenter in a new JobManagerTool.
 * They then run one selection check (CheckSelected_JobInfo, CheckSelected_JobInfoEx or
 * CheckSelected_JobRoad) and, only if it passes, open the feature and return its DialogResult.
 * Exceptions raised inside the try, including a failed cast, are shown through NFExceptionMessage
 * and become Cancel, as does a failed check. Log differs: it has no catch, and it closes and
 * recreates the DataCenter's LogWriter around a log viewer.
 */
using System;
using System.Windows.Forms;

using NFUtils = ObveDex.Mobile.UIParts.SpecialFunctions.Forms;
using NFModule_Base = ObveDex.Mobile.UIParts.SpecialFunctions.ModuleBase;
using NFExceptionMessage = ObveDex.Mobile.UIParts.ExceptionMessage;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.AppCmn;
using ObveDex.Mobile.AppCmn.Settings;
using ObveDex.Mobile.AppCmn.JobManager;
using ObveDex.Mobile.App.Base;
using ObveDex.Mobile.App;

using App.DataExchange;	// データエクスチェンジ
using ObveDex.Mobile.AppCmn.RoadManager;	// 中心線データ
using ObveDex.Mobile.AppCmn.RoadPlan;  // 設計データ
using ObveDex.Mobile.AppCmn.DataEdit;  // 観測データ

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// The constructor fills the whole AppMenu tree, and the private handlers are reached through
	/// the ExecFunc delegates it assigns.
	/// </summary>
	public class MainMenu_Job : RootModule
	{
		/// <summary>
		/// ジョブ管理起動処理
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult JobManager_Click(object sender)
		{
			// ret starts as Cancel, so an exception thrown by the job manager leaves Cancel as the
			// result.
			DialogResult ret = DialogResult.Cancel;
			try
			{
				JobManagerTool tool = new JobManagerTool(((AppInstanceData)sender).DataCenter);
				// Unlike the other handlers in this class, no selection check comes before this
				// call.
				ret = tool.JobManager(true, false);
			}
			catch (Exception ex)
			{
				// After the error is shown, the method falls through and returns ret, which is
				// still Cancel.
				NFExceptionMessage.Show(ex);
			}
			return ret;
		}

		/// <summary>
		/// RoadManager起動処理
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult RoadManager_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				// This is the only handler that uses the Ex variant of the job-info check.
				if (tool.CheckSelected_JobInfoEx())
				{
					RoadManager.RoadManagerForm(app.DataCenter);	// RoadManager管理画面起動
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			// Cancel is returned whether or not the RoadManager screen was opened.
			return DialogResult.Cancel;
		}
		

		/// <summary>
		/// 座標データ表示
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult CoordinateData_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// The coordinate list is shown modally and then disposed; its result is
					// dropped and the method returns Cancel.
					using (ListViewCoordinate form = new ListViewCoordinate(app.DataCenter))
					{
						form.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 設計データ（中心線設計）- RoadManager連携
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DesignCenter_Click(object sender)
		{
			DialogResult ret = DialogResult.Cancel;
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				// Design-center, vertical, cross-section and the three form-control observations
				// are all guarded by CheckSelected_JobRoad rather than CheckSelected_JobInfo.
				if (tool.CheckSelected_JobRoad())
				{
					// RoadCenter reports a bool: true becomes OK, and false leaves the initial
					// Cancel in place.
					if (true == RoadManager.RoadCenter(app.DataCenter)) ret = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return ret;
		}

		/// <summary>
		/// 横断形状データ
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DesignXSection_Click(object sender)
		{
			DialogResult ret = DialogResult.Cancel;
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					// RoadXSection already returns a DialogResult, so it is passed straight
					// through; an exception leaves ret at Cancel.
					ret =  RoadPlan.RoadXSection(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return ret;

		}

		/// <summary>
		/// 縦断形状データ
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DesignVertical_Click(object sender)
		{
			DialogResult ret = DialogResult.Cancel;
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					// The vertical design screen follows the same pattern: its DialogResult passes
					// through, and an exception keeps Cancel.
					ret = RoadPlan.RoadVertical(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return ret;
		}

		/// <summary>
		/// 観測データ（平面図観測）　MeasureCollect
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationCollection_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// Returning from inside the try passes the feature's result straight back, so
					// the trailing Cancel is reached only after a failed check or a caught
					// exception.
					return DataEdit.SurveyCollection(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ（横断観測）　XSecSurvey
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationXSection_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					// This handler is attached to the third cross-section grandchild, and unlike
					// the two trial handlers it passes only the DataCenter.
					return DataEdit.XSection(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ　　（横断観測）　－　（試行：座標方式）
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationXSecCoord_Click(object sender)
		{
			try
			{
				// The two trial cross-section handlers check job info rather than the road and
				// pass the whole sender to DataEdit, not just its DataCenter.
				JobManagerTool tool = new JobManagerTool(((AppInstanceData)sender).DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					return DataEdit.XSecCoord(sender);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ　　（横断観測）　－　（試行：路線記号お得意方式）
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationXSecRoad_Click(object sender)
		{
			try
			{
				JobManagerTool tool = new JobManagerTool(((AppInstanceData)sender).DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// This has the same guard and argument shape as ObservationXSecCoord_Click;
					// only the DataEdit entry point differs.
					return DataEdit.XSecRoad(sender);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ（標準フォーム観測）　FormCtrl_Control
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationFormCtrlControl_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					// Each of the three form-control observations runs its DataEdit method only
					// after the road check passes.
					return DataEdit.FormCtrl_Control(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ（任意フォーム観測）　FormCtrl_User
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationFormCtrlUser_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					return DataEdit.FormCtrl_User(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ（任意フォーム観測）　FormCtrl_Region
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationFormCtrlRegio_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobRoad())
				{
					// This is reached from the third form-control grandchild and calls
					// FormCtrl_Regio.
					return DataEdit.FormCtrl_Regio(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// 観測データ　（追い掛け測量）
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult ObservationTsuikai_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// The Tsuikai survey needs only the job-info check, the same as plan
					// collection.
					return DataEdit.SurveyTsuikai(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// データエクスポート
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DataExport_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				// Export is blocked until the check passes; a failed check returns Cancel without
				// this method showing any message.
				if (tool.CheckSelected_JobInfo())
				{
					// A new DataExchangeClass is created on every call, so no exchange state
					// carries over between exports or imports.
					return new DataExchangeClass().DataOut(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// データインポート
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DataInport_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// Import has the same guard and error handling as export, and it returns
					// DataIn's result.
					return new DataExchangeClass().DataIn(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}
			/// <summary>
		/// 背景（画像）データインポート
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private DialogResult DataInportBackGroundImage_Click(object sender)
		{
			try
			{
				AppInstanceData app = (AppInstanceData)sender;
				JobManagerTool tool = new JobManagerTool(app.DataCenter);
				if (tool.CheckSelected_JobInfo())
				{
					// Background-image import uses the same job check and error handling as
					// DataInport_Click.
					return new DataExchangeClass().DataInBackGroundImage(app.DataCenter);
				}
			}
			catch (Exception ex)
			{
				NFExceptionMessage.Show(ex);
			}
			return DialogResult.Cancel;
		}
		#region LOG表示メニュー
		private DialogResult Log(object sender)
		{
			// Here the cast and the job check sit outside any catch, so exceptions from them reach
			// the caller instead of a message box.
			AppInstanceData app = (AppInstanceData)sender;
			JobManagerTool tool = new JobManagerTool(app.DataCenter);
			if (tool.CheckSelected_JobInfo())
			{
				// ret is never reassigned, so Cancel is returned after the viewer closes as well.
				DialogResult ret = DialogResult.Cancel;
				// The writer is closed before LogView reads JobInfoPrmIO.LogFileFullPath. The
				// finally block then creates a new writer on the same path, so DataCenter again
				// holds a LogWriter even if the viewer throws.
				app.DataCenter.LogWriter.Close();
				try
				{ 
					LogView.ShowDialog(JobInfoPrmIO.LogFileFullPath);
				}
				finally 
				{
					app.DataCenter.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
				}

				return ret;            
			}
			else
			{
				return DialogResult.Cancel;
			}
		}
		#endregion
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainMenu_Job()
		{
			// メニューアイテム初期化
			AppMenu = new AppMenuItem[7];

			// There are seven top-level slots: job manager, road manager, coordinates, design data
			// (3 children), observation data (4 children), data I/O (2 children) and log.
			AppMenu[0] = new AppMenuItem();
			AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuJobManage);	// 150601:ジョブ管理アイコン変更
			AppMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleJobManager;
			AppMenu[0].ExecFunc = JobManager_Click;

			AppMenu[1] = new AppMenuItem();
			AppMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MenuRoadManager); // 150601:ジョブ管理アイコン変更
			AppMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleRoadManager;
			AppMenu[1].ExecFunc = RoadManager_Click;

			AppMenu[2] = new AppMenuItem();
			AppMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MenuCoordinateData);
			AppMenu[2].Title = ObveDex.Mobile.App.Properties.Resources.TitleCoordinateData;
			AppMenu[2].ExecFunc = CoordinateData_Click;

			AppMenu[3] = new AppMenuItem();
			AppMenu[3].LargeIcon = AppResources.LoadIcon(IconType.MenuDesignData);
			AppMenu[3].Title = ObveDex.Mobile.App.Properties.Resources.TitleDesignData;
			// Every item in this tree that is given a ChildMenu has no ExecFunc and has a
			// HelpContents key instead.
			AppMenu[3].HelpContents = "design";

			// 設計データ以下の子メニュー
			AppMenu[3].ChildMenu = new AppMenuItem[3];

			AppMenu[3].ChildMenu[0] = new AppMenuItem();
			AppMenu[3].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuDesign);
			AppMenu[3].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleDesignCenterData;	// 7002:RoadManagerへ
			AppMenu[3].ChildMenu[0].ExecFunc = DesignCenter_Click;

			AppMenu[3].ChildMenu[1] = new AppMenuItem();
			AppMenu[3].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MenuDesignVertical);
			AppMenu[3].ChildMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleDesignVerticalData;
			AppMenu[3].ChildMenu[1].ExecFunc = DesignVertical_Click;

			AppMenu[3].ChildMenu[2] = new AppMenuItem();
			AppMenu[3].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MenuXSection);
			AppMenu[3].ChildMenu[2].Title = ObveDex.Mobile.App.Properties.Resources.TitleDesignXSectionData;	// 7000:RoadDesignへ
			AppMenu[3].ChildMenu[2].ExecFunc = DesignXSection_Click;

			AppMenu[4] = new AppMenuItem();
			AppMenu[4].LargeIcon = AppResources.LoadIcon(IconType.MenuObservationData);
			AppMenu[4].HelpContents = "msrdata";
			AppMenu[4].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationData;

			// 観測データ以下の子メニュー
			int iChildMenuCount = 1;	// 平面図観測
			iChildMenuCount += 2;				// 横断観測、追い掛け測量
			iChildMenuCount += 1;				// フォーム観測
			// The count adds up to 1 + 2 + 1 = 4, for the collection, cross-section, form-control
			// and Tsuikai entries, which fill slots 0 to 3.
			AppMenu[4].ChildMenu = new AppMenuItem[iChildMenuCount];

			// iChildMenuIndex is incremented after every filled slot except the last, so it ends
			// at 3, which is iChildMenuCount - 1; adding a child means raising the count as well.
			int iChildMenuIndex = 0;

			AppMenu[4].ChildMenu[iChildMenuIndex] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].LargeIcon = AppResources.LoadIcon(IconType.MenuMeasureCollect);
			AppMenu[4].ChildMenu[iChildMenuIndex].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationCollectionData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ExecFunc = ObservationCollection_Click;
			iChildMenuIndex++;

			AppMenu[4].ChildMenu[iChildMenuIndex] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].LargeIcon = AppResources.LoadIcon(IconType.MenuXSectionSurvey);
			AppMenu[4].ChildMenu[iChildMenuIndex].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationXSectionData;
			AppMenu[4].ChildMenu[iChildMenuIndex].HelpContents = "msrdata_xsection_init";
			// The cross-section entry opens three grandchildren, and none of them sets a
			// LargeIcon.
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu = new AppMenuItem[3];

			// 試行実装
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0] = new AppMenuItem();
			// 6/27:アイコン未作成のため（１レベルのみかも）
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationXSecCoordData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0].ExecFunc = ObservationXSecCoord_Click;

			// 試行実装
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1] = new AppMenuItem();
			// 6/27:アイコン未作成のため（１レベルのみかも）
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationXSecRoadData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1].ExecFunc = ObservationXSecRoad_Click;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2] = new AppMenuItem();
			// 6/27:アイコン未作成のため（１レベルのみかも）
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationXSecWLData;
			// The third grandchild reuses ObservationXSection_Click, which is road-guarded and
			// passes only the DataCenter.
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2].ExecFunc = ObservationXSection_Click;
			iChildMenuIndex++;

			AppMenu[4].ChildMenu[iChildMenuIndex] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].LargeIcon = AppResources.LoadIcon(IconType.MenuFormCtrl);
			AppMenu[4].ChildMenu[iChildMenuIndex].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationFormControlData;
			AppMenu[4].ChildMenu[iChildMenuIndex].HelpContents = "msrdata_form";
			// This count sizes the form-control submenu, whose slots 0 to 2 are filled below with
			// the control, user and region observations.
			int iChildChildMenuCount = 3;	// 標準３フォーム
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu = new AppMenuItem[iChildChildMenuCount];

			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuFormCtrlControl);
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationFormCtrl_ControlData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[0].ExecFunc = ObservationFormCtrlControl_Click;

			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MenuFormCtrlUser);
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationFormCtrl_UserData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[1].ExecFunc = ObservationFormCtrlUser_Click;

			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MenuFormCtrlRegion);
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationFormCtrl_RegioData;
			AppMenu[4].ChildMenu[iChildMenuIndex].ChildMenu[2].ExecFunc = ObservationFormCtrlRegio_Click;
			iChildMenuIndex++;

			AppMenu[4].ChildMenu[iChildMenuIndex] = new AppMenuItem();
			AppMenu[4].ChildMenu[iChildMenuIndex].LargeIcon = AppResources.LoadIcon(IconType.MenuTsuikai);
			AppMenu[4].ChildMenu[iChildMenuIndex].Title = ObveDex.Mobile.App.Properties.Resources.TitleObservationTsuikaiData;
			// The Tsuikai entry is the last observation child, at index 3, and the index is not
			// incremented after it.
			AppMenu[4].ChildMenu[iChildMenuIndex].ExecFunc = ObservationTsuikai_Click;

			AppMenu[5] = new AppMenuItem();
			AppMenu[5].LargeIcon = AppResources.LoadIcon(IconType.MenuDataIO);
			AppMenu[5].Title = ObveDex.Mobile.App.Properties.Resources.TitleDataIO;
			AppMenu[5].HelpContents = "dataio";

			// データエクスポート以下の子メニュー
			AppMenu[5].ChildMenu = new AppMenuItem[2];

			// Slot 0 exports through DataExport_Click, and slot 1 imports through
			// DataInport_Click.
			AppMenu[5].ChildMenu[0] = new AppMenuItem();
			AppMenu[5].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MenuDataOut);
			AppMenu[5].ChildMenu[0].Title = ObveDex.Mobile.App.Properties.Resources.TitleDataOut;
			AppMenu[5].ChildMenu[0].ExecFunc = DataExport_Click;

			AppMenu[5].ChildMenu[1] = new AppMenuItem();
			AppMenu[5].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MenuDataIn);
			AppMenu[5].ChildMenu[1].Title = ObveDex.Mobile.App.Properties.Resources.TitleDataIn;
			AppMenu[5].ChildMenu[1].ExecFunc = DataInport_Click;

			AppMenu[6] = new AppMenuItem();
			AppMenu[6].LargeIcon = AppResources.LoadIcon(IconType.MenuLogB);
			AppMenu[6].Title = ObveDex.Mobile.App.Properties.Resources.TitleLog;
			// The log entry runs Log directly and has no child menu or help key.
			AppMenu[6].ExecFunc = Log;
		}
	}
}
