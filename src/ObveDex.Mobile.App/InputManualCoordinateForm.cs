/*
 * Collects manually typed coordinates one at a time until m_Repeat entries have been accepted.
 * OnPageLoad clears CoordinateList and primes the combos with a proposed point name and empty
 * N/E/Z values. Each OK builds a road-type MANUAL record and passes it through disk space, input,
 * duplicate name, duplicate BM/CP name and point type checks. When SaveFlag is set, the record is
 * stored under the class chosen in comboBox_Class. Every accepted record is appended to
 * CoordinateList, and the form either resets for the next entry or closes.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 現場補正座標取得画面
	/// </summary>
	public sealed partial class InputManualCoordinateForm :BaseInputCoordinateForm
	{
		/// <summary>
		/// 入力件数
		/// </summary>
		int m_Repeat = 1;

		/// <summary>
		/// コンストラクタ。封鎖。
		/// </summary>
		private InputManualCoordinateForm() { InitializeComponent(); }

		/// <summary>
		///業務アウト向けインスタンス
		/// </summary>
		public InputManualCoordinateForm(DataCenter dc, bool mode)
			: base(mode)
		{

			// m_Repeat keeps its default of 1 here, so the first accepted OK ends the form.
			InitializeComponent();

			DataCenter = dc;

		}


		/// <summary>
		/// コンボボックス初期化
		/// </summary>
		private void InitializeComboBox()
		{
			// The first stacked point name is loaded and then incremented to propose the next
			// name.
			comboBox_Name.SelectFirstStackItem();
			comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);

			// All three coordinate fields start empty for each new entry.
			comboBox_N.Data = comboBox_E.Data = comboBox_Z.Data = Distance.DataEmpty;

			bool isVisible = CoordSelectModule.IsAddData(DataCenter);//《入力座標設定》　true; CPデータ追加 false;
			label_Class.Visible = isVisible;
			comboBox_Class.Visible = isVisible;
			// The first class is selected even when the selector is hidden. As a result, AddToDB
			// reads the first item's text in that case.
			comboBox_Class.SelectedIndex = 0;
		}


		/// <summary>
		///高速TS向けインスタンス
		/// </summary>
		public InputManualCoordinateForm(DataCenter dc, int repeat)
		{
			InitializeComponent();

			DataCenter = dc;
			// With repeat 3, for example, the form resets after the first and second accepted
			// entries and closes after the third.
			m_Repeat = repeat;

		}

		#region シーケンス

		/// <summary>
		/// Cancelボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// When CheckExsitCoordData reports entered coordinate data, focus returns to the
				// first coordinate field instead of closing.
				if (CheckExsitCoordData())
				{ ComboBoxCoordFirstFocus(); }
				else
				{ Close(); }
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// OKボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The record is built before any check runs. Any failed check returns with nothing
				// stored or listed, and the form stays open.
				Coordinate inputCoord = new Coordinate((Distance)comboBox_N.Data, (Distance)comboBox_E.Data, (Distance)comboBox_Z.Data);
				SurveyCoordinate cl_CoordinateInputData = this.GetCoordinateInputData(inputCoord);

				//空容量チェック
				if (!JobManager.CheckDiskFreeSpace())
				{ return; }

				//座標入力条件チェック
				if (!this.CheckInputCoordData(inputCoord))
				{ return; }

				//計測番号重複チェック
				if (!this.CheckSameNameNotExist(cl_CoordinateInputData))
				{ return; }

				//BM/CP番号重複チェック
				if (!this.CheckSameNameNotExistBM_CP(cl_CoordinateInputData))
				{ return; }


				//坐标种类 检测
				if (!this.CheckInputCoordDataWithPointType(inputCoord))
				{ return; }

				// Only the database write, the confirmation message and the log depend on
				// SaveFlag. The record is listed either way.
				if (this.SaveFlag)
				{
					//座標台帳へ登録
					AddToDB(cl_CoordinateInputData);

					// 正常登録メッセージ表示
					MesBoxTimerForm.ShowRecordedMessage();

					// ログ出力
					this.CoordinateLog(cl_CoordinateInputData);
				}

				// WriteStack runs after each accepted entry.
				CoordinateList.Add(cl_CoordinateInputData);
				WriteStack();

				//複数データ取得判定
				if (CoordinateList.Count < m_Repeat)
				{
					// With count 2 and m_Repeat 3, for example, the fields are reset with a new
					// proposed name and focus moves to the first coordinate field.
					InitializeComboBox();
					ComboBoxCoordFirstFocus();
				}
				else
				{
					//タイマークローズ
					if (ShowFlag)
					{ CloseOK(); }
					else
					{ Close(); }
				}
			}
			catch (DCException ex)
			{
				// DCException messages are shown directly with a hand icon. Any other exception
				// goes through ExceptionMessage.
				MesBox.Show(ex.Message, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		/// <summary>
		/// ページロード完了イベントハンドラ
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Clearing here makes the count compared against m_Repeat start from zero at each
				// page load.
				CoordinateList.Clear();

				//コンポーネント初期化
				InitializeComboBox();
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
		private SurveyCoordinate GetCoordinateInputData(Coordinate coord)
		{
			// 座標取得
			return new SurveyCoordinate()
			{
				DataSource = SurveyCoordinate.DataSourceT.MANUAL,
				Type = (int)SurveyCoordinate.TypeT.ForRoad,
				Coordinate = coord,
				PointName = comboBox_Name.Text,
				PointCode = comboBox_Code.Text,
				Note = comboBox_Note.Text
			};
		}


		/// <summary>
		/// 座標台帳に追加
		/// </summary>
		void AddToDB(SurveyCoordinate coordinate)
		{
			// The class text selects the store. BenchMark and Control rows pass that text along,
			// while None or any unmatched type is added as an ordinary coordinate.
			switch (GetPointType(comboBox_Class.Text))
			{
				case PointType.BenchMark:
					//現場BMの追加
					CoordinateControl.AddToDB_BenchMark(DataCenter, coordinate, comboBox_Class.Text);
					break;
				case PointType.Control:
					//現場CPの追加
					CoordinateControl.AddToDB_ControlPoint(DataCenter, coordinate, comboBox_Class.Text);
					break;
				case PointType.None:
				default:
					//現場計測データの追加
					CoordinateControl.AddToDB_Coordinate(DataCenter, coordinate);
					break;
			}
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
