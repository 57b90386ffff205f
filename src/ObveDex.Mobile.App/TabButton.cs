/*
 * Builds a vertical column of tab buttons on a parent control and keeps one of them selected. The
 * constructor derives the first button's position and the button size from fixed values through
 * FormLocation. Add places each new BaseButton below the previous one and wires its click.
 * Selection goes through SetSelectedIndex, which raises the chosen item's ButtonClick, enlarges
 * its button, and shrinks and releases the others. InitialzePage is the first-display path for the
 * index already stored, since setting SelectedIndex to the current index does nothing.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    public class TabButton
    {
#region "メンバー変数"

        private FormLocation m_FormLocation;
        private List<TabButtonItem> m_ListItems = new List<TabButtonItem>();
        private Control m_Parent;
        private Point m_DefaultPos = new Point(240, 0);
        private Size m_DefaultSize = new Size(45, 60);
        /// <summary>
        /// Running vertical offset: each Add places its button this far below m_Location and then
        /// grows it by the button's height, so the buttons stack without gaps.
        /// </summary>
        private int y = 0;

        /// <summary>
        /// The Location and Size setters replace these only for buttons added afterwards; SizeSmall
        /// and SizeBig read m_Size each time they are used.
        /// </summary>
        private Point m_Location;
        private Size m_Size;
        /// <summary>
        /// Starts at 0, so the first item is the one InitialzePage shows unless SelectedIndex was
        /// changed earlier.
        /// </summary>
        private int m_Index;

#endregion

#region "メンバー"

        /// <summary>
        /// Parentのセットと初期表示を行う
        /// </summary>
        public TabButton(Control parent)
        {
            m_Parent = parent;
            m_ListItems.Clear();

            // The Graphics is only needed to construct FormLocation and is disposed right after.
            Graphics g = m_Parent.CreateGraphics();
            if (m_FormLocation == null)
            {
                m_FormLocation = new FormLocation(g);
            }
            g.Dispose();

            m_Location = m_FormLocation.NewLocation(m_DefaultPos.X, m_DefaultPos.Y);
            m_Size = m_FormLocation.NewSize(m_DefaultSize.Width, m_DefaultSize.Height);
        }

        /// <summary>
        /// TabButtonの追加する
        /// </summary>
        /// <param name="item">追加資料</param>
        public void Add(TabButtonItem item)
        {
            m_ListItems.Add(item);

            item.Button = new BaseButton();
            item.Button.Icon = item.Icon;
            item.Button.Location = new Point(m_Location.X, m_Location.Y + y);
            // Name and TabIndex use the 1-based count after the item is added, so the first button
            // is tabButton_1 with TabIndex 1.
            item.Button.Name = "tabButton_" + m_ListItems.Count.ToString();
            item.Button.Size = m_Size;
            y += item.Button.Size.Height;
            item.Button.Text = item.Text;
            item.Button.TabIndex = m_ListItems.Count;
            item.Button.Click += new EventHandler(button_Click);
            item.Button.ButtonType = ButtonType.MainExclusive;
            item.Button.BackColor = Color.White;                        //ほんとはluminous
            item.Button.ReverseColor = SystemColors.Control;            //控えめ

            m_Parent.Controls.Add(item.Button);
        }

        /// <summary>
        /// ページの初期表示を行う
        /// </summary>
        public void InitialzePage()
        {
            // This path is needed because SelectedIndex ignores a value equal to m_Index, which
            // would skip the initial page event when the index is 0. Out-of-range indexes,
            // including any index when there are no items, do nothing.
            int index = m_Index;

            if (0 <= index && index < m_ListItems.Count)
            {
                m_Index = index;
                m_ListItems[index].LoadButtonClick(this, EventArgs.Empty);

                for (int i = 0; i < m_ListItems.Count; i++)
                {
                    if (index == i)
                    {
                        if (!m_ListItems[i].Button.Pushed)
                        {
                            m_ListItems[i].Button.Pushed = true;
                        }
                    }
                    else
                    {
                        // Other buttons that are not pushed are shrunk, while the selected one
                        // keeps the size set in Add.
                        if (!m_ListItems[i].Button.Pushed)
                        {
                            m_ListItems[i].Button.Size = SizeSmall;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初期位置を設定
        /// </summary>
        public Point Location
        {
            set { m_Location = value; }
        }

        /// <summary>
        /// ボタンサイズを設定
        /// </summary>
        public Size Size
        {
            set { m_Size = value; }
        }

        /// <summary>
        /// 選択されたページのインデックスを取得、設定
        /// </summary>
        public int SelectedIndex
        {
            get { return m_Index; }
            set { SetSelectedIndex(value); }
        }

        private void SetSelectedIndex(int value)
        {
            // -1 maps to the first tab, or is ignored when there are no tabs.
            if (value == -1)
            {
                if (m_ListItems.Count == 0)
                {
                    return;
                }
                value = 0;
            }

            // Reselecting the current tab raises no ButtonClick, and other out-of-range values are
            // ignored.
            if (m_Index == value)  return;
            if (0 <= value && value < m_ListItems.Count)
            {
                m_Index = value;
                m_ListItems[value].LoadButtonClick(this, EventArgs.Empty);
                if (m_ListItems[value].Button.Size != SizeBig)
                {
                    m_ListItems[value].Button.Size = SizeBig;
                }
                // Only buttons still pushed are released and shrunk; this method does not set
                // Pushed on the newly selected button.
                for (int i = 0; i < m_ListItems.Count; i++)
                {
                    if (value != i)
                    {
                        if (m_ListItems[i].Button.Pushed)
                        {
                            m_ListItems[i].Button.Pushed = false;
                            m_ListItems[i].Button.Size = SizeSmall;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// リストページボタン文言の取得
        /// </summary>
        public static string TabList
        {
            get { return Resources.TabButton_List; }
        }

        /// <summary>
        /// 地図情報ボタンの文言
        /// </summary>
        public static string TabMap
        {
            get { return Resources.TabButton_Map; }
        }

        #endregion

#region "private"

        /// <summary>
        /// 小さいボタンの場合のサイズを取得
        /// </summary>
        private Size SizeSmall
        {
            // The small size is 4 units, scaled by DPITool, narrower than the selected tab.
            get { return new Size(m_Size.Width - DPITool.NewSize(4, 0).Width, m_Size.Height); }
        }

        /// <summary>
        /// 大きいボタンの場合のサイズを取得
        /// </summary>
        private Size SizeBig
        {
            get { return m_Size; }
        }

        /// <summary>
        /// ボタンをクリックしたときの動作
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < m_ListItems.Count; i++)
                {
                    BaseButton button = m_ListItems[i].Button;
                    // The sender is matched by reference to find its index.
                    if (button == (BaseButton)sender)
                    {
                        SelectedIndex = i;
                        // The button is enlarged and repainted even when the index did not change,
                        // a case where SetSelectedIndex returns early.
                        button.Size = SizeBig;
                        button.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from selection, including those thrown by an item's ButtonClick
                // handlers, are shown here instead of leaving the click handler.
                ExceptionMessage.Show(ex);
            }
        }

#endregion
    }
}
