/*
 * Lists the cross sections of the current alignment, draws the selected one, and adds or deletes
 * cross sections. SetupList loads the sections of dc.XSectType, completes each one and lists it,
 * keeping m_XSections in row order so that a selected row index also indexes it. Add builds an
 * XSection from the typed cumulative distance and the grid rows, places its center through
 * RoadCalc.CalcCoordinate and passes it to InputXSection.AddXSection. Delete passes the selected
 * section to DeleteXSection. After either change, Reload rebuilds the road data through
 * RoadCadComponent and relists.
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
	/// 横断の設計画面
	/// 選択中の路線の横断（測点ごとの構成点）を一覧し、選んだ横断を横断図に描く。
	/// 累加距離と構成点（コード・中心からの離れ・標高）を入力して横断を追加し、選んだ横断を削除する。
	/// </summary>
	internal sealed class XSectionDesignForm : BaseForm
	{
		private readonly DataCenter m_Dc;
		/// <summary>
		/// Kept in the same order as the list rows; row indexes are used to index it.
		/// </summary>
		private List<XSection> m_XSections = new List<XSection>();

		internal BaseListView listView_XSection;
		internal XSectionCadControl xSectionCadControl;
		internal TextBox textBox_Cumulative;
		internal DataGridView dataGridView_Point;
		internal Button button_Add;
		internal Button button_Delete;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public XSectionDesignForm(DataCenter dc)
		{
			m_Dc = dc;
			this.SuspendLayout();
			this.Text = Resources.TitleDesignXSectionData;
			this.ClientSize = new System.Drawing.Size(720, 520);
			this.StartPosition = FormStartPosition.CenterParent;

			this.listView_XSection = new BaseListView();
			this.listView_XSection.Name = "listView_XSection";
			this.listView_XSection.Dock = DockStyle.Left;
			this.listView_XSection.Width = 220;
			this.listView_XSection.View = View.Details;
			this.listView_XSection.FullRowSelect = true;
			this.listView_XSection.MultiSelect = false;
			this.listView_XSection.HideSelection = false;
			this.listView_XSection.AddColumns(Resources.PointName, 86);
			this.listView_XSection.AddColumns(Resources.Title_Cumulative, 130);
			this.listView_XSection.SelectedIndexChanged += new EventHandler(this.listView_XSection_SelectedIndexChanged);

			this.xSectionCadControl = new XSectionCadControl();
			this.xSectionCadControl.Name = "xSectionCadControl";
			this.xSectionCadControl.Dock = DockStyle.Fill;

			Panel input = new Panel();
			input.Dock = DockStyle.Bottom;
			input.Height = 170;
			this.textBox_Cumulative = new TextBox();
			this.textBox_Cumulative.Name = "textBox_Cumulative";
			this.textBox_Cumulative.SetBounds(140, 4, 120, 24);
			this.button_Add = new Button();
			this.button_Add.Name = "button_Add";
			this.button_Add.Text = "Add";
			this.button_Add.SetBounds(270, 2, 90, 26);
			this.button_Add.Click += new EventHandler(this.button_Add_Click);
			this.button_Delete = new Button();
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Text = "Delete";
			this.button_Delete.SetBounds(370, 2, 90, 26);
			this.button_Delete.Click += new EventHandler(this.button_Delete_Click);
			this.dataGridView_Point = new DataGridView();
			this.dataGridView_Point.Name = "dataGridView_Point";
			this.dataGridView_Point.SetBounds(4, 34, 520, 130);
			this.dataGridView_Point.Columns.Add("Code", "Code");
			this.dataGridView_Point.Columns.Add("CLLength", Resources.XSectionLabelCLLength);
			this.dataGridView_Point.Columns.Add("Height", Resources.XSectionLabelElevation);
			Label label = new Label();
			label.Text = Resources.Title_Cumulative;
			label.SetBounds(4, 8, 130, 20);
			input.Controls.Add(label);
			input.Controls.Add(this.textBox_Cumulative);
			input.Controls.Add(this.button_Add);
			input.Controls.Add(this.button_Delete);
			input.Controls.Add(this.dataGridView_Point);

			this.Controls.Add(this.xSectionCadControl);
			this.Controls.Add(this.listView_XSection);
			this.Controls.Add(input);
			this.xSectionCadControl.BringToFront();
			this.panel_ButtonOK.SendToBack();
			this.ResumeLayout(false);
			// Runs after the layout because it fills the list and clears the drawing control.
			SetupList();
		}

		/// <summary>
		/// 路線の横断を一覧に並べる（構成点と座標を求める）
		/// </summary>
		private void SetupList()
		{
			m_XSections = XSectionControlEx.GetXSectionListWithoutCoordinate(m_Dc, m_Dc.XSectType);
			this.listView_XSection.Items.Clear();
			foreach (XSection xSec in m_XSections)
			{
				// Each section is passed its own XSectionID and BuildForm before it is listed, so
				// selecting a row later draws this same object.
				XSectionControlEx.SetSelectedXSectionData(m_Dc, xSec, xSec.DbXSection.XSectionID, xSec.BuildForm);
				this.listView_XSection.AddList(new string[] { xSec.Name, ((double)xSec.CumulativDist).ToString("0.000", CultureInfo.InvariantCulture) });
			}
			// Relisting clears the selection, so the old drawing is removed.
			this.xSectionCadControl.DeleteSetupData();
		}

		/// <summary>
		/// 横断を変えた後：道路CADの横断を読み直し、一覧を並べ直す
		/// </summary>
		private void Reload()
		{
			// The temporary container is disposed as soon as SetupRoadData returns.
			using (System.ComponentModel.Container container = new System.ComponentModel.Container())
			{
				new RoadCadComponent(container).SetupRoadData(m_Dc);
			}
			SetupList();
		}

		private void listView_XSection_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.listView_XSection.GetSelectedIndex();
			// SelectedIndexChanged also fires when the selection is cleared; the current drawing
			// is kept then.
			if (index < 0)
			{
				return;
			}
			XSection xSec = m_XSections[index];
			this.xSectionCadControl.SetupData(xSec);
			this.xSectionCadControl.SetLabelXSectionText(xSec.Name);
		}

		/// <summary>
		/// 追加：入力した累加距離に入力した構成点の横断を加える
		/// </summary>
		private void button_Add_Click(object sender, EventArgs e)
		{
			try
			{
				// Commits the cell being edited so the last typed point is included.
				this.dataGridView_Point.EndEdit();
				Distance cumulativeDist = Value(this.textBox_Cumulative.Text);
				// A distance that does not parse is ignored without a message.
				if (!cumulativeDist.HasValue)
				{
					return;
				}
				XSection xSec = new XSection();
				xSec.CumulativDist = cumulativeDist;
				foreach (DataGridViewRow row in this.dataGridView_Point.Rows)
				{
					Distance clLength = Value(row.Cells[1].Value);
					// Rows without a numeric distance from the center line are skipped; a blank
					// height is kept as DataEmpty.
					if (row.IsNewRow || !clLength.HasValue)
					{
						continue;
					}
					ComposedPoint cp = new ComposedPoint();
					cp.Code = Convert.ToString(row.Cells[0].Value);
					cp.CLLength = clLength;
					cp.Height = Value(row.Cells[2].Value);
					// The sign picks the side: -3.5 gives Left, 2.0 gives Right, and 0 gives the
					// center point.
					cp.LocationType = clLength < 0.0 ? LocationType.Left : (clLength > 0.0 ? LocationType.Right : LocationType.CenterComposedPoint);
					xSec.ComposedPoints.Add(cp);
				}
				// An offset of 0 gives the point on the center line; null means the distance is
				// outside the alignment.
				RoadPosition position = RoadCalc.CalcCoordinate(m_Dc, cumulativeDist, 0.0);
				if (position == null)
				{
					MesBox.Show(Resources.CommonMessage_OverRange, MessageBoxIcon.Warning);
					return;
				}
				xSec.CenterCoordinate = position.CenterCoord;
				// On success only the point grid is cleared, and the typed distance stays. A
				// rejected section with no composed points gets no message.
				if (InputXSection.AddXSection(m_Dc, xSec, false))
				{
					this.dataGridView_Point.Rows.Clear();
					Reload();
				}
				else if (xSec.ComposedPoints.Count != 0)
				{
					// 構成点のある横断が断られた：その累加距離には既に横断がある
					MesBox.Show(Resources.RoadPlanMessage_AlreadyExistPlusSameCumulative, MessageBoxIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 削除：選んだ横断を削除する
		/// </summary>
		private void button_Delete_Click(object sender, EventArgs e)
		{
			int index = this.listView_XSection.GetSelectedIndex();
			if (index < 0)
			{
				return;
			}
			// The row index matches m_XSections, because both are filled in the same loop.
			InputXSection.DeleteXSection(m_Dc, m_XSections[index]);
			Reload();
		}

		/// <summary>
		/// Takes either the text box string or a grid cell value; null or invariant-culture parse
		/// failure gives DataEmpty.
		/// </summary>
		private static Distance Value(object text)
		{
			double value;
			if (text != null && double.TryParse(text.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return Distance.DataEmpty;
		}
	}
}
