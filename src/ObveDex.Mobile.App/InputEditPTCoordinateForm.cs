/*
 * A form for editing an existing SurveyCoordinate. The caller's record becomes CoordInput, and the
 * name, code, note and N/E/Z combos are filled from it. On OK the combo values are written back
 * into that same object, it becomes the only entry in CoordinateList, ButtonOK_Click subscribers
 * are notified, and the form closes unless BlockClose is set. On Cancel the user is asked to
 * confirm discarding only when the name, note or code text differs from the record.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 現場照合座標入力画面
	/// 新規測量座標台帳では点検索画面のオフセット設定で
	/// 更新ボタンは非表示とした。
	///  2018/07/27 作成
	///  2018/09/04 編集入力チェックを追加
	/// </summary>
	public sealed partial class InputEditPTCoordinateForm : BaseInputCoordinateForm
	{
		private InputEditPTCoordinateForm() { InitializeComponent(); }

		public InputEditPTCoordinateForm(DataCenter dc,SurveyCoordinate coord)
		{
			InitializeComponent();
			this.DataCenter = dc;
			// CoordInput holds the caller's object itself, so writes made by
			// GetCoordinateInputData change the record the caller passed in.
			CoordInput = coord;

			// The record's real Type is kept aside while the shared combo initialization runs with
			// the type set to QrData. It is then put back, so the stored record keeps its original
			// type.
			int field = coord.Type;
			CoordInput.Type = (int)SurveyCoordinate.TypeT.QrData;
			InitializeComboBoxInputData();
			CoordInput.Type = field ;

            ActiveControl = comboBox_Name;
		}

		#region シーケンス

		/// <summary>
		/// 1点計測完了時の終了時ブロック
		/// </summary>
		public bool BlockClose { get; set; }

		/// <summary>
		/// OKボタン押下イベントハンドラ
		/// </summary>
		public event EventHandler ButtonOK_Click;

		/// <summary>
		/// Cancelボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// CheckEditData returns true when the user declined to discard changes, and in that
			// case the form stays open.
			try
			{
				//入力データ削除確認
				if (CheckEditData())
				{ return; }

				//終了
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region 編集画面入力チェック

		/// <summary>
		/// 入力データ削除確認
		/// </summary>
		private bool CheckEditData()
		{
			// Returns true to keep the form open only when a field was edited and the answer to
			// the discard question is not Yes. For example, a changed name followed by No gives
			// true. An unedited form, or a Yes answer, gives false.
			if (IsEditData())
			{
				if (DialogResult.Yes ==
					 MesBox.Show(Resources.QueMes_DeleteEditData, MessageBoxIcon.Question))
				{ return false; }

				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 入力編集済みかどうか
		/// </summary>
		private bool IsEditData()
		{
			// Fields are compared in the order name, note, code, and focus moves to the first one
			// that differs. Only these three text fields are compared; N, E and Z values are not
			// part of this check.
			if (comboBox_Name.Text != CoordInput.PointName)
			{
				comboBox_Name.Focus();
				return true;
			}

			if (comboBox_Note.Text != CoordInput.Note)
			{
				comboBox_Note.Focus();
				return true;
			}

			if (comboBox_Code.Text != CoordInput.PointCode)
			{
				comboBox_Code.Focus();
				return true;
			}

			return false;
		}
		#endregion


		/// <summary>
		/// 確定ボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The list is cleared before the add, so after OK it holds exactly one entry, the
				// edited record.
				SurveyCoordinate cl_CoordinateInputData = this.GetCoordinateInputData();
				CoordinateList.Clear();
				CoordinateList.Add(cl_CoordinateInputData);

				// Subscribers run before the form closes and can read the single entry in
				// CoordinateList.
				if (ButtonOK_Click != null)
				{ ButtonOK_Click(this, EventArgs.Empty); }

				// With BlockClose set, the form stays open after OK and focus returns to the name
				// field for the next point.
				if (!BlockClose)
				{
					CloseOK();
				}
				else
				{
					comboBox_Name.Focus();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 座標入力値取得処理
		/// </summary>
		/// <returns>SurveyCoordinate</returns>
		private SurveyCoordinate GetCoordinateInputData()
		{
			// 座標取得
			SurveyCoordinate coordinate = CoordInput;
			coordinate.Coordinate = new Coordinate((Distance)comboBox_N.Data, (Distance)comboBox_E.Data, (Distance)comboBox_Z.Data);
			coordinate.PointName = comboBox_Name.Text;
			coordinate.PointCode = comboBox_Code.Text;
			coordinate.Note = comboBox_Note.Text;

			return coordinate;
		}

		/// <summary>
		/// The designer wires ButtonCancelClick to this wrapper.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// The designer wires ButtonOKClick to this wrapper.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
	}
}
