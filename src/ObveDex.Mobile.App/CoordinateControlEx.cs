/*
 * Opens the screens for recording a calculated coordinate under a point name and for typing
 * coordinates in by hand, and passes the result to the coordinate ledger or to the caller's list.
 * The page path marks the coordinate as calculated and wires the form's OK button to store the
 * first entry and remember its point name, then adds and shows the page. The manual path shows a
 * modal dialog and copies its coordinates only on OK. BlockClose_AfterRecorded must be set before
 * the page opens, because its value is copied into the form at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標の入力と記録の画面の呼び出し
	/// 計算した座標に点名を付けて座標台帳へ記録する画面、座標を手入力する画面を開く。
	/// </summary>
	public class CoordinateControlEx
	{
		private readonly DataCenter m_DataCenter;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public CoordinateControlEx(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
			// Starts as empty rather than null so callers can read it before anything is recorded.
			RecordedPointName = string.Empty;
		}

		/// <summary>記録後も記録画面を閉じない</summary>
		public bool BlockClose_AfterRecorded { get; set; }

		/// <summary>最後に記録した点名</summary>
		public string RecordedPointName { get; private set; }

		/// <summary>
		/// 計算した座標の記録画面をページとして開く。記録すると座標台帳へ加え、recorded を呼ぶ。
		/// </summary>
		/// <param name="pageManager">ページを加える画面</param>
		/// <param name="coord">記録する座標（点名などの入力が書き込まれる）</param>
		/// <param name="recorded">記録した後の処理（sender はこのオブジェクト）</param>
		public void InputCalcCoordinate_Page(BaseFormPageManage pageManager, ref SurveyCoordinate coord, EventHandler recorded)
		{
			// The caller's coordinate is tagged as calculated, and because it is passed by ref the
			// caller sees the tag.
			coord.DataSource = SurveyCoordinate.DataSourceT.Calc;
			InputEditPTCoordinateForm form = new InputEditPTCoordinateForm(m_DataCenter, coord);
			form.BlockClose = BlockClose_AfterRecorded;
			form.ButtonOK_Click += (sender, e) =>
			{
				// Only the first entry of the form's list is recorded, so the form must hold at
				// least one coordinate when OK is pressed.
				SurveyCoordinate input = form.CoordinateList[0];
				CoordinateControl.AddToDB_Coordinate(m_DataCenter, input);
				RecordedPointName = input.PointName;
				MesBoxTimerForm.ShowRecordedMessage();
				if (recorded != null)
				{
					recorded(this, EventArgs.Empty);
				}
			};
			pageManager.Add(form);
			pageManager.MoveToThePage(form);
		}

		/// <summary>
		/// 座標の手入力画面を開き、入力された座標を list に加える
		/// </summary>
		/// <param name="list">入力された座標を加えるリスト</param>
		/// <param name="mode">入力画面のモード</param>
		/// <returns>画面の結果</returns>
		public DialogResult InputManualCoordinate(List<SurveyCoordinate> list, bool mode)
		{
			using (InputManualCoordinateForm form = new InputManualCoordinateForm(m_DataCenter, mode))
			{
				DialogResult result = form.ShowDialog();
				if (result == DialogResult.OK)
				{
					// On Cancel or any other result the list is left as it was, and the result is
					// returned so the caller can tell which happened.
					list.AddRange(form.CoordinateList);
				}
				return result;
			}
		}
	}
}
