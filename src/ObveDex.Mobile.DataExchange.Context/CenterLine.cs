/*
 * Shows the IPs of a centre line in a list view. The constructor loads them through
 * CenterLineData, and InitialListViewData rebuilds the view from CenterLineData.IPList. Because it
 * clears items and columns first, calling it again gives the same view.
 */
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 中心線の IP 一覧（平面線形の IP を一覧に表示し、計算に渡す）
	/// </summary>
	public class CenterLine
	{
		private readonly BaseListView m_ListView;

		public CenterLine(App.DataCenter dc, DbHorizontal horizontal, BaseListView listView)
		{
			m_ListView = listView;
			CenterLineData = new CenterLineData(dc.DBConnection, horizontal);
		}

		/// <summary>中心線のデータ</summary>
		public CenterLineData CenterLineData { get; private set; }

		/// <summary>一覧に IP（点名, N, E, R, A1, A2）を表示する</summary>
		public void InitialListViewData()
		{
			m_ListView.Items.Clear();
			m_ListView.Columns.Clear();
			m_ListView.AddColumns(Resources.PointName, 80);
			m_ListView.AddColumns(Resources.Coordinate_N, 80);
			m_ListView.AddColumns(Resources.Coordinate_E, 80);
			m_ListView.AddColumns("R", 60);
			m_ListView.AddColumns("A1", 60);
			m_ListView.AddColumns("A2", 60);
			foreach (CenterLineData.IPData ip in CenterLineData.IPList)
			{
				// The cells are formatted with "M3", and their order must match the six columns
				// added above.
				m_ListView.AddList(new string[] { ip.Name, ip.Value.N.ToString("M3"), ip.Value.E.ToString("M3"), ip.R.ToString("M3"), ip.A1.ToString("M3"), ip.A2.ToString("M3") });
			}
		}
	}
}
