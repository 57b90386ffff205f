/*
 * Downloads one URI to a local file while showing its progress, then reports the outcome through
 * DialogResult. Loading the form starts the background worker. Its DoWork starts an asynchronous
 * WebClient download and then polls the shared States field every IntervalTime milliseconds until
 * the WebClient completion handler sets Cancel, Error or Complete. WebClient progress events
 * become whole percentages that go through the worker's ReportProgress to move the progress bar.
 * Each step adds a timestamped line to LogList, which DoWork appends to a log file before it
 * returns, and the worker's completion handler maps the final state to OK, Cancel or Abort.
 */
using System;
using System.IO;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public partial class DownloadProgressForm : Form
    {
        /// <summary>
        /// DoWork sets Download just before the transfer starts, and the WebClient completion
        /// handler sets one of Complete, Cancel or Error, which ends DoWork's polling loop.
        /// Starting is the field's default value until DoWork runs.
        /// </summary>
        public enum DownloadStates
        {
            Starting = 0,
            Download,
            Complete,
            Cancel,
            Error,
        };

        #region privateフィールド
        /// <summary>
        /// UI更新タイマーのインターバル
        /// </summary>
        private const int IntervalTime = 200;

        /// <summary>
        /// Created by DoWork on its first run and kept afterwards, so the Cancel button can cancel
        /// the transfer. Because DoWork checks it for null, a later DoWork run does not start a
        /// second download.
        /// </summary>
        private WebClient m_downloadClient;
        private string m_DownloadURI;
        private string m_DownloadPath = string.Empty;
        /// <summary>
        /// Written by the WebClient completion handler and by DoWork's catch block, and read by
        /// DoWork's polling loop. The loop ends only once this holds Cancel, Error or Complete.
        /// </summary>
        private DownloadStates m_states;
        /// <summary>
        /// Filled by InsertLoglist; Writelog appends every entry in it to the log file, and the
        /// list is public so callers can read the entries.
        /// </summary>
        private List<string> m_LogList = new List<string>();
        private bool m_isDisplay = false;
        #endregion

        #region privateプロパティ
        /// <summary>
        /// Web GET対象のURIへアクセスするためのクライアント
        /// </summary>
        private WebClient DownloadClient
        {
            get
            {
                return m_downloadClient;
            }

            set
            {
                m_downloadClient = value;
            }
        }

        /// <summary>
        /// ダウンロードするURI
        /// </summary>
        private string DownloadURI
        {
            get
            {
                return m_DownloadURI;
            }

            set
            {
                m_DownloadURI = value;
            }
        }

        /// <summary>
        /// ダウンロードしたファイルを格納するパス
        /// </summary>
        private string DownloadPath
        {
            get
            {
                return m_DownloadPath;
            }

            set
            {
                m_DownloadPath = value;
            }
        }

        /// <summary>
        /// ダウンロードの状態
        /// </summary>
        private DownloadStates States
        {
            get
            {
                return m_states;
            }

            set
            {
                m_states = value;
            }
        }

        /// <summary>
        /// ダウンロードのログ
        /// </summary>
        public List<string> LogList
        {
            get
            {
                return m_LogList;
            }

            set
            {
                m_LogList = value;
            }
        }

        public bool IsDisplay
        {
            get
            {
                return m_isDisplay;
            }

            set
            {
                m_isDisplay = value;
            }
        }


        #endregion

        #region プロパティ(変数)
        private int percentCompletedField = 0;
        private int percentNextField = 0;
        /// <summary>
        /// Last percentage passed to ProgressChanged, stored with Interlocked.Exchange and used to
        /// work out the timer interval.
        /// </summary>
        private int progressValueField = 0;
        private int progressStepField = 0;
        #endregion

        #region インポート変数
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="downloadURI">ダウンロードするURI</param>
        /// <param name="downloadPath">ダウンロードしたファイルを格納するパス</param>
        public DownloadProgressForm(string downloadURI, string downloadPath, bool isDisplay)
        {
            try
            {
                this.InitializeComponent();
                // Centres the form on the primary screen's working area. For example, a
                // 480-pixel-high area and a 200-pixel-high form give Top = (480 - 200) / 2 = 140.
                this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
                this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
                this.progressBar1.Style = ProgressBarStyle.Continuous;
                this.progressBar1.Step = 1;
                this.progressStepField = 1;

                this.tinyBackgroundWorker1.SynchronizationObject = this;

                this.DownloadURI = downloadURI;
                this.DownloadPath = downloadPath;

                // The label shows only the text after the last path separator of the URI, so a URI
                // ending in /files/data.zip shows data.zip inside the Downloading resource text.
                string downloadFile = System.IO.Path.GetFileName(this.DownloadURI);
                this.label1.Text = string.Format(Properties.Resources.Downloading, downloadFile);

            }
            catch (Exception ex)
            {
                // Construction errors are shown to the user and not rethrown, so the form still
                // exists even if its fields or label were left partly set.
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region form_Load イベント
        /// <summary>
        /// The download starts when the form loads. The IsBusy check stops a second Load from
        /// starting the worker again while it is still running.
        /// </summary>
        private void DownloadProgressForm_Load(object sender, EventArgs e)
        {
            try
            {

                // 別スレッドの作業が終わっていなければ処理しない
                if (!this.tinyBackgroundWorker1.IsBusy)
                {
                    //非同期に指定されたメソッドで非同期操作を開始
                    this.tinyBackgroundWorker1.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }
        #endregion


        #region DownloadProgressForm_Activated (activated) イベント
        private void DownloadProgressForm_Activated(object sender, EventArgs e)
        {
        }
        #endregion


        #region DownloadProgressForm_Closed イベント
        /// <summary>
        /// ※イベント処理メソッド
        /// 名称：form_Closed
        /// 処理概要：form閉じた時アンロード・メモリクリア
        /// 引数にはSystem.EventArgs System.Eventargsクラス。アプリケーション定義のイベント データを含むクラスのベース クラス。(MsdnOnline参照)：該当なし
        /// 戻り値：該当なし
        /// /// </summary>
        /// <param name="sender">Object Object型のクラスインスタンス。（該当なし）：該当なし</param>
        /// <param name="e">System.EventArgs System.Eventargsクラス。アプリケーション定義のイベント データを含むクラスのベース クラス。(MsdnOnline参照)：該当なし</param>
        private void DownloadProgressForm_Closed(object sender, EventArgs e)
        {
            this.Font = null;
        }
        #endregion

        #region ボタンCancel Clickイベント
        /// <summary>
        /// Cancels along both paths, the worker and the WebClient. The WebClient then raises
        /// DownloadFileCompleted with Cancelled set, which moves States to Cancel and lets DoWork's
        /// loop end.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            // 別スレッドの作業が終わっていなければキャンセルさせる
            if (this.tinyBackgroundWorker1.IsBusy)
            {
                this.tinyBackgroundWorker1.CancelAsync();
            }
            if (this.DownloadClient != null)
            {
                this.DownloadClient.CancelAsync();
            }

            // Disabling the button makes further taps do nothing. RunWorkerCompleted restores the
            // wait cursor set below.
            this.baseButtonCancel.Enabled = false;

            // カーソルを砂時計にする
            Cursor.Current = Cursors.WaitCursor;
        }
        #endregion

        #region 別スレッド内での処理
        #region form tinyBackgroundWorker1_DoWork イベント
        /// <summary>
        /// バックグラウンドワーカーによって別スレッドで実行される処理
        /// </summary>
        private void form_TinyBackgroundWorker1_DoWork(object sender, TinyDoWorkEventArgs e)
        {
            try
            {

                #region ダウンロードの処理

                // Both handlers are attached before DownloadFileAsync is called, so no progress or
                // completion event is raised before a handler is in place.
                if (DownloadClient == null)
                {
                    this.DownloadClient = new WebClient();
                    this.DownloadClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadClient_DownloadProgressChanged);
                    this.DownloadClient.DownloadFileCompleted += new AsyncCompletedEventHandler(downloadClient_DownloadFileCompleted);

                    // Download is set before the transfer starts. If it were set afterwards, a
                    // completion that came in quickly could be overwritten, and the loop below
                    // would never see a terminal state.
                    this.States = DownloadStates.Download;
                    this.DownloadClient.DownloadFileAsync(new Uri(this.DownloadURI), DownloadPath);
                    this.InsertLoglist("GET:" + this.DownloadURI);
                }

                // Polls every IntervalTime (200 ms) and does not wait on an event. The loop ends
                // only through States, so a cancel takes effect once the WebClient reports it.
                // Starting and Download keep the loop running.
                bool loopFlg = true;
                while (loopFlg)
                {
                    switch (this.States)
                    {
                        case DownloadStates.Download:
                            break;
                        case DownloadStates.Cancel:
                        case DownloadStates.Error:
                        case DownloadStates.Complete:
                            loopFlg = false;
                            break;
                        default:
                            break;
                    }
                    Thread.Sleep(IntervalTime);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An exception here ends the work as an error, and the log is still written.
                this.States = DownloadStates.Error;
                // The exception message follows the failure resource text. Writelog is called here
                // because the return skips the call at the end of the method.
                this.InsertLoglist(Properties.Resources.Download_Failure + ex.Message + Environment.NewLine);
                this.Writelog();
                return;
            }
            // On a normal exit the log entries collected so far are appended to the file once.
            this.Writelog();
        }
        #endregion

        #region tinyBackgroundWorker1 Userインターフェイスを更新（進行状況が変わったときの処理）
        /// <summary>
        /// Runs once for each ReportProgress call. It records the percentage and moves the progress
        /// bar to it.
        /// </summary>
        private void form_TinyBackgroundWorker1_ProgressChanged(object sender, TinyProgressChangedEventArgs e)
        {

            Interlocked.Exchange(ref progressValueField, e.ProgressPercentage);
            this.progressBar1.Value = e.ProgressPercentage;

            if (percentCompletedField == 100)
            {
                this.timer1.Enabled = false;
            }
            else
            {
                // The closer the progress gets to percentNextField, the longer the timer interval.
                // A gap of 5 gives 200 + (10 - 5) * 100 = 700 ms; a gap of 10 or more leaves the
                // interval unchanged.
                int percentPosition = percentNextField - progressValueField;
                if (percentPosition < 10)
                {
                    this.timer1.Interval = IntervalTime + (10 - percentPosition) * (IntervalTime / 2);
                }
            }
        }

        #endregion

        #region form tinyBackgroundWorker1_RunWorkerCompleted イベント
        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog. A worker error maps to Abort
        /// and a worker cancel maps to Cancel, and these take priority. Otherwise the States value
        /// left by the WebClient handlers decides: Cancel gives Cancel, Error gives Abort, and
        /// anything else gives OK.
        /// </summary>
        private void form_TinyBackgroundWorker1_RunWorkerCompleted(object sender, TinyRunWorkerCompletedEventArgs e)
        {
            this.timer1.Enabled = false;

            if (e.Error != null)
            {
                // カーソルを元に戻す
                Cursor.Current = Cursors.Default;

                // エラーが発生
                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (this.States == DownloadStates.Cancel)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else if (this.States == DownloadStates.Error)
                {
                    this.DialogResult = DialogResult.Abort;
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
            }

            // カーソルを元に戻す
            Cursor.Current = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// ダウンロードの進捗を通知するイベント処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DownloadProgressChangedEventArgs</param>
        private void downloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {

            // Turns bytes into a percentage; 512 of 2048 bytes gives 25. When WebClient does not
            // know the total, TotalBytesToReceive is -1, so the ratio is negative and nothing is
            // reported. Values above 100 are clamped to 100, and zero progress is not reported.
            double dPercent = (e.BytesReceived / (double)e.TotalBytesToReceive) * 100;
            if (dPercent > 100)
            {
                // 進捗状況を報告する
                this.tinyBackgroundWorker1.ReportProgress(100);
            }
            else
            {
                if (dPercent > 0)
                {
                    this.tinyBackgroundWorker1.ReportProgress((int)dPercent);
                }
            }
        }

        /// <summary>
        /// ダウンロードの完了イベント処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">AsyncCompletedEventArgs</param>
        private void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled is checked first, so a cancelled transfer is logged as a cancel and not as
            // a failure.
            if (e.Cancelled) // ユーザーによってキャンセルされた場合
            {
                this.States = DownloadStates.Cancel;
                this.InsertLoglist(Properties.Resources.Download_Cancel + Environment.NewLine);
                return;
            }
            else if (e.Error != null) // ダウンロードエラー
            {
                this.States = DownloadStates.Error;
                this.InsertLoglist(Properties.Resources.Download_Failure + e.Error.Message + Environment.NewLine);
                return;
            }

            // Each branch sets States before it adds its log line, and any of the three values
            // ends DoWork's loop.
            this.States = DownloadStates.Complete;
            this.InsertLoglist(Properties.Resources.Download_Success + Environment.NewLine);
            return;
        }
        #endregion
        /// <summary>
        /// Downloadのログを出力する
        /// </summary>
        private bool Writelog()
        {
            // Any I/O or encoding error returns false instead of throwing. DoWork ignores the
            // result, so a logging failure does not change the download outcome.
            try
            {
                // The log goes to LocalApplicationData\OBVEDEX\LANDRiV Office\download.log, and
                // the folder is created on first use.
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                folder = Path.Combine(folder, "OBVEDEX\\LANDRiV Office");
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                folder = Path.Combine(folder, "download.log");

                // 現在のDownloadログファイルへ出力
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                // The file is opened for appending with Shift_JIS encoding, so entries from
                // earlier downloads are kept. Each entry becomes one line, and entries that
                // already end in NewLine are followed by a blank line.
                StreamWriter sw = new StreamWriter(folder, true, enc);
                for (int i = 0; i < this.LogList.Count; i++)
                {
                    sw.WriteLine(this.LogList[i]);
                }
                sw.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// リトライログリスト
        /// </summary>
        /// <param name="msg">Message</param>
        private void InsertLoglist(string msg)
        {
            // 現在日時
            DateTime dt = DateTime.Now;

            // メッセージ
            string logMsg = "[" + dt.ToString("yyyy/MM/dd HH:mm:ss") + "] ";
            string inputMessage = string.Empty;

            // Null or empty messages are dropped. Any other message gets a bracketed timestamp
            // prefix (year/month/day hour:minute:second) followed by a space.
            if (!string.IsNullOrEmpty(msg))
            {
                inputMessage = logMsg + msg;
            }
            else
            {
                return;
            }
            this.LogList.Add(inputMessage);
        }
    }
}
