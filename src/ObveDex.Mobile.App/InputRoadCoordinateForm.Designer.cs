namespace ObveDex.Mobile.App
{
	partial class InputRoadCoordinateForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputRoadCoordinateForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            // 
            // button_CodeList
            // 
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "road_input_bearing3";
            this.Name = "InputRoadCoordinateForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
