/*
 * Shows the recorded-data message through MesBoxTimerForm, changing the Lumiguide setting of a
 * TSControl around it when the imported settings ask for it. Each public static method creates a
 * MessageLoad, subscribes one private static handler to its MesBoxTimerLoad event and calls
 * MessageLoad.ShowRecordedMessage, which raises that event once with its MessageData as sender.
 * The handlers call the matching MesBoxTimerForm method and report any exception through
 * ExceptionMessage, so a failed message does not skip the Lumiguide restore.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// メッセージ表示、ビープ音、LEDをまとめたクラスです
    /// </summary>
    public class MesBoxTimerFormEx
    {
        #region メッセージボックス表示要求クラス

        /// <summary>
        /// メッセージボックス表示要求処理クラスです
        /// </summary>
        private class MessageLoad
        {
            private MessageData m_Data;

            /// <summary>
            /// コンストラクタです
            /// </summary>
            /// <param name="data">表示設定データ</param>
            public MessageLoad(MessageData data)
            {
                // A null argument leaves m_Data null; the Normal handlers ignore the sender, while
                // MessageBox_Load_Bool needs the MessageData that only the bool overload supplies.
                if (data != null)
                {
                    this.m_Data = data;
                }
            }

            /// <summary>
            /// メッセージボックスを表示する前に発生するイベント
            /// </summary>
            public event EventHandler MesBoxTimerLoad;

            /// <summary>
            /// 録データのメッセージを出力します。
            /// </summary>
            public void ShowRecordedMessage()
            {
                //出力調整(再生制御指示)だけなので、データオブジェクトへのsetは必要ない
                InportExportPrmIO ino = new InportExportPrmIO();
                // Settings are read on every call; exceptions from Read or from TSControl are not
                // caught here and reach the caller.
                ino.Read();
                if (ino.RecordGuide)
                {
                    //調整開始ビープと調整を停止します
                    System.ComponentModel.Container container = new System.ComponentModel.Container();
                    TSControl tcs = new TSControl(container);
                    TSControl.LumiguideSwitch cLig = tcs.Lumiguide;
                    // If Lumiguide is ON it becomes PauseAdjust, and any other value becomes ON;
                    // the original value cLig is written back after the message.
                    TSControl.LumiguideSwitch lig = cLig != TSControl.LumiguideSwitch.ON ? TSControl.LumiguideSwitch.ON : TSControl.LumiguideSwitch.PauseAdjust;
                    tcs.Lumiguide = lig;

                    //メッセージボックスを表示
                    if (this.MesBoxTimerLoad != null)
                    {
                        // The handler catches its own exceptions, so the restore below runs after
                        // the message in every case.
                        this.MesBoxTimerLoad(m_Data, EventArgs.Empty);
                    }

                    //ビープと調整を再開
                    tcs.Lumiguide = cLig;
                    // The container given to TSControl is disposed only after Lumiguide has been
                    // restored.
                    container.Dispose();
                }
                else
                {
                    //メッセージボックスを表示
                    if (this.MesBoxTimerLoad != null)
                    {
                        // Without RecordGuide the message is shown with no Lumiguide change.
                        this.MesBoxTimerLoad(m_Data, EventArgs.Empty);
                    }
                }

            }
        }

        /// <summary>
        /// メッセージボックスの表示設定を保持するクラスです
        /// </summary>
        private class MessageData
        {
            /// <summary>
            /// Passed as the event sender to MessageBox_Load_Bool, which hands it to
            /// MesBoxTimerForm.ShowRecordedMessage(bool).
            /// </summary>
            private bool m_Mode;

            /// <summary>
            /// 記録要求の有無を設定します。
            /// </summary>
            public bool Mode
            {
                get { return this.m_Mode; }
                set { this.m_Mode = value; }
            }
        }

        #endregion

        #region ShowRecordedMessage()群
        /// <summary>
        /// 録データのメッセージを出力します。
        /// </summary>
        public static void ShowRecordedMessage()
        {
            // No data is needed: MessageBox_Load_Normal ignores the sender.
            MesBoxTimerFormEx.MessageLoad load = new MesBoxTimerFormEx.MessageLoad(null);
            load.MesBoxTimerLoad += new EventHandler(MessageBox_Load_Normal);
            load.ShowRecordedMessage();
        }

        /// <summary>
        /// メッセージボックスを表示します。
        /// </summary>
        /// <param name="sender">表示設定データ</param>
        /// <param name="e">イベント引数</param>
        private static void MessageBox_Load_Normal(object sender, EventArgs e)
        {
            try
            {
                MesBoxTimerForm.ShowRecordedMessage();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 録データのメッセージを出力します。リモート計測自動開始モードを指定できます
        /// </summary>
        /// <param name="mode">記録要求の有無</param>
        public static void ShowRecordedMessage(bool mode)
        {
            MesBoxTimerFormEx.MessageLoad load =
                new MesBoxTimerFormEx.MessageLoad(new MesBoxTimerFormEx.MessageData() { Mode = mode });
            load.MesBoxTimerLoad += new EventHandler(MessageBox_Load_Bool);
            load.ShowRecordedMessage();
        }

        /// <summary>
        /// メッセージボックスを表示します。
        /// </summary>
        /// <param name="sender">表示設定データ</param>
        /// <param name="e">イベント引数</param>
        private static void MessageBox_Load_Bool(object sender, EventArgs e)
        {
            try
            {
                // The cast relies on the sender being the MessageData built in
                // ShowRecordedMessage(bool); any other sender throws here and the catch shows it.
                MesBoxTimerForm.ShowRecordedMessage(((MessageData)sender).Mode);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region ShowRecordedMessageEx()群
        /// <summary>
        /// 録データのメッセージを出力します。
        /// </summary>
        public static void ShowRecordedMessageEx()
        {
            // Same flow as ShowRecordedMessage() but ends in
            // MesBoxTimerForm.ShowRecordedMessageEx.
            MesBoxTimerFormEx.MessageLoad load = new MesBoxTimerFormEx.MessageLoad(null);
            load.MesBoxTimerLoad += new EventHandler(MessageBox_Load_NormalEx);
            load.ShowRecordedMessage();
        }

        /// <summary>
        /// メッセージボックスを表示します。
        /// </summary>
        /// <param name="sender">表示設定データ</param>
        /// <param name="e">イベント引数</param>
        private static void MessageBox_Load_NormalEx(object sender, EventArgs e)
        {
            try
            {
                MesBoxTimerForm.ShowRecordedMessageEx();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
    }
}
