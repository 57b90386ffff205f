namespace ObveDex.Mobile.DataExchange
{
	partial class LogConditionExportForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogConditionExportForm));
			this.checkBox_Period = new System.Windows.Forms.CheckBox();
			this.label_From = new System.Windows.Forms.Label();
			this.dateTimePicker_From = new System.Windows.Forms.DateTimePicker();
			this.label_To = new System.Windows.Forms.Label();
			this.dateTimePicker_To = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// checkBox_Period
			// 
			resources.ApplyResources(this.checkBox_Period, "checkBox_Period");
			this.checkBox_Period.Name = "checkBox_Period";
			// 
			// label_From
			// 
			resources.ApplyResources(this.label_From, "label_From");
			this.label_From.Name = "label_From";
			// 
			// dateTimePicker_From
			// 
			resources.ApplyResources(this.dateTimePicker_From, "dateTimePicker_From");
			this.dateTimePicker_From.Name = "dateTimePicker_From";
			// 
			// label_To
			// 
			resources.ApplyResources(this.label_To, "label_To");
			this.label_To.Name = "label_To";
			// 
			// dateTimePicker_To
			// 
			resources.ApplyResources(this.dateTimePicker_To, "dateTimePicker_To");
			this.dateTimePicker_To.Name = "dateTimePicker_To";
			// 
			// LogConditionExportForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.checkBox_Period);
			this.Controls.Add(this.label_From);
			this.Controls.Add(this.dateTimePicker_From);
			this.Controls.Add(this.label_To);
			this.Controls.Add(this.dateTimePicker_To);
			this.MenuItemEndVisible = true;
			this.Name = "LogConditionExportForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBox_Period;
		private System.Windows.Forms.Label label_From;
		private System.Windows.Forms.DateTimePicker dateTimePicker_From;
		private System.Windows.Forms.Label label_To;
		private System.Windows.Forms.DateTimePicker dateTimePicker_To;
	}
}
