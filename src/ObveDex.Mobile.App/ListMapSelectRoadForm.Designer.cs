using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    partial class ListMapSelectRoadForm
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
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_XSec = new System.Windows.Forms.Label();
            this.label_CulumTitle = new System.Windows.Forms.Label();
            this.label_Culum = new System.Windows.Forms.Label();
            this.label_XSecTitle = new System.Windows.Forms.Label();
            this.label_NameTitle = new System.Windows.Forms.Label();
            this.label_NameText = new System.Windows.Forms.Label();
            this.listView = new BaseListView(this.components);
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_XSec);
            this.panel_Top.Controls.Add(this.label_CulumTitle);
            this.panel_Top.Controls.Add(this.label_Culum);
            this.panel_Top.Controls.Add(this.label_XSecTitle);
            this.panel_Top.Controls.Add(this.label_NameTitle);
            this.panel_Top.Controls.Add(this.label_NameText);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Size = new System.Drawing.Size(632, 418);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(0, 41);
            this.panel_Bottom.Size = new System.Drawing.Size(240, 173);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(9, 421);
            this.panel_Button.Size = new System.Drawing.Size(0, 0);
            this.panel_Button.Visible = false;
            // 
            // label_XSec
            // 
            this.label_XSec.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSec.Location = new System.Drawing.Point(80, 1);
            this.label_XSec.Name = "label_XSec";
            this.label_XSec.Size = new System.Drawing.Size(157, 20);
            this.label_XSec.TabIndex = 0;
            // 
            // label_CulumTitle
            // 
            this.label_CulumTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_CulumTitle.Location = new System.Drawing.Point(0, 21);
            this.label_CulumTitle.Name = "label_CulumTitle";
            this.label_CulumTitle.Size = new System.Drawing.Size(80, 20);
            this.label_CulumTitle.TabIndex = 1;
            this.label_CulumTitle.Text = "追加距離:";
            // 
            // label_Culum
            // 
            this.label_Culum.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Culum.Location = new System.Drawing.Point(80, 21);
            this.label_Culum.Name = "label_Culum";
            this.label_Culum.Size = new System.Drawing.Size(140, 20);
            this.label_Culum.TabIndex = 2;
            // 
            // label_XSecTitle
            // 
            this.label_XSecTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSecTitle.Location = new System.Drawing.Point(0, 1);
            this.label_XSecTitle.Name = "label_XSecTitle";
            this.label_XSecTitle.Size = new System.Drawing.Size(80, 20);
            this.label_XSecTitle.TabIndex = 3;
            this.label_XSecTitle.Text = "断面:";
            // 
            // label_NameTitle
            // 
            this.label_NameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_NameTitle.Location = new System.Drawing.Point(0, 1);
            this.label_NameTitle.Name = "label_NameTitle";
            this.label_NameTitle.Size = new System.Drawing.Size(80, 20);
            this.label_NameTitle.TabIndex = 4;
            this.label_NameTitle.Text = "点名:";
            // 
            // label_NameText
            // 
            this.label_NameText.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_NameText.Location = new System.Drawing.Point(240, 0);
            this.label_NameText.Name = "label_NameText";
            this.label_NameText.Size = new System.Drawing.Size(80, 20);
            this.label_NameText.TabIndex = 5;
            this.label_NameText.Text = "点選択";
            this.label_NameText.Visible = false;
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 41);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(632, 373);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(0, 0);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.PanMode;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(209, 173);
            this.roadCadControl.TabIndex = 1;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = App.CadButtonControl.CadButtonType.PanMode;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(208, 0);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.PanMode;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
            this.cadButtonControl.TabIndex = 0;
            // 
            // ListMapSelectRoadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "toolxsec_list_dual";
            this.MapTsIcon = MapTsType.XSec;
            this.Name = "ListMapSelectRoadForm";
            this.Text = "断面選択";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region ■[Control]
        private BaseListView listView;

        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private System.Windows.Forms.Label label_NameText;
        private System.Windows.Forms.Label label_NameTitle;
        private System.Windows.Forms.Label label_XSecTitle;
        private System.Windows.Forms.Label label_XSec;
        private System.Windows.Forms.Label label_CulumTitle;
        private System.Windows.Forms.Label label_Culum;
        #endregion
    }
}
