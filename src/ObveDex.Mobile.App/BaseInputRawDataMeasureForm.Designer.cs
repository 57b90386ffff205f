using System;
using ObveDex.Mobile.UIParts;
 

namespace ObveDex.Mobile.App
{
    partial class BaseInputRawDataMeasureForm
    {

        // 注意: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更してください。
        // コード エディタを使って変更しないでください。
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputRawDataMeasureForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // comboBox_HT
            // 
            this.comboBox_HT.Validated += new System.EventHandler(this.comboBox_HT_Validated);
            // 
            // comboBox_Name
            // 
            this.comboBox_Name.Validated += new System.EventHandler(this.comboBox_Name_Validated);
            // 
            // comboBox_Code
            // 
            this.comboBox_Code.Validated += new System.EventHandler(this.comboBox_Code_Validated);
            // 
            // BaseInputRawDataMeasureForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "surv_collect_msr";
            this.Name = "BaseInputRawDataMeasureForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
