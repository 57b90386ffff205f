/*
 * Carries the DataCenter and StationSetup that Remote hands to the remote forms, and adds two
 * helpers. NivoSuspendCheck applies only when RemoteInfo.PlatformNivo() is true. It reads the AC
 * suspend timeout from the HKLM power timeouts key and shows a warning only once. After showing
 * it, it stores a flag under the application's own registry key so later calls skip it.
 * SetContextMenu attaches a context menu to a list only while items are selected.
 */
using System;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.SQLite3;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.SharedData;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// リモートコントロールのモジュールデータクラス
    /// </summary>
    public class RemoteData
    {
        /// <summary>
        /// Set by Remote.RemoteModule from AppInstanceData; null until assigned.
        /// </summary>
        private DataCenter m_DataCenter;
        private StationSetup m_StationSetup;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteData()
        {
        }
        /// <summary>
        /// データセンター
        /// </summary>
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }
        /// <summary>
        /// 装置設定情報
        /// </summary>
        public StationSetup StationSetup
        {
            set { m_StationSetup = value; }
            get { return m_StationSetup; }
        }

        /// <summary>
        /// ニボー_サスペンド対策処理
        /// </summary>
        internal void NivoSuspendCheck()
        {
            // ニボー以外はスルー
            if (!RemoteInfo.PlatformNivo()) { return; }

            // サスペンド設定
            if (GetSuspendMode())
            {
                // A flag of 0 means the warning has not been shown yet. A missing value also reads
                // as 0, so the first run on a device shows it.
                if (GetSuspendMsgReg() == 0)
                {
                    // メッセージ表示
                    MesBox.Show(Properties.Resources.WarMes_SuspendModeOff,
                        "LANDRiV Office",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    // 表示済みフラグ設定
                    SetSuspendMsgReg(1);
                }
            }
        }

        // レジストリキー情報
        private const String RegPowerTimeout = @"System\CurrentControlSet\Control\Power\Timeouts";
        /// <summary>
        /// Value name read under RegPowerTimeout.
        /// </summary>
        private const String RegSuspendTimeout = "ACSuspendTimeout";

        // レジストリキー情報(メッセージ表示済みフラグ)
        private const String RegProjectKey = @"App\RemoteComm";
        /// <summary>
        /// Value name holding the shown flag under RegProjectKey.
        /// </summary>
        private const String RegSuspendMsgKey = "ShownSuspendMsg";

        /// <summary>
        /// サスペンド設定取得
        /// </summary>
        /// <returns></returns>
        private Boolean GetSuspendMode()
        {
            // レジストリ操作クラスインスタンス化
            RemoteRegistry regKey = new RemoteRegistry(RemoteRegistry.HKEY.LOCAL_MACHINE);

            // レジストリキー作成
            regKey.RegCreateKeyEx(RegPowerTimeout);

            // レジストリキー読み込み
            UInt32 suspendTimeout = 0;
            // The returned flag reports whether the read succeeded. Both the flag and a nonzero
            // timeout are needed. For example, a read that succeeds with timeout 0 yields false
            // and no warning.
            Boolean suspendFlag = regKey.ReadDWORD(RegSuspendTimeout, out suspendTimeout);

            // クローズ
            regKey.RegClose();

            // サスペンド設定
            return (suspendFlag && suspendTimeout != 0);
        }

        /// <summary>
        /// メッセージ表示済みフラグ設定
        /// </summary>
        /// <param name="value"></param>
        public static void SetSuspendMsgReg(Int32 value)
        {
            // Static, so it can be called without an instance. Writing 0 makes the next
            // NivoSuspendCheck show the warning again.
            RegistryMgr.SetValue(RegProjectKey, RegSuspendMsgKey, value);
        }

        /// <summary>
        /// メッセージ表示済みフラグ取得
        /// </summary>
        /// <returns></returns>
        private Int32 GetSuspendMsgReg()
        {
            // Passes (Int32)0 as the default for a missing value. The cast assumes the stored
            // value is an Int32.
            return (Int32)RegistryMgr.GetValue(RegProjectKey, RegSuspendMsgKey, (Int32)0);
        }

        /// <summary>
        /// Called on mouse down. A right click with nothing selected then finds no menu attached,
        /// and the menu returns once something is selected.
        /// </summary>
        public static void SetContextMenu(ListView list, ContextMenuStrip context)
        {
            if (list.SelectedItems.Count != 0)
            {
                list.ContextMenuStrip = context;
            }
            else
            {
                list.ContextMenuStrip = null;
            }
        }

    }
}
