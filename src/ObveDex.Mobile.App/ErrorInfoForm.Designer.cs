namespace ObveDex.Mobile.App
{
	partial class ErrorInfoForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorInfoForm));
			this.OK_Btn = new System.Windows.Forms.Button();
			this.label_ErrorInfo = new System.Windows.Forms.Label();
			this.label_Type = new System.Windows.Forms.Label();
			this.listView = new BaseListView(this.components);
			this.SuspendLayout();
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// OK_Btn
			// 
			resources.ApplyResources(this.OK_Btn, "OK_Btn");
			this.OK_Btn.Name = "OK_Btn";
			this.OK_Btn.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label_ErrorInfo
			// 
			resources.ApplyResources(this.label_ErrorInfo, "label_ErrorInfo");
			this.label_ErrorInfo.Name = "label_ErrorInfo";
			// 
			// label_Type
			// 
			resources.ApplyResources(this.label_Type, "label_Type");
			this.label_Type.Name = "label_Type";
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// ErrorInfoForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
			this.Controls.Add(this.label_Type);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.label_ErrorInfo);
			this.Controls.Add(this.OK_Btn);
			this.HelpButton = false;
			this.Name = "ErrorInfoForm";
			this.Controls.SetChildIndex(this.OK_Btn, 0);
			this.Controls.SetChildIndex(this.label_ErrorInfo, 0);
			this.Controls.SetChildIndex(this.listView, 0);
			this.Controls.SetChildIndex(this.label_Type, 0);
			this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_ErrorInfo;
		private System.Windows.Forms.Button OK_Btn;
		private BaseListView listView;
	}
}
