using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    sealed partial class FolderSelectForm
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView listView_Folder;
        private System.Windows.Forms.TreeView treeView_Folder;
        private System.Windows.Forms.Label label_Extend;
        private ComboBoxString comboBox_Extend;
        private RadioButton radioButton_USBMemory;
        private RadioButton radioButton_Equipment;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSelectForm));
            this.listView_Folder = new System.Windows.Forms.ListView();
            this.treeView_Folder = new System.Windows.Forms.TreeView();
            this.label_Extend = new System.Windows.Forms.Label();
            this.radioButton_Equipment = new System.Windows.Forms.RadioButton();
            this.radioButton_USBMemory = new System.Windows.Forms.RadioButton();
            this.comboBox_Extend = new ObveDex.Mobile.UIParts.ComboBoxString(components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.radioButton_USBMemory);
            this.panel_Top.Controls.Add(this.radioButton_Equipment);
            this.panel_Top.Controls.Add(this.comboBox_Extend);
            this.panel_Top.Controls.Add(this.label_Extend);
            this.panel_Top.Controls.Add(this.listView_Folder);
            this.panel_Top.Controls.Add(this.treeView_Folder);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // listView_Folder
            // 
            this.listView_Folder.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.listView_Folder, "listView_Folder");
            this.listView_Folder.Name = "listView_Folder";
            this.listView_Folder.UseCompatibleStateImageBehavior = false;
            this.listView_Folder.View = System.Windows.Forms.View.Details;
            this.listView_Folder.GotFocus += new System.EventHandler(this.listView_Folder_GotFocus);
            // 
            // treeView_Folder
            // 
            resources.ApplyResources(this.treeView_Folder, "treeView_Folder");
            this.treeView_Folder.Name = "treeView_Folder";
            this.treeView_Folder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Folder_AfterSelect);
            // 
            // label_Extend
            // 
            resources.ApplyResources(this.label_Extend, "label_Extend");
            this.label_Extend.Name = "label_Extend";
            // 
            // radioButton_Equipment
            // 
            resources.ApplyResources(this.radioButton_Equipment, "radioButton_Equipment");
            this.radioButton_Equipment.Name = "radioButton_Equipment";
            this.radioButton_Equipment.CheckedChanged += new System.EventHandler(this.radioButton_Equipment_CheckedChanged);
            // 
            // radioButton_USBMemory
            // 
            resources.ApplyResources(this.radioButton_USBMemory, "radioButton_USBMemory");
            this.radioButton_USBMemory.Name = "radioButton_USBMemory";
            this.radioButton_USBMemory.CheckedChanged += new System.EventHandler(this.radioButton_USBMemory_CheckedChanged);
            // 
            // comboBox_Extend
            // 
            this.comboBox_Extend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_Extend, "comboBox_Extend");
            this.comboBox_Extend.Name = "comboBox_Extend";
            this.comboBox_Extend.SelectedIndexChanged += new System.EventHandler(this.comboBoxExtend_SelectedIndexChanged);
            // 
            // FolderSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "tool_folderselect";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
            this.Name = "FolderSelectForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
