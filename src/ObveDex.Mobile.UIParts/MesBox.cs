/**
* @file  MesBox.cs
* @brief メッセージボックスクラス
*/
using System;
using System.Windows.Forms;
using System.Diagnostics;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.App;
using static ObveDex.Mobile.App.Sound;
using System.Text;
using System.IO;

using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// メッセージボックスクラス
    /// </summary>
    public class MesBox
    {
        /// <summary>
        /// テストのプロパティ
        /// </summary>
        public static bool IsTest { get; set; }

        #region 表示

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static DialogResult Show(string message)
        {
            // Goes through the icon-based overload with MessageBoxIcon.None. It therefore gets the
            // default caption and an OK button, and IsTest never suppresses it.
            return Show(message, MessageBoxIcon.None);
        }

        /// <summary>
        /// アイコンに合う見出しとボタンでメッセージを表示する。質問は Yes／No で答える
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="icon">アイコン</param>
        public static DialogResult Show(string message, MessageBoxIcon icon)
        {
            // Questions get the question caption and Yes/No buttons, and warnings and errors get
            // their own captions with OK. Every other icon, including None and Information, falls
            // to a fixed caption with OK.
            switch (icon)
            {
                case MessageBoxIcon.Question:
                    return Show(message, Resources.CommonMessageCaption_Question, MessageBoxButtons.YesNo, icon);
                case MessageBoxIcon.Warning:
                    return Show(message, Resources.CommonMessageCaption_Warning, MessageBoxButtons.OK, icon);
                case MessageBoxIcon.Error:
                    return Show(message, Resources.CommonMessageCaption_Error, MessageBoxButtons.OK, icon);
                default:
                    return Show(message, "LANDRiV Office", MessageBoxButtons.OK, icon);
            }
        }

        /// <summary>
        /// メッセージを表示する。IsTest の間、警告とエラーは表示しない
        /// </summary>
        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // In test mode only warnings and errors are skipped and answered as OK; questions and
            // every other icon still open a blocking box.
            if (IsTest && (icon == MessageBoxIcon.Warning || icon == MessageBoxIcon.Error))
            {
                return DialogResult.OK;
            }
            return MessageBox.Show(message, caption, buttons, icon);
        }

        #endregion

        #region 警告

        /// <summary>
        /// 警告メッセージを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void ShowWarning(string message)
        {
				    // Unlike Show(message, MessageBoxIcon.Warning), this path shows no icon and
				    // skips the message entirely in test mode.
				    ShowMain(message, Resources.CommonMessageCaption_Warning);
        }

			  /// <summary>
			  /// メッセージとキャプション表示
			  /// </summary>
			  /// <param name="message"></param>
			  /// <param name="caption"></param>
			  private static void ShowMain(string message, string caption)
			  {
				    #region テストパターン
				    // Every call through ShowMain is silent while IsTest is set, and the caller
				    // gets no result either way.
				    if (IsTest)
				    {
					      return;
				    }
				    #endregion
				    MessageBox.Show(message, caption, MessageBoxButtons.OK);
			  }

			  #endregion

        #region エラー

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void ShowError(string message)
        {
				    ShowMain(message, Resources.CommonMessageCaption_Error);
        }

        #endregion

        #region 質問

        /// <summary>
        /// YesかNoの質問メッセージを表示する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="funcClickYes">Yesをクリックした場合の処理</param>
        /// <param name="funcClickNo">Noをクリックした場合の処理</param>
        public static void ShowQuestion(string message, EventHandler funcClickYes, EventHandler funcClickNo)
        {
            // IsTest does not apply here, so the box is always shown. The Yes handler runs only on
            // Yes and any other result runs the No handler. Handlers receive a null sender and
            // EventArgs.Empty, and a null handler is skipped.
            if (MessageBox.Show(message, Resources.CommonMessageCaption_Question, MessageBoxButtons.YesNo)
                == DialogResult.Yes)
            {
                if (funcClickYes != null)
                {
                    funcClickYes(null, EventArgs.Empty);
                }
            }
            else
            {
                if (funcClickNo != null)
                {
                    funcClickNo(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// YesかNoの質問メッセージを表示する(スレッドに適す)
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static bool ShowQuestionThread(string message)
        {
            // Returns true only for Yes. IsTest is ignored, so this always shows a box.
            if (MessageBox.Show(message, Resources.CommonMessageCaption_Question, MessageBoxButtons.YesNo)
                == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 警告（スレッド用）

        /// <summary>
        /// 警告メッセージを表示する(スレッドに適す)
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void ShowWarningThread(string message)
        {
				    // Same as ShowWarning: it goes through ShowMain with the warning caption and
				    // is skipped in test mode.
				    ShowMain(message, Resources.CommonMessageCaption_Warning);
        }
        #endregion

				#region エラー（スレッド用）

				/// <summary>
				/// エラーメッセージを表示する(スレッドに適す)
				/// </summary>
				/// <param name="message">メッセージ</param>
				public static void ShowErrorThread(string message)
				{
					  // Same as ShowError: it goes through ShowMain with the error caption and is
					  // skipped in test mode.
					  ShowMain(message, Resources.CommonMessageCaption_Error);
				}

				#endregion

        #region トーストメッセージ

        /// <summary>
        /// トーストメッセージを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static void ShowToast(string message)
        {
        }

        /// <summary>
        /// トーストメッセージを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="dispTime">表示時間</param>
        public static void ShowToast(string message, int dispTime)
        {
        }

        /// <summary>
        /// トーストメッセージを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="sound">音をならす設定</param>
        public static void ShowToast(string message, CommonSound sound)
        {
            
        }

        

        /// <summary>
        /// トーストメッセージ表示をキャンセルする
        /// </summary>
        public static void ShowToastCancel()
        {
        }

      

        #endregion

        #region トーストメッセージの有無政策データ

        /// <summary>
        /// トーストメッセージの有無政策データ
        /// </summary>
        public static bool IsToasting
        {
            get
            {
                // Always false, whatever the ShowToast overloads were called with.
                return false;
            }
        }
        #endregion

        #region 致命的なエラー

        /// <summary>
        /// 予期しないエラーのメッセージを出力する。
        /// </summary>
        /// <param name="exp">エラー情報</param>
        public static void ShowUnexpected(Exception exp)
        {
            // Passes empty extra text, so the log entry gets no extra line.
            ShowUnexpected(exp, string.Empty);
        }

        /// <summary>
        /// 予期しないエラーのメッセージを出力する。
        /// </summary>
        /// <param name="exp">エラー情報</param>
        /// <param name="msg">付加情報</param> 
        public static void ShowUnexpected(Exception exp, string msg)
        {
            // Everything runs inside one try whose catch discards any exception, so this method
            // never throws. If writing the log fails, the message box after it is skipped as well.
            try
            {
                if (exp != null)
                {
                    // Each entry starts with the local time as year, month, day, hour (24-hour),
                    // minute and second, zero-padded and joined by hyphens, followed by a newline.
                    DateTime dt = DateTime.Now;
                    string write = string.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                        dt.Year.ToString("0000"),
                        dt.Month.ToString("00"), dt.Day.ToString("00"),
                        dt.Hour.ToString("00"),
                        dt.Minute.ToString("00"),
                        dt.Second.ToString("00")) + "\n";

                    if (!string.IsNullOrEmpty(msg))
                    {
                        write += msg + "\n";
                    }

                    // The stack trace comes before the message, and each is added only when not
                    // null. A null exp skips the log write entirely but still shows the box.
                    if (exp.StackTrace != null)
                    {
                        write += exp.StackTrace + "\n";
                    }

                    if (exp.Message != null)
                    {
                        write += exp.Message + "\n";
                    }
                    // Each entry is appended to error.txt under ConstantData.AppDownloadPath in
                    // Shift_JIS; the file is created on first use and grows with every call.
                    System.IO.File.AppendAllText(System.IO.Path.Combine(ConstantData.AppDownloadPath, "error.txt"), write, Encoding.GetEncoding("Shift_Jis"));
                }
                // The box shows fixed text rather than the exception details, and IsTest does not
                // suppress it.
                MessageBox.Show("Error (Exception)", "Exception");
            }
            catch 
            { 
						}
        }
        #endregion

        /// <summary>
        /// 測定ログが見つかりませんMenssage
        /// </summary>
        public static void ShowRecordLogMessage()
        {
        }

        /// <summary>
        /// 要素が見つかりませんMenssage
        /// </summary>
        public static void ShowRecordMessage()
        {
        }

      /// <summary>
      /// 測定ログアップロードの設定登録メッセージ
      /// </summary>
      public static void ShowStationSetupMessage()
      {
      }

      /// <summary>
      /// 測量RawDataが見つかりませんMenssage
      /// </summary>
      public static void ShowRecordRawDataMessage(TSRawData tsRawData)
      {
      }
    }
}
