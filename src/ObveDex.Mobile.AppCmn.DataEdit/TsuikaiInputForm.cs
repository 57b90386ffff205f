/*
 * Reads the survey kind and level settings, then loads the limits for that pair. The grid has a
 * Point column plus a face-1 and face-2 column for each set. ReadSets turns the grid rows into
 * per-set lists, and Calc arranges them into an angle matrix for CalcTsuikai and fills the result
 * list. OK runs Calc again and writes rows in dependency order: station, condition, direction
 * points, then measure data. Each of these rows refers to the ID of an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// 対回観測の入力画面。器械点と方向点（最初の行が基準方向）の水平角（ddd.mmss）を対回・正反ごとに入力し、
	/// [計算]で倍角・較差・倍角差・観測差を求めて観測の設定（TsuikaiPrmIO）の制限と比べる。
	/// OK で器械点・観測条件・方向点・観測値をジョブのデータベースに記録する。
	/// </summary>
	public class TsuikaiInputForm : BaseForm
	{
		private readonly DataCenter m_Dc;
		private readonly TsuikaiPrmIO m_Prm = new TsuikaiPrmIO();
		private readonly Level m_Level;

		internal TextBox textBox_Station;
		internal ComboBoxDistance comboBox_IH;
		internal NumericUpDown numericUpDown_Sets;
		internal DataGridView dataGridView;
		internal Button button_Calc;
		internal ListView listView_Result;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public TsuikaiInputForm(DataCenter dc)
		{
			m_Dc = dc;
			m_Prm.ReadKubun();
			m_Prm.ReadLevel();
			// TkSurveyType.Brder selects KyokaiLevel, Radial selects HousyaLevel, and any other
			// kind uses TakakuLevel. The chosen level is also written to the condition row on OK.
			m_Level = m_Prm.KanKubun == TkSurveyType.Brder ? m_Prm.KyokaiLevel : m_Prm.KanKubun == TkSurveyType.Radial ? m_Prm.HousyaLevel : m_Prm.TakakuLevel;
			// ReadParam must follow ReadKubun and ReadLevel, because its arguments come from them.
			m_Prm.ReadParam(m_Prm.KanKubun, m_Level);
			InitializeComponent();
		}

		/// <summary>
		/// The starting set count is SdSetNum clamped to the spin box range of 1 to 9, so a stored
		/// 0 becomes 1 and a stored 12 becomes 9.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = "Traverse data input";
			this.ClientSize = new Size(600, 460);

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 36;
			this.textBox_Station = new TextBox();
			this.textBox_Station.Name = "textBox_Station";
			this.textBox_Station.Location = new Point(70, 6);
			this.textBox_Station.Size = new Size(120, 24);
			this.comboBox_IH = new ComboBoxDistance(new System.ComponentModel.Container());
			this.comboBox_IH.Name = "comboBox_IH";
			this.comboBox_IH.Location = new Point(230, 6);
			this.comboBox_IH.Size = new Size(90, 24);
			this.numericUpDown_Sets = new NumericUpDown();
			this.numericUpDown_Sets.Name = "numericUpDown_Sets";
			this.numericUpDown_Sets.Location = new Point(370, 6);
			this.numericUpDown_Sets.Size = new Size(50, 24);
			this.numericUpDown_Sets.Minimum = 1;
			this.numericUpDown_Sets.Maximum = 9;
			this.numericUpDown_Sets.Value = Math.Max(1, Math.Min(9, m_Prm.SdSetNum));
			this.numericUpDown_Sets.ValueChanged += new EventHandler(this.numericUpDown_Sets_ValueChanged);
			this.button_Calc = new Button();
			this.button_Calc.Name = "button_Calc";
			this.button_Calc.Text = "Calc";
			this.button_Calc.Location = new Point(440, 4);
			this.button_Calc.Size = new Size(90, 26);
			this.button_Calc.Click += new EventHandler(this.button_Calc_Click);
			Label label = new Label();
			label.Text = "Station";
			label.Location = new Point(4, 10);
			label.Size = new Size(64, 20);
			top.Controls.Add(label);
			label = new Label();
			label.Text = "IH";
			label.Location = new Point(200, 10);
			label.Size = new Size(28, 20);
			top.Controls.Add(label);
			label = new Label();
			label.Text = "Sets";
			label.Location = new Point(330, 10);
			label.Size = new Size(40, 20);
			top.Controls.Add(label);
			top.Controls.AddRange(new Control[] { this.textBox_Station, this.comboBox_IH, this.numericUpDown_Sets, this.button_Calc });

			this.dataGridView = new DataGridView();
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.Dock = DockStyle.Fill;
			this.listView_Result = new ListView();
			this.listView_Result.Name = "listView_Result";
			this.listView_Result.Dock = DockStyle.Bottom;
			this.listView_Result.Height = 140;
			this.listView_Result.View = View.Details;
			foreach (string column in new[] { "Point", "Double angle", "Difference", "Double-angle spread", "Observation spread", "Result" })
			{
				this.listView_Result.Columns.Add(column, column.Length * 7 + 16);
			}
			SetColumns();

			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.listView_Result);
			this.Controls.Add(top);
			this.dataGridView.BringToFront();
			this.panel_ButtonOK.SendToBack();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		// 列：方向点、対回ごとの正・反の水平角
		private void SetColumns()
		{
			if (this.dataGridView.Columns.Count == 0)
			{
				this.dataGridView.Columns.Add("Point", "Point");
			}
			// For example, 2 sets give 5 columns: Point, S1F1, S1F2, S2F1 and S2F2. Shrinking
			// removes columns from the end, so angles already entered in the kept sets remain.
			int columns = 1 + (int)numericUpDown_Sets.Value * 2;
			while (this.dataGridView.Columns.Count > columns)
			{
				this.dataGridView.Columns.RemoveAt(this.dataGridView.Columns.Count - 1);
			}
			while (this.dataGridView.Columns.Count < columns)
			{
				// index counts the angle columns already present, so index 0 gives S1F1, 1 gives
				// S1F2 and 2 gives S2F1.
				int index = this.dataGridView.Columns.Count - 1;
				string name = string.Format("S{0}F{1}", index / 2 + 1, index % 2 + 1);
				this.dataGridView.Columns.Add(name, name);
			}
		}

		// 入力の観測値を対回ごとにまとめる（空の欄は角度なし）。点名が無ければ警告して null
		private List<TsuikaiDataSet> ReadSets(List<string> points)
		{
			List<TsuikaiDataSet> sets = new List<TsuikaiDataSet>();
			// One empty set is made per set number, so sets[k] holds set k+1 and SetNo - 1 indexes
			// the list directly.
			for (int set = 1; set <= (int)numericUpDown_Sets.Value; set++)
			{
				sets.Add(new TsuikaiDataSet(new List<TsuikaiTSRawData>()));
			}
			foreach (DataGridViewRow row in this.dataGridView.Rows)
			{
				if (row.IsNewRow)
				{
					continue;
				}
				string name = Convert.ToString(row.Cells["Point"].Value);
				if (name == string.Empty)
				{
					MesBox.Show(Resources.CommonMessage_InputPointName, MessageBoxIcon.Warning);
					return null;
				}
				points.Add(name);
				// Column c maps to set (c-1)/2+1 and face (c-1)%2+1; for example, column 4 is set
				// 2, face 2. Every angle cell yields a raw record, and a blank cell gives an empty
				// angle.
				for (int column = 1; column < this.dataGridView.Columns.Count; column++)
				{
					string text = Convert.ToString(row.Cells[column].Value);
					TsuikaiTSRawData raw = new TsuikaiTSRawData();
					raw.PointName = name;
					raw.SetNo = (column - 1) / 2 + 1;
					raw.Face = (column - 1) % 2 + 1;
					// A FormatException from parsing is caught by both the click handler and the
					// OK handler, which then show the input-angle warning.
					raw.HorizontalAngle = text.Trim() == string.Empty ? Angle.DataEmpty : Angle.Parse(text, AngleUnit.DMS);
					raw.TimeStamp = DateTime.Now;
					sets[raw.SetNo - 1].m_RawDataList.Add(raw);
				}
			}
			if (points.Count < 2)
			{
				MesBox.Show(Resources.CommonMessage_InputAngleData, MessageBoxIcon.Warning);
				return null;
			}
			return sets;
		}

		// 対回計算して結果を表示する。計算できなければ null
		private List<TsuikaiDataSet> Calc()
		{
			List<string> points = new List<string>();
			List<TsuikaiDataSet> sets = ReadSets(points);
			if (sets == null)
			{
				return null;
			}
			// 行：対回ごとの正・反、列：方向点
			Angle[,] angles = new Angle[sets.Count * 2, points.Count];
			foreach (TsuikaiDataSet set in sets)
			{
				foreach (TsuikaiTSRawData raw in set.m_RawDataList)
				{
					angles[(raw.SetNo - 1) * 2 + raw.Face - 1, points.IndexOf(raw.PointName)] = raw.HorizontalAngle;
				}
			}
			TsuikaiHResult result;
			if (CalcTsuikai.CalcTsuikaiH_Radian(angles, 1, out result) != TsuikaiStatus.General)
			{
				MesBox.Show(Resources.CommonMessage_CalculationFailed, MessageBoxIcon.Warning);
				return null;
			}
			this.listView_Result.Items.Clear();
			// The loop starts at 1 because the first point is the reference direction; the result
			// arrays use p - 1 for the remaining points.
			for (int p = 1; p < points.Count; p++)
			{
				List<string> baikaku = new List<string>();
				List<string> kakusa = new List<string>();
				for (int set = 0; set < sets.Count; set++)
				{
					baikaku.Add(Seconds(result.Baikaku[set, p - 1]));
					kakusa.Add(Seconds(result.Kakusa[set, p - 1]));
				}
				bool over = Over(result.BaikatuSa[p - 1], m_Prm.Baikakusa) || Over(result.KansokuSa[p - 1], m_Prm.Kansokusa);
				this.listView_Result.Items.Add(new ListViewItem(new[] {
					points[p], string.Join(" / ", baikaku), string.Join(" / ", kakusa),
					Seconds(result.BaikatuSa[p - 1]), Seconds(result.KansokuSa[p - 1]), over ? "NG" : "OK" }));
			}
			return sets;
		}

		// 0.1秒単位の値を秒で表す（値が無ければ空）
		private static string Seconds(int? tenths)
		{
			// Values are tenths of a second, so 125 is shown as 12.5.
			return tenths.HasValue ? (tenths.Value / 10.0).ToString("0.0") : string.Empty;
		}

		// 0.1秒単位の値が秒の制限を超えるか（制限が無ければ超えない）
		private static bool Over(int? tenths, int? limit)
		{
			// Limits are whole seconds, so a limit of 3 is compared as 30 tenths: 31 is over and
			// 30 is not.
			return tenths.HasValue && limit.HasValue && tenths.Value > limit.Value * 10;
		}

		private void numericUpDown_Sets_ValueChanged(object sender, EventArgs e)
		{
			SetColumns();
		}

		private void button_Calc_Click(object sender, EventArgs e)
		{
			try
			{
				Calc();
			}
			catch (FormatException)
			{
				MesBox.Show(Resources.CommonMessage_InputAngleData, MessageBoxIcon.Warning);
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
				if (textBox_Station.Text == string.Empty)
				{
					MesBox.Show(Resources.CommonMessage_InputPointName, MessageBoxIcon.Warning);
					return;
				}
				// Results marked NG do not stop saving; only a failed read or a failed calculation
				// does.
				List<TsuikaiDataSet> sets = Calc();
				if (sets == null)
				{
					return;
				}
				DBConnection conn = m_Dc.DBConnection;
				CoordinateControl control = new CoordinateControl(m_Dc);

				TblTkStation station = new TblTkStation();
				station["CoordID"] = CoordID(control, textBox_Station.Text);
				station["IH"] = DbRow.Value(comboBox_IH.Data);
				station["MsrDate"] = DateTime.Now;
				TblTkStation.AddToDB(conn, new List<TblTkStation> { station });

				TblTkMeasuringCondition condition = new TblTkMeasuringCondition();
				condition["TkStationID"] = station.ID;
				condition["SurveyType"] = (int)m_Prm.KanKubun;
				condition["Sets"] = sets.Count;
				condition["Level"] = (int)m_Level;
				TblTkMeasuringCondition.AddToDB(conn, new List<TblTkMeasuringCondition> { condition });

				Dictionary<string, int> directions = new Dictionary<string, int>();
				foreach (TsuikaiDataSet set in sets)
				{
					foreach (TsuikaiTSRawData raw in set.m_RawDataList)
					{
						// Each distinct point name gets one direction row the first time it
						// appears. Its ID is cached so that later sets reuse it.
						if (!directions.ContainsKey(raw.PointName))
						{
							TblTkDirectionPoint direction = new TblTkDirectionPoint();
							direction["TkStationID"] = station.ID;
							direction["CoordID"] = CoordID(control, raw.PointName);
							direction["PointName"] = raw.PointName;
							TblTkDirectionPoint.AddToDB(conn, new List<TblTkDirectionPoint> { direction });
							directions[raw.PointName] = direction.ID;
						}
						// A blank cell still creates the direction point but writes no measure
						// data row.
						if (raw.HorizontalAngle.HasValue)
						{
							TblTkMeasureData data = new TblTkMeasureData();
							data["TkDirectionPointID"] = directions[raw.PointName];
							data["SetNo"] = raw.SetNo;
							data["Face"] = raw.Face;
							data["HA"] = (double)raw.HorizontalAngle;
							TblTkMeasureData.AddToDB(conn, new List<TblTkMeasureData> { data });
						}
					}
				}
				CloseOK();
			}
			catch (FormatException)
			{
				MesBox.Show(Resources.CommonMessage_InputAngleData, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		// 点名の座標ID（無ければ NULL）
		private static object CoordID(CoordinateControl control, string name)
		{
			// When several coordinates share a name, the first match is used.
			List<SurveyCoordinate> list = control.SearchCoordinateByName(name);
			return list.Count == 0 ? null : (object)list[0].CoordID;
		}
	}
}
