/*
 * A coordinate confirmation form filled from a given SurveyCoordinate. OK builds a fresh record
 * from the combos that carries over the input's Type and RecordedFunction. When SaveFlag is set,
 * the record goes through a same-name check and is recorded to the database if RecordBasicMsrData
 * is set. Every accepted record is then appended to CoordinateList. Afterwards the form closes
 * with CloseOK when ShowFlag is set; otherwise it raises Recorded and closes unless
 * BlockClose_AfterRecorded is set. Cancel is handed to a Canceled subscriber when there is one.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測点取得による座標入力画面
	/// </summary>
	public sealed partial class InputMeasureCoordinateForm : BaseInputCoordinateForm
	{
		/// <summary>
		/// コンストラクタ。封鎖。
		/// </summary>
		private InputMeasureCoordinateForm() { InitializeComponent(); }

		/// <summary>
		/// 現場計測版インスタンス
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="coord"></param>
		public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord)
		{
			// This constructor always enables SaveFlag.
			this.Initialize(dc, coord, true);

		}

		/// <summary>
		/// 世界共通版コンストラクタ
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="coord"></param>
		/// <param name="saveFlag"></param>
		private void Initialize(DataCenter dc, SurveyCoordinate coord, bool saveFlag)
		{
			InitializeComponent();

			DataCenter = dc;
			CoordInput = coord;

			// The combos are filled from CoordInput before SaveFlag is assigned.
			this.InitializeComboBoxInputData();
			SaveFlag = saveFlag;

			// Focus goes to the height field when it is editable, and to the name field otherwise.
			if (!comboBox_Z.ReadOnly)
			{
				this.ActiveControl = comboBox_Z;
			}
			else
			{
				this.ActiveControl = comboBox_Name;
			}
		}

		/// <summary>
		/// 本格用インスタンス(座標リストに追加しない。)
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="coord"></param>
		/// <param name="saveFlag"></param>
		public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord, bool saveFlag)
		{
			this.Initialize(dc, coord, saveFlag);
		}
		/// <summary>
		/// 本格用インスタンス(高さが編集不可)
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="coord"></param>
		/// <param name="saveFlag"></param>
		/// <param name="readOnly"></param>
		public InputMeasureCoordinateForm(DataCenter dc, SurveyCoordinate coord, bool saveFlag, bool readOnly)
		{
			this.Initialize(dc, coord, saveFlag);
			// ReadOnly is applied after Initialize, so the initial focus has already been chosen
			// from comboBox_Z's earlier ReadOnly state.
			comboBox_Z.ReadOnly = readOnly;
		}


		/// <summary>
		/// 基本計測データの記録
		/// </summary>
		public bool RecordBasicMsrData
		{
			get
			{
				return this.m_RecordBasicMsrData;
			}
			set
			{
				this.m_RecordBasicMsrData = value;
			}
		}

		/// <summary>
		/// Defaults to false, so nothing is written to the database unless the caller enables it.
		/// </summary>
		bool m_RecordBasicMsrData = false;


		#region シーケンス

		/// <summary>
		/// キャンセルボタンイベント処理です。
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				//キャンセルイベント
				if (this.Canceled != null)
				{
					// When a Canceled subscriber exists, the form does not close itself, and
					// closing is left to that handler.
					this.Canceled(this, EventArgs.Empty);
					return;
				}

				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ＯＫボタンイベント処理です。
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				SurveyCoordinate cl_CoordinateInputData = this.GetCoordinateInputData();

				if (this.SaveFlag)
				{
					// The record is passed by ref, so the check can replace the object that is
					// later recorded and listed.
					PointNameStatus status = CheckSameNameOverWrite(ref cl_CoordinateInputData);
					switch (status)
					{
						// A conflicting name that is not overwritten stops OK here. Nothing is
						// recorded or listed, and the form stays open.
						case PointNameStatus.ExsitSamePointName:
							return;
						case PointNameStatus.UniquePointName:
						case PointNameStatus.OverWrite:
							// A unique or overwritten name is recorded and logged only when
							// RecordBasicMsrData is set.
							if (RecordBasicMsrData)
							{
								CoordinateControl.RecordToDB_Coordinate(DataCenter, cl_CoordinateInputData);
								CoordinateLog(cl_CoordinateInputData);
								MesBoxTimerFormEx.ShowRecordedMessage();
							}
							break;
					}
				}

				// The record is listed even when SaveFlag or RecordBasicMsrData is off.
				this.CoordinateList.Add(cl_CoordinateInputData);
				WriteStack();

				// When ShowFlag is not set, Recorded runs first, and the form then closes only if
				// BlockClose_AfterRecorded is false.
				if (ShowFlag)
				{ this.CloseOK(); }
				else
				{
					//記録後ハンドラロード
					if (Recorded != null) { this.Recorded(this, EventArgs.Empty); }

					//記録後ブロックしない。
					if (BlockClose_AfterRecorded != true)
					{ Close(); }
				}
			}
			catch (DCException ex)
			{
				MesBox.Show(ex.Message, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		/// <summary>
		/// 座標入力値取得処理
		/// </summary>
		/// <returns></returns>
		private SurveyCoordinate GetCoordinateInputData()
		{
			// 座標取得
			SurveyCoordinate surveyCoordinate = new SurveyCoordinate();
			// Only Type, RecordedFunction and the data source come from CoordInput. No other field
			// of CoordInput is copied into the result.
			surveyCoordinate.Type = this.CoordInput.Type;
			surveyCoordinate.RecordedFunction = this.CoordInput.RecordedFunction;

			 // A QrData record is always marked as QRSCAN, whatever data source CoordInput holds.
			 if (this.CoordInput.Type == (int)SurveyCoordinate.TypeT.QrData)
			{
				surveyCoordinate.DataSource = SurveyCoordinate.DataSourceT.QRSCAN;
			}
			else
			{
				surveyCoordinate.DataSource = CoordInput.DataSource;
			}


			surveyCoordinate.Coordinate = new Coordinate((Distance)comboBox_N.Data, (Distance)comboBox_E.Data, (Distance)comboBox_Z.Data);
			surveyCoordinate.PointName = comboBox_Name.Text;
			surveyCoordinate.PointCode = comboBox_Code.Text;
			surveyCoordinate.Note = comboBox_Note.Text;

			return surveyCoordinate;
		}


		/// <summary>
		/// 記録前にキャンセルされた場合のイベント
		/// </summary>
		public event EventHandler Canceled;


		/// <summary>
		/// 記録後に発生するイベント
		/// </summary>
		public event EventHandler Recorded;


		/// <summary>
		/// 座標設定
		/// </summary>
		/// <param name="input"></param>
		public void SetCoordInput(SurveyCoordinate input)
		{
			// Only the field is replaced here. The combos show the new values once
			// InitializeComboBoxInputData runs, which OnPageLoad does when ShowFlag is not set.
			CoordInput = input;
		}


		/// <summary>
		/// 記録後のクローズブロック
		/// </summary>
		public bool BlockClose_AfterRecorded { get; set; }




		#region 画面イベント

		/// <summary>
		/// ページロード完了イベントハンドラ
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();


				//本格測量の入力->QR読取面遷移における
				if (!ShowFlag)
				{
					// Reloading at each page load lets a coordinate passed through SetCoordInput
					// appear in the combos.
					InitializeComboBoxInputData();

				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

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
