/*
 * Settings dialog where the user picks the order in which coordinate lists show their three
 * components, stored through CoordinatePrmIO. On load it reads the stored parameters and relabels
 * the first two combo entries with XYZ/ZXY or NEZ/ZNE wording, depending on DspLabel. It then
 * selects the stored CoordListOrder index. OK writes the selected index back and closes with an OK
 * result, and Cancel closes without writing. The designer-wired form_ handlers only forward to the
 * Event_ handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 各リスト画面の設定画面
	/// </summary>
	internal sealed class BaseListSettingForm : UIParts.BaseForm
	{
		/// <summary>
		/// Shared by Event_Load and the OK handler: Read fills it on load, and the OK handler
		/// changes only CoordListOrder before calling Write.
		/// </summary>
		private CoordinatePrmIO m_CoordinatePrmIO = new CoordinatePrmIO();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseListSettingForm()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// PageLoad イベントの処理
		/// </summary>
		private void Event_Load(object sender, EventArgs e)
		{
			try
			{
				m_CoordinatePrmIO.Read();
				
				// The guard keeps the relabelling from indexing past the end if the list has fewer
				// than two entries; the two-item list built in InitializeComponent always passes.
				if (this.comboBox_CoordOrder.Items.Count >= 2 )
				{
					// DspLabel 0 picks XYZ-style labels and any other value picks NEZ-style
					// labels; item positions stay the same, so a stored order index selects the
					// same slot in either wording.
					if(m_CoordinatePrmIO.DspLabel == 0)
					{
						this.comboBox_CoordOrder.Items[0] = Properties.Resources.ComboBox_ListOrder_XYZ;
						this.comboBox_CoordOrder.Items[1] = Properties.Resources.ComboBox_ListOrder_ZXY;
					}
					else
					{
						this.comboBox_CoordOrder.Items[0] = Properties.Resources.ComboBox_ListOrder_NEZ;
						this.comboBox_CoordOrder.Items[1] = Properties.Resources.ComboBox_ListOrder_ZNE;
					}
				}
				
				// The stored order is used directly as an index, so a value outside the item range
				// throws and is reported by the catch below.
				this.comboBox_CoordOrder.SelectedIndex = m_CoordinatePrmIO.CoordListOrder;
			}
			catch(Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		///		OK時のイベント
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// If nothing is selected, SelectedIndex is -1, and that value is stored as it is.
				m_CoordinatePrmIO.CoordListOrder = this.comboBox_CoordOrder.SelectedIndex;
				// If Write throws, CloseOK is skipped and the form stays open with the error
				// shown.
				m_CoordinatePrmIO.Write();
				this.CloseOK();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		///		Cancel時のイベント
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_CoordOrder;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_CoordOrder;

		private void form_Load(object sender, EventArgs e)
		{
			Event_Load(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		
		/// <summary>
		///		片付けを行う
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListSettingForm));
			this.label_CoordOrder = new System.Windows.Forms.Label();
			this.comboBox_CoordOrder = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.SuspendLayout();
			// 
			// label_CoordOrder
			// 
			resources.ApplyResources(this.label_CoordOrder, "label_CoordOrder");
			this.label_CoordOrder.Name = "label_CoordOrder";
			// 
			// comboBox_CoordOrder
			// 
			this.comboBox_CoordOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_CoordOrder.Items.AddRange(new object[] {
				resources.GetString("comboBox_CoordOrder.Items"),
				resources.GetString("comboBox_CoordOrder.Items1")});
			resources.ApplyResources(this.comboBox_CoordOrder, "comboBox_CoordOrder");
			this.comboBox_CoordOrder.Name = "comboBox_CoordOrder";
			// 
			// BaseListSettingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.comboBox_CoordOrder);
			this.Controls.Add(this.label_CoordOrder);
			this.HelpContents = "coord_view_sett";
			this.Name = "BaseListSettingForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.Load += new System.EventHandler(this.form_Load);
			this.Controls.SetChildIndex(this.label_CoordOrder, 0);
			this.Controls.SetChildIndex(this.comboBox_CoordOrder, 0);
			this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
