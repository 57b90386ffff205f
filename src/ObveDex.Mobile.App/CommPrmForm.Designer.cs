namespace ObveDex.Mobile.App
{
	partial class CommPrmForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommPrmForm));
			this.label_CommType = new System.Windows.Forms.Label();
			this.comboBox_CommType = new System.Windows.Forms.ComboBox();
			this.label_Port = new System.Windows.Forms.Label();
			this.comboBox_Port = new System.Windows.Forms.ComboBox();
			this.label_BaudRate = new System.Windows.Forms.Label();
			this.comboBox_BaudRate = new System.Windows.Forms.ComboBox();
			this.checkBox_UseTSComm = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// label_CommType
			// 
			resources.ApplyResources(this.label_CommType, "label_CommType");
			this.label_CommType.Name = "label_CommType";
			// 
			// comboBox_CommType
			// 
			this.comboBox_CommType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_CommType, "comboBox_CommType");
			this.comboBox_CommType.Name = "comboBox_CommType";
			// 
			// label_Port
			// 
			resources.ApplyResources(this.label_Port, "label_Port");
			this.label_Port.Name = "label_Port";
			// 
			// comboBox_Port
			// 
			resources.ApplyResources(this.comboBox_Port, "comboBox_Port");
			this.comboBox_Port.Name = "comboBox_Port";
			// 
			// label_BaudRate
			// 
			resources.ApplyResources(this.label_BaudRate, "label_BaudRate");
			this.label_BaudRate.Name = "label_BaudRate";
			// 
			// comboBox_BaudRate
			// 
			resources.ApplyResources(this.comboBox_BaudRate, "comboBox_BaudRate");
			this.comboBox_BaudRate.Name = "comboBox_BaudRate";
			// 
			// checkBox_UseTSComm
			// 
			resources.ApplyResources(this.checkBox_UseTSComm, "checkBox_UseTSComm");
			this.checkBox_UseTSComm.Name = "checkBox_UseTSComm";
			// 
			// CommPrmForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.label_CommType);
			this.Controls.Add(this.comboBox_CommType);
			this.Controls.Add(this.label_Port);
			this.Controls.Add(this.comboBox_Port);
			this.Controls.Add(this.label_BaudRate);
			this.Controls.Add(this.comboBox_BaudRate);
			this.Controls.Add(this.checkBox_UseTSComm);
			this.Name = "CommPrmForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label label_CommType;
		private System.Windows.Forms.ComboBox comboBox_CommType;
		private System.Windows.Forms.Label label_Port;
		private System.Windows.Forms.ComboBox comboBox_Port;
		private System.Windows.Forms.Label label_BaudRate;
		private System.Windows.Forms.ComboBox comboBox_BaudRate;
		private System.Windows.Forms.CheckBox checkBox_UseTSComm;
	}
}
