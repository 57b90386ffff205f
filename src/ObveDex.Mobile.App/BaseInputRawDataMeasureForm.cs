/*
 * Adds recording of one captured observation to the raw-data input form. Assigning TSRawData fills
 * the list and pre-fills the name and target height from the observation. RecordToDB requires a
 * point name, copies the edited name, height and code back into the observation, writes a
 * backsight record if needed, stores the observation with the note, shows a confirmation and saves
 * the input history. RecordToDB_UnVisible does the same store without validating or copying fields
 * from the controls. The Validated handlers forward to DrawFace2 only while the form is visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class BaseInputRawDataMeasureForm : BaseInputRawDataForm
    {
        #region Field

        /// <summary>
        /// The observation last assigned through TSRawData. The recording methods write it back to
        /// the database, so it must be assigned before they are called.
        /// </summary>
        TSRawData m_TSRawData;

        #endregion

        #region Constructor

        public BaseInputRawDataMeasureForm()
        {
            InitializeComponent();
        }

        public BaseInputRawDataMeasureForm(DataCenter instance)
            : base(instance)
        {
            InitializeComponent();
        }

        #endregion

        #region Property

        public string PointName
        {
            get { return comboBox_Name.Text; }
        }

        /// <summary>
        /// Besides storing the value, the setter refreshes the list and overwrites the name and
        /// height boxes with the observation's own values.
        /// </summary>
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set
            {
                m_TSRawData = value;

                SetListView_TSRawData(value);

                comboBox_Name.Text = value.PointName;

                comboBox_HT.Data = value.TargetHeight;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 現在値をデータベースに記録する。
        /// </summary>
        /// <returns>
        /// データベースに記録が終了できたか
        /// </returns>
        protected bool RecordToDB()
        {
            if (!CheckPointName())
            {
                return false;
            }

            // The controls override the captured values, so any edits the user made are what get
            // stored.
            m_TSRawData.PointName = comboBox_Name.Text;
            m_TSRawData.TargetHeight = comboBox_HT.Data;
            m_TSRawData.PointCode = comboBox_Code.Text;

            AddToDB_BSRaw();

            BasicMeasureControl.AddToDB_NewRawData(this.DataCenter, m_TSRawData, comboBox_Note.Text);

            MesBoxTimerFormEx.ShowRecordedMessage();

            WriteStack();

            return true;
        }

        /// <summary>
        /// A backsight raw record is written only when the current station has no basic-measure
        /// points yet, so effectively only for the first observation recorded at that station. The
        /// entered point name is set as the station's backsight name first.
        /// </summary>
        void AddToDB_BSRaw()
        {
            List<DbBasicMeasurePnt> list = DbBasicMeasurePnt.SearchDbByStationID(this.DataCenter.DBConnection, this.DataCenter.CurrentStation.StationID);

            if (list == null || list.Count == 0)
            {
                Station station = this.DataCenter.CurrentStation;
                station.SetBackSightName(comboBox_Name.Text);

                StationControl.AddToDB_BSRaw(this.DataCenter, m_TSRawData, station);
            }
        }

        /// <summary>
        /// Leaves out the name check, the copy-back from the controls and the history save, so the
        /// observation is stored exactly as it was assigned.
        /// </summary>
        protected void RecordToDB_UnVisible(string note)
        {
            AddToDB_BSRaw();

            BasicMeasureControl.AddToDB_NewRawData(this.DataCenter, m_TSRawData, note);

            MesBoxTimerForm.ShowRecordedMessage();
        }

        #endregion

        #region Event

        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // A height of 0.0 is passed to the target-height history read at each activation.
                comboBox_HT.ReadStack_Height(0.0);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        private void DrawFace2()
        {
            // Face1への表示処理だけのため何もしない
        }

        private void comboBox_Name_Validated(object sender, EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    DrawFace2();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void comboBox_HT_Validated(object sender, EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    DrawFace2();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void comboBox_Code_Validated(object sender, EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    DrawFace2();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
