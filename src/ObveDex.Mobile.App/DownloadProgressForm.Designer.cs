namespace ObveDex.Mobile.App
{
    partial class DownloadProgressForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressForm));
            this.tinyBackgroundWorker1 = new ObveDex.Mobile.UIParts.TinyBackgroundWorker(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.baseButtonCancel = new ObveDex.Mobile.UIParts.BaseButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tinyBackgroundWorker1
            // 
            this.tinyBackgroundWorker1.WorkerReportsProgress = true;
            this.tinyBackgroundWorker1.WorkerSupportsCancellation = true;
            this.tinyBackgroundWorker1.DoWork += new ObveDex.Mobile.UIParts.TinyDoWorkEventHandler(this.form_TinyBackgroundWorker1_DoWork);
            this.tinyBackgroundWorker1.ProgressChanged += new ObveDex.Mobile.UIParts.TinyProgressChangedEventHandler(this.form_TinyBackgroundWorker1_ProgressChanged);
            this.tinyBackgroundWorker1.RunWorkerCompleted += new ObveDex.Mobile.UIParts.TinyRunWorkerCompletedEventHandler(this.form_TinyBackgroundWorker1_RunWorkerCompleted);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // baseButtonCancel
            // 
            this.baseButtonCancel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.baseButtonCancel, "baseButtonCancel");
            this.baseButtonCancel.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.baseButtonCancel.Name = "baseButtonCancel";
            this.baseButtonCancel.Click += new System.EventHandler(this.form_ButtonCancel_Click);
            // 
            // DownloadProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.baseButtonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadProgressForm";
            this.Activated += new System.EventHandler(this.DownloadProgressForm_Activated);
            this.Closed += new System.EventHandler(this.DownloadProgressForm_Closed);
            this.Load += new System.EventHandler(this.DownloadProgressForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private ObveDex.Mobile.UIParts.BaseButton baseButtonCancel;
        private System.Windows.Forms.Timer timer1;
        public ObveDex.Mobile.UIParts.TinyBackgroundWorker tinyBackgroundWorker1;
        public System.Windows.Forms.ProgressBar progressBar1;
    }
}
