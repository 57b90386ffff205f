namespace ObveDex.Mobile.App
{
    partial class FolderSelectFormCE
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView_Folder = new System.Windows.Forms.TreeView();
            this.listView_Folder = new BaseListView(this.components);
            this.comboBox_Extend = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Extend = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_Extend);
            this.panel_Top.Controls.Add(this.label_Extend);
            this.panel_Top.Controls.Add(this.listView_Folder);
            this.panel_Top.Controls.Add(this.treeView_Folder);
            this.panel_Top.Size = new System.Drawing.Size(630, 415);
            // 
            // treeView_Folder
            // 
            this.treeView_Folder.Location = new System.Drawing.Point(5, 5);
            this.treeView_Folder.Name = "treeView_Folder";
            this.treeView_Folder.Size = new System.Drawing.Size(315, 373);
            this.treeView_Folder.TabIndex = 0;
            this.treeView_Folder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Folder_AfterSelect);
            // 
            // listView_Folder
            // 
            this.listView_Folder.Location = new System.Drawing.Point(326, 5);
            this.listView_Folder.Name = "listView_Folder";
            this.listView_Folder.SelectMode = false;
            this.listView_Folder.Size = new System.Drawing.Size(306, 376);
            this.listView_Folder.TabIndex = 1;
            this.listView_Folder.UseCompatibleStateImageBehavior = false;
            this.listView_Folder.View = System.Windows.Forms.View.Details;
            this.listView_Folder.GotFocus += new System.EventHandler(this.listView_Folder_GotFocus);
            // 
            // comboBox_Extend
            // 
            this.comboBox_Extend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Extend.FormattingEnabled = true;
            this.comboBox_Extend.Location = new System.Drawing.Point(60, 384);
            this.comboBox_Extend.Name = "comboBox_Extend";
            this.comboBox_Extend.Size = new System.Drawing.Size(240, 26);
            this.comboBox_Extend.TabIndex = 2;
            this.comboBox_Extend.SelectedIndexChanged += new System.EventHandler(this.comboBoxExtend_SelectedIndexChanged);
            // 
            // label_Extend
            // 
            this.label_Extend.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Extend.Location = new System.Drawing.Point(3, 386);
            this.label_Extend.Name = "label_Extend";
            this.label_Extend.Size = new System.Drawing.Size(50, 20);
            this.label_Extend.TabIndex = 3;
            this.label_Extend.Text = "種類";
            // 
            // FolderSelectFormCE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Name = "Form1";
            this.Text = "器械：フォルダ選択";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView treeView_Folder;
        private System.Windows.Forms.Label label_Extend;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Extend;
        private BaseListView listView_Folder;
    }
}
