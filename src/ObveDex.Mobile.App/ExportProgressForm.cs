/*
 * Shows progress while DataExchange.Export runs on a TinyBackgroundWorker, which starts on the
 * form's first paint. The export reports a completed percentage and a next bound through a
 * callback. Between reports a timer nudges the bar one step at a time toward that bound. When a
 * ZModem port is set, the exported file is then sent by ZModem, and the bar runs on from its last
 * value up to 150. The cancel button goes to whichever stage is running. The outcome is returned
 * through DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.RemoteFile;

namespace ObveDex.Mobile.App
{
  public class ExportProgressForm : Form
  {
    /// <summary>
    /// Period in milliseconds for the timer's creeping bar, and also the pause after the final 100%
    /// report.
    /// </summary>
    private const int IntervalTime = 200;
    /// <summary>
    /// With ZModem the bar spans 0 to 150: the export phase fills it up to about 100, and the
    /// transfer fills the rest.
    /// </summary>
    private const int ProgressMaxForZModem = 150;

    /// <summary>
    /// These are shared between the worker thread and the UI: the export's last completed and
    /// next-bound percentages, the value last shown, and the amount each timer tick adds.
    /// </summary>
    private int percentCompletedField;
    private int percentNextField;
    private int progressValueField;
    private int progressStepField;
    private DataExchangeParam m_param = null;
    private StreamType m_streamType;
    private ExportFormat m_format;
    private bool m_backgroundWorkerStarted = false;
    private DataExchange.DataExchange m_DataExchange = new DataExchange.DataExchange();
    private ZModem m_zmodem = null;
    private volatile bool m_zmodemWorking = false;
    private volatile bool m_zmodemWaiting = false;
    /// <summary>
    /// The export clears this through its callback, and the ZModem path clears it, so that the
    /// timer stops creeping the bar.
    /// </summary>
    private volatile bool m_timerEnable = true;

    private IContainer components;
    private System.Windows.Forms.Timer timer1;
    private TinyBackgroundWorker tinyBackgroundWorker1;
    private Label labelTitle;
    private ProgressBar progressBar1;
    private BaseButton baseButtonCancel;
    private Label labelState;

    public ExportProgressForm(DataExchangeParam param, StreamType streamType, ExportFormat format)
    {
      try
      {
        m_param = param;
        m_streamType = streamType;
        m_format = format;
        bool zmodem = !string.IsNullOrEmpty(param.ZModemPortName);

        InitializeComponent();
        // Centres the form on the primary screen's working area.
        this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

        this.progressBar1.Maximum = zmodem ? ExportProgressForm.ProgressMaxForZModem : 100;

        if (this.m_format == ExportFormat.TMP || this.m_format == ExportFormat.SDR)
        {
          // Do not have the cancel function for the temp file. 
          this.baseButtonCancel.Visible = false;
        }

        // argument for ProgressBar.
        this.progressBar1.Style = ProgressBarStyle.Continuous;
        this.progressBar1.Step = 1;
        this.progressStepField = 1;

        // argument for BackgroundWorker.
        this.tinyBackgroundWorker1.SynchronizationObject = this;
        this.m_timerEnable = true;

        switch (streamType)
        {
          case StreamType.File:
            this.labelTitle.Text = zmodem ? Properties.Resources.PreparingForTransfer : Path.GetFileName(this.m_param.FilePath);
            break;
          case StreamType.Port:
            // CommType 1 selects the Bluetooth title; any other value, including the default 0,
            // selects the serial title.
            if ((int)RegistryMgr.GetValue(@"Settings\Comm", "CommType", 0) == 1)
            {
              this.labelTitle.Text = Properties.Resources.TextOutputToBluetooth;
            }
            else
            {
              this.labelTitle.Text = Properties.Resources.TextOutputToSerial;
            }
            break;
        }

        this.labelState.Text = "";
      }
      catch (Exception ex)
      {
        ExceptionMessage.Show(ex);
      }
    }

    private void ExportProgressForm_Load(object sender, EventArgs e)
    {
    }

    private void ExportProgressForm_Activated(object sender, EventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // Starting on the first paint lets the form appear before the work begins. The flag is set
      // before the try, so a failed start is not retried on later paints.
      if (this.m_backgroundWorkerStarted == false)
      {
        this.m_backgroundWorkerStarted = true;

        try
        {
          if (this.tinyBackgroundWorker1.IsBusy == false)
          {
            this.tinyBackgroundWorker1.RunWorkerAsync();
            this.timer1.Interval = ExportProgressForm.IntervalTime;
            this.timer1.Enabled = true;
          }
        }
        catch (Exception ex)
        {
          ExceptionMessage.Show(ex);
        }
      }
    }

    private void ExportProgressForm_Closed(object sender, System.EventArgs e)
    {
      this.Font = null;
    }

    private void tinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
    {
      try
      {
        // A cancel exception marks the run as cancelled. Any other error is rethrown and reaches
        // RunWorkerCompleted as e.Error.
        this.m_DataExchange.Export(this.m_param, this.m_streamType, this.m_format, this.DbProgressReportCallback, this.DbProgressTimerEnableCallback);
      }
      catch (DataExchangeException ex)
      {
        if (ex.Id == DataExchangeException.DeExceptionID.Cancel)
        {
          e.Cancel = true;
          return;
        }

        throw;
      }

      // Marks completion so that ProgressChanged stops the timer.
      Interlocked.Exchange(ref this.percentCompletedField, 100);

      if (string.IsNullOrEmpty(this.m_param.ZModemPortName))
      {
        if (this.progressValueField < 90)
        {
          int value = this.progressValueField;
          // The step is one tenth of the remaining distance, rounded up. From 30 it is (70+9)/10 =
          // 7, giving ten reports from 37 to 100, 100 ms apart.
          int step = (100 - this.progressValueField + 9) / 10;

          while (value < 100)
          {
            value = Math.Min(value + step, 100);
            this.tinyBackgroundWorker1.ReportProgress(value);
            Thread.Sleep(100);
          }
        }

        // Covers the case where the ramp was skipped because the bar was already at 90 or above.
        if (this.progressValueField < 100)
        {
          this.tinyBackgroundWorker1.ReportProgress(100);
        }

        System.Threading.Thread.Sleep(ExportProgressForm.IntervalTime);
      }
      else
      {
        this.ExportTmpFileByZModem(e);
      }
    }

    private void ExportTmpFileByZModem(TinyDoWorkEventArgs e)
    {
      // The timer stays idle during the transfer, so its creeping does not mix with ZModem
      // progress.
      this.m_timerEnable = false;

      this.m_zmodem = new ZModem();
      this.m_zmodem.PortName = "COMBT_OPEND";
      this.m_zmodem.HomeDir = Path.GetDirectoryName(this.m_param.FilePath);
      List<string> exportFileList = new List<string>();
      exportFileList.Add(Path.GetFileName(Path.GetFileName(this.m_param.FilePath)));
      this.m_zmodem.ExportFileList = exportFileList;
      this.m_zmodem.Progress = this.ZModemProgressReportCallback;
      int zErrorCode = 0;

      try
      {
        this.m_zmodemWorking = true;
        // A report of 0 while m_zmodemWorking is set tells ProgressChanged to show the waiting
        // title, so the flag must be set first.
        this.tinyBackgroundWorker1.ReportProgress(0);
        this.m_zmodem.Export();
      }
      catch (ZModemException zex)
      {
        zErrorCode = zex.ErrorCode;
      }
      catch
      {
        // Any other exception gets a nonzero code, so it ends in the failure branch below.
        zErrorCode = -199;
      }
      finally
      {
        // Clearing the flag makes the cancel button go back to cancelling the export rather than
        // the transfer.
        this.m_zmodemWorking = false;
        this.m_zmodem.Dispose();
        this.m_zmodem = null;
      }

      if (zErrorCode == -105 || zErrorCode == -302)
      {
        // Gave up called from ZModem
        e.Cancel = true;
      }
      else if (zErrorCode != 0)
      {
        // This reaches RunWorkerCompleted as e.Error, which shows the message and sets Abort.
        throw new Exception(Properties.Resources.Err_ExportCommFailure);
      }
    }

    private void ZModemProgressReportCallback(uint processedSize, uint fileSize)
    {
      if (fileSize > 0)
      {
        // The integer division happens before the conversion to double: 50 of 200 bytes gives 25.
        double percent = processedSize * 100 / fileSize;
        this.tinyBackgroundWorker1.ReportProgress((int)percent);
      }
    }

    private void tinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
    {
      // During the transfer, 0 to 100 percent is mapped onto the stretch from the export's last
      // shown value up to 150.
      if (m_zmodemWorking)
      {
        // The first report of 0 stops the timer and shows the waiting title. The next nonzero
        // report switches the title to output.
        if (e.ProgressPercentage == 0)
        {
          this.timer1.Enabled = false;
          this.labelTitle.Text = Properties.Resources.WaitingForCommPartner;
          this.labelTitle.Refresh();
          this.labelState.Text = "";
          this.labelState.Refresh();
          this.m_zmodemWaiting = true;
        }
        else if (this.m_zmodemWaiting)
        {
          this.labelTitle.Text = Properties.Resources.TextOutputToBluetooth;
          this.labelTitle.Refresh();
          this.m_zmodemWaiting = false;
        }

        // Example: with the base at 100, rest is 50, so 40% shows 100 + 50*40/100 = 120. The base
        // is not updated here, so every report scales from the same value.
        int rest = ExportProgressForm.ProgressMaxForZModem - this.progressValueField;
        progressBar1.Value = this.progressValueField + rest * e.ProgressPercentage / 100;
      }
      else
      {
        // Outside the transfer, the reported value becomes the new base that the timer and the
        // callback step from.
        Interlocked.Exchange(ref this.progressValueField, e.ProgressPercentage);
        progressBar1.Value = e.ProgressPercentage;

        bool zmodem = !string.IsNullOrEmpty(this.m_param.ZModemPortName);

        if ((this.m_streamType == StreamType.Port) || zmodem)
        {
          // If the export target is serial port.
          this.labelState.Text = this.m_DataExchange.GetStateMessage();
          this.labelState.Refresh();
        }

        // Whether to complete.
        if (this.percentCompletedField == 100)
        {
          this.timer1.Enabled = false;
          return;
        }

        // The timer slows as the bar nears the export's next bound. A gap of 4 gives 200 + 6*200/2
        // = 800 ms.
        int rest = this.percentNextField - this.progressValueField;

        if (rest < 10)
        {
          this.timer1.Interval = IntervalTime + (10 - rest) * IntervalTime / 2;
        }
      }
    }

    private void form_TinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
    {
      // An error gives Abort after its message is shown, a cancel gives Cancel, and success gives
      // OK.
      this.timer1.Enabled = false;

      if (e.Error != null)
      {
        Cursor.Current = Cursors.Default;
        MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
        this.DialogResult = DialogResult.Abort;
      }
      else if (e.Cancelled == true)
      {
        this.DialogResult = DialogResult.Cancel;
      }
      else
      {
        this.DialogResult = DialogResult.OK;
      }

      Cursor.Current = Cursors.Default;
    }

    private void form_Timer1_Tick(object sender, EventArgs e)
    {
      // Each tick moves the bar one step toward the next bound and never past it. Nothing happens
      // once cancellation is pending or the bar has reached the bound.
      if (this.m_timerEnable == false)
      {
        return;
      }

      int progress = percentNextField;

      if (progress > this.progressValueField)
      {
        if (this.tinyBackgroundWorker1.CancellationPending == false)
        {
          progress = Math.Min(this.progressValueField + progressStepField, this.percentNextField);
          this.tinyBackgroundWorker1.ReportProgress(progress);
        }
      }
    }

    private void DbProgressReportCallback(int percentCompleted, int percentNext)
    {
      // Repeated identical reports are dropped. The shown base only moves forward: a completed
      // figure below it is stored but not applied.
      if (this.percentCompletedField == percentCompleted && this.percentNextField == percentNext)
      {
        return;
      }

      Interlocked.Exchange(ref this.percentCompletedField, percentCompleted);
      Interlocked.Exchange(ref this.percentNextField, percentNext);

      if (percentCompleted >= progressValueField)
      {
        Interlocked.Exchange(ref this.progressValueField, percentCompleted);
      }

      // Reports one step past the base, capped at the next bound. For example, a base of 40 and a
      // next bound of 60 give 41.
      int progress = Math.Min(this.progressValueField + this.progressStepField, this.percentNextField);
      this.tinyBackgroundWorker1.ReportProgress(progress);
    }

    private void DbProgressTimerEnableCallback(bool enable)
    {
      this.m_timerEnable = enable;
    }

    private void form_ButtonCancel_Click(object sender, EventArgs e)
    {
      // Cancellation is flagged on the worker, which stops timer reports, and is also passed to
      // whichever stage is running. The button is then disabled so it acts only once.
      if (this.tinyBackgroundWorker1.IsBusy)
      {
        this.tinyBackgroundWorker1.CancelAsync();
      }

      if (this.m_zmodemWorking)
      {
        this.m_zmodem.CancelTransfer();
      }
      else
      {
        this.m_DataExchange.Cancel();
      }

      this.baseButtonCancel.Enabled = false;
      Cursor.Current = Cursors.WaitCursor;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Wires up the timer, the worker events and the cancel button. Layout and text come from the
    /// form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportProgressForm));
      this.timer1 = new System.Windows.Forms.Timer();
      this.tinyBackgroundWorker1 = new TinyBackgroundWorker(this.components);
      this.labelTitle = new System.Windows.Forms.Label();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.baseButtonCancel = new BaseButton();
      this.labelState = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.form_Timer1_Tick);
      // 
      // tinyBackgroundWorker1
      // 
      this.tinyBackgroundWorker1.WorkerReportsProgress = true;
      this.tinyBackgroundWorker1.WorkerSupportsCancellation = true;
      this.tinyBackgroundWorker1.DoWork += new TinyDoWorkEventHandler(this.tinyBackgroundWorker1_DoWork);
      this.tinyBackgroundWorker1.RunWorkerCompleted += new TinyRunWorkerCompletedEventHandler(this.form_TinyBackgroundWorker1_RunWorkerCompleted);
      this.tinyBackgroundWorker1.ProgressChanged += new TinyProgressChangedEventHandler(this.tinyBackgroundWorker1_ProgressChanged);
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.labelTitle.BackColor = System.Drawing.Color.White;
      this.labelTitle.Name = "labelTitle";
      // 
      // progressBar1
      // 
      resources.ApplyResources(this.progressBar1, "progressBar1");
      this.progressBar1.Name = "progressBar1";
      // 
      // baseButtonCancel
      // 
      this.baseButtonCancel.ButtonType = default(ButtonType);
      this.baseButtonCancel.Icon_Disable = null;
      this.baseButtonCancel.ImagePosition = default(ImagePosition);
      resources.ApplyResources(this.baseButtonCancel, "baseButtonCancel");
      this.baseButtonCancel.Name = "baseButtonCancel";
      this.baseButtonCancel.Click += new System.EventHandler(this.form_ButtonCancel_Click);
      // 
      // labelState
      // 
      resources.ApplyResources(this.labelState, "labelState");
      this.labelState.BackColor = System.Drawing.Color.White;
      this.labelState.Name = "labelState";
      // 
      // ExportProgressForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
      this.BackColor = System.Drawing.Color.White;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(this.labelState);
      this.Controls.Add(this.baseButtonCancel);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.labelTitle);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExportProgressForm";
      this.Load += new System.EventHandler(this.ExportProgressForm_Load);
      this.Closed += new System.EventHandler(this.ExportProgressForm_Closed);
      this.Activated += new System.EventHandler(this.ExportProgressForm_Activated);
      this.ResumeLayout(false);
    }
  }
}
