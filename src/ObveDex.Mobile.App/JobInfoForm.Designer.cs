namespace ObveDex.Mobile.App
{
	partial class JobInfoForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( JobInfoForm ) );
			this.listView = new BaseListView( this.components );
			this.button_OK = new ObveDex.Mobile.UIParts.BaseButton();
			this.SuspendLayout();
			// 
			// listView
			// 
			resources.ApplyResources( this.listView, "listView" );
			this.listView.Name = "listView";
			// 
			// button_OK
			// 
			this.button_OK.ButtonType = default( ObveDex.Mobile.UIParts.ButtonType );
			this.button_OK.ImagePosition = default( ObveDex.Mobile.UIParts.ImagePosition );
			resources.ApplyResources( this.button_OK, "button_OK" );
			this.button_OK.Name = "button_OK";
			this.button_OK.Click += new System.EventHandler( this.button_OK_Click );
			// 
			// JobInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.button_OK );
			this.Controls.Add( this.listView );
			this.MenuItemEndVisible = true;
			this.Name = "JobInfoForm";
			this.Load += new System.EventHandler( this.form_Load );
			this.Controls.SetChildIndex( this.listView, 0 );
			this.Controls.SetChildIndex( this.button_OK, 0 );
			this.Controls.SetChildIndex( this.panel_ButtonOK, 0 );
			this.ResumeLayout( false );
		}

		#endregion

		private BaseListView listView;
		private ObveDex.Mobile.UIParts.BaseButton button_OK;
	}
}
