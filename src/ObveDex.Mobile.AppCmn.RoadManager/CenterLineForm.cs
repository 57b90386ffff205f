/*
 * Lets the user change the radius R of the inner IPs of the current alignment and preview the
 * resulting line elements. The constructor lays out the IP list, an R edit bar and the element
 * list, then a CenterLine object fills the IP list, and the elements are first loaded from the
 * database. Set changes R only in the in-memory CenterLineData, recalculates the elements for
 * display and marks the form as edited. OK writes R back to the TblPI rows, recalculates the
 * center line and reloads coordinates through RoadManager.SetupCoordData, but only when something
 * was edited.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.RoadManager
{
	using DataCenter = ObveDex.Mobile.App.DataCenter;

	/// <summary>
	/// 中心線の設計画面
	/// 選択中の路線の IP（点名・座標・R・A1・A2）と要素（開始測点・累加距離・種類・長さ・R）を一覧する。
	/// IP の R を変えると要素を計算し直して表示し、OK で R を記録して中心線を計算し直す。
	/// </summary>
	internal sealed class CenterLineForm : BaseForm
	{
		private readonly DataCenter m_Dc;
		private readonly CenterLine m_CenterLine;
		/// <summary>
		/// Set turns this on; OK reads it to decide whether to write to the database.
		/// </summary>
		private bool m_Edited;

		internal BaseListView listView_IP;
		internal BaseListView listView_Element;
		internal TextBox textBox_R;
		internal Button button_SetR;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public CenterLineForm(DataCenter dc)
		{
			m_Dc = dc;
			this.SuspendLayout();
			this.Text = Resources.TitleDesignCenterData;
			this.ClientSize = new System.Drawing.Size(560, 480);
			this.StartPosition = FormStartPosition.CenterParent;

			this.listView_IP = NewListView("listView_IP");
			this.listView_IP.Dock = DockStyle.Top;
			this.listView_IP.Height = 180;
			this.listView_Element = NewListView("listView_Element");
			this.listView_Element.Dock = DockStyle.Fill;
			this.listView_Element.AddColumns(Resources.PointName, 100);
			this.listView_Element.AddColumns(Resources.Title_Cumulative, 130);
			this.listView_Element.AddColumns("Type", 100);
			this.listView_Element.AddColumns(Resources.XSectionLabelLength, 90);
			this.listView_Element.AddColumns("R", 80);

			Panel edit = new Panel();
			edit.Dock = DockStyle.Top;
			edit.Height = 32;
			Label label = new Label();
			label.Text = "R";
			label.SetBounds(4, 8, 30, 20);
			this.textBox_R = new TextBox();
			this.textBox_R.Name = "textBox_R";
			this.textBox_R.SetBounds(40, 4, 100, 24);
			this.button_SetR = new Button();
			this.button_SetR.Name = "button_SetR";
			this.button_SetR.Text = "Set";
			this.button_SetR.SetBounds(150, 2, 80, 26);
			this.button_SetR.Click += new EventHandler(this.button_SetR_Click);
			edit.Controls.Add(label);
			edit.Controls.Add(this.textBox_R);
			edit.Controls.Add(this.button_SetR);

			this.Controls.Add(this.listView_Element);
			this.Controls.Add(edit);
			this.Controls.Add(this.listView_IP);
			// Bringing the Fill-docked element list to the front makes it lay out last, so it
			// takes the space left by the Top-docked IP list and edit bar.
			this.listView_Element.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOKClick);
			this.ResumeLayout(false);

			// Built after the layout because it fills listView_IP; dc.Horizontal is dereferenced
			// here, so a current alignment must exist before the form opens.
			m_CenterLine = new CenterLine(dc, dc.Horizontal, this.listView_IP);
			m_CenterLine.InitialListViewData();
			// The first element list comes from the stored rows, not from a recalculation.
			SetupElements(DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID));
		}

		private static BaseListView NewListView(string name)
		{
			BaseListView listView = new BaseListView();
			listView.Name = name;
			listView.View = View.Details;
			listView.FullRowSelect = true;
			listView.MultiSelect = false;
			listView.HideSelection = false;
			return listView;
		}

		/// <summary>
		/// 要素を開始点の累加距離の順に一覧に並べる
		/// </summary>
		private void SetupElements(List<DbGmElement> elements)
		{
			// Sorts the list it is given in place, so the caller's list is reordered too.
			elements.Sort(DbGmElement.CompareByCumulativeDist);
			this.listView_Element.Items.Clear();
			foreach (DbGmElement element in elements)
			{
				// The point name is derived from the element's cumulative distance, and straight
				// lines get a blank R column.
				this.listView_Element.AddList(new string[] {
					XSectionControl.GetCenterName(m_Dc, element.CumulativeDist),
					ToText(element.CumulativeDist),
					element.LineType.ToString(),
					ToText(element.Length),
					element.LineType == LineElementType.StraightLine ? string.Empty : ToText(element.R1) });
			}
		}

		/// <summary>
		/// 設定：選んだ IP（始点・終点を除く）の R を変え、要素を計算し直して表示する
		/// </summary>
		private void button_SetR_Click(object sender, EventArgs e)
		{
			List<CenterLineData.IPData> ips = m_CenterLine.CenterLineData.IPList;
			int index = this.listView_IP.GetSelectedIndex();
			double r;
			// Returns silently on text that does not parse in invariant culture ("150.5" works,
			// "150,5" does not), on a negative R, on no selection, and on the first or last IP.
			// Example: with 5 IPs, only indexes 1 to 3 can be edited.
			if (!double.TryParse(this.textBox_R.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out r) || r < 0.0 ||
				index <= 0 || index >= ips.Count - 1)
			{
				return;
			}
			// The selected row index is used directly as the IPList index, and the IPData object
			// is changed in place.
			ips[index].R = r;
			m_Edited = true;
			// Refills the IP list so the new R shows in it.
			m_CenterLine.InitialListViewData();
			// The element list returned by the recalculation replaces the displayed one; nothing
			// is written to the database here.
			SetupElements(CenterLineData.CalcCenterLine(m_CenterLine.CenterLineData, true));
		}

		/// <summary>
		/// OK：変えた R を記録し、中心線を計算し直して路線を読み直す
		/// </summary>
		private void form_ButtonOKClick(object sender, EventArgs e)
		{
			try
			{
				if (m_Edited)
				{
					DBConnection connection = m_Dc.DBConnection;
					// A null search result counts as no rows. Every row whose CoordID matches an
					// IP is rewritten, whether or not its R changed, and rows with no matching IP
					// are left alone.
					foreach (TblPI row in TblPI.SearchDB(connection, "HorizontalID = @ID", m_Dc.Horizontal.HorizontalID) ?? new List<TblPI>())
					{
						CenterLineData.IPData ip = m_CenterLine.CenterLineData.IPList.Find(p => p.CoordID == DbRow.Int(row["CoordID"]));
						if (ip != null)
						{
							row["R"] = DbRow.Value(ip.R);
							row.UpdateToDB(connection);
						}
					}
					// Runs after the rows are written, and the alignment's coordinate data is then
					// reloaded from the DataCenter.
					CenterLineData.CalcCenterLine(m_CenterLine.CenterLineData, false);
					ObveDex.Mobile.App.RoadManager.SetupCoordData(m_Dc);
				}
				// If nothing was edited, OK closes without touching the database.
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// An empty Distance becomes blank; any other value gets three decimals, e.g. 12.3456
		/// becomes "12.346".
		/// </summary>
		private static string ToText(Distance value)
		{
			return value.HasValue ? ((double)value).ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
		}
	}
}
