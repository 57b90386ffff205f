namespace ObveDex.Mobile.App
{
    partial class JobConvertProgressForm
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobConvertProgressForm));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tinyBackgroundWorker = new ObveDex.Mobile.UIParts.TinyBackgroundWorker(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new ObveDex.Mobile.UIParts.BaseButton();
            this.labelState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tinyBackgroundWorker
            // 
            this.tinyBackgroundWorker.WorkerReportsProgress = true;
            this.tinyBackgroundWorker.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker.DoWork += new ObveDex.Mobile.UIParts.TinyDoWorkEventHandler(this.tinyBackgroundWorker_DoWork);
            this.tinyBackgroundWorker.ProgressChanged += new ObveDex.Mobile.UIParts.TinyProgressChangedEventHandler(this.tinyBackgroundWorker_ProgressChanged);
            this.tinyBackgroundWorker.RunWorkerCompleted += new ObveDex.Mobile.UIParts.TinyRunWorkerCompletedEventHandler(this.tinyBackgroundWorker_RunWorkerCompleted);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.EnabledEx = true;
            this.buttonCancel.ImagePosition = default(ObveDex.Mobile.UIParts.ImagePosition);
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            ((System.Windows.Forms.Control)this.buttonCancel).Name = "buttonCancel";
            ((System.Windows.Forms.Control)this.buttonCancel).Click += new System.EventHandler(this.form_ButtonCancel_Click);
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Name = "labelState";
            // 
            // JobConvertProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobConvertProgressForm";
            this.Activated += new System.EventHandler(this.form_Activated);
            this.Closed += new System.EventHandler(this.form_Closed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private ObveDex.Mobile.UIParts.TinyBackgroundWorker tinyBackgroundWorker;
        private System.Windows.Forms.ProgressBar progressBar;
        private ObveDex.Mobile.UIParts.BaseButton buttonCancel;
        private System.Windows.Forms.Label labelState;
    }
}
