/*
 * Builds a grid whose columns depend on the mode; the Offset and Width columns are read-only and
 * filled by calculation. ReadPoints checks the chainage and each row. In Road mode it derives
 * coordinates through RoadCalc; in the other modes it calls CalcOffsets. OK runs ReadPoints again,
 * then finds or creates the section at that chainage under the set from GetXSectionsID. It stores
 * one coordinate per point and links each point to the section directly, or in Width mode through
 * a raw observation row under one measure-points group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// 横断データの入力画面。測点（累加距離）の横断上の計測点を一覧に入力する。
	/// 座標方式：点の座標を入力し、離れ（選択中の路線から、路線が無ければ最初の点から）と高さを求める。
	/// 道路指定：点の離れと高さを入力し、選択中の路線から座標を求める。
	/// 幅員検測：点の座標を入力し、路線からの離れと隣の点との幅員を求める。
	/// OK で座標と横断の計測点をジョブのデータベースに記録する。
	/// </summary>
	public class XSectionInputForm : BaseForm
	{
		/// <summary>入力の方式</summary>
		public enum InputMode
		{
			/// <summary>座標方式</summary>
			Coordinate,
			/// <summary>道路指定</summary>
			Road,
			/// <summary>幅員検測</summary>
			Width
		}

		private readonly DataCenter m_Dc;
		private readonly InputMode m_Mode;

		internal TextBox textBox_Name;
		internal ComboBoxDistance comboBox_Cumulative;
		internal DataGridView dataGridView;
		internal Button button_Calc;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="mode">入力の方式</param>
		public XSectionInputForm(DataCenter dc, InputMode mode)
		{
			m_Dc = dc;
			m_Mode = mode;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = m_Mode == InputMode.Width ? "Cross section width check" : "Cross section data input";
			this.ClientSize = new Size(560, 400);

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 64;
			this.textBox_Name = new TextBox();
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Location = new Point(110, 4);
			this.textBox_Name.Size = new Size(200, 24);
			this.comboBox_Cumulative = new ComboBoxDistance(new System.ComponentModel.Container());
			this.comboBox_Cumulative.Name = "comboBox_Cumulative";
			this.comboBox_Cumulative.Location = new Point(110, 34);
			this.comboBox_Cumulative.Size = new Size(200, 24);
			this.button_Calc = new Button();
			this.button_Calc.Name = "button_Calc";
			this.button_Calc.Text = "Calc";
			this.button_Calc.Location = new Point(330, 34);
			this.button_Calc.Size = new Size(90, 26);
			this.button_Calc.Visible = m_Mode != InputMode.Road;
			this.button_Calc.Click += new EventHandler(this.button_Calc_Click);
			Label label = new Label();
			label.Text = "Section name";
			label.Location = new Point(4, 8);
			label.Size = new Size(100, 24);
			top.Controls.Add(label);
			label = new Label();
			label.Text = "Chainage";
			label.Location = new Point(4, 38);
			label.Size = new Size(100, 24);
			top.Controls.Add(label);
			top.Controls.Add(this.textBox_Name);
			top.Controls.Add(this.comboBox_Cumulative);
			top.Controls.Add(this.button_Calc);

			this.dataGridView = new DataGridView();
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.Dock = DockStyle.Fill;
			this.dataGridView.AllowUserToAddRows = true;
			AddColumn("Name", false);
			if (m_Mode == InputMode.Road)
			{
				AddColumn("Offset", false);
				AddColumn("Height", false);
			}
			else
			{
				AddColumn("N", false);
				AddColumn("E", false);
				AddColumn("Z", false);
				AddColumn("Offset", true);
				if (m_Mode == InputMode.Width)
				{
					AddColumn("Width", true);
				}
			}

			this.Controls.Add(this.dataGridView);
			this.Controls.Add(top);
			this.dataGridView.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		private void AddColumn(string name, bool readOnly)
		{
			// Columns.Add returns the new column's index, which is used to set ReadOnly on that
			// column.
			int index = this.dataGridView.Columns.Add(name, name);
			this.dataGridView.Columns[index].ReadOnly = readOnly;
		}

		// 入力された計測点（点名、座標、離れ、高さ）。入力が足りなければ警告して null
		private List<XSecPoint> ReadPoints()
		{
			List<XSecPoint> points = new List<XSecPoint>();
			if (!comboBox_Cumulative.Data.HasValue)
			{
				MesBox.Show(Resources.CommonMessage_CheckInputData, MessageBoxIcon.Warning);
				return null;
			}
			foreach (DataGridViewRow row in this.dataGridView.Rows)
			{
				if (row.IsNewRow)
				{
					continue;
				}
				XSecPoint point = new XSecPoint();
				point.Name = Convert.ToString(row.Cells["Name"].Value);
				if (m_Mode == InputMode.Road)
				{
					point.Offset = Cell(row, "Offset");
					point.Height = Cell(row, "Height");
					// An empty offset is handled like a position RoadCalc cannot find: both stop
					// the read with the out-of-range warning.
					RoadPosition position = point.Offset.HasValue ? RoadCalc.CalcCoordinate(m_Dc, comboBox_Cumulative.Data, point.Offset) : null;
					if (position == null)
					{
						MesBox.Show(Resources.CommonMessage_OverRange, MessageBoxIcon.Warning);
						return null;
					}
					// The computed coordinate's Z is the typed height, so an empty height leaves Z
					// empty.
					point.Coordinate = new Coordinate(position.OffsetCoord.N, position.OffsetCoord.E, point.Height);
				}
				else
				{
					point.Coordinate = new Coordinate(Cell(row, "N"), Cell(row, "E"), Cell(row, "Z"));
					point.Height = point.Coordinate.Z;
				}
				// Each row needs a name and both N and E; Z may be empty.
				if (point.Name == string.Empty || !point.Coordinate.IsExist2D())
				{
					MesBox.Show(Resources.CommonMessage_CheckInputData, MessageBoxIcon.Warning);
					return null;
				}
				points.Add(point);
			}
			if (points.Count == 0)
			{
				MesBox.Show(Resources.CommonMessage_CheckInputData, MessageBoxIcon.Warning);
				return null;
			}
			// Road mode skips CalcOffsets because offsets are typed in. In the other modes, a
			// failed offset calculation returns null without a warning from here.
			return m_Mode == InputMode.Road || CalcOffsets(points) ? points : null;
		}

		// 離れ（路線が無ければ最初の点からの距離）と幅員を求めて一覧に表示する
		private bool CalcOffsets(List<XSecPoint> points)
		{
			for (int i = 0; i < points.Count; i++)
			{
				// With a road selected, the offset comes from RoadCalc.CalcAsBuilt. Without a
				// road, it is the horizontal distance from the first point, so the first point's
				// offset is 0.
				if (m_Dc.Horizontal.HorizontalID != 0)
				{
					RoadPosition position = RoadCalc.CalcAsBuilt(m_Dc, points[i].Coordinate, true);
					if (position == null)
					{
						return false;
					}
					points[i].Offset = position.OffsetDist;
				}
				else
				{
					points[i].Offset = points[0].Coordinate.CalcHorizontalDistance(points[i].Coordinate);
				}
				// Grid row i matches point i because ReadPoints skips only the new row and rejects
				// the whole grid on any bad row.
				this.dataGridView.Rows[i].Cells["Offset"].Value = AppResources.ToString(points[i].Offset);
				if (m_Mode == InputMode.Width && i > 0)
				{
					// Width is the absolute difference between neighbouring offsets; for example,
					// 3.50 and -2.00 give 5.50. The first row gets no width.
					Distance width = new Distance(Math.Abs((double)points[i].Offset - (double)points[i - 1].Offset));
					this.dataGridView.Rows[i].Cells["Width"].Value = AppResources.ToString(width);
				}
			}
			return true;
		}

		private static Distance Cell(DataGridViewRow row, string column)
		{
			double value;
			// Blank or unparsable text becomes an empty distance instead of an error.
			return double.TryParse(Convert.ToString(row.Cells[column].Value), out value) ? new Distance(value) : Distance.DataEmpty;
		}

		private void button_Calc_Click(object sender, EventArgs e)
		{
			try
			{
				// Here the read only fills the read-only columns, and the returned list is
				// discarded.
				ReadPoints();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				List<XSecPoint> points = ReadPoints();
				if (points == null)
				{
					return;
				}
				DBConnection conn = m_Dc.DBConnection;
				int xSectionsID = GetXSectionsID(m_Dc);
				// An existing section at the same chainage is reused, so the points are added to
				// it.
				DbXSection xsec = DbXSection.SearchDbByCumulativeDist(conn, xSectionsID, comboBox_Cumulative.Data);
				if (xsec == null)
				{
					// 名称が無ければ路線の測点名にする
					string name = textBox_Name.Text;
					// The road's station name is used only when the box is empty and a road is
					// selected; otherwise the typed text is stored, even if empty.
					if (name == string.Empty && m_Dc.Horizontal.HorizontalID != 0)
					{
						int stationNo;
						Distance addDistance;
						name = XSectionControlEx.GetXsectionName(m_Dc, comboBox_Cumulative.Data, out stationNo, out addDistance);
					}
					xsec = new DbXSection();
					xsec.XSectionsID = xSectionsID;
					xsec.CumulativeDist = comboBox_Cumulative.Data;
					xsec.XSectionName = name;
					xsec.AddToDB(conn);
				}

				TblXMeasurePnts measure = new TblXMeasurePnts();
				// In Width mode one group row is written first, and every point from this OK goes
				// under its ID.
				if (m_Mode == InputMode.Width)
				{
					measure["XSectionID"] = xsec.XSectionID;
					measure["MsrDate"] = DateTime.Now;
					TblXMeasurePnts.AddToDB(conn, new List<TblXMeasurePnts> { measure });
				}
				foreach (XSecPoint point in points)
				{
					SurveyCoordinate coord = new SurveyCoordinate(point.Coordinate);
					coord.PointName = point.Name;
					coord.Type = PointTypeT.MeasurePoint;
					coord.TimeStamp = DateTime.Now;
					int coordID = CoordinateControl.AddToDB_Coordinate(m_Dc, coord).CoordID;
					if (m_Mode == InputMode.Width)
					{
						// 幅員検測の点は観測データ（入力した座標の点）を介して計測点にする
						TblTSRawData raw = new TblTSRawData();
						// StationID links to the current station only after setup is done;
						// otherwise it is NULL.
						raw["StationID"] = m_Dc.CurrentStation.SetupDone ? (object)m_Dc.CurrentStation.StationID : null;
						raw["CoordID"] = coordID;
						raw["MsrDate"] = coord.TimeStamp;
						TblTSRawData.AddToDB(conn, new List<TblTSRawData> { raw });
						TblXMeasurePnt pnt = new TblXMeasurePnt();
						pnt["XMeasurePntsID"] = measure.ID;
						pnt["TSRawID"] = raw.ID;
						pnt["CLOffset"] = DbRow.Value(point.Offset);
						pnt["H"] = DbRow.Value(point.Height);
						TblXMeasurePnt.AddToDB(conn, new List<TblXMeasurePnt> { pnt });
					}
					else
					{
						TblXSecCoordMeasurePnt pnt = new TblXSecCoordMeasurePnt();
						pnt["XSectionID"] = xsec.XSectionID;
						pnt["CoordID"] = coordID;
						pnt["CLOffset"] = DbRow.Value(point.Offset);
						pnt["H"] = DbRow.Value(point.Height);
						TblXSecCoordMeasurePnt.AddToDB(conn, new List<TblXSecCoordMeasurePnt> { pnt });
					}
				}
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択中の路線の横断群（路線が無ければジョブの横断群）の ID。無ければ作る（create が false なら 0）。
		/// </summary>
		internal static int GetXSectionsID(DataCenter dc, bool create = true)
		{
			// The data center's loaded set takes priority. Otherwise the first stored set for the
			// selected road is used, or the set for no road when HorizontalID is 0.
			if (dc.XSections != null && dc.XSections.XSectionsID != 0)
			{
				return dc.XSections.XSectionsID;
			}
			string condition = dc.Horizontal.HorizontalID == 0 ? "HorizontalID IS NULL" : "HorizontalID = @ID";
			List<TblXSections> list = TblXSections.SearchDB(dc.DBConnection, condition, dc.Horizontal.HorizontalID);
			if (list != null && list.Count > 0)
			{
				return list[0].ID;
			}
			if (!create)
			{
				return 0;
			}
			TblXSections row = new TblXSections();
			row["HorizontalID"] = dc.Horizontal.HorizontalID == 0 ? null : (object)dc.Horizontal.HorizontalID;
			// A new set with no road is named "XSections"; a road's set takes the road's name.
			row["Name"] = dc.Horizontal.HorizontalID == 0 ? "XSections" : dc.Horizontal.Name;
			TblXSections.AddToDB(dc.DBConnection, new List<TblXSections> { row });
			return row.ID;
		}

		// 横断上の計測点
		private class XSecPoint
		{
			public string Name;
			public Coordinate Coordinate;
			public Distance Offset = Distance.DataEmpty;
			public Distance Height = Distance.DataEmpty;
		}
	}
}
