namespace ObveDex.Mobile.DataExchange
{
	partial class XSectionSelectForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XSectionSelectForm));
			this.label_XSection = new System.Windows.Forms.Label();
			this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
			this.SuspendLayout();
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// label_XSection
			// 
			resources.ApplyResources(this.label_XSection, "label_XSection");
			this.label_XSection.Name = "label_XSection";
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// XSectionSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.label_XSection);
			this.Controls.Add(this.listView);
			this.Name = "XSectionSelectForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label label_XSection;
		private ObveDex.Mobile.App.BaseListView listView;
	}
}
