/*
 * Printing menu for the app. Each of the four menu entries checks that a suitable job is selected,
 * builds the matching print data and hands it to PrintModule. PrintModule refuses empty data and
 * opens the print form. The printer chosen there is kept in AppInstanceData for the next print.
 */
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Printer;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 印刷アプリケーションモジュール
	/// [0] 座標、[1] 道路計画図(センター)、[2] 縦断、[3] 横断。ジョブ(路線)を確かめ、印刷する
	/// データが無ければ警告して戻る。印刷画面で選んだプリンタは AppInstanceData.PrinterNum で返す。
	/// (MainWindow は ObveDex.Mobile.App の中で new Printer() と書くので、名前空間 ObveDex.Mobile.Printer
	/// の印刷データと分けてここに置く)
	/// </summary>
	public class Printer : RootModule
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Printer()
			: base()
		{
			// The array index is the menu position; entries 0 to 3 are coordinates, road plan,
			// vertical and cross-section.
			base.AppMenu = new AppMenuItem[4];

			// 印刷:座標
			base.AppMenu[0] = new AppMenuItem();
			base.AppMenu[0].Title = Resources.TitleCoordinateData;
			base.AppMenu[0].ExecFunc = PrintCoordinate;
			// 印刷:道路計画図(センター)
			base.AppMenu[1] = new AppMenuItem();
			base.AppMenu[1].Title = Resources.TitleDesignCenterData;
			base.AppMenu[1].ExecFunc = PrintCenter;
			// 印刷:縦断
			base.AppMenu[2] = new AppMenuItem();
			base.AppMenu[2].Title = Resources.TitleDesignVerticalData;
			base.AppMenu[2].ExecFunc = PrintVertical;
			// 印刷:横断
			base.AppMenu[3] = new AppMenuItem();
			base.AppMenu[3].Title = Resources.TitleDesignXSectionData;
			base.AppMenu[3].ExecFunc = PrintXSection;
		}

		private DialogResult PrintCoordinate(object sender)
		{
			// The sender passed to each ExecFunc is the AppInstanceData that holds the DataCenter
			// and the last printer number.
			AppInstanceData appInstData = (AppInstanceData)sender;
			// Coordinates only need a job; the other three print types need a road job, checked
			// with CheckSelected_JobRoad.
			if (!new JobManagerTool(appInstData.DataCenter).CheckSelected_JobInfo())
			{
				return DialogResult.Cancel;
			}
			return PrintModule(appInstData, new CoordinatePrintData(appInstData.DataCenter));
		}

		private DialogResult PrintCenter(object sender)
		{
			AppInstanceData appInstData = (AppInstanceData)sender;
			if (!new JobManagerTool(appInstData.DataCenter).CheckSelected_JobRoad())
			{
				return DialogResult.Cancel;
			}
			return PrintModule(appInstData, new CenterPrintData(appInstData.DataCenter));
		}

		private DialogResult PrintVertical(object sender)
		{
			AppInstanceData appInstData = (AppInstanceData)sender;
			if (!new JobManagerTool(appInstData.DataCenter).CheckSelected_JobRoad())
			{
				return DialogResult.Cancel;
			}
			return PrintModule(appInstData, new VerticalPrintData(appInstData.DataCenter));
		}

		private DialogResult PrintXSection(object sender)
		{
			AppInstanceData appInstData = (AppInstanceData)sender;
			if (!new JobManagerTool(appInstData.DataCenter).CheckSelected_JobRoad())
			{
				return DialogResult.Cancel;
			}
			return PrintModule(appInstData, new XSectionPrintData(appInstData.DataCenter));
		}

		/// <summary>
		/// 印刷画面を開く(印刷するデータが無ければ警告して開かない)
		/// </summary>
		private static DialogResult PrintModule(AppInstanceData appInstData, BasePrintData data)
		{
			// With no data, a warning is shown and Cancel is returned without opening the print
			// form.
			if (!data.HasData)
			{
				MesBox.Show(Resources.CommonMessage_DataEmptyReturnMenu, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			// The last used printer is preselected in the form.
			data.PrinterNum = appInstData.PrinterNum;
			DialogResult result;
			using (PrintForm form = new PrintForm(data))
			{
				// The dialog result is returned as is, Cancel included.
				result = form.ShowDialog();
			}
			// 選んだプリンタを次の印刷へ
			appInstData.PrinterNum = data.PrinterNum;
			return result;
		}
	}
}
