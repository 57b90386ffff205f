/*
 * Edits the vertical intersection points of the current alignment in a grid of point name,
 * cumulative distance, height and VCL, with a profile view above it. The view is redrawn on every
 * cell change or row removal, from a fresh DataCenter that holds only the grid's parsed points, so
 * dc is not changed before OK. OK commits the pending edit, refuses to save if any non-new row
 * failed to parse, and passes the sorted list to RoadPlan.StoreVertical.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.RoadPlan
{
	/// <summary>
	/// 縦断の設計画面
	/// 選択中の路線の縦断変化点（累加距離・計画高・縦断曲線長）を一覧で入力・修正し、縦断図に描く。
	/// OK で縦断変化点をジョブのデータベースに記録する。
	/// </summary>
	internal sealed class VerticalDesignForm : BaseForm
	{
		private readonly DataCenter m_Dc;

		internal VerticalCadControl verticalCadControl;
		internal DataGridView dataGridView;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public VerticalDesignForm(DataCenter dc)
		{
			m_Dc = dc;
			this.SuspendLayout();
			this.Text = Resources.TitleDesignVerticalData;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.StartPosition = FormStartPosition.CenterParent;

			this.verticalCadControl = new VerticalCadControl();
			this.verticalCadControl.Name = "verticalCadControl";
			this.verticalCadControl.Dock = DockStyle.Fill;

			this.dataGridView = new DataGridView();
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.Dock = DockStyle.Bottom;
			this.dataGridView.Height = 180;
			this.dataGridView.Columns.Add("Station", Resources.PointName);
			this.dataGridView.Columns.Add("CumulativeDist", Resources.Title_Cumulative);
			this.dataGridView.Columns.Add("Height", Resources.XSectionLabelHeight);
			this.dataGridView.Columns.Add("VCL", "VCL");
			// The point-name column is read-only because it is derived from the cumulative
			// distance whenever that cell changes.
			this.dataGridView.Columns[0].ReadOnly = true;
			this.dataGridView.Columns[1].Width = 130;
			// A copy is sorted so that dc.PVIPntList keeps its own order.
			List<DbPVIPnt> pvis = new List<DbPVIPnt>(dc.PVIPntList);
			pvis.Sort(delegate(DbPVIPnt p, DbPVIPnt q) { return ((double)p.CumulativeDist).CompareTo((double)q.CumulativeDist); });
			foreach (DbPVIPnt pvi in pvis)
			{
				this.dataGridView.Rows.Add(XSectionControl.GetCenterName(dc, pvi.CumulativeDist), ToText(pvi.CumulativeDist), ToText(pvi.Height), ToText(pvi.VCL));
			}
			// The handlers are attached after the initial rows are added, so filling the grid does
			// not run them.
			this.dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
			this.dataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);

			this.Controls.Add(this.verticalCadControl);
			this.Controls.Add(this.dataGridView);
			this.verticalCadControl.BringToFront();
			this.panel_ButtonOK.SendToBack();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOKClick);
			// The first drawing waits until Load, after the form and grid exist.
			this.Load += new EventHandler(this.form_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 一覧の縦断変化点（累加距離と計画高のある行、累加距離の順）
		/// </summary>
		internal List<DbPVIPnt> GetPVIPnts()
		{
			List<DbPVIPnt> list = new List<DbPVIPnt>();
			foreach (DataGridViewRow row in this.dataGridView.Rows)
			{
				Distance cumulativeDist = Value(row.Cells[1].Value);
				Distance height = Value(row.Cells[2].Value);
				// The new-row placeholder and rows without a numeric distance or height are
				// skipped.
				if (row.IsNewRow || !cumulativeDist.HasValue || !height.HasValue)
				{
					continue;
				}
				Distance vcl = Value(row.Cells[3].Value);
				DbPVIPnt pnt = new DbPVIPnt();
				pnt.CumulativeDist = cumulativeDist;
				pnt.Height = height;
				// A blank or non-numeric VCL is stored as 0 instead of making the row invalid.
				pnt.VCL = vcl.HasValue ? vcl : (Distance)0.0;
				list.Add(pnt);
			}
			// Sorting means rows typed out of order still give points in ascending distance.
			list.Sort(delegate(DbPVIPnt p, DbPVIPnt q) { return ((double)p.CumulativeDist).CompareTo((double)q.CumulativeDist); });
			return list;
		}

		/// <summary>
		/// 一覧の縦断変化点で縦断図を描き直す（データセンターは OK まで変えない）
		/// </summary>
		private void DrawProfile()
		{
			DataCenter preview = new DataCenter();
			preview.PVIPntList = GetPVIPnts();
			this.verticalCadControl.SetupData(preview);
		}

		private void form_Load(object sender, EventArgs e)
		{
			DrawProfile();
		}

		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == 1)
			{
				// Setting column 0 raises this event again, but only for column 0, so it just
				// redraws and does not loop.
				this.dataGridView.Rows[e.RowIndex].Cells[0].Value = XSectionControl.GetCenterName(m_Dc, Value(this.dataGridView.Rows[e.RowIndex].Cells[1].Value));
			}
			DrawProfile();
		}

		private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			DrawProfile();
		}

		/// <summary>
		/// OK：縦断変化点を記録して閉じる
		/// </summary>
		private void form_ButtonOKClick(object sender, EventArgs e)
		{
			try
			{
				// Commits the cell being edited so its value is counted.
				this.dataGridView.EndEdit();
				List<DbPVIPnt> pviPnts = GetPVIPnts();
				// 数値でない行（追加用の行を除く）があれば記録しない
				if (pviPnts.Count < this.dataGridView.Rows.Count - 1)
				{
					// Example: four data rows plus the new row give Rows.Count 5; if only three
					// parse, 3 < 4 and this warning is shown.
					MesBox.Show(Resources.CommonMessage_CheckInputData, MessageBoxIcon.Warning);
					return;
				}
				ObveDex.Mobile.App.RoadPlan.StoreVertical(m_Dc, pviPnts);
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private static string ToText(Distance value)
		{
			return value.HasValue ? ((double)value).ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
		}

		/// <summary>
		/// Null or text that does not parse in invariant culture gives DataEmpty; for example
		/// "1,234" fails, because NumberStyles.Float allows no thousands separator.
		/// </summary>
		private static Distance Value(object cell)
		{
			double value;
			if (cell != null && double.TryParse(cell.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return Distance.DataEmpty;
		}
	}
}
