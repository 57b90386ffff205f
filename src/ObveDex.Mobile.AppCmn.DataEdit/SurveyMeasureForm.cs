/*
 * Adds horizontal angle, vertical angle and slope distance boxes to the base measure form's top
 * panel, and assigns its two buttons to Record and Coord. Both buttons build the observation from
 * the current box values through TypedRawData. Record stores the observation as the base form's
 * TSRawData and then calls RecordToDB. Coord turns the observation into a target coordinate
 * through the current station and shows it in a coordinate dialog set to record basic measurement
 * data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// 基本測量の観測のページ。器械が計測する水平角・鉛直角・斜距離を入力し、点名・目標高・コード・
	/// メモとともに[記録]で記録する。[座標]は観測値から求めた座標を座標入力画面に出し、確かめた（または
	/// 入力した）座標を計測点として記録する。OK で終わる。
	/// </summary>
	public class SurveyMeasureForm : BaseInputRawDataMeasureForm
	{
		internal ComboBoxAngle comboBox_HA;
		internal ComboBoxAngle comboBox_VA;
		internal ComboBoxDistance comboBox_SD;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public SurveyMeasureForm(DataCenter dc)
			: base(dc)
		{
			this.Text = "Observation";
			comboBox_HA = new ComboBoxAngle(new System.ComponentModel.Container());
			comboBox_HA.Name = "comboBox_HA";
			comboBox_VA = new ComboBoxAngle(new System.ComponentModel.Container());
			comboBox_VA.Name = "comboBox_VA";
			comboBox_SD = new ComboBoxDistance(new System.ComponentModel.Container());
			comboBox_SD.Name = "comboBox_SD";
			// The labels and boxes stack in rows 30 pixels apart: the i-th label sits at y = 8 +
			// 30i and its box at y = 4 + 30i, so SD's label is at 68 and its box at 64.
			Control[] boxes = { comboBox_HA, comboBox_VA, comboBox_SD };
			string[] labels = { "HA", "VA", "SD" };
			for (int i = 0; i < boxes.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.Location = new Point(330, 8 + i * 30);
				label.Size = new Size(60, 24);
				panel_Top.Controls.Add(label);
				boxes[i].Location = new Point(390, 4 + i * 30);
				boxes[i].Size = new Size(150, 24);
				panel_Top.Controls.Add(boxes[i]);
			}
			button_First.Text = "Record";
			button_First.Click += new EventHandler(this.button_Record_Click);
			button_Second.Text = "Coord";
			button_Second.Click += new EventHandler(this.button_Coord_Click);
		}

		// 入力中の観測値
		private TSRawData TypedRawData()
		{
			// Name and code come from the base form's boxes and the target height from its HT box.
			// The time stamp is taken on each call, so every click yields a new observation.
			TSRawData raw = new TSRawData();
			raw.PointName = comboBox_Name.Text;
			raw.PointCode = comboBox_Code.Text;
			raw.HorizontalAngle = comboBox_HA.Data;
			raw.VerticalAngle = comboBox_VA.Data;
			raw.SlopeDistance = comboBox_SD.Data;
			raw.TargetHeight = comboBox_HT.Data;
			raw.TimeStamp = DateTime.Now;
			return raw;
		}

		private void button_Coord_Click(object sender, EventArgs e)
		{
			try
			{
				TSRawData raw = TypedRawData();
				// The target coordinate comes from the current station's GetTargetCoordinate. Any
				// exception here or inside the dialog is shown through ExceptionMessage instead of
				// propagating.
				SurveyCoordinate coord = new SurveyCoordinate(DataCenter.CurrentStation.GetTargetCoordinate(raw));
				coord.PointName = raw.PointName;
				coord.PointCode = raw.PointCode;
				coord.Type = PointTypeT.MeasurePoint;
				using (InputMeasureCoordinateForm form = new InputMeasureCoordinateForm(DataCenter, coord, true))
				{
					form.RecordBasicMsrData = true;
					form.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void button_Record_Click(object sender, EventArgs e)
		{
			try
			{
				TSRawData raw = TypedRawData();
				// Only the horizontal angle is required; the vertical angle and slope distance may
				// be stored empty.
				if (!raw.HorizontalAngle.HasValue)
				{
					MesBox.Show(Resources.CommonMessage_InputAngleData, MessageBoxIcon.Warning);
					return;
				}
				// RecordToDB runs only after the base form's TSRawData holds the new observation.
				TSRawData = raw;
				RecordToDB();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
