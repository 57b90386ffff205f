/*
 * Entry points for the data-input menu commands. Each opens a modal form for its kind of input on
 * the given DataCenter, returns that form's DialogResult and disposes the forms when it returns.
 * XSecRoad and the form-control entries check their preconditions first. If a check fails, they
 * show a warning and return Cancel without opening a form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// 観測データの入力（メインメニュー[測量データ入力]の各機能）
	/// 現場で器械が計測する値は、事務所では入力された値を使う。入力した値はジョブのデータベースに記録する。
	/// </summary>
	public static class DataEdit
	{
		/// <summary>
		/// 基本測量（平面図観測）：器械点を設置し、観測点の観測値を記録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <returns>最後のページを OK で閉じれば OK</returns>
		public static DialogResult SurveyCollection(DataCenter dc)
		{
			// The station page is shown first and the measure page follows it. The nested using
			// blocks dispose both pages and the manager once ShowDialog returns.
			using (BaseFormPageManage manager = new BaseFormPageManage())
			using (SurveyStationForm station = new SurveyStationForm(dc))
			using (SurveyMeasureForm measure = new SurveyMeasureForm(dc))
			{
				manager.Add(station);
				manager.Add(measure);
				manager.PanelButtonOK = false;	// 各ページが自分の OK／キャンセルを持つ
				manager.MoveToTheStartPage(station);
				return manager.ShowDialog();
			}
		}

		/// <summary>
		/// 横断データ入力（座標方式）：横断上の計測点を座標で入力する
		/// </summary>
		/// <param name="sender">AppInstanceData</param>
		public static DialogResult XSecCoord(object sender)
		{
			// sender must be an AppInstanceData; any other object throws InvalidCastException.
			return ShowXSection(((AppInstanceData)sender).DataCenter, XSectionInputForm.InputMode.Coordinate);
		}

		/// <summary>
		/// 横断データ入力（道路指定）：横断上の計測点を選択中の路線の測点・離れ・高さで入力する
		/// </summary>
		/// <param name="sender">AppInstanceData</param>
		public static DialogResult XSecRoad(object sender)
		{
			DataCenter dc = ((AppInstanceData)sender).DataCenter;
			// A HorizontalID of 0 is treated as no road selected. Road-based input is refused in
			// that case, because it needs an alignment.
			if (dc.Horizontal.HorizontalID == 0)
			{
				MesBox.Show(Resources.MessageNotSelectRoad, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			return ShowXSection(dc, XSectionInputForm.InputMode.Road);
		}

		/// <summary>
		/// 横断幅員検測：横断上で計測した点の離れと点間の幅員を求めて記録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static DialogResult XSection(DataCenter dc)
		{
			return ShowXSection(dc, XSectionInputForm.InputMode.Width);
		}

		/// <summary>
		/// フォームコントロール配置位置（シーン側登録）：横断の構成点にターゲットを登録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static DialogResult FormCtrl_Control(DataCenter dc)
		{
			return ShowFormCtrl(dc, FormCtrlTargetForm.TargetMode.Control);
		}

		/// <summary>
		/// フォームコントロール配置位置（ユーザー登録）：横断の二つの構成点の間にターゲットを登録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static DialogResult FormCtrl_User(DataCenter dc)
		{
			return ShowFormCtrl(dc, FormCtrlTargetForm.TargetMode.User);
		}

		/// <summary>
		/// フォームコントロール配置位置（広域ソフトキー登録）：構成点コードで路線の全横断にターゲットを登録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static DialogResult FormCtrl_Regio(DataCenter dc)
		{
			return ShowFormCtrl(dc, FormCtrlTargetForm.TargetMode.Regio);
		}

		/// <summary>
		/// 対回観測（トラバース）：方向点の水平角を対回ごとに入力し、倍角差・観測差を求めて記録する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static DialogResult SurveyTsuikai(DataCenter dc)
		{
			using (TsuikaiInputForm form = new TsuikaiInputForm(dc))
			{
				return form.ShowDialog();
			}
		}

		private static DialogResult ShowXSection(DataCenter dc, XSectionInputForm.InputMode mode)
		{
			using (XSectionInputForm form = new XSectionInputForm(dc, mode))
			{
				return form.ShowDialog();
			}
		}

		private static DialogResult ShowFormCtrl(DataCenter dc, FormCtrlTargetForm.TargetMode mode)
		{
			// The points are collected once here and passed to the form. A road with no composed
			// points is therefore reported before any window opens.
			List<FormCtrlTargetForm.SectionPoint> points = FormCtrlTargetForm.GetComposedPoints(dc);
			if (points.Count == 0)
			{
				MesBox.Show(Resources.CommonMessage_NoXSectionData, MessageBoxIcon.Warning);
				return DialogResult.Cancel;
			}
			using (FormCtrlTargetForm form = new FormCtrlTargetForm(dc, mode, points))
			{
				return form.ShowDialog();
			}
		}
	}
}
