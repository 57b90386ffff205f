/*
 * Wraps a WinForms ListView set up in resources and InitializeComponent for virtual mode, details
 * view and full-row selection. It adds helpers that add DPI-scaled columns, read the selected row,
 * select and scroll to a row, and clear the selection. Because the list is virtual, the row count
 * is the VirtualListSize exposed through ItemsCount, and the owner must supply rows through the
 * usual virtual-mode item retrieval; every helper that indexes Items relies on that. Selection
 * changes are wrapped in BeginUpdate/EndUpdate so the control repaints once.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ListViewを拡張
    /// </summary>
    public class BaseVirtualListView : ListView
    {
        private System.ComponentModel.IContainer components = null;

        //Androidの場合、表示が縮小されてしまうため列幅よりも少し大きめに表示する
        private int m_AdjustmentPC = 2;
        private int m_AdjustmentCE = 2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseVirtualListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// リソースをクリーンアップする。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// アイテム描画デリゲート
        /// </summary>
        /// <param name="Item">描画アイテム</param>
        /// <param name="Index">描画アイテムのインデックス</param>
        public delegate void DrawListViewItemEventHandler(ListViewItem Item, int Index);

        /// <summary>
        /// [イベント]アイテム描画イベント
        /// </summary>
        public event DrawListViewItemEventHandler DrawListViewItem;

        /// <summary>
        /// 列追加メソッド
        /// </summary>
        /// <param name="text">列名</param>
        /// <param name="width">列幅</param>
        public void AddColumns(string text, int width)
        {
            AddColumns(text, width, HorizontalAlignment.Left);
        }

        /// <summary>
        /// 列追加メソッド
        /// </summary>
        /// <param name="text">列名</param>
        /// <param name="width">列幅</param>
        /// <param name="alignment">テキスト ヘッダー内のテキストの配置を示します。</param>
        public void AddColumns(string text, int width, HorizontalAlignment alignment)
        {
            ColumnHeader col = new ColumnHeader();
            col.Text = text;
            // The given width is converted by DPITool.ChangeSizeX before use, so the column's
            // stored width can differ from the argument.
            col.Width = ObveDex.Mobile.Common.DPITool.ChangeSizeX(width);
            col.TextAlign = alignment;
            this.Columns.Add(col);
        }

        /// <summary>
        /// 選択されたアイテムのインデックスを取得
        /// </summary>
        /// <returns>アイテムが選択されていない場合は-1</returns>
        public int GetSelectedIndex()
        {
            // A row counts as selected only if it is both focused and selected; a focused but
            // unselected row, or no focused row at all, gives -1.
            ListViewItem item = this.FocusedItem;
            if (item == null)
            {
                return -1;
            }
            if(item.Selected == true){
                return item.Index;
            }else{
                return -1;
            }
        }

        /// <summary>
        /// 回転に対応したインデックスの取得
        /// </summary>
        /// <param name="index">選択中のアイテムのインデックス</param>
        /// <returns>データ上のインデックス</returns>
        public int GetSelectedRealIndex(int index)
        {
            // Returns the index unchanged, so the view index and the data index are the same.
            return index;
        }

        /// <summary>
        /// アイテムを選択状態にし、表示する
        /// </summary>
        /// <param name="index"></param>
        public void ScrollToSelectedItems(int index)
        {
            // Returns early when the list is empty or the index is negative, leaving any current
            // selection as it was.
            if (Items.Count == 0)
            {
                return;
            }
            if (index < 0)
            {
                return;
            }
            BeginUpdate();
            // Clearing first leaves the given row as the only selected one.
            SelectedIndices.Clear();

            Items[index].Selected = true;
            Items[index].Focused = true;
            // EnsureVisible scrolls just far enough to bring the row into view.
            EnsureVisible(index);
            //画面外でスクロールバー移動させて中央に表示
            this.Focus();

            EndUpdate();
        }

        /// <summary>
        /// 選択中のアイテムを未選択状態にする
        /// </summary>
        public void SelectedIndexClear()
        {
            BeginUpdate();
            SelectedIndices.Clear();
            EndUpdate();
        }

        /// <summary>
        /// ListViewItemのSelect・Focussed状態も初期化します。
        /// </summary>
        public void SelectedIndexClearEx()
        {
            // Works from GetSelectedIndex, so it does nothing unless the focused row is also
            // selected. It then also clears that row's Selected and Focused flags, unlike
            // SelectedIndexClear.
            int idx = GetSelectedIndex();
            if (idx != -1)
            {
                BeginUpdate();
                SelectedIndices.Clear();
                Items[idx].Selected = false;
                Items[idx].Focused = false;
                EndUpdate();
            }
        }

        /// <summary>
        /// アイテム数プロパティ
        /// </summary>
        public int ItemsCount
        {
            get
            {
                // In virtual mode the row count lives in VirtualListSize; setting it changes how
                // many rows the list asks its owner for.
                return VirtualListSize;
            }
            set
            {
                VirtualListSize = value;
            }
        }

        /// <summary>
        /// AndroidでのListViewの幅調整調整係数のプロパティ
        /// </summary>
        public int AdjustmentPC
        {
            set
            {
                m_AdjustmentPC = value;
            }
            get
            {
                return m_AdjustmentPC;
            }
        }

        /// <summary>
        /// AndroidでのListViewの幅調整調整係数のプロパティ
        /// </summary>
        public int AdjustmentCE
        {
            set
            {
                m_AdjustmentCE = value;
            }
            get
            {
                return m_AdjustmentCE;
            }
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseVirtualListView));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.View = System.Windows.Forms.View.Details;
            this.VirtualMode = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
