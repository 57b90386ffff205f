/*
 * Extends the WinForms ListView with helpers that turn survey coordinates, measured values and
 * plain objects into rows of strings. It also adds its own selection model, which paints chosen
 * rows instead of relying on the standard highlight. Rows added from SurveyCoordinate values are
 * also kept in a parallel list, so a row index can be mapped back to its coordinate. Selection
 * state is held in m_ListSelectedIndex, where each slot holds a row index or -1 for free, and in
 * m_Count; the SelectedIndexChanged and ItemCheck handlers update both through CountUp and
 * CountDown. Restoring a selection takes two calls: SetSelectedCoord records the wanted coordinate
 * IDs, and SetSelectedList, called once the rows are filled, finds and marks them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class BaseListView : ListView
    {
        /// <summary>
        /// Number of selections currently marked. CheckBoxItemCheck and ListViewSelectedItems
        /// compare it with m_MaxSelect to refuse further picks. CountUp and SelectList raise it,
        /// CountDown lowers it, and AllSelect, SelectedClear and SetSelectedList reset it to 0.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Backing value for the MultiSelect property declared below. The setter stores it only
        /// here and does not assign base.MultiSelect; OnSelectedIndexChanged reads it to choose
        /// which selection handler runs.
        /// </summary>
        private bool m_MultiSelect;
        /// <summary>
        /// Colour that SetBackColorRecover gives to even-numbered rows; odd-numbered rows get White
        /// instead.
        /// </summary>
        private Color m_BackColor = SystemColors.Window;
        /// <summary>
        /// InitCommon replaces this with the control's ForeColor once the designer resources are
        /// applied, so this initial value lasts only until then.
        /// </summary>
        private Color m_ForeColor = SystemColors.Window;
        /// <summary>
        /// Coordinate parameters, read once in InitCommon and passed to every GetCoordinateFirst
        /// and GetCoordinateSecond call when first and second components are formatted.
        /// </summary>
        private CoordinatePrmIO m_Prm = new CoordinatePrmIO();
        /// <summary>
        /// Coordinate IDs waiting to be reselected. SetSelectedCoord appends to it and
        /// SetSelectedList reads it; only SelectedClear empties it, so repeated SetSelectedCoord
        /// calls accumulate IDs.
        /// </summary>
        private List<int> m_ListSelectedCoordID = new List<int>();
        /// <summary>
        /// Selection slots. Each entry is a row index or -1 for an empty slot. Slot 0 is the
        /// single-selection row that GetSelectedIndexEx and SelectListEx use, and
        /// SelectNotSaveDBData may also store a negative coordinate ID here.
        /// </summary>
        private List<int> m_ListSelectedIndex = new List<int>();
        /// <summary>
        /// Coordinates in row order, filled only by the SurveyCoordinate overloads of AddList and
        /// InsertList. Row indexes map onto this list only when every row came from those
        /// overloads.
        /// </summary>
        private List<SurveyCoordinate> m_SurveyCoordinate = new List<SurveyCoordinate>();

        #region<< 初期化 >>

        /// <summary>
        /// Setup errors are shown through ExceptionMessage rather than thrown, so a failure in
        /// InitCommon still leaves a constructed control without the remaining setup.
        /// </summary>
        public BaseListView()
            : base()
        {
            try
            {
                InitCommon();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public BaseListView(System.ComponentModel.IContainer container)
        {
            try
            {
                // Adding the control to the container first lets the container dispose it together
                // with its other components.
                container.Add(this);
                InitCommon();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        // 初期化(共通)
        private void InitCommon()
        {
            // This must run first: it sets FullRowSelect, the Details view and the ItemCheck
            // handler, and applies the resources that ForeColor is read from on the next line.
            InitializeComponent();
            m_ForeColor = ForeColor;
            Activation = ItemActivation.Standard;
            // With this false, the standard highlight stays drawn after the list loses focus.
            HideSelection = false;

            // Column clicks go to listView_ColumnClick, which does nothing until
            // SetListViewItemSorter has created a comparer.
            ColumnClick += new ColumnClickEventHandler(listView_ColumnClick);
            // The parameters are read once here, so changes made after construction are not seen
            // by this control.
            m_Prm.Read();
        }

        #endregion

        /// <summary>
        /// 複数のアイテムを選択できるかどうかを示す値を取得または設定します。
        /// </summary>
        /// <returns>複数のアイテムを選択できれば true。それ以外の場合は false。
        ///     既定値は false です。</returns>
        [Category("Appearance"), Description("複数のアイテムを選択できるようにします。")]
        [DefaultValue(false)]
        public bool MultiSelect
        {
            get
            {
                return m_MultiSelect;
            }
            set
            {
                m_MultiSelect = value;
            }
        }

        /// <summary>
        ///     アイテムが選択されたときに、全てのサブアイテムが強調表示されるかどうかを示します。
        /// </summary>
        /// <returns>アイテムが選択されたときに、全てのサブアイテムが強調表示される場合は true。
        ///     それ以外の場合は false。 既定値は true です。</returns>
        [Category("Appearance"), Description("アイテムが選択されたときに、全てのサブアイテムが強調表示されるかどうかを示します。")]
        [DefaultValue(true)]
        public new bool FullRowSelect
        {
            // FullRowSelect is redeclared to give the designer a default of true, the value
            // InitializeComponent assigns.
            get
            {
                return base.FullRowSelect;
            }
            set
            {
                base.FullRowSelect = value;
            }
        }

        private int m_MaxSelect = 1;
        /// <summary>
        /// 最大選択数を設定する
        /// </summary>
        /// <returns></returns>
        [Category("Appearance"), Description("最大選択数を設定します。 0にすると選択出来なくなります。 -1を設定すると制限無く選択できます。この場合はMultiSelectをtrueにして下さい。")]
        [DefaultValue(1)]
        public int MaxSelect
        {
            get
            {
                return m_MaxSelect;
            }
            // Setting the limit rebuilds the slot list with one free (-1) slot per allowed
            // selection. For example, 3 gives [-1,-1,-1]. Both 0 and -1 leave it empty because the
            // loop does not run, and m_Count is not reset here.
            set
            {
                m_MaxSelect = value;
                m_ListSelectedIndex.Clear();
                for (int i = 0; i < value; i++)
                {
                    int select = -1;
                    m_ListSelectedIndex.Add(select);
                }
            }
        }

        /// <summary>
        /// When true, this class paints the selected rows and cancels the standard selection. When
        /// false, selection is left to the standard ListView behaviour (see OnSelectedIndexChanged
        /// and ScrollToSelectedItems).
        /// </summary>
        private bool m_SelectMode = true;
        /// <summary>
        /// List選択時のバックカラー描画を設定する
        /// </summary>
        /// <returns></returns>
        [Category("Appearance"), Description("List選択時のバックカラー描画を設定します。\n\ntrue:拡張機能を選択(default) / false:ListView標準機能を選択\n\nMEMO : Windows標準処理ではListViewからFocus失われると色が薄くなり選択されているか？判断しずらいため、List選択時バックカラーで塗りつぶします。\nMEMO : List Itemsの背景色をユーザが設定する場合　例えば制限値オーバー時赤で塗りつぶす場合などや、PC上でWindows標準の複数選択する場合はfalseにして下さい")]
        [DefaultValue(true)]
        public bool SelectMode
        {
            get
            {
                return m_SelectMode;
            }
            set
            {
                m_SelectMode = value;
            }
        }

        /// <summary>
        /// 列の合計幅を取得する
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public int ColumnsWidthMax
        {
            get
            {
                // The result is the width left after all columns and a scroll bar. For example, a
                // 240-pixel control with columns of 80 and 100 and a 16-pixel scroll bar gives 44.
                // The value goes negative when the columns are wider than the control.
                int width = 0;
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    width = width + this.Columns[i].Width;
                }
                return this.Width - width - Win32API.ScrollBarWidth;
            }
        }

        /// <summary>
        /// These overloads default to left alignment and to VGAflag true before reaching the
        /// four-argument version.
        /// </summary>
        public void AddColumns(string text, int width)
        {
            AddColumns(text, width, HorizontalAlignment.Left, true);
        }

        public void AddColumns(string text, int width, bool VGAflag)
        {
            AddColumns(text, width, HorizontalAlignment.Left, VGAflag);
        }

        public void AddColumns(string text, int width, HorizontalAlignment alignment)
        {
            AddColumns(text, width, alignment, true);
        }

        /// <summary>
        /// VGAflag is not read here; the width is applied exactly as given.
        /// </summary>
        public void AddColumns(string text, int width, HorizontalAlignment alignment, bool VGAflag)
        {
            ColumnHeader col = new ColumnHeader();
            col.Text = text;
            col.Width = width;
            col.TextAlign = alignment;
            Columns.Add(col);
        }

        /// <summary>
        /// The ObjectToString instance sizes the cell array, including the extra cells for
        /// coordinates, and the private ObjectToString method fills it in argument order. For
        /// example, ["P1", a Coordinate] reserves 1 + 1 + 2 = 4 cells: the name, then first, second
        /// and Z.
        /// </summary>
        public void AddList(object[] values, int imageIndex)
        {
            ObjectToString otos = new ObjectToString(values);
            ObjectToString(values, otos);
            AddList(otos.Items, imageIndex);
        }

        /// <summary>
        /// An image index of -1 means the row shows no image. A string[] argument binds to the
        /// string[] overload instead of this one.
        /// </summary>
        public void AddList(params object[] values)
        {
            AddList(values, -1);
        }

        /// <summary>
        /// Gives a row of four cells: name, first component, second component and Z. The coordinate
        /// is stored before the row is added, so both lists grow together.
        /// </summary>
        public void AddList(SurveyCoordinate coord, int imageIndex)
        {
            string[] item = SurveyCoordToString(coord);
            // 座標値リスト保持
            m_SurveyCoordinate.Add(coord);
            // 表示
            AddList(item, imageIndex);
        }

        public void AddList(SurveyCoordinate coord)
        {
            AddList(coord, -1);
        }

        /// <summary>
        /// Gives a two-cell row: the label, then the distance formatted by AppResources.
        /// </summary>
        public void AddList(string str, Distance data)
        {
            string[] values = new string[2];
            values[0] = str;
            values[1] = AppResources.ToString(data);
            AddList(values);
        }

        /// <summary>
        /// Every AddList overload ends here; ListViewItem takes the cells in order, one per column.
        /// </summary>
        public void AddList(string[] item, int imageIndex)
        {
            ListViewItem listViewItem = new ListViewItem(item);
            listViewItem.ImageIndex = imageIndex;
            Items.Add(listViewItem);
        }

        public void AddList(string[] item)
        {
            AddList(item, -1);
        }

        /// <summary>
        /// Cells are converted the same way as in AddList(object[], int) before the row is inserted
        /// at index.
        /// </summary>
        public void InsertList(int index, object[] values, int imageIndex)
        {
            ObjectToString otos = new ObjectToString(values);
            ObjectToString(values, otos);
            InsertList(index, otos.Items, imageIndex);
        }

        public void InsertList(int index, object[] values)
        {
            InsertList(index, values, -1);
        }

        /// <summary>
        /// Every InsertList overload ends here. Items.Insert places the row before the one
        /// currently at index.
        /// </summary>
        public void InsertList(int index, string[] item, int imageIndex)
        {
            ListViewItem listViewItem = new ListViewItem(item);
            listViewItem.ImageIndex = imageIndex;
            Items.Insert(index, listViewItem);
        }

        public void InsertList(int index, string[] item)
        {
            InsertList(index, item, -1);
        }

        /// <summary>
        /// The coordinate goes in at the same index as the row, so the parallel list stays in step
        /// with Items.
        /// </summary>
        public void InsertList(int index, SurveyCoordinate coord, int imageIndex)
        {
            string[] item = SurveyCoordToString(coord);
            // 座標値リスト保持
            m_SurveyCoordinate.Insert(index, coord);
            // 表示
            InsertList(index, item, imageIndex);
        }

        public void InsertList(int index, SurveyCoordinate coord)
        {
            InsertList(index, coord, -1);
        }

        public void InsertList(int index, string str, Distance data)
        {
            string[] values = new string[2];
            values[0] = str;
            values[1] = AppResources.ToString(data);
            InsertList(index, values);
        }

        /// <summary>
        /// 垂直3次元リストを追加する
        /// </summary>
        /// <param name="coord"></param>
        public void AddListVertical3D(SurveyCoordinate coord)
        {
            // The vertical layouts give one row per component, each row a label cell followed by a
            // value cell.
            AddListVertical3D(coord.Coordinate);
        }

        public void AddListVertical3D(SurveyCoordinate coord, int offset)
        {
            AddListVertical3D(coord.Coordinate, offset, string.Empty);
        }

        public void AddListVertical3D(SurveyCoordinate coord, string addString)
        {
            AddListVertical3D(coord.Coordinate, addString);
        }

        public void AddListVertical3D(Coordinate coord)
        {
            AddListVertical3D(coord, 0, string.Empty);
        }

        public void AddListVertical3D(Coordinate coord, int offset)
        {
            AddListVertical3D(coord, offset, string.Empty);
        }

        public void AddListVertical3D(Coordinate coord, string addString)
        {
            AddListVertical3D(coord, 0, addString);
        }

        /// <summary>
        /// The first and second component rows come from AddListVertical2D, then the Z row is added
        /// below them. With offset 1 and addString "x", each row has the form ["", label+"x",
        /// value].
        /// </summary>
        public void AddListVertical3D(Coordinate coord, int offset, string addString)
        {
            object[] values = new object[2 + offset];
            AddListVertical2D(coord, offset, addString);
            // 前offsetは文字列差し込み
            for (int i = 0; i < offset; i++)
            {
                values[i] = string.Empty;
            }
            // 標高
            values[offset] = AppResources.GetLabelThird() + addString;
            values[offset + 1] = AppResources.ToString(coord.Z, false);
            // The object[] goes through the ObjectToString conversion; strings pass through
            // unchanged, so no extra cells are added.
            AddList(values);
        }

        /// <summary>
        /// 垂直2次元リストを追加する
        /// </summary>
        /// <param name="coord"></param>
        public void AddListVertical2D(SurveyCoordinate coord)
        {
            AddListVertical2D(coord.Coordinate);
        }

        public void AddListVertical2D(SurveyCoordinate coord, int offset)
        {
            AddListVertical2D(coord.Coordinate, offset, string.Empty);
        }

        public void AddListVertical2D(SurveyCoordinate coord, string addString)
        {
            AddListVertical2D(coord.Coordinate, addString);
        }

        public void AddListVertical2D(Coordinate coord)
        {
            AddListVertical2D(coord, 0, string.Empty);
        }

        public void AddListVertical2D(Coordinate coord, int offset)
        {
            AddListVertical2D(coord, offset, string.Empty);
        }

        public void AddListVertical2D(Coordinate coord, string addString)
        {
            AddListVertical2D(coord, 0, addString);
        }

        /// <summary>
        /// addString is appended to every label, and offset adds that many empty leading cells to
        /// each row.
        /// </summary>
        public void AddListVertical2D(Coordinate coord, int offset, string addString)
        {
            object[] values = new object[2 + offset];
            // 前offsetは文字列差し込み
            for (int i = 0; i < offset; i++)
            {
                values[i] = string.Empty;
            }
            // 第一成分
            values[offset] = AppResources.GetLabelFirst() + addString;
            values[offset + 1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
            AddList(values);
            // 前offsetは文字列差し込み
            for (int i = 0; i < offset; i++)
            {
                // Reusing values for the second row leaves the first row as it is, because AddList
                // copied the cells into a new string array.
                values[i] = string.Empty;
            }
            // 第二成分
            values[offset] = AppResources.GetLabelSecond() + addString;
            values[offset + 1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
            AddList(values);
        }

        /// <summary>
        /// 垂直3次元リスト(差分)を追加する
        /// </summary>
        /// <param name="coord"></param>
        public void AddListVertical3D_Diff(SurveyCoordinate coord)
        {
            AddListVertical3D_Diff(coord.Coordinate);
        }
        /// <summary>
        /// Uses the Diff labels and a fixed two-cell layout with no offset; the Z row follows the
        /// two rows from AddListVertical2D_Diff.
        /// </summary>
        public void AddListVertical3D_Diff(Coordinate coord)
        {
            string[] values = new string[2];
            AddListVertical2D_Diff(coord);
            // Z
            values[0] = AppResources.GetLabelThirdDiff();
            values[1] = AppResources.ToString(coord.Z, false);
            AddList(values);
        }

        /// <summary>
        /// 垂直2次元リスト(差分)を追加する
        /// </summary>
        /// <param name="coord"></param>
        public void AddListVertical2D_Diff(SurveyCoordinate coord)
        {
            AddListVertical2D_Diff(coord.Coordinate);
        }
        /// <summary>
        /// The values are formatted the same way as in AddListVertical2D, only with the Diff label
        /// variants.
        /// </summary>
        public void AddListVertical2D_Diff(Coordinate coord)
        {
            string[] values = new string[2];
            // 第一成分
            values[0] = AppResources.GetLabelFirstDiff();
            values[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
            AddList(values);
            // 第二成分
            values[0] = AppResources.GetLabelSecondDiff();
            values[1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
            AddList(values);
        }

        /// <summary>
        /// 現在の座標と目標座標の垂直2次元リストを追加する(ステークアウト等専用)
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="diff"></param>
        public void AddListStakeout2D(Coordinate coord, Coordinate diff)
        {
            // Each row has three cells: the label, the value from coord, and the value from diff.
            string[] values = new string[3];
            // 第一成分
            values[0] = AppResources.GetLabelFirst();
            values[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord, m_Prm), false);
            values[2] = AppResources.ToString(AppResources.GetCoordinateFirst(diff, m_Prm), false);
            AddList(values);
            // 第二成分
            values[0] = AppResources.GetLabelSecond();
            values[1] = AppResources.ToString(AppResources.GetCoordinateSecond(coord, m_Prm), false);
            values[2] = AppResources.ToString(AppResources.GetCoordinateSecond(diff, m_Prm), false);
            AddList(values);
        }

        /// <summary>
        /// 現在の座標と目標座標の垂直3次元リストを追加する(ステークアウト等専用)
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="diff"></param>
        public void AddListStakeout3D(Coordinate coord, Coordinate diff)
        {
            // The first and second rows come from AddListStakeout2D, then a Z row in the same
            // three-cell layout.
            string[] values = new string[3];
            AddListStakeout2D(coord, diff);
            // 標高
            values[0] = AppResources.GetLabelThird();
            values[1] = AppResources.ToString(coord.Z, false);
            values[2] = AppResources.ToString(diff.Z, false);
            AddList(values);
        }

        #region<< 背景色・文字色の設定 >>
        /// <summary>
        /// 指定したアイテムの背景色を設定する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="color"></param>
        public void SetBackColor(int index, Color color)
        {
            // Indexes outside the rows are ignored silently, as they are in SetForeColor.
            if ((0 <= index) && (index < Items.Count))
            {
                Items[index].BackColor = color;
            }
        }

        /// <summary>
        /// 指定したアイテムの前景色を設定する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="color"></param>
        public void SetForeColor(int index, Color color)
        {
            if ((0 <= index) && (index < Items.Count))
            {
                Items[index].ForeColor = color;
            }
        }

        /// <summary>
        /// 指定したアイテムの色を元の色に戻す
        /// </summary>
        /// <param name="index"></param>
        public void SetBackColorRecover(int index)
        {
            // Alternating colours are restored by index parity, with the foreground always set to
            // m_ForeColor. For example, row 3 gets White and row 2 gets m_BackColor.
            if ((0 <= index) && (index < Items.Count))
            {
                if (index % 2 != 0)
                {
                    // インデックスが奇数の場合
                    SetBackColor(index, Color.White);
                    SetForeColor(index, m_ForeColor);
                }
                else
                {
                    // インデックスが偶数の場合
                    SetBackColor(index, m_BackColor);
                    SetForeColor(index, m_ForeColor);
                }
            }
        }
        #endregion

        /// <summary>
        /// 指定したアイテムまでスクロールし、表示させる
        /// </summary>
        /// <param name="index"></param>
        public void ScrollToSelectedItems(int index)
        {
            // Negative or past-the-end indexes return without any change.
            if (index < 0)
            {
                return;
            }
            if (Items.Count - 1 < index)
            {
                return;
            }

            // In standard mode the row is selected and focused, and the control takes focus. In
            // extended mode SelectListEx paints the row and records it in slot 0 without moving
            // focus.
            if (!m_SelectMode)
            {
                // Windows標準処理
                Items[index].Selected = true;
                Items[index].Focused = true;
                EnsureVisible(index);
                Focus();
            }
            else
            {
                // 拡張処理
                SelectListEx(index);
                EnsureVisible(index);
            }
        }

        /// <summary>
        /// 選択されているアイテムのインデックスを取得する（現在の選択されているアイテム一番目）
        /// グリッド表示だと判定出来ない
        /// </summary>
        /// <returns></returns>
        public int GetSelectedIndex()
        {
            // -1 means nothing is selected.
            if (Items.Count == 0)
            {
                return -1;
            }
            // With a limit of 1 in standard mode, the focused item counts only while it is still
            // selected. Every other case returns slot 0, so slots [-1, 4] give -1 even though slot
            // 1 holds row 4.
            if (m_MaxSelect <= 1)
            {
                if (!m_SelectMode)// Windows標準処理?
                {
                    // 標準処理
                    ListViewItem item = FocusedItem;
                    if (item == null)
                    {
                        return -1;
                    }

                    if (item.Selected)
                    {
                        return item.Index;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // 拡張処理
                    return GetSelectedIndexEx();
                }
            }
            else
            {
                return GetSelectedIndexEx();
            }
        }

        /// <summary>
        /// 選択されているアイテムのインデックスをリストで取得する(MultiSelect= true使用)
        /// </summary>
        /// <returns></returns>
        public List<int> GetListSelectedIndex()
        {
            // The internal list itself is returned, so changes made by the caller alter this
            // control's selection state.
            return m_ListSelectedIndex;
        }

        /// <summary>
        /// Checkでリスト選択されているアイテムのインデックスをリストで取得する(MultiSelect= true使用)
        /// </summary>
        /// <returns></returns>
        public List<int> GetListCheckedIndex()
        {
            // Reads the check boxes directly, independently of the slot list and m_Count.
            List<int> checkIndex = new List<int>();
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Checked)
                {
                    checkIndex.Add(i);
                }
            }
            return checkIndex;
        }

        /// <summary>
        /// リストの全てを選択
        /// </summary>
        /// <param name="mode"></param>
        public void AllSelect(bool mode)
        {
            // Both branches first clear the count and the slots. Selecting all calls SelectList
            // for the first m_MaxSelect rows, and each call appends a slot. For example, a limit
            // of 3 gives slots [0,1,2] and a count of 3; a negative limit selects nothing.
            m_Count = 0;
            m_ListSelectedIndex.Clear();
            if (mode)
            {
                // 全選択
                for (int i = 0; i < m_MaxSelect; i++)
                {
                    SelectList(i, i);
                }
            }
            else
            {
                // 全未選択
                for (int i = 0; i < m_MaxSelect; i++)
                {
                    // Each slot is rebuilt as free (-1); rows beyond the list are skipped.
                    m_ListSelectedIndex.Add(-1);
                    if (i < Items.Count)
                    {
                        Items[i].Checked = false;
                    }
                    // Indexes past the last row are ignored by SetBackColorRecover, so only
                    // existing rows are repainted.
                    SetBackColorRecover(i);
                }
            }
        }

        /// <summary>
        /// リストのチェックを全てON / OFFにする(MultiSelect= true使用)
        /// </summary>
        /// <param name="mode">ONの場合 true</param>
        public void AllCheck(bool mode)
        {
            // checkBox表示の時
            for (int i = 0; i < Items.Count; i++)
            {
                // With CheckBoxes on and a limit above 1, each change here also passes through the
                // ItemCheck handler, which can refuse checks beyond the limit.
                Items[i].Checked = mode;
            }
        }

        /// <summary>
        /// 現在選択されている情報を保存している情報を内部バッファから消去する
        /// </summary>
        public void SelectedClear()
        {
            // MaxSelect is reset through the field, not the property, so the slot list is not
            // rebuilt. Clearing m_SurveyCoordinate also drops the mapping from rows to
            // coordinates.
            m_Count = 0;
            m_MaxSelect = 1;
            m_ListSelectedCoordID.Clear();
            m_SurveyCoordinate.Clear();
        }

        /// <summary>
        /// ID 0 frees slot i. A negative ID is stored in slot i and its coordinate is added as a
        /// new row. A positive ID is only recorded for SetSelectedList. For example, IDs [5, 0, -2]
        /// free slot 1, put -2 in slot 2 and append one row.
        /// </summary>
        public void SetSelectedCoord(List<SurveyCoordinate> listCoordSelect)
        {
            SurveyCoordinate coord = null;
            for (int i = 0; i < listCoordSelect.Count; i++)
            {
                coord = listCoordSelect[i];
                m_ListSelectedCoordID.Add(coord.CoordID);
                if (coord.CoordID == 0)
                {
                    SelectBlank(i);
                }
                else if (coord.CoordID < 0)
                {
                    SelectNotSaveDBData(i, coord.CoordID);
                    // 座標値リストにないもの
                    AddList(coord);
                }
            }
        }

        /// <summary>
        /// Call this after the rows and the coordinate list are filled. A limit of 1 selects
        /// through scrolling; any other limit marks slots by ID.
        /// </summary>
        public void SetSelectedList()
        {
            m_Count = 0;
            if (m_MaxSelect == 1)
            {
                SearchSelectedList();
            }
            else
            {
                SearchSeledtedListID();
            }
        }

        private void SearchSelectedList()
        {
            // For each ID, the first matching row is selected through ScrollToSelectedItems. In
            // extended mode each match replaces slot 0, so the last ID found is the one left
            // selected.
            foreach (int coordId in m_ListSelectedCoordID)
            {
                for (int i = 0; i < m_SurveyCoordinate.Count; i++)
                {
                    if (m_SurveyCoordinate[i].CoordID == coordId)
                    {
                        ScrollToSelectedItems(i);
                        break;
                    }
                }
            }
        }

        public List<SurveyCoordinate> GetSelectedCoord()
        {
            List<SurveyCoordinate> list = new List<SurveyCoordinate>();
            int index;
            SurveyCoordinate temp;
            // With a limit above 1, one entry is returned per slot, and free slots become an
            // emptied SurveyCoordinate. Otherwise a single entry is returned for GetSelectedIndex.
            if (m_MaxSelect > 1)
            {
                for (int i = 0; i < m_MaxSelect; i++)
                {
                    temp = new SurveyCoordinate();
                    // Relies on the slot list holding at least m_MaxSelect entries, as the
                    // MaxSelect setter builds it.
                    index = m_ListSelectedIndex[i];
                    if (index == -1)
                    {
                        temp.Empty();
                    }
                    else
                    {
                        // The slot value is used directly as an index into m_SurveyCoordinate, so
                        // it must be a row that was added with a coordinate.
                        temp = m_SurveyCoordinate[index];
                    }
                    list.Add(temp);
                }
                return list;
            }
            else
            {
                index = GetSelectedIndex();
                SurveyCoordinate coord = new SurveyCoordinate();
                if (index == -1)
                {
                    coord.Empty();
                }
                else
                {
                    coord = m_SurveyCoordinate[index];
                }
                list.Add(coord);
                return list;
            }
        }

        #region << イベント >>

        /// <summary>
        /// CheckBoxモードでチェックされたとき呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Check handling applies only when check boxes are shown and more than one selection
            // is allowed.
            if ((m_MaxSelect > 1) && (CheckBoxes))
            {
                CheckBoxItemCheck(e);
            }
        }

        /// <summary>
        /// CheckBoxモードでのチェック状態変更時の色設定・選択数管理を行う
        /// </summary>
        /// <param name="e"></param>
        private void CheckBoxItemCheck(ItemCheckEventArgs e)
        {
            // The focused item's selection is cleared first, so only the check colours mark the
            // row.
            ListViewItem item = FocusedItem;
            if ((item != null) && (item.Selected))
            {
                item.Selected = false;
            }

            if (e.NewValue == CheckState.Checked)
            {
                // Under the limit, the row is painted, and the slot is recorded only when a
                // focused item exists. At the limit, assigning Unchecked to NewValue vetoes the
                // check.
                if (m_Count < m_MaxSelect)
                {
                    SetBackColor(e.Index, BaseForm.ActiveCaption);
                    SetForeColor(e.Index, SystemColors.Window);
                    if (item != null)
                    {
                        CountUp(e.Index);
                    }
                }
                else
                {
                    // 最大選択数を超える場合はチェックを取り消す
                    e.NewValue = CheckState.Unchecked;
                }
            }
            else
            {
                // Unchecking restores the row colours and frees the slot that held this row.
                SetBackColorRecover(e.Index);
                CountDown(e.Index);
            }
        }

        /// <summary>
        /// 強制的にスデータが更新された時呼ばれる Selectedが変更後に呼ばれる
        /// ListView.Items.Clear()によるListView.Items追加直後(BeginUpdate() EndUpdate()無し)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Selected変更後に呼ばれる
            if (MultiSelect && SelectMode)
            {
                // 複数選択モード & 拡張機能指定
                if (ListViewSelectedItems())
                {
                    // Base handlers are raised only when the row was processed. Setting Selected
                    // to false inside the handler re-enters this method, but the item is then
                    // unselected, so that pass returns false and raises nothing.
                    base.OnSelectedIndexChanged(e);
                }
            }
            else if (SelectMode)
            {
                // 単一選択(タッチ) & 拡張機能指定
                if (ListViewSeledtedItemEx())
                {
                    base.OnSelectedIndexChanged(e);
                }
            }
            else
            {
                // ListView標準機能
                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// 追加されたアイテムについてタッチ時の色設定
        /// </summary>
        protected void SetBackColor()
        {
            // Colours only the last row, so at least one row must exist before this is called.
            SetBackColor(Color.LightBlue);
        }

        /// <summary>
        /// 追加されたアイテムについて色設定
        /// </summary>
        protected void SetBackColor(Color input)
        {
            Items[Items.Count - 1].BackColor = input;
        }

        #endregion

        #region << private functions >>

        /// <summary>
        /// The output position advances once per cell written, and a Coordinate or SurveyCoordinate
        /// writes several cells. A value whose type matches no branch writes nothing, so later
        /// cells move left and the trailing cells stay null.
        /// </summary>
        private void ObjectToString(object[] values, ObjectToString output)
        {
            string type = string.Empty;
            for (int i = 0; i < values.Length + output.Offset; i++)
            {
                if (values[i] == null)
                {
                    output.Set = string.Empty;
                    continue;
                }
                // The branch is chosen by comparing the simple name of the runtime type.
                type = values[i].GetType().Name;
                if (type == typeof(Distance).Name)
                {
                    output.Set = AppResources.ToString((Distance)values[i]);
                }
                else if (type == typeof(Angle).Name)
                {
                    output.Set = AppResources.ToString((Angle)values[i]);
                }
                else if (type == typeof(Temperature).Name)
                {
                    output.Set = AppResources.ToString((Temperature)values[i]);
                }
                else if (type == typeof(Pressure).Name)
                {
                    output.Set = AppResources.ToString((Pressure)values[i]);
                }
                else if (type == typeof(int).Name)
                {
                    int val = (int)values[i];
                    output.Set = val.ToString();
                }
                else if (type == typeof(float).Name)
                {
                    float val = (float)values[i];
                    output.Set = val.ToString();
                }
                else if (type == typeof(double).Name)
                {
                    double val = (double)values[i];
                    // NaN gives an empty cell; any other double is converted to Distance and
                    // formatted without a unit flag.
                    if (Double.IsNaN(val))
                    {
                        output.Set = string.Empty;
                    }
                    else
                    {
                        output.Set = AppResources.ToString((Distance)val, false);
                    }
                }
                else if (type == typeof(string).Name)
                {
                    output.Set = (string)values[i];
                }
                else if (type == typeof(Coordinate).Name)
                {
                    // A Coordinate fills three cells and a SurveyCoordinate four; Check reserved
                    // the extra 2 or 3 cells for them when the array was created.
                    output.SetCoordinate((Coordinate)values[i], m_Prm);
                }
                else if (type == typeof(SurveyCoordinate).Name)
                {
                    output.SetSurveyCoordinate((SurveyCoordinate)values[i], m_Prm);
                }
                else if (type == typeof(bool).Name)
                {
                    bool tf = (bool)values[i];
                    output.Set = tf.ToString();
                }
                else if (type == typeof(DateTime).Name)
                {
                    DateTime val = (DateTime)values[i];
                    output.Set = val.ToString();
                }
            }
        }

        /// <summary>
        /// A null coordinate gives four null cells, so the row still has the same column count.
        /// </summary>
        private string[] SurveyCoordToString(SurveyCoordinate coord)
        {
            string[] item = new string[4];
            if (coord == null)
            {
                return item;
            }
            item[0] = coord.PointName;
            item[1] = AppResources.ToString(AppResources.GetCoordinateFirst(coord.Coordinate, m_Prm), false);
            item[2] = AppResources.ToString(AppResources.GetCoordinateSecond(coord.Coordinate, m_Prm), false);
            item[3] = AppResources.ToString(coord.Coordinate.Z, false);
            return item;
        }

        /// <summary>
        /// 生成された要素の背景色設定等を行う
        /// </summary>
        /// <returns></returns>
        private bool ListViewSelectedItems()
        {
            // Selectされていた行を取得
            ListViewItem item = FocusedItem;
            // Nothing is done unless the focused item is selected. An unchecked item is then
            // switched on and a checked item switched off.
            if (item == null)
            {
                return false;
            }
            if (!item.Selected)
            {
                return false;
            }

            if (!item.Checked)
            {
                ListViewSelectedItems(true, item);
            }
            else
            {
                ListViewSelectedItems(false, item);
            }
            return true;
        }

        /// <summary>
        /// 生成された要素の背景色設定等を行う
        ///  Checkされたらセットする
        /// </summary>
        /// <param name="value">ONの場合 true</param>
        /// <param name="buff">ListViewItem</param>
        private void ListViewSelectedItems(bool value, ListViewItem buff)
        {
            // Turning a row on is refused once the count reaches the limit, and a negative limit
            // means no limit. For example, with a limit of 2 and a count of 2, the row is
            // deselected and left unchanged.
            if ((value) && (m_MaxSelect >= 0) && (m_Count >= m_MaxSelect))
            {
                // 強制的にSelected をキャンセルする
                buff.Selected = false;
                return;
            }

            // With CheckBoxes on, counting is skipped here: the Checked assignment below raises
            // ItemCheck, and that handler counts when the limit is above 1.
            if (value)
            {
                // ONの場合
                if (!CheckBoxes)
                {
                    CountUp(buff.Index);
                }
            }
            else
            {
                // OFFの場合
                if (!CheckBoxes)
                {
                    CountDown(buff.Index);
                }
            }
            buff.Checked = value;
            if (value)
            {
                SetBackColor(buff.Index, BaseForm.ActiveCaption);
                SetForeColor(buff.Index, SystemColors.Window);
            }
            else
            {
                SetBackColorRecover(buff.Index);
            }

            // The standard selection is always cleared, so a later tap on the same row raises the
            // event again.
            buff.Selected = false;
        }

        /// <summary>
        /// 押下数カウントアップ
        /// </summary>
        private void CountUp(int index)
        {
            // The count always rises. The index goes into the first free slot, or is appended
            // while fewer than m_MaxSelect slots exist. For example, slots [2,-1,5] with index 7
            // become [2,7,5].
            m_Count++;
            for (int i = 0; i < m_ListSelectedIndex.Count; i++)
            {
                if (m_ListSelectedIndex[i] == -1)
                {
                    m_ListSelectedIndex[i] = index;
                    return;
                }
            }
            if (m_ListSelectedIndex.Count < m_MaxSelect)
            {
                m_ListSelectedIndex.Add(index);
            }
        }

        /// <summary>
        /// 押下数カウントダウン
        /// </summary>
        private void CountDown(int index)
        {
            // The count drops only when the index is found in a slot, so an unknown index changes
            // nothing.
            for (int i = 0; i < m_ListSelectedIndex.Count; i++)
            {
                if (m_ListSelectedIndex[i] == index)
                {
                    m_Count--;
                    m_ListSelectedIndex[i] = -1;
                    return;
                }
            }
        }

        /// <summary>
        /// Writes into slot index when it exists; otherwise a single slot is appended. For example,
        /// with 1 slot and index 3, the new value lands in slot 1.
        /// </summary>
        private void SelectBlank(int index)
        {
            if (m_ListSelectedIndex.Count > index)
            {
                m_ListSelectedIndex[index] = -1;
            }
            else
            {
                m_ListSelectedIndex.Add(-1);
            }
        }
        /// <summary>
        /// The coordinate ID itself is stored, using the same write-or-append rule as SelectBlank.
        /// </summary>
        private void SelectNotSaveDBData(int index, int id)
        {
            if (m_ListSelectedIndex.Count > index)
            {
                m_ListSelectedIndex[index] = id;
            }
            else
            {
                m_ListSelectedIndex.Add(id);
            }

        }

        /// <summary>
        /// Entries with ID 0 are skipped but keep their position, so entry i always targets slot i.
        /// </summary>
        private void SearchSeledtedListID()
        {
            for (int i = 0; i < m_ListSelectedCoordID.Count; i++)
            {
                if (m_ListSelectedCoordID[i] != 0)
                {
                    SearchSeledtedListID(i, m_ListSelectedCoordID[i]);
                }
            }
        }

        /// <summary>
        /// Only the first row with a matching ID is marked; if no row matches, slot index is left
        /// unchanged.
        /// </summary>
        private void SearchSeledtedListID(int index, int id)
        {
            for (int i = 0; i < m_SurveyCoordinate.Count; i++)
            {
                if (m_SurveyCoordinate[i].CoordID == id)
                {
                    SelectList(index, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Slots at or beyond the limit are ignored. Rows past the end are not painted but are
        /// still recorded, and the count rises on every call, even when the slot was already
        /// filled.
        /// </summary>
        private void SelectList(int index, int listIndex)
        {
            if (m_MaxSelect <= index)
            {
                return;
            }
            if (Items.Count > listIndex)
            {
                Items[listIndex].Checked = true;
                SetBackColor(listIndex, BaseForm.ActiveCaption);
                SetForeColor(listIndex, SystemColors.Window);
            }
            if (m_ListSelectedIndex.Count > index)
            {
                m_ListSelectedIndex[index] = listIndex;
            }
            else
            {
                m_ListSelectedIndex.Add(listIndex);
            }
            m_Count++;
        }

        /// <summary>
        /// 生成された要素の背景色設定等を行う
        /// selectされたら必ずOnSelectedIndexChanged が呼ばれる
        /// </summary>
        /// <returns></returns>
        private bool ListViewSeledtedItemEx()
        {
            // Selectされていた行を取得
            ListViewItem item = new ListViewItem();
            // If FocusedItem throws, item stays the new unselected ListViewItem, and the method
            // returns false below.
            try
            {
                item = FocusedItem;
            }
            catch
            { }

            if (item == null)
            {
                return false;
            }
            if (!item.Selected)
            {
                return false;
            }

            // The previously selected row is restored before a new one is painted.
            int index = GetSelectedIndexEx();
            if (index >= 0)
            {
                // 前回タッチした色をリセット
                SetBackColorRecover(index);
            }

            // 単一リストの選択のみセットする
            if ((m_MaxSelect == 1) && (item.Selected))
            {
                // 指定したアイテムの背景色を変更する
                SelectListEx(item.Index);
            }

            // 強制的にキャンセル
            item.Selected = false;

            // Returning true lets OnSelectedIndexChanged raise the base event for this tap.
            return true;
        }

        /// <summary>
        /// 選択されているアイテムのインデックスを取得する（選択されているアイテム一番目）
        ///  生成された要素の背景色設定等を行う
        /// </summary>
        /// <returns></returns>
        private int GetSelectedIndexEx()
        {
            // Only slot 0 is read, so a free first slot gives -1 even when later slots are filled.
            if (m_ListSelectedIndex.Count == 0)
            {
                return -1;
            }

            return m_ListSelectedIndex[0];
        }

        /// <summary>
        /// 単一リスト
        /// 生成された要素の背景色設定等を行う
        /// </summary>
        /// <param name="index"></param>
        private void SelectListEx(int index)
        {
            // The previously selected row gets its colours back before slot 0 is replaced and the
            // new row is painted.
            if (m_ListSelectedIndex.Count == 0)
            {
                m_ListSelectedIndex.Add(index);
            }
            else
            {
                SetBackColorRecover(m_ListSelectedIndex[0]);
                m_ListSelectedIndex[0] = index;
            }
            SetBackColor(index, BaseForm.ActiveCaption);
            SetForeColor(index, SystemColors.Window);
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Column clicks have no effect until a sorter is set; sorting errors are shown,
                // not thrown.
                if (m_ListViewItemSorter != null)
                {
                    // Set the column number that is to be sorted.
                    m_ListViewItemSorter.Column = e.Column;
                    // Perform the sort with these new sort options.
                    this.Sort();
                }
            }
            catch (Exception e1)
            {
                ExceptionMessage.Show(e1);
            }
        }

        /// <summary>
        /// Null until SetListViewItemSorter succeeds; the Sorter property exposes it read-only.
        /// </summary>
        private ListViewItemComparer m_ListViewItemSorter;
        public ListViewItemComparer Sorter
        {
            get { return m_ListViewItemSorter; }
        }

        public void SetListViewItemSorter(int index, SortOrder sortOrder, ListViewItemComparer.ComparerMode[] prm)
        {
            // An index outside prm is ignored and any earlier sorter stays in place. Otherwise the
            // comparer starts on that column's mode and keeps the full mode array.
            if ((0 <= index) && (index < prm.Length))
            {
                ListViewItemComparer.ComparerMode mode = prm[index];
                m_ListViewItemSorter = new ListViewItemComparer(index, sortOrder, mode);
                m_ListViewItemSorter.ColumnModes = prm;
                ListViewItemSorter = m_ListViewItemSorter;
            }
        }

        public void SetListViewItemSorter_StringDate(int index, SortOrder sortOrder)
        {
            // Column 0 sorts as strings and column 1 as dates, so index must be 0 or 1.
            ListViewItemComparer.ComparerMode[] prm = new ListViewItemComparer.ComparerMode[2] { ListViewItemComparer.ComparerMode.String, ListViewItemComparer.ComparerMode.DateTime };
            SetListViewItemSorter(index, sortOrder, prm);
        }
        #endregion

        /// <summary>
        /// ListViewがフォーカスを失ったときに、そのListViewで選択されている項目が強調表示されたままかどうかを示す値を取得または設定します。
        /// </summary>
        /// <returns>フォーカスを失ったときに項目が強調表示されたままになっている場合は true。
        ///     それ以外の場合は false。 既定値は false です。</returns>
        [Category("Appearance"), Description("ListViewがフォーカスを失ったときに、そのListViewで選択されている項目が強調表示されたままかどうかを示す値を取得または設定します。")]
        [DefaultValue(false)]
        public new bool HideSelection
        {
            // Redeclared so the designer shows a default of false, matching the value InitCommon
            // sets.
            get
            {
                return base.HideSelection;
            }
            set
            {
                base.HideSelection = value;
            }
        }


        #region << designer >>
        /// <summary>
        /// Disposed with the control when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用しているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseListView));
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.FullRowSelect = true;
            resources.ApplyResources(this, "$this");
            this.View = System.Windows.Forms.View.Details;
            this.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
            this.ResumeLayout(false);
        }
        #endregion

    }

    /// <summary>
    /// なぜｵﾌﾞｼﾞｪｸﾄ型のﾘｽﾄにわざわざ変換するか
    /// ・お手軽
    /// ・表示に割と複数ｵﾌﾞｼﾞｪｸﾄを加算しない
    /// ・表示にいちいちリソース取得しなくってもいい
    /// ・天候等で単位を変更予定があり、表示に単位を含まないほうが都合がいい（予定）
    /// といった事からこんな実装となっている．
    /// </summary>
    internal class ObjectToString
    {
        /// <summary>
        /// Next cell position written by Set; it starts at 0 and advances once per write.
        /// </summary>
        private int m_Index;
        private int m_Offset;

        /// <summary>
        /// Sized once in the constructor and returned unchanged through Items.
        /// </summary>
        private string[] m_Items;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="values"></param>
        public ObjectToString(object[] values)
        {
            // The array gets one cell per value plus the extra cells found by Check. For example,
            // [string, SurveyCoordinate, Distance] gives 3 + 3 = 6 cells.
            int offset = 0;
            m_Index = 0;
            offset = Check(values);
            m_Items = new string[values.Length + offset];
        }

        /// <summary>
        /// Setのみ
        /// </summary>
        public string Set
        {
            // Write-only: each assignment fills the next cell. Writing past the array size throws
            // IndexOutOfRangeException.
            set
            {
                m_Items[m_Index] = value;
                m_Index++;
            }
        }

        public int Offset
        {
            get { return m_Offset; }
        }
        public string[] Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Writes three cells in order: first component, second component, then Z.
        /// </summary>
        public void SetCoordinate(Coordinate coord, CoordinatePrmIO prm)
        {
            Set = AppResources.ToString(AppResources.GetCoordinateFirst(coord, prm), false);
            Set = AppResources.ToString(AppResources.GetCoordinateSecond(coord, prm), false);
            Set = AppResources.ToString(coord.Z, false);
        }

        /// <summary>
        /// Writes four cells in order: point name, first component, second component, then Z.
        /// </summary>
        public void SetSurveyCoordinate(SurveyCoordinate coord, CoordinatePrmIO prm)
        {
            Set = coord.PointName;
            Set = AppResources.ToString(AppResources.GetCoordinateFirst(coord.Coordinate, prm), false);
            Set = AppResources.ToString(AppResources.GetCoordinateSecond(coord.Coordinate, prm), false);
            Set = AppResources.ToString(coord.Coordinate.Z, false);
        }

        /// <summary>
        /// Null values add nothing. Each Coordinate adds 2 extra cells and each SurveyCoordinate
        /// adds 3, beyond the one cell every value already has.
        /// </summary>
        private int Check(object[] values)
        {
            string type = string.Empty;
            int offset = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    continue;
                }
                type = values[i].GetType().Name;
                if (type == typeof(Coordinate).Name)
                {
                    offset += 2;
                }
                else if (type == typeof(SurveyCoordinate).Name)
                {  // 第一成分+第二成分+垂直成分        
                    offset += 3;
                }
            }
            return offset;
        }

    }
}
