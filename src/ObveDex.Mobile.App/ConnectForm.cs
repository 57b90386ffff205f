/*
 * Hosts device-connection and network events on a form that hides itself whenever it is activated.
 * The Load handler subscribes to network availability changes, and InitializeComponent wires a
 * RemoteControl's ConnectionChanged event. Both handlers marshal onto the UI thread with Invoke
 * before doing any work. When the network becomes available, AutoUpdate.ExecUpdate runs. A
 * connection change, while the remote-control thread runs, calls OnRemoteControlConnectionChanged
 * and then OnSetControlEnabled; on PluggedIn with the network up, the former runs a helper program
 * on the device, waits for its XML output, copies that to a local temporary file and passes it to
 * AutoUpdate.ConnectSTN.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using UIParts = ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class ConnectForm : UIParts.BaseForm
    {
        /// <summary>
        /// Holds the components created in InitializeComponent, including the RemoteControl, and is
        /// released in Dispose(true).
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Source of ConnectionChanged events; the handlers below read its IsThreadStart and
        /// ConnectionState at the moment they run.
        /// </summary>
        protected RemoteControl remoteControl;

        public ConnectForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose (disposing true) releases the container; the finalizer path
            // leaves managed components alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the RemoteControl event and the Activated and Load handlers; the network
        /// subscription is deferred to the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.remoteControl = new RemoteControl(this.components);
            this.SuspendLayout();
            // 
            // remoteControl
            // 
            this.remoteControl.ConnectionChanged += new RemoteControl.ConnectionEventHandler(this.remoteControl_ConnectionChanged);
            // 
            // ConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(72, 31);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ConnectUSBForm";
            this.PanelButtonOK = false;
            this.Activated += new System.EventHandler(this.form_activated);
            this.Load += new System.EventHandler(this.form_Load);
            this.ResumeLayout(false);
        }

        #region イベント

        /// <summary>
        /// 画面が表示された時の処理
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // NetworkChange may raise its event on a thread other than the UI thread, which is why
            // the handler re-invokes itself on the form.
            try
            {
                // ネットワークが利用可能になったときイベントを登録
                NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
            }
            catch (Exception exception)
            {
                // Errors are shown to the user rather than rethrown, so a failed subscription
                // leaves the form running without network-triggered updates.
                UIParts.ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// 表示状態がアクティブになった時の処理
        /// </summary>
        private void form_activated(object sender, EventArgs e)
        {
            // Hiding on every activation keeps the form invisible while it still exists as a host
            // for the events.
            try
            {
                // ウィンドウを非表示にする
                this.Hide();
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// ネットワークの有効／無効が切り替わった際の処理
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // Re-enters itself through Invoke so the update runs on the form's thread; Invoke
            // blocks the raising thread until the update returns.
            if (this.InvokeRequired)
            {
                NetworkAvailabilityChangedEventHandler call = new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);
                this.Invoke(call, new object[] { sender, e });
            }
            else
            {
                // Only a change to available starts an update; losing the network does nothing.
                if (e.IsAvailable)
                {
                    AutoUpdate autoUpdate = new AutoUpdate();
                    autoUpdate.ExecUpdate();
                }
            }
        }

        /// <summary>
        /// リモート機器に接続状態が変わった際の処理
        /// </summary>
        private void remoteControl_ConnectionChanged(object sende, RemoteControl.ConnectionEventArgs e)
        {
            // Control.Invoke rethrows exceptions from the marshalled call on this thread, so
            // errors from the connection work are reported here.
            try
            {
                // リモート操作用のスレッドが動作している場合のみ処理を実行する
                if (this.remoteControl.IsThreadStart)
                {
                    // Passes the state read now rather than anything carried in e, so the work
                    // sees the latest ConnectionState.
                    this.InvokeConnectionChanged(this.ConnectionChanged, this.remoteControl.ConnectionState);
                }
            }
            catch (Exception exception)
            {
                UIParts.ExceptionMessage.Show(exception);
            }
        }
        #endregion

        /// <summary>
        /// 接続コンポーネントが変更された際の処理
        /// </summary>
        /// <param name="input">変更後の状態</param>
        private delegate void ConnectionChangedHandler(RemoteControl.ConnectionEventType input);
        /// <summary>
        /// Order matters: the connection work, which can block for several seconds while polling
        /// the device, finishes before controls are enabled or disabled for the new state.
        /// </summary>
        private void ConnectionChanged(RemoteControl.ConnectionEventType input)
        {
            this.OnRemoteControlConnectionChanged();
            this.OnSetControlEnabled(input);
        }

        /// <summary>
        /// ワーカースレッドからの操作のためInvoke
        /// </summary>
        /// <param name="method"></param>
        private void InvokeConnectionChanged(ConnectionChangedHandler method, RemoteControl.ConnectionEventType info)
        {
            // The RemoteControl event can arrive on a worker thread; when the form is already on
            // the UI thread, the method is called directly instead.
            if (this.InvokeRequired)
            {
                ConnectionChangedHandler call = new ConnectionChangedHandler(method.Invoke);
                this.Invoke(call, new object[] { info });
            }
            else
            {
                method.Invoke(info);
            }
        }

        /// <summary>
        /// リモート機器に接続状態の変更時の処理
        /// 本アプリケーションでは、ユーザーによる操作待ち状態へと遷移する
        /// </summary>
        protected virtual void OnRemoteControlConnectionChanged()
        {
            // Any state other than PluggedIn ends here; only FatalError also stops the
            // remote-control thread and warns the user.
            if (this.remoteControl.ConnectionState != RemoteControl.ConnectionEventType.PluggedIn)
            {
                if (this.remoteControl.ConnectionState == RemoteControl.ConnectionEventType.FatalError)
                {
                    this.remoteControl.ThreadStop();
                    UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarMes_ConnectUSBError);
                }

                return;
            }

            // ネットワークが無効の時はここより先の処理は必要ない
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return;
            }

            // The version check runs only when BaseRemoteJobForm's install check for the current
            // connection state returns true.
            if (BaseRemoteJobForm.CheckInstall_LANDRiV(this.remoteControl.ConnectionState))
            {
                // The helper is copied to this device path, started there, and expected to write
                // the XML file named below.
                string remoteFilePath = @"\Program Files\LANDRiV\GetProgramVersion.exe";
                string remoteVersionXmlPath = @"\Program Files\LANDRiV\ProgramInformation.xml";
                // The local copy of the helper is looked up in the directory of the executing
                // assembly's first module.
                string localTempApp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "GetProgramVersion.exe");

                RemoteFile remoteFile = new RemoteFile();

                int count = 0;

                // A leftover XML file is removed first, so the polling loop below can only succeed
                // on output written by this run.
                if (FileCE.Exists(remoteVersionXmlPath))
                {
                    FileCE.Delete(remoteVersionXmlPath);
                }

                // Each failure here, at process start, or on timeout returns silently without any
                // update.
                if (!remoteFile.CopyFilePCtoCE(localTempApp, remoteFilePath, null))
                {
                    return;
                }

                Win32RemoteAPI.PROCESS_INFORMATION processInfo = new Win32RemoteAPI.PROCESS_INFORMATION();
                if (!Win32RemoteAPI.CeCreateProcess(remoteFilePath, string.Empty, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref processInfo))
                {
                    return;
                }

                // Polls every 100 ms; count runs from 0 to 50 with one sleep each, so the helper
                // gets about 5.1 seconds before the method gives up.
                while (!FileCE.Exists(remoteVersionXmlPath))
                {
                    if (count > 50)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                    count++;
                }

                //コピーしてきたバージョンを確認するファイルも同じファイルを使いまわすとと見に行けないので
                //一時ファイルを作成して取ってくる
                localTempApp = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"OBVEDEX\LANDRiV Office\_tmpProgramInformation.xml");

                count = 0;

                while (true)
                {
                    // The file can exist before the helper has finished writing it, so a
                    // zero-length copy is deleted and the copy retried, again for about 5.1
                    // seconds.
                    if (!remoteFile.CopyFileCEtoPC(remoteVersionXmlPath, localTempApp, null))
                    {
                        return;
                    }

                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(localTempApp);
                    if (fileInfo.Length > 0)
                    {
                        break;
                    }

                    System.IO.File.Delete(localTempApp);

                    //ファイルのコピーが終わるまで待つ	
                    if (count > 50)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(100);
                    count++;
                }

                AutoUpdate autoUpdate = new AutoUpdate();
                // ConnectSTN reads the temporary copy, which is deleted once it returns.
                autoUpdate.ConnectSTN(localTempApp);

                System.IO.File.Delete(localTempApp);
            }
        }

        /// <summary>
        /// リモート機器のストレージサイズの情報変更時の処理
        /// 本アプリケーションでは、空きサイズを画面に表示する
        /// </summary>
        /// <param name="info">ストレージ情報</param>
        protected virtual void OnRemoteControlStorageFreeSizeChanged(Win32RemoteAPI.STORE_INFORMATION info)
        {
        }


        /// <summary>
        /// 接続状態の変更の際、ボタン等の有効・無効を設定する
        /// </summary>
        /// <param name="value">変更後の状態</param>
        protected virtual void OnSetControlEnabled(RemoteControl.ConnectionEventType value)
        {
        }
    }
}
