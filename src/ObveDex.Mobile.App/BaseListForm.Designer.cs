using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	partial class BaseListForm
	{
		/// <summary>必要なデザイナ変数です。</summary>
		private System.ComponentModel.IContainer components;

		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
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

		/// <summary>デザイナ サポートに必要なメソッドです。</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListForm));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.virtualListView = new BaseVirtualListView();
			this.menuItem_Setting = new System.Windows.Forms.MenuItem();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.virtualListView);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Setting});
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList, "imageList");
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// virtualListView
			// 
			resources.ApplyResources(this.virtualListView, "virtualListView");
			this.virtualListView.FullRowSelect = true;
			this.virtualListView.ItemsCount = 0;
			this.virtualListView.Name = "virtualListView";
			this.virtualListView.SmallImageList = this.imageList;
			this.virtualListView.UseCompatibleStateImageBehavior = false;
			this.virtualListView.View = System.Windows.Forms.View.Details;
			this.virtualListView.VirtualMode = true;
			this.virtualListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.virtualListView_RetrieveVirtualItem);
			// 
			// menuItem_Setting
			// 
			this.menuItem_Setting.Index = 8;
			resources.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
			this.menuItem_Setting.Click += new System.EventHandler(this.menuItem_Setting_Click);
			// 
			// BaseListForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "BaseListForm";
			this.PanelBottom = false;
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ImageList imageList;
		/// <summary>virtualListView</summary>
		protected BaseVirtualListView virtualListView;
		private System.Windows.Forms.MenuItem menuItem_Setting;
	}
}
