/*
 * Fills a two-column list view with a summary of the current job when the form loads, and closes
 * on OK. The data comes from the DataCenter passed to the constructor, plus static reads from
 * JobInfoPrmIO and RoadInfoPrmIO. The first section shows the job name and job type, and for
 * form-control jobs it adds schema version, structure type and point counts. A blank row and a
 * road-info heading follow, then the road name and cross-section type. If JobInfo is null, the
 * type row is added with its label only.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App;

using ObveDex.Mobile.LANDRiV.IO;

using ObveDex.Mobile.Remote.Office;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// JobInfoForm
	/// </summary>
	internal sealed partial class JobInfoForm : BaseSmallForm
	{
		/// <summary>
		/// Set only by the public constructor; Event_Load reads JobInfo and XSectType from it, so
		/// the load handler relies on that constructor having been used.
		/// </summary>
		private DataCenter m_DataCenter;

        #region "Constructor"
		/// <summary>
		/// Default Constructor
		/// </summary>
        private JobInfoForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// <para>Constructor</para>
		/// </summary>
		public JobInfoForm( DataCenter instance )
		{
			// Any failure in setup is shown through ExceptionMessage instead of propagating, so
			// the form object is still returned to the caller.
			try
			{
				InitializeComponent();
				m_DataCenter = instance;

                this.SetSmallForm(this);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion

        #region "Event Handlers"
        /// <summary>
		/// <para>Load Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
                //listViewのカラムを作る
                listView.AddColumns(Properties.Resources.JobInfo_Item, 80);
                // The item column is fixed at 80 and the value column takes ColumnsWidthMax; the
                // value column is resized again after all rows are added.
                listView.AddColumns(Properties.Resources.JobInfo, listView.ColumnsWidthMax);

                //ジョブ名
                listView.AddList(Properties.Resources.JobInfo_JobName, JobInfoPrmIO.JobName);

                //型式
                if (m_DataCenter.JobInfo != null)
                {
                    // A job type of JobTypeNone gets a single normal-type row; every other type
                    // gets the extra form-control rows below.
                    if (m_DataCenter.JobInfo.JobType == JobType.JobTypeNone)
                    {
                        listView.AddList(Properties.Resources.JobInfo_JobType, Properties.Resources.JobInfo_JobTypeNormal);
                    }
                    else
                    {
                        string sVal;

                        // The version shown is SchemaVersion divided by 100 with ".0" appended, so
                        // a SchemaVersion of 200 appears as "Ver2.0".
                        sVal = string.Format("{0} Ver{1}.0", Properties.Resources.JobInfo_JobTypeFormCtrl, m_DataCenter.JobInfo.SchemaVersion / 100);
                        listView.AddList(Properties.Resources.JobInfo_JobType, sVal);
                        listView.AddList(Properties.Resources.JobInfo_StructureType, m_DataCenter.JobInfo.StructureTypeString);

                        //データ数
                        int cntAll = RecordControl.GetCountFormCtrlTargetPnt(m_DataCenter);
                        // Only Management-section measure points are counted here and shown over
                        // the total target count, so 3 measured out of 10 targets reads "3/10".
                        int cntMes = RecordControl.GetCountMeasurePoint(m_DataCenter, FormControlMeasurePoint.MeasureSectionType.Management);
                        listView.AddList(Properties.Resources.JobInfo_DataNum, string.Format("{0}/{1}", cntMes, cntAll));
                    }
                }
                else
                {
                    //データがない。
                    listView.AddList(Properties.Resources.JobInfo_JobType);
                }

                // An empty row visually separates the job block from the road block.
                listView.AddList(string.Empty);
                listView.AddList(Properties.Resources.JobInfo_RoadInfo);

                {
                    // The braces only scope this local to the road rows.
                    string _roadName = RoadInfoPrmIO.GetRoadName();

                    //道路名
                    listView.AddList(Properties.Resources.JobInfo_RoadName, _roadName);

                    //断面種類
                    listView.AddList(Properties.Resources.JobInfo_XSectType, m_DataCenter.XSectType.Name);

                }

                //最大幅を置きます
                listView.Columns[1].Width = -1;

                Win32API.SendMessage(this.Handle, 0x0001A0, 0, 9);

			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>Button OK Click Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// Plain Close, unlike the station-setup handler, which closes with an OK result.
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>Button StationSetup Click Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonStationSetup_Click( object sender, EventArgs e )
		{
			// CloseOK marks the dialog as accepted, so the caller can tell this exit apart from
			// the plain Close in the OK button handler.
			try
			{
				// close with OK, go StationSetupForm from MainMenuForm
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion
		/// <summary>
		///  Event_ButtonOK_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_OK_Click( object sender, EventArgs e )
		{
			this.Event_ButtonOK_Click( sender, e );
		}
		/// <summary>
		/// Event_ButtonStationSetup_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_StationSetup_Click( object sender, EventArgs e )
		{
			this.Event_ButtonStationSetup_Click( sender, e );
		}
		/// <summary>
		/// Event_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_Load( object sender, EventArgs e )
		{
			this.Event_Load( sender, e );
		}
	}
}
