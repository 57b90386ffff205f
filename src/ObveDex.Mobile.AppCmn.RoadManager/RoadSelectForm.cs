/*
 * Lists every alignment in the job database by name and, on OK or double-click, stores the chosen
 * alignment's HorizontalID and closes. The current alignment is preselected when the DataCenter
 * has one. Callers read HorizontalID after the dialog returns; it stays 0 unless OK succeeded.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.RoadManager
{
	using DataCenter = ObveDex.Mobile.App.DataCenter;

	/// <summary>
	/// 路線の選択画面
	/// ジョブの路線(中心線)を一覧し、選んだ路線を OK で返す。選択中の路線を選択状態にする。
	/// </summary>
	internal sealed class RoadSelectForm : BaseForm
	{
		internal BaseListView listView_Road;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public RoadSelectForm(DataCenter dc)
		{
			this.SuspendLayout();
			this.Text = Resources.TitleRoadManager;
			this.HelpContents = "road";
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.StartPosition = FormStartPosition.CenterParent;
			this.listView_Road = new BaseListView();
			this.listView_Road.Dock = DockStyle.Fill;
			this.listView_Road.View = View.Details;
			this.listView_Road.FullRowSelect = true;
			this.listView_Road.MultiSelect = false;
			this.listView_Road.HideSelection = false;
			this.listView_Road.AddColumns(Resources.JobInfo_RoadName, 360);
			// A double-click runs the same handler as OK, including the no-selection warning.
			this.listView_Road.DoubleClick += new EventHandler(this.form_ButtonOK_Click);
			foreach (DbAlignment alignment in DbAlignment.GetAlignmentListFromDB(dc.DBConnection))
			{
				ListViewItem item = new ListViewItem(alignment.Name);
				// Tag holds the ID as a boxed int, which OK unboxes with a cast.
				item.Tag = alignment.HorizontalID;
				// The null check covers a job where no alignment has been selected yet.
				item.Selected = dc.Horizontal != null && dc.Horizontal.HorizontalID == alignment.HorizontalID;
				this.listView_Road.Items.Add(item);
			}
			this.Controls.Add(this.listView_Road);
			this.listView_Road.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		/// <summary>選んだ路線の平面線形ID</summary>
		public int HorizontalID { get; private set; }

		/// <summary>
		/// OK:選んだ路線で閉じる
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// With nothing selected, a warning is shown and the form stays open.
				if (this.listView_Road.SelectedItems.Count == 0)
				{
					MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
					return;
				}
				HorizontalID = (int)this.listView_Road.SelectedItems[0].Tag;
				this.CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
