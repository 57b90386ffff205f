/*
 * Edits start-up settings: distance and angle units stored under a registry key, plus coordinate
 * order, vertical-angle zero direction and meteorological correction held by three parameter
 * objects. The constructor builds the controls, reads each parameter object and selects the stored
 * values; Load shows the current job and station; OK writes everything back and closes. Whether a
 * job exists and how one is created are left to the caller through two events, and ShowJob redraws
 * the job line and the New button after each.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.StnSetup
{
	/// <summary>
	/// 初期設定画面
	/// 単位(レジストリ Settings\Unit)、座標の表示順(CoordinatePrmIO)、鉛直角の0方向(AnglePrmIO)、
	/// 気象補正(CorrectionPrmIO)を設定する(OK で保存)。カレントジョブと器械点を表示し、
	/// ジョブがなければ新規作成できる(ジョブ管理の呼び出しはイベントで呼び出し元に任せる)。
	/// </summary>
	public class InitialPrmForm : BaseSmallForm
	{
		/// <summary>
		/// ジョブの確認・作成のイベント(結果を返す)
		/// </summary>
		public delegate bool InitialPrmEventHandler();

		/// <summary>ジョブが選択されているか問い合わせる</summary>
		public event InitialPrmEventHandler IsSelectedJobInfoEvent;

		/// <summary>新規ジョブを作成させる</summary>
		public event InitialPrmEventHandler CreateNewJobEvent;

		// レジストリ(単位)
		private const string UnitKey = @"Settings\Unit";
		private const string RegDistance = "Distance";
		private const string RegAngle = "Angle";

		/// <summary>
		/// May be null; ShowJob then adds no station name, and it also adds none until SetupDone is
		/// true.
		/// </summary>
		private readonly Station m_Station;
		private readonly CoordinatePrmIO m_CoordinatePrm = new CoordinatePrmIO();
		private readonly AnglePrmIO m_AnglePrm = new AnglePrmIO();
		private readonly CorrectionPrmIO m_CorrectionPrm = new CorrectionPrmIO();

		internal ComboBox comboBox_Distance;
		internal ComboBox comboBox_Angle;
		internal ComboBox comboBox_Order;
		internal ComboBox comboBox_V0;
		internal CheckBox checkBox_Meteorological;
		internal Label label_Job;
		internal Button button_NewJob;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="station">現在の器械点</param>
		public InitialPrmForm(Station station)
		{
			m_Station = station;
			InitializeComponent();
			this.SetSmallForm(this);

			// Each parameter object must be read before the selections below copy its values into
			// the controls.
			m_CoordinatePrm.Read();
			m_AnglePrm.Read();
			m_CorrectionPrm.Read();
			// Items come from Enum.GetNames, which lists names in value order, so the stored enum
			// number works as the index when the values run 0, 1, 2 and so on.
			comboBox_Distance.SelectedIndex = (int)RegistryMgr.GetValue(UnitKey, RegDistance, (int)DistanceUnit.Meter);
			comboBox_Angle.SelectedIndex = (int)RegistryMgr.GetValue(UnitKey, RegAngle, (int)AngleUnit.DMS);
			// Order 0 selects "N, E" and 1 selects "E, N".
			comboBox_Order.SelectedIndex = m_CoordinatePrm.Order;
			comboBox_V0.SelectedIndex = (int)m_AnglePrm.V0Direction;
			// Any nonzero stored value checks the box; OK writes back only 1 or 0.
			checkBox_Meteorological.Checked = m_CorrectionPrm.Meteorological != 0;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = Resources.TitleInitialSettings;
			this.HelpContents = "initial";
			this.ClientSize = new System.Drawing.Size(360, 260);

			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 2;
			table.RowCount = 7;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			this.comboBox_Distance = NewComboBox(Enum.GetNames(typeof(DistanceUnit)));
			this.comboBox_Angle = NewComboBox(Enum.GetNames(typeof(AngleUnit)));
			this.comboBox_Order = NewComboBox("N, E", "E, N");
			this.comboBox_V0 = NewComboBox(Enum.GetNames(typeof(AngleV0Direction)));
			this.checkBox_Meteorological = new CheckBox();
			this.checkBox_Meteorological.Text = Resources.SettingsCorrection_Meteorological;
			this.checkBox_Meteorological.Dock = DockStyle.Fill;
			this.label_Job = new Label();
			this.label_Job.Dock = DockStyle.Fill;
			this.label_Job.AutoEllipsis = true;
			this.label_Job.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_NewJob = new Button();
			this.button_NewJob.Text = Resources.CommonMenuItem_New;
			this.button_NewJob.Anchor = AnchorStyles.Left | AnchorStyles.Top;
			this.button_NewJob.Width = 80;
			this.button_NewJob.Click += new EventHandler(this.button_NewJob_Click);
			AddRow(table, "Distance unit", this.comboBox_Distance);
			AddRow(table, "Angle unit", this.comboBox_Angle);
			AddRow(table, "Coordinate order", this.comboBox_Order);
			AddRow(table, "Vertical angle 0", this.comboBox_V0);
			AddRow(table, string.Empty, this.checkBox_Meteorological);
			AddRow(table, Resources.JobInfo_JobName, this.label_Job);
			AddRow(table, string.Empty, this.button_NewJob);

			this.Controls.Add(table);
			table.BringToFront();
			this.Load += new EventHandler(this.form_Load);
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		private static ComboBox NewComboBox(params string[] items)
		{
			ComboBox comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Dock = DockStyle.Fill;
			comboBox.Items.AddRange(items);
			return comboBox;
		}

		/// <summary>
		/// Each call fills one two-column row with a label and its control, so the call order in
		/// InitializeComponent is the row order.
		/// </summary>
		private static void AddRow(TableLayoutPanel table, string title, Control control)
		{
			Label label = new Label();
			label.Text = title;
			label.Dock = DockStyle.Fill;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			table.Controls.Add(label);
			table.Controls.Add(control);
		}

		/// <summary>
		/// 表示時:カレントジョブと器械点を表示する
		/// </summary>
		private void form_Load(object sender, EventArgs e)
		{
			try
			{
				ShowJob();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ジョブ名(ジョブがなければ空)と器械点名を表示し、ジョブがないときだけ新規作成を許す
		/// </summary>
		private void ShowJob()
		{
			// Without a subscriber the form acts as if no job is selected.
			bool selected = IsSelectedJobInfoEvent != null && IsSelectedJobInfoEvent();
			// e.g. job "A" with a set-up station "T1" shows "A / T1"; with no job selected it
			// shows " / T1".
			string station = m_Station != null && m_Station.SetupDone ? " / " + m_Station.InstrumentName : string.Empty;
			this.label_Job.Text = (selected ? JobInfoPrmIO.JobName : string.Empty) + station;
			// The New button is enabled only while no job is selected and a creation handler is
			// attached.
			this.button_NewJob.Enabled = !selected && CreateNewJobEvent != null;
		}

		/// <summary>
		/// 新規作成:新規ジョブを作成させる
		/// </summary>
		private void button_NewJob_Click(object sender, EventArgs e)
		{
			try
			{
				CreateNewJobEvent();
				// Refreshing lets the new job's name appear and turns the button off once the
				// caller reports a selected job.
				ShowJob();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// OK:設定を保存して閉じる
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				RegistryMgr.SetValue(UnitKey, RegDistance, comboBox_Distance.SelectedIndex);
				RegistryMgr.SetValue(UnitKey, RegAngle, comboBox_Angle.SelectedIndex);
				// Each parameter object gets its field set before its own Write; the form closes
				// only after every write succeeds, otherwise the error is shown and the form stays
				// open.
				m_CoordinatePrm.Order = comboBox_Order.SelectedIndex;
				m_CoordinatePrm.Write();
				m_AnglePrm.V0Direction = (AngleV0Direction)comboBox_V0.SelectedIndex;
				m_AnglePrm.Write();
				m_CorrectionPrm.Meteorological = checkBox_Meteorological.Checked ? 1 : 0;
				m_CorrectionPrm.Write();
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
