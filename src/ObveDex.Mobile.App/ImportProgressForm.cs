/*
 * Shows progress while DataExchange imports data from a file or a serial or Bluetooth link,
 * running the import on a TinyBackgroundWorker that starts on the form's first paint. Import
 * reports a completed percentage and a next percentage through callbacks. Between reports, a timer
 * moves the bar one step at a time toward the next percentage and slows as it gets close, so the
 * bar keeps moving during long phases. The bar is set only in the ProgressChanged handler, which
 * records the shown value, updates the labels and tunes the timer. When the worker ends, the
 * outcome becomes the DialogResult, and the import's error list is passed on through
 * ImportProgressFinalizeEvent.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.Context;

namespace ObveDex.Mobile.App
{
    public partial class ImportProgressForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Base timer interval in milliseconds; also the pause after the bar reaches 100 before the
        /// worker finishes.
        /// </summary>
        const int IntervalTime = 200;
        /// <summary>
        /// Last completed percentage from Import; the value 100 tells ProgressChanged to stop the
        /// timer.
        /// </summary>
        private int percentCompletedField;
        /// <summary>
        /// Upper bound the timer may move the bar toward before Import reports again.
        /// </summary>
        private int percentNextField;
        /// <summary>
        /// Value last shown on the bar, written in ProgressChanged and raised in
        /// DbProgressReportCallback.
        /// </summary>
        private int progressValueField;
        private int progressStepField;

        DataExchangeParam m_param;
        StreamType m_streamType;
        ImportFormat m_format;
        bool m_timerEnable = true;
        /// <summary>
        /// Guards OnPaint so the worker starts once even though the form paints many times.
        /// </summary>
        bool m_backgroundWorkerStarted = false;
        /// <summary>
        /// One instance is shared by the worker (Import), the cancel button (Cancel) and
        /// ProgressChanged (GetStateMessage).
        /// </summary>
        DataExchange.DataExchange m_DataExchange = new DataExchange.DataExchange();
        internal delegate void ImportProgressFinalizeHandler(List<ErrorInfo> ErrorInfoList);
        internal event ImportProgressFinalizeHandler ImportProgressFinalizeEvent;

        public ImportProgressForm(DataExchangeParam param,
								  StreamType streamType,
								  ImportFormat format)
        {
            try {
                m_param = param;
                m_streamType = streamType;
                m_format = format;

                InitializeComponent();

                // Centers the form in the primary screen's working area; this needs the size set
                // by InitializeComponent.
                Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

                progressBar1.Style = ProgressBarStyle.Continuous;
                progressBar1.Step = 1;
                progressStepField = 1;

                // Gives the worker this form as its synchronization object.
                tinyBackgroundWorker1.SynchronizationObject = this;

                m_timerEnable = true;
                switch (streamType)
                {
					case StreamType.File:
						labelTitle.Text = Path.GetFileName(m_param.FilePath);
						break;
					case StreamType.Serial:
                        
                        // Falls back to Cable when the registry has no CommType value.
                        CommType commType = (CommType)RegistryMgr.GetValue("Settings\\Comm", "CommType", (int)CommType.Cable);
                        if(CommType.Bluetooth == commType)
                        {
                            labelTitle.Text = Properties.Resources.TextInputFromBluetooth;
                        }else {
                            labelTitle.Text = Properties.Resources.TextInputFromSerial;
                        }
						
						break;
					case StreamType.Serial_Slave:
						labelTitle.Text = Properties.Resources.WaitingForCommPartner;
						break;
                }
                labelState.Text = "";
            } catch (Exception ex) {
                // Constructor errors are shown but not rethrown, so the form can still open with
                // partly set labels.
                ExceptionMessage.Show(ex);
            }
        }
        
        // -------------------------------------------------------------------
        // event handler
        //
        private void ImportProgressForm_Load(object sender, EventArgs e)
        {
            
        }

        private void ImportProgressForm_Activated(object sender, EventArgs e)
        {
 
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_backgroundWorkerStarted) {
                m_backgroundWorkerStarted = true;
                try {
                    if (!this.tinyBackgroundWorker1.IsBusy) {
                        // Starting from the first paint means the import begins only once the form
                        // is on screen.
                        tinyBackgroundWorker1.RunWorkerAsync();

                        timer1.Interval = IntervalTime;
                        timer1.Enabled = true;
                    }
                } catch (Exception ex) {
                    ExceptionMessage.Show(ex);
                }
            }
        }

        private void ImportProgressForm_Closed(object sender, EventArgs e)
        {
            base.Font = null;
        }
        
        private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
            if (tinyBackgroundWorker1.IsBusy) {
                // Cancelling both the worker and DataExchange is only a request; the dialog closes
                // when RunWorkerCompleted runs, so the button is disabled to stop repeat clicks.
                tinyBackgroundWorker1.CancelAsync();
            }
            m_DataExchange.Cancel();

            baseButtonCancel.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;			
		}
        
        // -------------------------------------------------------------------
        // TinyBackgroundWorker event handler
        //
        private void form_TinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            try {
                m_DataExchange.DataExchangeFinalizeEvent += new DataExchange.DataExchangeFinalizeHandler(DataExchangeFinalize);

                m_DataExchange.Import(m_param,
                                      m_streamType,
                                      m_format,
                                      new ProgressReportDelegate(DbProgressReportCallback),
                                      new ProgressTimerEnableDelegate(DbProgressTimerEnableCallback));

            } catch (DataExchangeException ex) {
                // A user cancel returns early and skips the fill to 100%. Other
                // DataExchangeException ids are rethrown and reported as a failure.
                if (ex.Id == DataExchangeException.DeExceptionID.UserCancel) {
                    // Marks the run as cancelled so RunWorkerCompleted sets DialogResult.Cancel
                    // instead of Abort.
                    e.Cancel = true;
                    return;
                }
                // Rethrown exceptions reach RunWorkerCompleted as e.Error.
                throw;
            }

            // プログレスバーを100％にする
            Interlocked.Exchange(ref this.percentCompletedField, 100);
            // Example: at 35 the step is (65+9)/10 = 7, giving 42, 49 … 98 and then 100, ten
            // reports 100 ms apart.
            if (progressValueField < 90) {              // 終了するので、90％の位置を最小に速度を調整する
                int progress = progressValueField;
                int stepSize = (100 - progressValueField + 9) / 10;   // 切り上げで、ほぼ10で終了する刻みにする
                while( progress < 100 ) {
                    progress = Math.Min( progress + stepSize, 100 );    // 余ることはないが念のため
                    tinyBackgroundWorker1.ReportProgress( progress );
                    System.Threading.Thread.Sleep( 100 );
                }
            }
            if( progressValueField < 100 ) {
                tinyBackgroundWorker1.ReportProgress( 100 );
            }
            // Keeps the full bar visible briefly before completion sets DialogResult.
            System.Threading.Thread.Sleep( IntervalTime );
        }

        private void form_TinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            Interlocked.Exchange(ref this.progressValueField, e.ProgressPercentage);
            progressBar1.Value = e.ProgressPercentage;

            // Only serial imports show DataExchange's state text under the bar.
            if(m_streamType == StreamType.Serial){
                labelState.Text = m_DataExchange.GetStateMessage();
                labelState.Refresh(); 
            }

            if (m_streamType == StreamType.Serial_Slave )
            {
                //push状態変更
                if (e.ProgressPercentage <= 1)
                {//R1.1.0未満6.6で0がこずにくる場合あり0.2s程度で
                    // For a slave link, a report of 0 or 1 is taken as the partner having started
                    // sending, so the title changes from the waiting text.
                    labelTitle.Text = Properties.Resources.TextInputFromBluetooth;
                    labelTitle.Refresh();
                }
            }

            // プログレスバーが100％になったら、タイマを殺す
            if (percentCompletedField == 100) {
                timer1.Enabled = false;
                return;
            }

            // プログレスバーがnext％に近づいたら、プログレスバーの伸びをスローダウンさせる
            int progsa = percentNextField - progressValueField;
            if (progsa < 10) {
                // Example: next 50, shown 46 gives a gap of 4 and an interval of 200 + 6 × 200 / 2
                // = 800 ms; a gap of 0 gives 1200 ms.
                timer1.Interval = IntervalTime + (10 - progsa) * IntervalTime / 2;
            }
        }

        private void form_TinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            timer1.Enabled = false;
            // A failure takes precedence over a cancel; setting DialogResult closes the form when
            // it is shown as a dialog.
            if (e.Error != null) {
                // imports failed.
                Cursor.Current = Cursors.Default;
                // The cursor is reset before the message box so the wait cursor from a cancel is
                // not shown over it.
                MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;  // Abort the import.
            } else if (e.Cancelled) {
                // imports canceled.
                DialogResult = DialogResult.Cancel;
            } else {
                // imports succeeded.
                DialogResult = DialogResult.OK;
            }

            Cursor.Current = Cursors.Default;
        }

        private void form_Timer1_Tick(object sender, EventArgs e)
        {
            // Import can turn the timer's effect off through DbProgressTimerEnableCallback while
            // the timer itself keeps ticking.
            if (!m_timerEnable) {
                return;
            }

            // プログレスバーがnext％に届いていない場合、プログレスバーを延ばす
            if (percentNextField > progressValueField) {
                // Moves one step but never past percentNextField.
                int tmpVal = Math.Min(progressValueField + progressStepField, percentNextField);
                tinyBackgroundWorker1.ReportProgress(tmpVal);
            }
        }

        private void DbProgressReportCallback(int percentCompleted, int percentNext)
        {
            // Repeated identical reports are ignored so they do not push the bar an extra step.
            if (percentCompletedField == percentCompleted && percentNextField == percentNext) {
                return;
            }
            Interlocked.Exchange(ref this.percentCompletedField, percentCompleted);
            Interlocked.Exchange(ref this.percentNextField, percentNext);

            // The shown value only rises here: if the timer has already passed the reported
            // percentage, the bar stays where it is.
            if( percentCompleted >= progressValueField ) {
                Interlocked.Exchange(ref this.progressValueField, percentCompleted);
            }
            // Example: completed 30, next 50, shown 25 leads to shown 30 and a report of 31; with
            // shown 40 the report is 41.
            int progressVal = Math.Min( progressValueField + progressStepField, percentNextField );
            tinyBackgroundWorker1.ReportProgress( progressVal );
        }

        private void DbProgressTimerEnableCallback(bool enable)
        {
            m_timerEnable = enable;
        }

        private void DataExchangeFinalize(List<ErrorInfo> ErrorInfoList)
        {
            // After a cancel request the error list is emptied, so subscribers get no errors for a
            // cancelled import.
            if (tinyBackgroundWorker1.CancellationPending) {
                ErrorInfoList.Clear();
            }
            if (this.ImportProgressFinalizeEvent != null) {
                this.ImportProgressFinalizeEvent(ErrorInfoList);
            }
        }
    }
}
