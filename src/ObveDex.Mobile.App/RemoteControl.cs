/*
 * Watches the remote instrument connection from one background thread that is started in the
 * constructor. About once a second the thread re-initialises the Remote API to see whether a
 * device is present. It queues connection changes and raises them as ConnectionChanged only once
 * every handler's control has a window handle. While a handler runs, ConnectionState reports the
 * event being delivered rather than the settled level. When connected and nothing is pending, it
 * also reports changes in the device's free storage. Both events are raised on the monitor thread,
 * not on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// リモートデバイス(器械)の接続監視コンポーネントです。
    /// 監視スレッドが接続を確認し、状態が変わると ConnectionChanged を発生させます。
    /// 器械が見つかると PluggedIn、Connected の順に通知し、その後は Available (Remote API 使用可能) となります。
    /// 外れると Disconected を通知します。Remote API が使えないときは Error、監視中の例外は FatalError です。
    /// </summary>
    public class RemoteControl : Component
    {
        /// <summary>
        /// 接続状態
        /// </summary>
        public enum ConnectionEventType
        {
            Disconected,    // 未接続
            PluggedIn,      // 器械が接続された
            Connected,      // 接続が確立した
            Available,      // Remote API 使用可能
            Error,          // Remote API (接続モジュール) がない
            FatalError      // 監視中の異常
        }

        /// <summary>
        /// 接続状態変更イベントのデータ
        /// </summary>
        public class ConnectionEventArgs : EventArgs
        {
        }

        /// <summary>
        /// 接続状態変更イベントのハンドラ
        /// </summary>
        public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs e);

        /// <summary>
        /// 接続状態が変わった (ConnectionState が通知中の状態を返す)
        /// </summary>
        public event ConnectionEventHandler ConnectionChanged;

        /// <summary>
        /// 器械の空き容量が変わった (sender は Win32RemoteAPI.STORE_INFORMATION)
        /// </summary>
        public event EventHandler StorageFreeSizeChanged;

        // 確認の間隔 (ms) と接続待ち時間 (ms)
        private const int PollInterval = 1000;
        /// <summary>
        /// Each loop sleeps this long, so a poll comes about every ten loops, plus however long
        /// RapiInitEx takes, up to ConnectTimeout.
        /// </summary>
        private const int Slice = 100;
        private const uint ConnectTimeout = 5000;

        /// <summary>
        /// Only the monitor thread touches this queue, through Queue and Deliver, so it needs no
        /// lock.
        /// </summary>
        private readonly Queue<ConnectionEventType> m_Pending = new Queue<ConnectionEventType>();
        /// <summary>
        /// The settled state, read by other threads through ConnectionState; it is set to Available
        /// as soon as a device is found, before its queued events are delivered.
        /// </summary>
        private volatile int m_Level = (int)ConnectionEventType.Disconected;
        /// <summary>
        /// The state being delivered right now, or -1 when no event is being raised.
        /// </summary>
        private volatile int m_Announce = -1;
        private volatile bool m_Stop;
        private volatile bool m_ThreadStart;
        private bool m_CheckStorage = true;
        /// <summary>
        /// -1 means no free size has been reported yet, so the first reading after a connection is
        /// always reported.
        /// </summary>
        private long m_LastFree = -1;

        /// <summary>
        /// コンストラクタ (監視スレッドを開始する)
        /// </summary>
        public RemoteControl(IContainer container)
        {
            // A null container is allowed; the component is then not disposed along with any
            // container.
            if (container != null)
            {
                container.Add(this);
            }
            m_ThreadStart = true;
            Thread thread = new Thread(this.Run);
            // A background thread does not keep the process alive when the app exits.
            thread.IsBackground = true;
            thread.Name = "RemoteControl";
            thread.Start();
        }

        /// <summary>
        /// 接続状態 (通知中はその状態)
        /// </summary>
        public ConnectionEventType ConnectionState
        {
            get
            {
                int announce = m_Announce;
                // Example: on plug-in, PluggedIn and Connected are queued and the level becomes
                // Available. Inside the first handler this returns PluggedIn, inside the second
                // Connected, and after that Available.
                return (ConnectionEventType)(announce >= 0 ? announce : m_Level);
            }
        }

        /// <summary>
        /// 監視スレッドが動作中か
        /// </summary>
        public bool IsThreadStart
        {
            get { return m_ThreadStart; }
        }

        /// <summary>
        /// 空き容量の変化を通知するか
        /// </summary>
        public bool CheckStorageFreeSizeChanged
        {
            get { return m_CheckStorage; }
            set { m_CheckStorage = value; }
        }

        /// <summary>
        /// 監視スレッドを止める (待たずに戻る)
        /// </summary>
        public void ThreadStop()
        {
            // Only sets the flags; the thread ends at its next loop check, within about one slice.
            m_Stop = true;
            m_ThreadStart = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Stops the monitor thread before the component goes away.
            ThreadStop();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 監視スレッド
        /// </summary>
        private void Run()
        {
            BaseRemoteAPI api = new BaseRemoteAPI();
            bool present = false;
            bool ending = false;
            // Starts at 0, so the first poll runs at once.
            int wait = 0;

            while (!m_Stop)
            {
                // After a failure no more polls run; the loop keeps going only to deliver what is
                // queued.
                if (!ending && wait <= 0)
                {
                    wait = PollInterval;
                    try
                    {
                        uint result = 0;
                        // Uninit before each init, so each poll starts from a fresh API state.
                        api.RapiUninit();
                        bool now = api.RapiInitEx(ConnectTimeout, ref result);
                        // Only a change from the last poll queues events; a device that stays
                        // connected raises nothing more.
                        if (now != present)
                        {
                            present = now;
                            if (now)
                            {
                                this.Queue(ConnectionEventType.PluggedIn);
                                this.Queue(ConnectionEventType.Connected);
                                m_Level = (int)ConnectionEventType.Available;
                            }
                            else
                            {
                                m_Level = (int)ConnectionEventType.Disconected;
                                this.Queue(ConnectionEventType.Disconected);
                                // Resets the storage reading so the next connection reports its
                                // free size again.
                                m_LastFree = -1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // 接続モジュールがない: Error、その他: FatalError。通知後に監視を終える
                        ConnectionEventType type = (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                            ? ConnectionEventType.Error : ConnectionEventType.FatalError;
                        // Error when the API library or its entry point cannot be loaded,
                        // FatalError for any other failure.
                        m_Level = (int)type;
                        this.Queue(type);
                        ending = true;
                    }
                }

                this.Deliver();
                // A failure ends the thread only once its event is delivered. If no handler is
                // ever ready, the thread keeps waiting until ThreadStop.
                if (ending && m_Pending.Count == 0)
                {
                    break;
                }

                Thread.Sleep(Slice);
                wait -= Slice;
            }
            // Reset on each way out of the loop, so IsThreadStart reads false once the thread has
            // ended.
            m_ThreadStart = false;
        }

        private void Queue(ConnectionEventType type)
        {
            m_Pending.Enqueue(type);
        }

        /// <summary>
        /// 受け手 (フォーム) が受け取れるようになってから、溜まった通知を順に発生させる
        /// </summary>
        private void Deliver()
        {
            ConnectionEventHandler handler = this.ConnectionChanged;
            // The handler is read once, and the loop stops when stopping, or when a form has
            // subscribed but has no handle yet; the rest stay queued for the next loop.
            while (m_Pending.Count > 0 && !m_Stop && CanRaise(handler))
            {
                ConnectionEventType type = m_Pending.Dequeue();
                m_Announce = (int)type;
                try
                {
                    handler(this, new ConnectionEventArgs());
                }
                finally
                {
                    // Cleared even if a handler throws, so ConnectionState falls back to the
                    // level.
                    m_Announce = -1;
                }
            }

            EventHandler storage = this.StorageFreeSizeChanged;
            // Storage is checked only when no connection events are waiting, so the free size
            // never comes before its Connected event.
            if (m_Pending.Count == 0 && !m_Stop && m_CheckStorage
                && m_Level == (int)ConnectionEventType.Available && CanRaise(storage))
            {
                Win32RemoteAPI.STORE_INFORMATION info = new Win32RemoteAPI.STORE_INFORMATION();
                // Raised only when the free size differs from the last one sent; the info object
                // is passed as the sender.
                if (new RemoteFile().GetStoreInformation(info) && info.dwFreeSize != m_LastFree)
                {
                    m_LastFree = info.dwFreeSize;
                    storage(info, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 受け手がまだいない、または受け手のコントロールがまだ作られていなければ false
        /// </summary>
        private static bool CanRaise(Delegate handlers)
        {
            if (handlers == null)
            {
                return false;
            }
            foreach (Delegate d in handlers.GetInvocationList())
            {
                Control control = d.Target as Control;
                // A disposed control does not block delivery; only a live control without a handle
                // does.
                if (control != null && !control.IsDisposed && !control.IsHandleCreated)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
