/*
 * When OK is pressed, checks the instrument and backsight names and looks both up among stored
 * coordinates. It then writes one station row, updates the data center's current station and
 * closes. The backsight direction is computed only when both coordinates have 2D values; otherwise
 * the row and the station keep it empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// 基本測量の器械点設置のページ。器械点名・器械高・後視点名を入力し、器械点（Station）を記録して
	/// 現在の器械点にする。器械の水平角は後視点の方向角に合わせてあるものとする。
	/// </summary>
	public class SurveyStationForm : BaseInputRawInstForm
	{
		private readonly DataCenter m_Dc;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public SurveyStationForm(DataCenter dc)
			: base(dc)
		{
			m_Dc = dc;
			this.Text = "Station setup";
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The checks run in order: empty instrument name, same name as the backsight, then
				// no stored coordinate for the instrument. Each failure warns and leaves the form
				// open.
				if (comboBox_NameInst.Text == string.Empty)
				{
					MesBox.Show(Resources.CommonMessage_InputPointName, MessageBoxIcon.Warning);
					return;
				}
				if (comboBox_NameInst.Text == comboBox_NameBS.Text)
				{
					MesBox.Show(Resources.CommonMessage_InstBSSameName, MessageBoxIcon.Warning);
					return;
				}
				CoordinateControl control = new CoordinateControl(m_Dc);
				List<SurveyCoordinate> inst = control.SearchCoordinateByName(comboBox_NameInst.Text);
				if (inst.Count == 0)
				{
					MesBox.Show(Resources.CommonMessage_NotCoordData, MessageBoxIcon.Warning);
					return;
				}
				// A backsight with no stored coordinate is allowed; it only leaves BSCoordID null
				// and the direction empty.
				List<SurveyCoordinate> bs = control.SearchCoordinateByName(comboBox_NameBS.Text);

				// 後視点の方向角（後視点の座標が無ければ空）
				Coordinate from = inst[0].Coordinate;
				Angle bsAngle = Angle.DataEmpty;
				if (bs.Count > 0 && bs[0].Coordinate.IsExist2D() && from.IsExist2D())
				{
					// Atan2 takes the E difference first, so the angle runs from north toward
					// east. For example, a backsight 10 m east and 10 m north of the instrument
					// gives π/4 before Angle.Normalization.
					bsAngle = Angle.Normalization(Math.Atan2((double)bs[0].Coordinate.E - (double)from.E, (double)bs[0].Coordinate.N - (double)from.N));
				}

				TblStation row = new TblStation();
				row["CoordID"] = inst[0].CoordID;
				row["IH"] = comboBox_HI.Data.HasValue ? (object)(double)comboBox_HI.Data : null;
				row["BSCoordID"] = bs.Count == 0 ? null : (object)bs[0].CoordID;
				row["BSInputAngle"] = bsAngle.HasValue ? (object)(double)bsAngle : null;
				row["MsrDate"] = DateTime.Now;
				// StationID is copied from row.ID after AddToDB, so the row must be added before
				// the current station is updated.
				TblStation.AddToDB(m_Dc.DBConnection, new List<TblStation> { row });

				Station station = m_Dc.CurrentStation;
				station.StationID = row.ID;
				station.SetupDone = true;
				station.InstrumentName = comboBox_NameInst.Text;
				station.InstrumentCoordinate = from;
				station.InstrumentHeight = comboBox_HI.Data;
				station.BackSightAngle = bsAngle;
				station.SetBackSightName(comboBox_NameBS.Text);

				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
