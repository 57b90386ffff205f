/*
 * Entry points that open the export, import and background image dialogs for a DataCenter and
 * return their DialogResult. Each dialog is disposed when its using block ends.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.Common;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
	{
	public class DataExchangeClass
	{
		public DialogResult DataOut(DataCenter dc)
		{
			//データ転送要求を削除
			RemoveRemortComandDataReceived();

			using (ExportForm exportForm = new ExportForm(dc, dc.DBConnection, dc.Horizontal.HorizontalID, JobInfoPrmIO.JobName, AppPackageTool.Package))
			{
				return exportForm.ShowDialog();
			}
		}

		/// <summary>
		/// 削除用 リモート（データ転送命令）
		/// </summary>
		private static void RemoveRemortComandDataReceived()
		{
		}

		public DialogResult DataIn(DataCenter dc)
		{
			//データ転送要求を削除
			RemoveRemortComandDataReceived();

			using (ImportForm importForm = new ImportForm(dc))
			{
				DialogResult result = importForm.ShowDialog();

				// The alignment coordinate data is rebuilt from dc only after an OK import; a
				// cancelled or failed import skips it.
				if (result == DialogResult.OK)
				{
					//横断計算結果に必用な平面線形データの作成
					RoadManager.SetupCoordData(dc);
				}

				return result;
			}
		}

		public DialogResult DataInBackGroundImage(DataCenter dc)
		{
			using (BackGroundImagePageManage indexForm = new BackGroundImagePageManage(dc))
			{
				return indexForm.ShowDialog();
			}
		}

		#region Utilities

		/// <summary>
		/// Returns true only when the user answers Yes to the end-survey question.
		/// </summary>
		internal static bool AskEndModule()
		{
			//終了しようとしているのか求める
			if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
			{
				return true;
			}
			return false;
		}
		#endregion

	}
}
