using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed partial class BackGroundImageDataForm
	{
		private BaseButton button_Layer;
		private BaseButton button_Delete;
		private System.ComponentModel.IContainer components = null;
		private RoadCadControl roadCadControl;
		private CadButtonControl cadButtonControl;
		private BaseListView listView;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage_List;
		private System.Windows.Forms.TabPage tabPage_Map;
		private BaseButton button_Next;
		private BaseButton button_Prev;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImageDataForm));
			this.roadCadControl = new RoadCadControl();
			this.cadButtonControl = new CadButtonControl();
			this.listView = new BaseListView(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage_List = new System.Windows.Forms.TabPage();
			this.tabPage_Map = new System.Windows.Forms.TabPage();
			this.button_Next = new BaseButton();
			this.button_Prev = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage_List.SuspendLayout();
			this.tabPage_Map.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			this.button_First.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Layer_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.tabControl);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// roadCadControl
			// 
			this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.roadCadControl.DataCenter = null;
			resources.ApplyResources(this.roadCadControl, "roadCadControl");
			this.roadCadControl.Name = "roadCadControl";
			this.roadCadControl.OperationMode = CadControl.OpeMode.None;
			// 
			// cadButtonControl
			// 
			this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.Standard;
			this.cadButtonControl.CadControl = this.roadCadControl;
			resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
			this.cadButtonControl.Name = "cadButtonControl";
			this.cadButtonControl.OperationMode = CadControl.OpeMode.None;
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView.CheckBoxes = true;
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage_List);
			this.tabControl.Controls.Add(this.tabPage_Map);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPage_List
			// 
			this.tabPage_List.Controls.Add(this.listView);
			resources.ApplyResources(this.tabPage_List, "tabPage_List");
			this.tabPage_List.Name = "tabPage_List";
			// 
			// tabPage_Map
			// 
			this.tabPage_Map.Controls.Add(this.button_Next);
			this.tabPage_Map.Controls.Add(this.button_Prev);
			this.tabPage_Map.Controls.Add(this.cadButtonControl);
			this.tabPage_Map.Controls.Add(this.roadCadControl);
			resources.ApplyResources(this.tabPage_Map, "tabPage_Map");
			this.tabPage_Map.Name = "tabPage_Map";
			// 
			// button_Next
			// 
			this.button_Next.ButtonType = ButtonType.Normal;
			this.button_Next.ImagePosition = ImagePosition.None;
			resources.ApplyResources(this.button_Next, "button_Next");
			this.button_Next.Name = "button_Next";
			this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
			// 
			// button_Prev
			// 
			this.button_Prev.ButtonType = ButtonType.Normal;
			this.button_Prev.ImagePosition = ImagePosition.None;
			resources.ApplyResources(this.button_Prev, "button_Prev");
			this.button_Prev.Name = "button_Prev";
			this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
			// 
			// BackGroundImageDataForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			this.MapTsIcon = MapTsType.None;
			this.MenuItemEndVisible = true;
			this.Name = "BackGroundImageDataForm";
			this.PanelBottom = false;
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage_List.ResumeLayout(false);
			this.tabPage_Map.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
