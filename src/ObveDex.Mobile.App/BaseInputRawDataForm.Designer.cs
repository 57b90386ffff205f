using System;
using ObveDex.Mobile.UIParts;
 

namespace ObveDex.Mobile.App
{
    partial class BaseInputRawDataForm
    {

        // 注意: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更してください。
        // コード エディタを使って変更しないでください。
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Code;
        private System.Windows.Forms.Label label_Note;
        private UIParts.BaseButton button_CodeList;
        protected BaseListView listView;
        protected System.Windows.Forms.Label label_HT;
        protected ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;
        protected ComboBoxString comboBox_Name;
        protected ComboBoxString comboBox_Code;
        protected ComboBoxString comboBox_Note;
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void button_CodeList_Click(object sender, System.EventArgs e)
        {
            Event_ButtonCodeList_Click(sender, e);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputRawDataForm));
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.comboBox_Note = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_CodeList = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_Code = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Note = new System.Windows.Forms.Label();
            this.label_Code = new System.Windows.Forms.Label();
            this.label_HT = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_Code);
            this.panel_Top.Controls.Add(this.label_Note);
            this.panel_Top.Controls.Add(this.label_HT);
            this.panel_Top.Controls.Add(this.label_Name);
            this.panel_Top.Controls.Add(this.button_CodeList);
            this.panel_Top.Controls.Add(this.comboBox_Code);
            this.panel_Top.Controls.Add(this.comboBox_Note);
            this.panel_Top.Controls.Add(this.comboBox_HT);
            this.panel_Top.Controls.Add(this.comboBox_Name);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView);
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // listView
            // 
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.TabStop = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // comboBox_Note
            // 
            this.comboBox_Note.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            this.comboBox_Note.Name = "comboBox_Note";
            this.comboBox_Note.Null = true;
            // 
            // button_CodeList
            // 
            this.button_CodeList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.None;
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            this.button_CodeList.Name = "button_CodeList";
            this.button_CodeList.Click += new System.EventHandler(this.button_CodeList_Click);
            // 
            // comboBox_Code
            // 
            this.comboBox_Code.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            this.comboBox_Code.Name = "comboBox_Code";
            this.comboBox_Code.Null = true;
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Max = 99.99;
            this.comboBox_HT.Min = -9.99;
            this.comboBox_HT.Name = "comboBox_HT";
            this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.HT;
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Name.JobDepend = true;
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Name = "comboBox_Name";
            this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Pnt;
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            this.label_Note.Name = "label_Note";
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
            // 
            // label_HT
            // 
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // label_Name
            // 
            resources.ApplyResources(this.label_Name, "label_Name");
            this.label_Name.Name = "label_Name";
            // 
            // BaseInputRawDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "BaseInputRawDataForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
