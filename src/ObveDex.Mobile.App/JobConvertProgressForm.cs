/*
 * Shows a progress screen while a background worker converts the database at LocalPath into
 * ConvertPath, then reports how it ended through DialogResult and ErrorMessage. The first paint
 * starts the worker and a 200 ms timer. The converter's progress callback turns record counts into
 * percentages, and both that callback and the timer send values through ReportProgress, whose
 * ProgressChanged handler runs on the form's thread and moves the bar. The Cancel button requests
 * cancellation, which the converter sees through its cancel callback. RunWorkerCompleted then maps
 * an exception to Abort, a cancelled or empty run to Cancel, and anything else to OK.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.BaseObjects;
using ObveDex.Mobile.DllLap;
using ObveDex.Mobile.App.Properties;
 
namespace ObveDex.Mobile.App
{
    // ******************************************************************
	/// <summary>
	/// 進行中プログレスバーを表示します。
	/// </summary>
	// ******************************************************************
    public partial class JobConvertProgressForm : Form
    {
        #region "メンバー定数"
        // インターバル
        private const int IntervalTime = 200; 
        #endregion

        #region "メンバー変数"
        // 処理状況
        private int percentCompletedField;
        /// <summary>
        /// Percentage the timer may advance the bar up to; the tick never reports beyond it.
        /// </summary>
        private int percentNextField;
        /// <summary>
        /// Percentage added per timer tick, capped by percentNextField.
        /// </summary>
        private int progressStepField = 1;
        /// <summary>
        /// Last percentage delivered to ProgressChanged. It is written with Interlocked on the
        /// form's thread and read by DoWork and the timer.
        /// </summary>
        private int progressValueField;

        // タイマー動作可否フラグ
        private volatile bool m_timerEnable;
        // 変換データが空か
        private bool isDataEmpty;
        /// <summary>
        /// Guards OnPaint so the conversion is started at most once, however many times the form
        /// repaints.
        /// </summary>
        private bool m_backgroundWorkerStarted;
        #endregion

        #region "コンストラクタ"
        // ------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="localPath">PCパス</param>
        /// <param name="convertPath">変換先パス</param>
        // ------------------------------------------------------------------
        public JobConvertProgressForm(string localPath, string convertPath)
        {
            // Must run first, because the lines below use labelState, progressBar and
            // tinyBackgroundWorker, which it creates.
            InitializeComponent();
            this.LocalPath = localPath;
            this.ConvertPath = convertPath;

            // OK or NGの状態  
            ErrorMessage = string.Empty;

            // 状態メッセージを初期化
            labelState.Text = Properties.Resources.Mes_Initialize;

            // プログレスバーの設定
            progressBar.Style = ProgressBarStyle.Continuous;
            // The range 0 to 100 matches the percentages reported, which are capped at 100 before
            // they reach progressBar.Value.
            progressBar.Step = 1;
            progressBar.Maximum = 100;

            // BackgroundWorkerのSynchronizationObjectプロパティを設定
            // メインフォームを渡して、ウインドウを作ってるスレッド上で
            // ProgressChanged,RunWorkerCompletedのイベントを実行させる
            tinyBackgroundWorker.SynchronizationObject = this;
        }
        #endregion

        #region "プロパティ"
        /// <summary>PCから送信するデータパス</summary>
        private string LocalPath
        {
            get;
            set;
        }

        /// <summary>変換先のデータパス</summary>
        private string ConvertPath
        {
            get;
            set;
        }

        /// <summary>
        /// Stays empty unless the converter reports zero records, in which case it holds the
        /// no-data warning. An empty source therefore ends as Cancel with text here, while a user
        /// cancel leaves it empty.
        /// </summary>
        public string ErrorMessage
        { get; private set; }
        #endregion

        #region "イベント制御"
        // ------------------------------------------------------------------
        /// <summary>
        /// [event]Activatedイベント制御
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        // ------------------------------------------------------------------
        private void form_Activated(object sender, EventArgs e)
        {
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// [event]Paintイベント制御(アプリを起動した時の一度だけ処理)
        /// </summary>
        /// <param name="e">イベント引数</param>
        // ------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);

                // The flag is set before the IsBusy check, so even if the worker is busy no second
                // start is attempted on a later paint.
                if (!m_backgroundWorkerStarted)
                {
                    m_backgroundWorkerStarted = true;

                    if (!this.tinyBackgroundWorker.IsBusy)
                    {
                        // The timer is started together with the worker, so ticks only begin once
                        // conversion is underway.
                        tinyBackgroundWorker.RunWorkerAsync();
                        timer.Interval = IntervalTime;
                        timer.Enabled = true;
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// [event]Tickイベント制御(プログレスバーは200ミリ秒ごとに0から1加算して最大100%まで表示する)
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        // ------------------------------------------------------------------
        private void timer_Tick(object sender, EventArgs e)
        {
            // With progressValueField 3, progressStepField 1 and percentNextField 8, the tick
            // reports min(3 + 1, 8) = 4. The bar moves one step per tick and never overshoots the
            // target.
            try
            {
                // タイマーが動作可且つ、取得した総バイト数が現在までに処理した状況よりも大きい場合               
                // 且つ、バックグラウンドワーカーがキャンセル要求がされていないか
                if (this.m_timerEnable && this.percentNextField > this.progressValueField
                    && !this.tinyBackgroundWorker.CancellationPending)
                {
                    // 総バイト数が余りにも大きい場合、付加が軽いのみ、例えば、次、8%を処理する必要があります場合、3%まで進められて、
                    // ステップ数を一つのままにして処理すると、10パーセントで止まって、次の進むのを待つのudemonayuteしまう、
                    // なのでプログレスバーのステップを合わせて調節する
                    int tempValue = Math.Min(this.progressValueField + this.progressStepField, this.percentNextField);

                    // バックグラウンドワーカーに現在の処理状況を報告する
                    this.tinyBackgroundWorker.ReportProgress(tempValue);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// キャンセルボタンをクリックイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数クラス</param>
        // ------------------------------------------------------------------
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // メッセージ設定
                string mes_cancel = Properties.Resources.Mes_Cancel;

                // The Invoke branch covers calls from a thread other than the one that created the
                // form; on the form's own thread the label is set directly.
                if (this.InvokeRequired)
                {
                    funcDelegate fd = new funcDelegate(SetControl);
                    this.Invoke(fd, new object[] { mes_cancel });
                }
                else
                {
                    SetControl(mes_cancel);
                }

                // バックグラウンドワーカーが現在処理中ならば、キャンセル要求する
                if (this.tinyBackgroundWorker.IsBusy)
                {
                    // CancelAsync only raises CancellationPending. The converter stops when it
                    // polls DbProgressCanceledCallback, and the timer stops reporting because its
                    // tick checks the same flag.
                    this.tinyBackgroundWorker.CancelAsync();
                }

                // Disabling the button stops repeated cancel requests. The wait cursor stays until
                // RunWorkerCompleted resets it.
                this.buttonCancel.Enabled = false;

                // カーソルを砂時計にする
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// [event]Closedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ------------------------------------------------------------------
        private void form_Closed(object sender, EventArgs e)
        {
            // Cleanup so that the background window can properly get the control.
            // (クリーンアップしてバックグラウンドウィンドウが適切にフォーカスを取得できるようにします)
            this.Font = null;
        }

        #region "TinyBackground制御"
        // ------------------------------------------------------------------
        /// <summary>
        /// [event]DoWorkイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数クラス</param>
        // ------------------------------------------------------------------
        private void tinyBackgroundWorker_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            // Both converter events are subscribed inside the try, and the finally block
            // unsubscribes them whether the conversion returns, cancels or throws.
            DBConverter dbController = new DBConverter();
            try
            {
                dbController.ProgressReport += DbProgressReportCallback;
                dbController.ProgressCancel += DbProgressCanceledCallback;

                // A false return ends as Cancel; an exception is passed on and ends as Abort
                // through e.Error.
                if (!dbController.SqlCEToSQLiteConverter(LocalPath, ConvertPath))
                {
                    //バックグラウンド処理をキャンセルとしてマークする
                    e.Cancel = true;
                    return;
                }
                else if (isDataEmpty)
                {
                    //バックグラウンド処理をキャンセルとしてマークする
                    e.Cancel = true;
                    // A run with zero records is flagged by DbProgressReportCallback during
                    // conversion. It ends as Cancel even though the converter returned true.
                    return;
                }

                // プログレスバーはちゃんと100%にする
                if (this.progressValueField < 100)
                {
                    // Forces a final 100 in case the last callback left the bar short. For
                    // example, 99 of 100 records would leave it at 99.
                    this.tinyBackgroundWorker.ReportProgress(100);
                }

                // プログレスバーは100を表示したくて、200ミリ秒を処理をストップする
                Thread.Sleep(IntervalTime);
            }
            catch (Exception)
            {
                // Rethrowing lets the worker report the exception as e.Error instead of treating
                // the run as completed.
                throw;
            }
            finally
            {
                // 開放
                if (dbController != null)
                {
                    dbController.ProgressReport -= DbProgressReportCallback;
                    dbController.ProgressCancel -= DbProgressCanceledCallback;
                    dbController = null;
                }
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// DB更新処理進捗更新
        /// </summary>
        /// <param name="totalCount">合計件数</param>
        /// <param name="registCount">登録完了件数</param>
        //------------------------------------------------------------------
        private void DbProgressReportCallback(int totalCount, int registCount)
        {
            // A zero total would make the division below meaningless. The run is marked empty
            // instead, and no progress is reported.
            if (totalCount == 0)
            {
                this.isDataEmpty = true;

                this.ErrorMessage = Properties.Resources.WarMes_ConvertDataNoExist;
                return;
            }

            //メッセージ更新
            string mes_convert = Properties.Resources.Mes_Convert;
            if (this.InvokeRequired)
            {
                funcDelegate fd = new funcDelegate(SetControl);
                this.Invoke(fd, new object[] { mes_convert });
            }
            else
            {
                SetControl(mes_convert);
            }

            //進捗更新
            var pgs = (int)((double)registCount / (double)totalCount * 100);
            // Catches counts outside 0..total. For example, registCount 12 of totalCount 10 gives
            // 120, and a negative count gives a negative value; both become 100.
            if (pgs < 0 || pgs > 100)
            {
                pgs = 100;
            }
            //バックグラウンドワーカーに現在の処理状況を報告する
            tinyBackgroundWorker.ReportProgress(pgs);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// DB更新処理キャンセルか
        /// </summary>
        //------------------------------------------------------------------
        private bool DbProgressCanceledCallback()
        {
            // Answers the converter's ProgressCancel query with the worker's pending-cancel flag,
            // so a Cancel click reaches the running conversion.
            return tinyBackgroundWorker.CancellationPending;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// [event]ProgressChangedイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数クラス</param>
        // ------------------------------------------------------------------
        private void tinyBackgroundWorker_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {
            try
            {
                // 現在終わった処理状況を記録する
                Interlocked.Exchange(ref progressValueField, e.ProgressPercentage);

                // プログレスバーに反映させる
                progressBar.Value = (e.ProgressPercentage > 100) ? 100 : e.ProgressPercentage;

                // もしタイマーが動作可ならば
                if (this.m_timerEnable)
                {
                    // 処理が完了したら、タイマーを停止する
                    if (this.percentCompletedField == 100)
                    {
                        // Stopping the timer at completion prevents further tick-driven reports
                        // after the bar is full.
                        this.timer.Enabled = false;
                    }
                    // タイマーで取得する総バイト数が余りにも大きい場合、ストップするのを対策するため
                    // 現在の処理が次の処理まで、残り処理10%を切ると、200msのインターバルを延長する
                    else
                    {
                        // For example, with next at 8 and value at 4 the span is 4, so the
                        // interval becomes 200 + (10 - 4) * 200 / 2 = 800 ms. A span of 0 gives
                        // 1200 ms. Smaller remaining spans slow the bar more.
                        var spanValue = this.percentNextField - this.progressValueField;
                        if (spanValue < 10)
                        {
                            // インターバル数=基本インターバル*((10-10からspanValueの引いた値)/2+1)
                            this.timer.Interval = IntervalTime + (10 - spanValue) * IntervalTime / 2;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// [event]RunWorkerCompletedイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数クラス</param>
        // ------------------------------------------------------------------
        private void tinyBackgroundWorker_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            try
            {
                // タイマー停止
                timer.Enabled = false;
            
                // 例外が発生した場合
                if (e.Error != null)
                {
                    Cursor.Current = Cursors.Default;
                    // エラーメッセージ出力
                    MesBox.Show(e.Error.Message, MessageBoxIcon.Error);
                    // Abort is checked before Cancelled, so an exception takes priority over a
                    // cancel request that was also pending.
                    this.DialogResult = DialogResult.Abort;
                }
                    // キャンセルされた場合
                else if (e.Cancelled)
                {
                    // This covers both a converter that returned false, including a user cancel,
                    // and an empty source. ErrorMessage is what tells the two apart.
                    this.DialogResult = DialogResult.Cancel;
                }
                    // 処理が完了した場合、
                else
                {
                    this.DialogResult = DialogResult.OK;
                }

                // カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion
        #endregion

        #region "共通処理"
        /// <summary>
        /// Lets SetControl be passed to Invoke, so label text is always written on the form's
        /// thread.
        /// </summary>
        private delegate void funcDelegate(string text);
        private void SetControl(string text)
        {
            labelState.Text = text;
        }
        #endregion
    }
}
