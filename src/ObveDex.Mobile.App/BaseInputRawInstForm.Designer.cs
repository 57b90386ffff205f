using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class BaseInputRawInstForm
    {

        // 注意: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更してください。
        // コード エディタを使って変更しないでください。
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_NameInst;
        private System.Windows.Forms.Label label_HI;
        private System.Windows.Forms.Label label_NameBS;
        private BaseListView listView;
        protected ComboBoxString comboBox_NameInst;
        protected ComboBoxDistance comboBox_HI;
        protected ComboBoxString comboBox_NameBS;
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputRawInstForm));
            this.label_NameInst = new System.Windows.Forms.Label();
            this.label_HI = new System.Windows.Forms.Label();
            this.label_NameBS = new System.Windows.Forms.Label();
            this.comboBox_NameInst = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_HI = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_NameBS = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.listView = new ObveDex.Mobile.App.BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_NameBS);
            this.panel_Top.Controls.Add(this.comboBox_HI);
            this.panel_Top.Controls.Add(this.comboBox_NameInst);
            this.panel_Top.Controls.Add(this.label_NameBS);
            this.panel_Top.Controls.Add(this.label_HI);
            this.panel_Top.Controls.Add(this.label_NameInst);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.listView);
            // 
            // label_NameInst
            // 
            resources.ApplyResources(this.label_NameInst, "label_NameInst");
            this.label_NameInst.Name = "label_NameInst";
            // 
            // label_HI
            // 
            resources.ApplyResources(this.label_HI, "label_HI");
            this.label_HI.Name = "label_HI";
            // 
            // label_NameBS
            // 
            resources.ApplyResources(this.label_NameBS, "label_NameBS");
            this.label_NameBS.Name = "label_NameBS";
            // 
            // comboBox_NameInst
            // 
            this.comboBox_NameInst.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameInst.JobDepend = true;
            resources.ApplyResources(this.comboBox_NameInst, "comboBox_NameInst");
            this.comboBox_NameInst.Name = "comboBox_NameInst";
            this.comboBox_NameInst.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Pnt;
            // 
            // comboBox_HI
            // 
            this.comboBox_HI.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
            this.comboBox_HI.Max = 99.99;
            this.comboBox_HI.Min = -9.99;
            this.comboBox_HI.Name = "comboBox_HI";
            this.comboBox_HI.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.HI;
            // 
            // comboBox_NameBS
            // 
            this.comboBox_NameBS.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_NameBS.JobDepend = true;
            resources.ApplyResources(this.comboBox_NameBS, "comboBox_NameBS");
            this.comboBox_NameBS.Name = "comboBox_NameBS";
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
            // BaseInputRawInstForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.StationState;
            this.Name = "BaseInputRawInstForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
