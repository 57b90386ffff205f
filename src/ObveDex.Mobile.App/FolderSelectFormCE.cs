/*
 * Lets the user browse the device's folders in a tree, see the matching files of the selected
 * folder in a list, and confirm a folder, which is written back to the FilerPrm's
 * InitialDirectory. On page load the FilerPrm prepares the image list, the views and the extension
 * combo box. The root folders are then added as nodes, InitialDirectory is split into segments,
 * and the tree is expanded along those segments. Subfolders are loaded when a node without
 * children is selected, and the file list is rebuilt whenever the selection or the extension
 * filter changes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using ObveDex.Mobile.UIParts;

using ObveDex.Mobile.Common.Item;
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// フォルダ選択画面
    /// </summary>
    internal partial class FolderSelectFormCE : BaseFormNextPrev
    {
        /// <summary>
        /// プロパティ
        /// </summary>
        private FilerPrm m_Prm;

        /// <summary>
        /// パス
        /// </summary>
        private List<string> m_PathList;

        /// <summary>
        /// 位置
        /// </summary>
        private int m_Index;

        private FolderSelectFormCE()
        {
            InitializeComponent();
        }

        public FolderSelectFormCE(FilerPrm input)
        {
            InitializeComponent();
            // The FilerPrm is shared with the caller. OK writes the chosen folder into its
            // InitialDirectory, and the combo box writes its FilterIndex.
            this.m_Prm = input;
        }

        /// <summary>
        /// The FilerPrm must attach and set up the views before the folders are added. SetPath must
        /// run before SetInitialPathExpand, which reads the segments through GetPath. Any exception
        /// is shown to the user and the page stays open.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                this.m_Prm.CreateImageList();
                this.m_Prm.AttachListView(this.listView_Folder);
                this.m_Prm.AttachTreeView(this.treeView_Folder);
                this.m_Prm.InitializeListView(this.listView_Folder);
                this.m_Prm.InitializeListFolder(this.listView_Folder);
                this.m_Prm.SetExtendComboBox(this.comboBox_Extend);

                this.FindFolderInfo();
                this.SetPath();
                this.SetInitialPathExpand(); // 初期パスまでノードを拡張
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        
        /// <summary>
        /// フォルダ情報を取得
        /// </summary>
        private void FindFolderInfo()
        {
            // Only the root's direct subfolders become top-level nodes, and entries without the
            // Directory attribute are skipped. count is the index of the node just added, so its
            // folder icon (image 1) can be set.
            DirectoryInfoCE dir = new DirectoryInfoCE(@"\");
            DirectoryInfoCE[] dirs = dir.GetDirectories();

            int count = 0;
            foreach (DirectoryInfoCE d in dirs)
            {
                if (this.m_Prm.CheckAttribute(d.Attributes, FileAttributes.Directory))
                {
                    string name = d.Name;
                    this.treeView_Folder.Nodes.Add(name);
                    this.treeView_Folder.Nodes[count].ImageIndex = 1;
                    this.treeView_Folder.Nodes[count].SelectedImageIndex = 1;
                    count++;
                }
            }
        }

        /// <summary>
        /// 初期パスをセット
        /// </summary>
        private void SetPath()
        {
            // An empty InitialDirectory leaves m_PathList null, and GetPath then reports nothing
            // to expand.
            string buf = this.m_Prm.InitialDirectory;
            if (buf.Length == 0)
            {
                return;
            }

            this.m_PathList = new List<string>();

            // Splits on backslashes by walking the regex matches. A leading backslash only moves
            // start past it; each later one closes the segment before it; the text after the last
            // backslash is added once no match remains. For example, \Storage\Data gives Storage
            // and then Data.
            string pattern = @"[\\]";
            Match m = Regex.Match(buf, pattern);
            int start = 0;
            string sBuf;
            int length = 0;
            while (true)
            {
                if (m.Success)
                {
                    if (0 == start && 0 == m.Index)
                    {
                        start = m.Index + 1;
                    }
                    else
                    {
                        length = m.Index - start;
                        sBuf = buf.Substring(start, length);
                        start = m.Index + 1;
                        this.m_PathList.Add(sBuf);
                    }
                    m = m.NextMatch();
                }
                else
                {
                    if (m.Index == buf.Length - 1)
                    {
                        break;
                    }
                    length = buf.Length - start;
                    sBuf = buf.Substring(start, length);
                    this.m_PathList.Add(sBuf);
                    break;
                }
            }
        }

        /// <summary>
        /// ディレクトリ名を取得
        /// </summary>
        /// <returns>ディレクトリ名</returns>
        private string GetPath()
        {
            // Returns the segment at m_Index, or an empty string when there is no initial path or
            // every segment has been matched. ExpandPath uses the empty string as its signal to
            // stop.
            if (this.m_PathList == null)
            {
                return string.Empty;
            }

            if (this.m_Index < this.m_PathList.Count)
            {
                return this.m_PathList[this.m_Index];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 初期パスまでノードを拡張
        /// </summary>
        private void SetInitialPathExpand()
        {
            // Tries each root node in order, with its path passed through
            // PathUtility.ChangeUSBPath before it is compared with the first segment. A false
            // result from ExpandPath means the segments have run out, so the search stops early.
            TreeNodeCollection nodes = this.treeView_Folder.Nodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeNode nd = nodes[i];
                string path = PathUtility.ChangeUSBPath(nd.FullPath);
                if (!this.ExpandPath(path, nd))
                {
                    break;
                }
            }
            this.treeView_Folder.Focus();
        }

        /// <summary>
        /// ノードを拡張
        /// </summary>
        /// <param name="inputPath">処理対象のパス</param>
        /// <param name="tn">処理対象ノード</param>
        /// <returns>制御フラグ</returns>
        private bool ExpandPath(string inputPath, TreeNode tn)
        {
            // Recursive descent. A node that matches the current segment moves m_Index on, is
            // filled with its subfolders, has its files listed, and is expanded and selected. Each
            // of its children is then compared by name with the next segment. Nodes that do not
            // match return true, so their siblings are still tried.
            string currDir = this.GetPath();
            if (string.IsNullOrEmpty(currDir))
            {
                return false;
            }

            if (inputPath == currDir)
            {
                // m_Index is raised before AddPath, so the built path includes the segment just
                // matched. With segments Storage and Data, matching Storage gives m_Index 1 and
                // path \Storage.
                this.m_Index++;
                string path = this.AddPath(inputPath);
                this.FillFoldersTree(ref tn, path);
                this.FillFoldersList(this.listView_Folder, path);
                tn.Expand();
                this.treeView_Folder.SelectedNode = tn;

                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    TreeNode ntn = tn.Nodes[i];
                    string name = Path.GetFileName(ntn.FullPath);
                    if (!this.ExpandPath(name, ntn))
                    {
                        // A false result passes up through every enclosing loop, which stops the
                        // whole expansion once the path is used up.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// カレントディレクトリ取得
        /// </summary>
        /// <param name="initPath">初期パス</param>
        /// <returns>カレントディレクトリ</returns>
        private string AddPath(string initPath)
        {
            // Ignores initPath and rebuilds the path from the root using the first m_Index
            // segments. For example, m_Index 2 with Storage and Data gives \Storage\Data.
            string path = @"\";
            for (int i = 0; i < this.m_Index; i++)
            {
                path = Path.Combine(path, this.m_PathList[i]);
            }
            return path;
        }

        #region "OK/CANCELイベント"

        /// <summary>
        /// Only a selected node is accepted; otherwise the click does nothing and the form stays
        /// open. The node's FullPath, such as Storage\Data with no leading backslash, is passed
        /// through GetFullPath unchanged and stored as InitialDirectory.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode tn = this.treeView_Folder.SelectedNode;
                if (tn != null
                    && tn.IsSelected)
                {
                    this.m_Prm.InitialDirectory = this.GetFullPath(tn.FullPath);
                    this.CloseOK();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// パス取得
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <returns>補正パス</returns>
        private string GetFullPath(string fullPath)
        {
            return fullPath;
        }

        /// <summary>
        /// Closes without touching the FilerPrm, so InitialDirectory keeps its earlier value.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region "ツリービュー"

        /// <summary>
        /// A node with no children is treated as not yet loaded: its subfolders are read and added,
        /// then it is expanded. A node that already has children only refreshes the file list. A
        /// folder with no subfolders stays childless, so the disk is read again each time it is
        /// selected.
        /// </summary>
        private void treeView_Folder_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode tn = this.treeView_Folder.SelectedNode;
                string path = tn.FullPath;
                if (tn.Nodes.Count == 0)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    this.FillFoldersTree(ref tn, path);
                    this.FillFoldersList(this.listView_Folder, path);
                    tn.Expand();
                }
                else
                {
                    this.FillFoldersList(this.listView_Folder, path);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #region "コンボボックス"

        /// <summary>
        /// 拡張子選択
        /// </summary>
        private void comboBoxExtend_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The filter index is stored in the shared FilerPrm so later list refreshes keep
                // the same extension filter. The list is then refreshed for the selected node, and
                // focus goes back to the tree.
                this.m_Prm.FilterIndex = this.comboBox_Extend.SelectedIndex;

                TreeNode tn = this.treeView_Folder.SelectedNode;
                if (tn != null
                    && tn.IsSelected)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    string path = tn.FullPath;
                    this.FillFoldersList(this.listView_Folder, path);
                    this.treeView_Folder.Focus();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #region "リストビュー"

        /// <summary>
        /// GotFocus
        /// </summary>
        private void listView_Folder_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Focus always returns to the tree, so the file list only displays files and
                // keyboard input stays on folder navigation.
                this.treeView_Folder.Focus();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region "フォルダ見出し"

        /// <summary>
        /// フォルダツリーフィル
        /// </summary>
        /// <param name="tn">ツリーノード</param>
        /// <param name="initPath">初期パス</param>
        private void FillFoldersTree(ref TreeNode tn, string initPath)
        {
            // Adds one child node for each subfolder of initPath, skipping the folder equal to
            // PathUtility.EQUBackupPath. Both sides are compared with leading backslashes removed,
            // so \X and X match. Any exception is swallowed and leaves the nodes already added.
            try
            {
                char[] separator = new char[] { '\\' };
                string exclude = PathUtility.EQUBackupPath.TrimStart(separator);

                initPath = this.AdjPath(initPath);

                string[] dirs = DirectoryCE.GetDirectories(initPath);
                foreach (string d in dirs)
                {
                    string path = d.TrimStart(separator);
                    if (exclude == path)
                    {
                        continue;
                    }

                    string name = Path.GetFileName(d);
                    tn.Nodes.Add(name);
                    int i = tn.Nodes.Count - 1;
                    tn.Nodes[i].ImageIndex = 1;
                    tn.Nodes[i].SelectedImageIndex = 1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// パス調整
        /// </summary>
        /// <param name="initPath">初期パス</param>
        /// <returns>補正パス</returns>
        private string AdjPath(string initPath)
        {
            return initPath;
        }

        /// <summary>
        /// フォルダリストフィル
        /// </summary>
        /// <param name="listView">リストビュー</param>
        /// <param name="fullPath">フルパス</param>
        public void FillFoldersList(ListView listView, string fullPath)
        {
            // Normalises the path before reading it. An empty path becomes the root, and a missing
            // leading backslash is added, so a tree FullPath such as Storage\Data becomes
            // \Storage\Data. A folder that does not exist falls back to the root.
            if (fullPath == string.Empty)
            {
                fullPath = @"\";
            }
            if (fullPath.Substring(0, 1) != @"\")
            {
                fullPath = @"\" + fullPath;
            }
            if (!DirectoryCE.Exists(fullPath))
            {
                fullPath = @"\";
            }

            DirectoryInfoCE dir = new DirectoryInfoCE(fullPath);

            string[] wkSubItems = new string[3];

            this.m_Prm.InitializeListFolder(listView);

            // The filter text is the FilerPrm entry at FilterIndex, and it is passed to GetFiles
            // as the search pattern.
            string filterText = this.m_Prm.GetFilterExtend(this.m_Prm.FilterIndex);

            FileInfoCE[] files = dir.GetFiles(filterText);
            foreach (FileInfoCE f in files)
            {
                // Only files with the Archive attribute are listed. Each row shows the file's
                // name, last write time and length, with an icon that FilerPrm chooses from the
                // full name.
                if (this.m_Prm.CheckAttribute(f.Attributes, FileAttributes.Archive))
                {
                    wkSubItems[0] = f.Name;
                    wkSubItems[1] = f.LastWriteTime.ToString();
                    wkSubItems[2] = f.Length.ToString();

                    ListViewItem lvi = new ListViewItem(wkSubItems);
                    lvi.ImageIndex = this.m_Prm.IconIndex(f.FullName);
                    listView.Items.Add(lvi);
                }
            }
        }

        #endregion

    }
}
