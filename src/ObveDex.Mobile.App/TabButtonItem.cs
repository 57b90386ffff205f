/*
 * Carries the text, icon and click event of one tab. TabButton.Add creates its BaseButton and
 * stores it in Button, and TabButton raises ButtonClick through LoadButtonClick whenever this tab
 * is selected, passing the TabButton as sender.
 */
using System;

using System.Drawing;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TAB画面表示情報
    /// TAB画面の情報
    /// </summary>
    public class TabButtonItem
    {
        private string m_Text = String.Empty;
        private Icon m_Icon = null;
        private BaseButton m_Button = null;
		
		/// <summary>
        /// ボタンのテキストの設定・取得
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// ボタンのアイコンの設定・取得
        /// </summary>
        public Icon Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        /// <summary>
        /// ボタンのイベント
        /// </summary>
        public event System.EventHandler ButtonClick;

        #region Internal
        /// <summary>
        /// ボタンの設定・取得
        /// </summary>
        internal BaseButton Button
        {
            get { return m_Button; }
            set { m_Button = value; }
        }
        internal void LoadButtonClick(object sender, EventArgs e)
        {
            // Without subscribers, selecting the tab only changes button state.
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
        }
        #endregion
    }
}
