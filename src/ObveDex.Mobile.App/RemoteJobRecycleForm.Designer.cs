using System;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.SQLite3.RemoteData;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DataOperation;
using ObveDex.Mobile.SharedData;

namespace ObveDex.Mobile.App
{
    partial class RemoteJobRecycleForm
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
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new BaseListView(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_ToPC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ToCE = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(722, 486);
            // 
            // listView
            // 
            this.listView.ContextMenuStrip = this.contextMenuStrip1;
            this.listView.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(12, 58);
            this.listView.MaxSelect = 1;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.SelectMode = false;
            this.listView.Size = new System.Drawing.Size(778, 490);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ToPC,
            this.toolStripMenuItem_ToCE,
            this.toolStripMenuItem_Delete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(160, 92);
            // 
            // toolStripMenuItem_ToPC
            // 
            this.toolStripMenuItem_ToPC.Name = "toolStripMenuItem_ToPC";
            this.toolStripMenuItem_ToPC.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_ToPC.Text = "パソコンへ戻す";
            this.toolStripMenuItem_ToPC.Click += new System.EventHandler(this.menuItem_RecycleToPC_Click);
            // 
            // toolStripMenuItem_ToCE
            // 
            this.toolStripMenuItem_ToCE.Name = "toolStripMenuItem_ToCE";
            this.toolStripMenuItem_ToCE.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_ToCE.Text = "器械へ戻す";
            this.toolStripMenuItem_ToCE.Click += new System.EventHandler(this.menuItem_RecycleToCE_Click);
            // 
            // toolStripMenuItem_Delete
            // 
            this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
            this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(159, 22);
            this.toolStripMenuItem_Delete.Text = "ゴミ箱から削除する";
            this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.menuItem_RecycleDelete_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(12, 6);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(48, 48);
            this.pictureBox.TabIndex = 4;
            this.pictureBox.TabStop = false;
            // 
            // RemoteJobRecycleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(884, 571);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.listView);
            this.HelpContents = "tscomm_dust";
            this.Name = "RemoteJobRecycleForm";
            this.Text = "ゴミ箱";
            this.Load += new System.EventHandler(this.lorm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.form_KeyUp);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.pictureBox, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BaseListView listView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ToPC;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ToCE;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Delete;
        private System.Windows.Forms.PictureBox pictureBox;
    }
}
