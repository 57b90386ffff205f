namespace ObveDex.Mobile.App
{
	partial class InputEditPTCoordinateForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditPTCoordinateForm));
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_Class
			// 
			this.comboBox_Class.Items.AddRange(new object[] {
            resources.GetString("comboBox_Class.Items"),
            resources.GetString("comboBox_Class.Items1"),
            resources.GetString("comboBox_Class.Items2"),
            resources.GetString("comboBox_Class.Items3"),
            resources.GetString("comboBox_Class.Items4"),
            resources.GetString("comboBox_Class.Items5"),
            resources.GetString("comboBox_Class.Items6"),
            resources.GetString("comboBox_Class.Items7"),
            resources.GetString("comboBox_Class.Items8"),
            resources.GetString("comboBox_Class.Items9"),
            resources.GetString("comboBox_Class.Items10"),
            resources.GetString("comboBox_Class.Items11"),
            resources.GetString("comboBox_Class.Items12"),
            resources.GetString("comboBox_Class.Items13"),
            resources.GetString("comboBox_Class.Items14"),
            resources.GetString("comboBox_Class.Items15"),
            resources.GetString("comboBox_Class.Items16")});
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "coord_edit";
			this.Name = "InputEditPTCoordinateForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
