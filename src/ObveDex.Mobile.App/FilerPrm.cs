/*
 * Holds the settings for a file-browser dialog and prepares its controls. The properties only
 * store values for the caller, and the string setters ignore null. CreateImageList must run before
 * any icon lookup or Attach call, and InitializeListView must run before InitializeListDrive or
 * InitializeListFolder, which relabel the three columns it creates. SetExtendComboBox splits
 * Filter into display names for a combo box and matching patterns kept in m_FilterExtend, which
 * GetFilterExtend then looks up by the combo's index. CheckAttribute decides from file attributes
 * whether an entry is shown.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ファイラー呼び出し用のパラメータクラス
    /// </summary>
    public class FilerPrm
    {
#region "メンバー変数"

        //メンバー、プロパティ
        private string m_FileName   = string.Empty;
        /// <summary>
        /// Pairs of display text and pattern separated by '|', which SetFilter splits; an empty
        /// string makes SetExtendComboBox fall back to an all-files entry.
        /// </summary>
        private string m_Filter     = string.Empty;
        /// <summary>
        /// Zero-based: SetExtendComboBox uses it directly as the combo's SelectedIndex and resets
        /// it to 0 when it is past the last pattern.
        /// </summary>
        private int m_FilterIndex   = 0;
        private string m_InitialDirectory    = string.Empty;
        private string m_InitialDirectoryUSB = string.Empty;
        private bool m_FolderFixed  = false;
        private bool m_USBOnly  = false;

        //アイコン用メンバー
        private SysImageList m_SysSmallList = null;

        //プライベート
        private List<string> m_FilterExtend = new List<string>();              //拡張子の一覧

#endregion

#region "メンバー"

		 /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            // Null is ignored so the value stays a non-null string; the other string setters
            // follow the same rule.
            set { if ( value != null ) m_FileName = value; }
        }

        /// <summary>
        /// ファイルタイプフィルタ
        /// 	「閲覧ファイル(*.mjme)|*.mjme|測量ファイル(*.mes)|*.mes|全てのファイル|*.*」形式で記述
        /// </summary>
        public string Filter
        {
            get { return m_Filter; }
            set { if ( value != null ) m_Filter = value; }
        }

        /// <summary>
        /// 初期表示のフィルタインデックス
        /// </summary>
        public int FilterIndex
        {
            get { return m_FilterIndex; }
            set { m_FilterIndex = value; }
        }
 
        /// <summary>
        /// カレントディレクトリ
        /// </summary>
        public string InitialDirectory
        {
            get { return m_InitialDirectory; }
			set { if ( value != null ) m_InitialDirectory = value; }
        }

        /// <summary>
        /// USBメディアの検索先
        /// </summary>
        public string InitialDirectoryUSB
        {
            get { return m_InitialDirectoryUSB; }
            set { if (value != null)m_InitialDirectoryUSB = value; }
        }

        /// <summary>
        /// フォルダ固定フラグ
        /// </summary>
        public bool FolderFixed
        {
            get { return m_FolderFixed; }
            set { m_FolderFixed = value; }
        }

        /// <summary>
        /// USBフォルダ以下の探索のみ
        /// </summary>
        public bool USBOnly
        {
            get { return m_USBOnly; }
            set { m_USBOnly = value; }
        }
 
#endregion

#region "ユーザーインターフェース"

        /// <summary>
        /// アイコン作成
        /// </summary>
        public void CreateImageList()
        {
            // Must run before IconIndex, OpenIconIndex or the Attach methods, which use this list
            // and would hit a null reference otherwise.
            m_SysSmallList = new SysImageList();
        }

        /// <summary>
        /// ファイルアイコンインデックス
        /// </summary>
        public int IconIndex(string fullPath)
        {
            //たまに例外になるので、SmallIに固定する
            return m_SysSmallList.IconIndex( fullPath, true );
        }

        //開いているときのアイコンインデックス
        public int OpenIconIndex(string fullPath)
        {
            //たまに例外になるので、SmallIに固定する
            return m_SysSmallList.IconIndex(fullPath, true, SysImageListHelper.ShellIconStateConstants.ShellIconStateOpen);
        }

        /// <summary>
        /// ファイルリストビューにイメージリストをアタッチする
        /// </summary>
        public void AttachListView(ListView input)
        {
            // The control holds mouse capture only while Win32API.GetCapture is queried and the
            // list is attached, then releases it; AttachTreeView does the same for a tree view.
            input.Capture = true;
            SysImageListHelper.SetListViewImageList(Win32API.GetCapture(), input, m_SysSmallList, false);
            input.Capture = false;
        }
        
        /// <summary>
        /// ファイルツリービューにイメージリストをアタッチする
        /// </summary>
        public void AttachTreeView(TreeView input)
        {
            input.Capture = true;
            SysImageListHelper.SetTreeViewImageList(Win32API.GetCapture(), input, m_SysSmallList, false);
            input.Capture = false;
        }

        /// <summary>
        /// ファイルリストビューを初期化する
        /// </summary>
        public void InitializeListView(ListView output)
        {
            output.FullRowSelect = true;
            output.View = View.Details;
            output.MultiSelect = false;
            output.Activation = ItemActivation.Standard;

            // Three placeholder columns with empty headers; InitializeListDrive and
            // InitializeListFolder index Columns[0] to [2] and would fail if these were not added
            // first.
            AddColumn(output, String.Empty, -1 );
            AddColumn(output, String.Empty, -1 );
            AddColumn(output, String.Empty, -1 );
        }

        /// <summary>
        /// 検索対象ドライブ
        /// </summary>
        public void InitializeListDrive(ListView output)
        {
            // Clears the rows but keeps the three columns, only changing their widths and captions
            // for the drive view.
            output.Items.Clear();
            output.Columns[0].Width = 20;
            output.Columns[0].Text  = string.Empty;
            output.Columns[1].Width = 200;
            output.Columns[1].Text  = Resources.Filer_List_Kinds;
            output.Columns[2].Width = 150;
            output.Columns[2].Text  = Resources.Filer_List_Size;
        }

        /// <summary>
        /// 選択フォルダ配下のフォルダ、ファイル
        /// </summary>
        public void InitializeListFolder(ListView output)
        {
            output.Items.Clear();
            output.Columns[0].Width = 200;
            output.Columns[0].Text  = Resources.Filer_List_FileName;
            output.Columns[1].Width = 150;
            output.Columns[1].Text  = Resources.Filer_List_Date;
            output.Columns[2].Width = 100;
            output.Columns[2].Text  = Resources.Filer_List_Size;
        }

#endregion

#region "ListView制御"

        /// <summary>
        /// ListViewに列を追加
        /// </summary>
        public void AddColumn(ListView listView , string Text, int Width)
        {
            ColumnHeader header = new ColumnHeader();
            header.Text = Text;
            header.Width= Width;
            // Every column added here is right-aligned.
            header.TextAlign = HorizontalAlignment.Right;
            listView.Columns.Add( header );
        }

        /// <summary>
        /// ListViewに行を追加
        /// </summary>
        public void AddList(ListView listView , string[] item)
        {
            ListViewItem list = new ListViewItem(item);
            listView.Items.Add(list);

            //最終行選択
            int LastIndex = listView.Items.Count - 1;
            // The new row is the last one, so each added row takes the selection, the focus and
            // the scroll position.
            listView.Items[LastIndex].Selected = true;
            listView.Items[LastIndex].Focused = true;
            listView.EnsureVisible(LastIndex);
            listView.Focus();   //フォーカス当てないと、なぜか反映されない

        }
#endregion

#region "ユーティリティ"

        /// <summary>
        /// ファイラー用のフィルタから拡張子をリストに作成
        /// </summary>
        /// <param name="comboBox">フィルタを設定するコンボの参照</param>
        public void SetExtendComboBox(ComboBox comboBox)
        {
            // SetFilter adds display names to the combo and patterns to m_FilterExtend in matching
            // order, so combo index i pairs with GetFilterExtend(i). Example: Filter "Text
            // (*.txt)|*.txt|All|*.*" gives combo items "Text (*.txt)" and "All" and patterns
            // "*.txt" and "*.*".
            SetFilter(comboBox);

            //拡張子なしの場合は'*.*'を設定する
            if ( m_FilterExtend.Count == 0)
            {
                // Reached when Filter is empty or has no '|'; the combo gets one all-files entry
                // paired with "*.*".
                comboBox.Items.Add( Resources.Filter_AllFiles );
                m_FilterExtend.Add("*.*");
                FilterIndex = 0;
            }
            else if (FilterIndex >= m_FilterExtend.Count)
            {
                // An out-of-range index, such as 5 with two patterns, falls back to the first
                // entry instead of failing on SelectedIndex.
                FilterIndex = 0;
            }

            comboBox.SelectedIndex = FilterIndex;
        }

        public string GetFilterExtend(int index)
        {
            // With no patterns any index yields "*.*"; otherwise index must be below the pattern
            // count or the list indexer throws.
            if (m_FilterExtend.Count == 0)
            {
                return ("*.*");
            }
            return m_FilterExtend[index];
        }
        
        /// <summary>
        /// フォルダに表示する、ディレクトリ属性のチェック
        /// </summary>
        public bool CheckAttribute(FileAttributes attr, FileAttributes Input)
        {
            // A value that is exactly Normal or exactly ReadOnly is shown at once. Any other value
            // is shown only if it has all bits of Input and none of System, Hidden, Compressed,
            // Encrypted or Offline. Example with Input Directory: Directory|ReadOnly is shown,
            // Directory|Hidden is not, and Archive alone is not because it lacks the Directory
            // bit.
            if ( FileAttributes.Normal == attr )
            {
                //全く属性がなければOK
                return true;
            }
            else if ( attr == FileAttributes.ReadOnly )
            {
                //読み取り専用がプロパティのとき
                return true;
            }
            else if ( GetAttributes( attr, Input ) )
            {
                //ディレクトリで、ここに来ているときは決定的なものを表示する
                if ( GetAttributes( attr, FileAttributes.System  ) )
                {
                    return false;
                }
                else if ( GetAttributes( attr, FileAttributes.Hidden ) )
                {
                    return false;
                }
                else if ( GetAttributes( attr, FileAttributes.Compressed ) )
                {
                    return false;
                }
                else if ( GetAttributes( attr, FileAttributes.Encrypted ) )
                {
                    return false;
                }
                else if ( GetAttributes( attr, FileAttributes.Offline ) )
                {
                    return false;
                }
                else
                { 
                    return true;
                }
            }
            return false;
        }

        //フォルダの属性チェック
        private bool GetAttributes( FileAttributes attr, FileAttributes Input )
        {
            // True only when every bit of Input is set in attr; with Input zero the test always
            // passes.
            if (( attr & Input ) == Input )
            {
                return true;
            }
            return false;
        }

#endregion

#region "private"

        //ファイラー用のフィルタから拡張子をリストに作成
        protected void SetFilter( ComboBox comboBox )
        {
            string sInput = Filter;
            bool   bAdd   = true ;
            int    iStartPos = 0  ;

            // An empty filter adds nothing, leaving SetExtendComboBox to add the all-files
            // fallback.
            if ( sInput.Length == 0 ) return;

            //検索を元以下参照
            string keyword =  "[|]";
            // The pattern is a character class holding only '|', so each match is one separator; a
            // filter with no '|' adds nothing at all.
            Match match = Regex.Match(sInput , keyword );
            
            //検索に成功したとき、見つかった分実行
            if ( match.Success )
            {
                // Each call takes the text from iStartPos up to the separator, and bAdd
                // alternates, so segments go combo, pattern, combo, pattern. Trace for
                // "A|*.a|B|*.b": separators at 1, 5 and 7 give "A", "*.a" and "B", then the tail
                // "*.b" from position 8 is added after the last match.
                AddExtendComboBox( comboBox, sInput, ref iStartPos, match.Index, ref bAdd );
                do
                {
                    //次の Match を検索
                    match = match.NextMatch();
                    //見つかったかどうかを調べる
                    if ( match.Success )
                    {
                        AddExtendComboBox( comboBox, sInput, ref iStartPos, match.Index, ref bAdd );
                    }
                    else 
                    {
                        //最後まで行ったので、終了
                        if ( iStartPos == sInput.Length )  break;
                        
                        //残りのフィルタを追加して終わる
                        AddExtendComboBox( comboBox, sInput, ref iStartPos, sInput.Length, ref bAdd );
                        return;
                    }
                }
                while( sInput.Length > iStartPos );
            }
        }

        //フィルタ文字列のSubStringで取得して 文字変換して格納する
        protected void AddExtendComboBox( ComboBox comboBox, string FilterStr, ref int StartPos, int Index, ref bool AddFlag )
        {
            string sInput;

            // Segment length is the distance to the separator; StartPos then moves past the
            // separator so the next segment starts after it.
            int len = Index - StartPos;
            sInput = FilterStr.Substring( StartPos, len );
            StartPos = Index + 1;

            // AddFlag flips on every call: true sends the segment to the combo as display text,
            // false stores it as the pattern for the preceding display text. With an odd number of
            // segments the last display text gets no pattern.
            if ( AddFlag )
            {
                AddFlag = false;
                comboBox.Items.Add(sInput);
            }
            else
            {
                AddFlag = true;
                m_FilterExtend.Add( sInput );
            }
        }

#endregion
    }
}
