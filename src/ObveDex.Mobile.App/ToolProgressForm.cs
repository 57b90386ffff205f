/*
 * Modal dialog that runs one transfer routine supplied by the caller. The caller calls SetInstance
 * to store the mode, type and two lists, subscribes RemoteProgress, and then shows the form. Load
 * starts the timer, and the first Tick stops it and invokes the handler once with the stored
 * values, after Load has returned. ProgressBar and LabelFileName expose controls so the handler
 * can report progress. If there is no subscriber, the dialog is not closed by this code.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 通信用
    /// </summary>
    internal sealed class ToolProgressForm : BaseRemoteJobForm
    {
        /// <summary>
        /// Kept between SetInstance and the timer tick, then passed to the handler as given.
        /// </summary>
        private BaseListView m_ListViewA;
        private BaseListView m_ListViewB;

        /// <summary>
        /// プログレスバー
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return this.progressBar; }
        }

        /// <summary>
        /// ファイル名ラベル
        /// </summary>
        public Label LabelFileName
        {
            get { return this.label_Path; }
        }

        /// <summary>
        /// コンストラクタ（無効）
        /// </summary>
        public ToolProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form loads; otherwise the tick passes null lists and whatever
        /// TypeMode and TypeExt already hold.
        /// </summary>
        public void SetInstance(BaseRemoteJobForm.TypeInit type, BaseRemoteJobForm._TypeExt typeExt,
            BaseListView listViewA, BaseListView listViewB)
        {
            this.TypeMode = type;
            this.TypeExt = typeExt;

            this.m_ListViewA = listViewA;
            this.m_ListViewB = listViewB;
        }

        public delegate bool RemoteProgressHandler(TypeInit type, _TypeExt typeExt,
            BaseListView listViewA, BaseListView listViewB);
        public event RemoteProgressHandler RemoteProgress;

        /// <summary>
        /// ロード
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // No Interval is set, so the WinForms default of 100 ms applies before the first Tick.
            this.timer.Enabled = true;
        }

        /// <summary>
        /// フォーム閉じる
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first, so the transfer runs only once even if the handler runs
            // for a long time.
            this.timer.Enabled = false;

            // 転送中
            if (this.RemoteProgress != null)
            {
                // With several subscribers, only the last handler's return value decides whether
                // the warning is shown.
                if (this.RemoteProgress(this.TypeMode, this.TypeExt, this.m_ListViewA, this.m_ListViewB) == false)
                {
                    MessageBox.Show(Properties.Resources.WarMes_FailedFunc);
                }

                // Mono ignores Close() while another modal form is active; DialogResult ends the
                // dialog on both runtimes.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label label_Path;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.label_Path = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // remoteControl
            // 
            this.remoteControl.CheckStorageFreeSizeChanged = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(13, 74);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(370, 16);
            this.progressBar.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // label_Path
            // 
            this.label_Path.AutoSize = true;
            this.label_Path.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_Path.Location = new System.Drawing.Point(12, 37);
            this.label_Path.Name = "label_Path";
            this.label_Path.Size = new System.Drawing.Size(0, 16);
            this.label_Path.TabIndex = 2;
            // 
            // ToolProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(392, 132);
            this.ControlBox = false;
            this.Controls.Add(this.label_Path);
            this.Controls.Add(this.progressBar);
            this.Name = "ToolProgressForm";
            this.ShowIcon = false;
            this.Text = "転送しています...";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.form_Load);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.label_Path, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
