/*
 * Collects and displays one raw total-station observation: a point name, code, note and target
 * height are entered in combo boxes, and the measured values are listed in a two-column list view.
 * The DataCenter constructor loads each combo's recent-entry history, applies the code-display
 * setting, builds the list columns and reads the angle parameters. When the page loads or is
 * activated, the point-name history and display settings are reloaded, and the target-height field
 * is shown or hidden from the state of the current station. The code-list button opens a picker,
 * either as a modal dialog or as a page whose selection returns through
 * codeListForm_ButtonOK_Click. Derived forms call CheckPointName before recording and WriteStack
 * after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class BaseInputRawDataForm : BaseFormNextPrev
    {
        #region Field

        /// <summary>
        /// Supplies the database connection and the current station. It stays null under the
        /// parameterless constructor until the DataCenter property is set, and
        /// SetListView_TSRawData and OnActivated dereference it.
        /// </summary>
        DataCenter m_Instance;

        /// <summary>
        /// Read in the constructor and again on each activation while ShowFlag is false.
        /// </summary>
        AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        /// <summary>
        /// Created on the first code-list click when ShowFlag is false, then reused on later
        /// clicks, so its OK handler is attached only once.
        /// </summary>
        CodeListSelectForm m_CodeList;

        /// <summary>
        /// Only the VisibleCode setter updates this field. InitalCodeVisible sets the controls
        /// directly, so the field can differ from what is on screen.
        /// </summary>
        bool m_VisibleCode = true;

        #endregion

        #region Constructor

        public BaseInputRawDataForm()
        {
            InitializeComponent();
        }

        public BaseInputRawDataForm(DataCenter instance)
        {
            InitializeComponent();

            m_Instance = instance;

            InitComboBoxStack();

            button_CodeList.Icon = AppResources.LoadIcon(IconType.CodeList);

            InitalCodeVisible();

            InitListView();

            m_AnglePrmIO.Read();
        }

        void InitComboBoxStack()
        {
            // These are the same keys BaseInputCoordinateForm defines, so both forms draw on one
            // input history.
            comboBox_Name.ReadStack(BaseInputCoordinateForm.RegKeyInputPointName);
            comboBox_Code.ReadStack(BaseInputCoordinateForm.RegKeyInputCode);
            comboBox_Note.ReadStack(BaseInputCoordinateForm.RegKeyInputNote);

            // Only code and note are blanked after loading their history. The name field is left
            // as ReadStack leaves it.
            comboBox_Code.Text = string.Empty;
            comboBox_Note.Text = string.Empty;
        }

        void InitalCodeVisible()
        {
            // The settings are read fresh on each call, so a change to the code-display option
            // takes effect at the next activation.
            InportExportPrmIO io = new InportExportPrmIO();
            io.Read();

            label_Code.Visible = io.DspCode;
            comboBox_Code.Visible = io.DspCode;
            button_CodeList.Visible = io.DspCode;
        }

        void InitListView()
        {
            listView.Columns.Clear();
            listView.AddColumns(Properties.Resources.ListView_Item, 150);
            listView.AddColumns(Properties.Resources.ListView_Data, 200, HorizontalAlignment.Right);
            listView.Items.Clear();
        }

        #endregion

        #region Property

        /// <summary>
        /// DataCenterを取得・設定します。
        /// </summary>
        protected DataCenter DataCenter
        {
            get { return m_Instance; }
            set { m_Instance = value; }
        }
        /// <summary>
        /// Setting this shows or hides the code label, combo and list button together.
        /// </summary>
        protected bool VisibleCode
        {
            get { return m_VisibleCode; }
            set
            {
                m_VisibleCode = value;
                label_Code.Visible = value;
                comboBox_Code.Visible = value;
                button_CodeList.Visible = value;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// The code is stored only when non-empty, so blank codes never enter its history, and the
        /// code combo is then set to its first history entry. Name and note are written
        /// unconditionally.
        /// </summary>
        protected void WriteStack()
        {
            comboBox_Name.WriteStack();
            if (comboBox_Code.Text != string.Empty)
            {
                comboBox_Code.WriteStack();
                comboBox_Code.SelectFirstStackItem();
            }
            comboBox_Note.WriteStack();
        }

        /// <summary>
        /// Returns false after warning and moving focus to the name box when no name is entered.
        /// RecordToDB stops recording on false.
        /// </summary>
        protected bool CheckPointName()
        {
            // 点名が未入力の場合
            if (comboBox_Name.Text == string.Empty)
            {
                MesBox.Show(global::ObveDex.Mobile.App.Properties.Resources.MessageInputPointName,
                                MessageBoxIcon.Warning);
                comboBox_Name.Focus();
                return false;
            }
            return true;

        }

        /// <summary>
        /// A null argument leaves the list untouched. The rows come in a fixed order: SD and HD
        /// only when a slope distance exists, then HA, VA, HT only while the height field is
        /// visible, then prism constant, date and time.
        /// </summary>
        protected void SetListView_TSRawData(TSRawData tsRawData)
        {
            if (tsRawData == null)
            {
                return;
            }
            listView.Items.Clear();

            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                listView.AddList(Properties.Resources.ListView_SD, AppResources.ToString(tsRawData.SlopeDistance));
                listView.AddList(Properties.Resources.ListView_HD, AppResources.ConvertHD(tsRawData));
            }

            // The horizontal angle is shown relative to the backsight input angle stored for the
            // current station.
            Angle bsInputAngle = GetBSInputAngle(this.DataCenter, this.DataCenter.CurrentStation.StationID);

            listView.AddList(Properties.Resources.ListView_HA, AppResources.ToStringHA(tsRawData.HorizontalAngle, bsInputAngle));
            listView.AddList(Properties.Resources.ListView_VA, AppResources.ToStringVA(tsRawData.VerticalAngle));

            if (comboBox_HT.Visible)
            {
                listView.AddList(Properties.Resources.ListView_HT, AppResources.ToString(tsRawData.TargetHeight));
            }

            listView.AddList(Properties.Resources.ListView_PrismConst, AppResources.ToString_PrismConst(tsRawData.PrismConst));
            listView.AddList(Properties.Resources.ListView_MeasureDate, AppResources.ToStringDate(tsRawData.TimeStamp));
            listView.AddList(Properties.Resources.ListView_MeasureTime, AppResources.ToStringTime(tsRawData.TimeStamp));
        }

        /// <summary>
        /// Returns Angle.DataEmpty when no station record matches stationID.
        /// </summary>
        public static Angle GetBSInputAngle(DataCenter instance, int stationID)
        {
            Angle angle = Angle.DataEmpty;

            // 測定記号取得
            DbStation dbStation = DbStation.SearchDB(instance.DBConnection, stationID);

            if (dbStation != null)
            {
                angle = dbStation.BSInputAngle;
            }
            return angle;
        }
        #endregion

        #region Event

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The point-name history depends on the job, so it is reloaded here while the
                // typed name is kept and put back afterwards.
                if (ShowFlag == false)
                {
                    // JOBが変更された可能性があるので読み込みなおし
                    string point = comboBox_Name.Text;

                    comboBox_Name.JobDepend = true;
                    comboBox_Name.ReadStack(BaseInputCoordinateForm.RegKeyInputPointName);
                    comboBox_Name.Text = point;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                if (ShowFlag == false)
                {
                    InitalCodeVisible();

                    m_AnglePrmIO.Read();
                }

                // If setup is done and the instrument Z is empty, the height field is hidden. In
                // every other case it is shown and enabled. For example, a station set up without
                // an elevation hides HT, and SetListView_TSRawData then omits the HT row.
                if (DataCenter.CurrentStation.SetupDone)
                {
                    if (DataCenter.CurrentStation.InstrumentCoordinate.Z != Distance.DataEmpty)
                    {
                        label_HT.Visible = true;
                        comboBox_HT.Visible = true;

                        comboBox_HT.Enabled = true;
                    }
                    else
                    {
                        label_HT.Visible = false;
                        comboBox_HT.Visible = false;
                    }
                }
                else
                {
                    label_HT.Visible = true;
                    comboBox_HT.Visible = true;

                    comboBox_HT.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Event_ButtonCodeList_Click(object sender, EventArgs e)
        {
            try
            {
                // The current target height is saved to its history before the form hands control
                // to the code picker.
                comboBox_HT.WriteStack();

                // The dialog is created for each click and disposed after use. The code is copied
                // only on OK.
                if (this.ShowFlag)  // FFACE使用時
                {
                    using (CodeListSelectForm form = new CodeListSelectForm())
                    {
                        if(DialogResult.OK == form.ShowDialog())
                        {
                            comboBox_Code.Text = form.SelectedCode.Code;
                        }
                    }
                }
                else    // PFACE使用時
                {
                    if (m_CodeList == null)
                    {
                        m_CodeList = new CodeListSelectForm();
                        m_CodeList.CoordListClick += new EventHandler(codeListForm_ButtonOK_Click);

                        this.Add(m_CodeList);
                    }
                    // The page is added to this form only once, then navigated to on each click.
                    MoveToThePage(m_CodeList);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The code that was already entered is saved to history before the picked code replaces
        /// it.
        /// </summary>
        void codeListForm_ButtonOK_Click(object sender, EventArgs e)
        {
            comboBox_Code.WriteStack();

            comboBox_Code.Text = m_CodeList.SelectedCode.Code;
        }
        #endregion
    }
}
