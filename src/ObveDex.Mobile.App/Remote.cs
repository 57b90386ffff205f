/*
 * Adds two menu entries to the root module, one for sync and one for send, and routes both through
 * RemoteModule with a RemoteType value. The sender object is cast to AppInstanceData, and its data
 * center and station setup are copied into a RemoteData. Sync opens RemoteJobSyncForm as a modal
 * dialog. Send pushes the current job only when the JobManagerTool check passes.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Forms;

using ObveDex.Mobile;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.Drawing;
using ObveDex.Mobile.SQLite3;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.DataOperation;
using AppCmn.JobManager;
using AppCmn.RoadMap;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 外部PC通信アプリケーションモジュール
    /// </summary>
    public class Remote : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Remote()
            : base()
        {
            // The array has exactly two slots. Index 0 holds sync and index 1 holds send, so the
            // menu order follows these indices.
            base.AppMenu = new AppMenuItem[2];

            // 通信:受信
            base.AppMenu[0] = new AppMenuItem();
            // The handler receives the sender object that RemoteModule later casts to
            // AppInstanceData.
            base.AppMenu[0].ExecFunc = RemoteSync;
            // 通信:送信
            base.AppMenu[1] = new AppMenuItem();
            base.AppMenu[1].ExecFunc = RemoteSend;
        }

        /// <summary>
        /// 同期
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult RemoteSync(Object sender)
        {
            return RemoteModule(sender, RemoteType.Sync);
        }

        /// <summary>
        /// リモートコントロールモジュール
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="type"></param>
        private DialogResult RemoteModule(Object sender, RemoteType type)
       {
            // A sender that is not an AppInstanceData throws InvalidCastException here. A null
            // sender fails on the next line with NullReferenceException.
            AppInstanceData appInstData = (AppInstanceData)sender;

            // The RemoteData is built fresh on every call and only carries references to the
            // caller's data center and station setup.
            RemoteData data = new RemoteData();
            data.DataCenter = appInstData.DataCenter;
            data.StationSetup = appInstData.StationSetup;

            if (type == RemoteType.Sync)
            {
                // ボタンボックス
                using (var buttonBox = new RemoteJobSyncForm(data))
                {
                    buttonBox.StartPosition = FormStartPosition.CenterParent;
                    // ShowDialog blocks until the form closes, and its result is ignored.
                    buttonBox.ShowDialog();
                }
            }
            else if (type == RemoteType.Send)
            {
                // 卓識反映済みでなければ送信できない
                if(new JobManagerTool(data.DataCenter).CheckSelected_JobInfoEx())
                {
                    // 現在のジョブを送信
                    using (var sendForm = new BaseRemoteJobForm())
                    {
                        // The form is created only to call SendCurrentJob and is disposed right
                        // after; it is never shown.
                        sendForm.SendCurrentJob(data.DataCenter);
                    }
                }
            }

            // Cancel is returned for every branch, whatever happened in the dialog or the send.
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 送信
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private DialogResult RemoteSend(Object sender)
        {
            return RemoteModule(sender, RemoteType.Send);
        }
    }
}
