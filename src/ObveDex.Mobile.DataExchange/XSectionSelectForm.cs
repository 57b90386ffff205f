/*
 * Lists every cross-section measurement in the job with checkboxes and, on OK, returns the checked
 * ones in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 出力する単断面の選択（ジョブの単断面の計測を一覧にし、チェックしたものを返す）
	/// </summary>
	public partial class XSectionSelectForm : BaseSmallForm
	{
		private readonly List<XMeasurePnts> m_List;

		public XSectionSelectForm(App.DataCenter dc)
		{
			InitializeComponent();
			listView.CheckBoxes = true;
			listView.AddColumns(App.Properties.Resources.ListView_XSecName, 120);
			listView.AddColumns(App.Properties.Resources.ListView_Cumulative, 80);
			listView.AddColumns(App.Properties.Resources.ListView_MeasureDate, 120);
			m_List = XMeasurePnts.GetListFromDB(dc.DBConnection);
			foreach (XMeasurePnts pnts in m_List)
			{
				// Rows are added in the same order as m_List, so a list view item's Index is its
				// position in m_List.
				listView.AddList(new string[] { pnts.XSectionName, pnts.CumulativeDist.ToString("M3"), pnts.MsrDate.ToString("yyyy/MM/dd HH:mm") });
			}
			this.SetSmallForm(this);
		}

		/// <summary>選んだ単断面の計測</summary>
		public List<XMeasurePnts> ListXMeasurePnts { get; } = new List<XMeasurePnts>();

		/// <summary>OK：チェックした単断面を選んで閉じる</summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing first keeps a repeated OK from adding the same measurements twice.
				ListXMeasurePnts.Clear();
				foreach (ListViewItem item in listView.CheckedItems)
				{
					// This lookup holds only while the list view keeps its rows in insertion
					// order.
					ListXMeasurePnts.Add(m_List[item.Index]);
				}
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
