/*
 * Shows the raw observation taken during instrument station setup, with combo boxes for instrument
 * name, instrument height and backsight name. It follows the same pattern as the raw-data input
 * form, but its list is narrower. The list has no horizontal-distance or target-height rows, and
 * it formats the horizontal angle without a backsight reference. The Map button is passed on to
 * subscribers through the ButtonMapClick event.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class BaseInputRawInstForm : BaseFormNextPrev
    {
        #region Field

        /// <summary>
        /// Only stored and exposed here. Unlike the raw-data form, nothing in this class reads a
        /// station from it.
        /// </summary>
        DataCenter m_Instance;

        /// <summary>
        /// Set only through the TSRawData property, which also fills the list.
        /// </summary>
        TSRawData m_TSRawData;

        AnglePrmIO m_AnglePrmIO = new AnglePrmIO();

        #endregion

        #region Constructor

        public BaseInputRawInstForm()
        {
            InitializeComponent();
        }

        public BaseInputRawInstForm(DataCenter instance)
        {
            InitializeComponent();

            m_Instance = instance;

            InitListView();

            // Read once here. Nothing else in this class reads it again.
            m_AnglePrmIO.Read();
        }

        void InitListView()
        {
            listView.Columns.Clear();
            // The columns are narrower than the 150 and 200 pixel columns of the raw-data input
            // form.
            listView.AddColumns(Properties.Resources.ListView_Item, 80);
            listView.AddColumns(Properties.Resources.ListView_Data, 120, HorizontalAlignment.Right);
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

        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set
            {
                m_TSRawData = value;

                SetListView_TSRawData(value);
            }
        }

        #endregion

        /// <summary>
        /// A null observation leaves the list unchanged. SD is listed only when a slope distance
        /// exists.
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
            }

            // HA is formatted on its own, without the backsight input angle used by the raw-data
            // input form.
            listView.AddList(Properties.Resources.ListView_HA, AppResources.ToString(tsRawData.HorizontalAngle));
            listView.AddList(Properties.Resources.ListView_VA, AppResources.ToStringVA(tsRawData.VerticalAngle));
            listView.AddList(Properties.Resources.ListView_PrismConst, AppResources.ToString_PrismConst(tsRawData.PrismConst));
            listView.AddList(Properties.Resources.ListView_MeasureDate, AppResources.ToStringDate(tsRawData.TimeStamp));
            listView.AddList(Properties.Resources.ListView_MeasureTime, AppResources.ToStringTime(tsRawData.TimeStamp));
        }




        #region Event

        /// <summary>
        /// [Map]キーの表示範囲変更通知。
        /// </summary>
        public event EventHandler ButtonMapClick;

        /// <summary>
        /// Raises ButtonMapClick only when there are subscribers. An exception from a handler is
        /// shown as a message instead of being propagated.
        /// </summary>
        protected override void OnButtonMapClicked()
        {
            try
            {
                if (ButtonMapClick != null)
                {
                    ButtonMapClick(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        protected void DrawFace2()
        {
            // Face1への表示処理だけのため何もしない
        }
    }
}
