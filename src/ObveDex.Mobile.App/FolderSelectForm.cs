/*
 * Lets the user pick a folder from a tree of drives and subfolders, lists the selected folder's
 * files filtered by the chosen extension, and writes the pick back into the shared FilerPrm on OK.
 * On load, and whenever a radio button rebuilds the view, the tree gets drive nodes, the initial
 * directory is split into segments, and the tree is expanded node by node along them. Subfolders
 * load lazily: a node gets children when it is reached during that expansion or selected while it
 * has none, and ReadOnlyOrSpecialFolders keeps some folders out. The equipment and USB-memory
 * buttons switch FilerPrm.USBOnly and with it which initial directory is followed; two block flags
 * let code check a button without its handler rebuilding the tree. Listing a folder changes the
 * process's current directory, and the expansion depends on that to resolve bare child folder
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Communications;

using System.Management;

namespace ObveDex.Mobile.App
{
    internal sealed partial class FolderSelectForm : BaseFormNextPrev
	{
		#region コントロールイベント
		/// <summary>
		/// These designer-wired handlers only forward to the Event_ methods of matching name, which
		/// hold the work and the exception handling.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void treeView_Folder_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.Event_TreeViewFolder_AfterSelect(sender, e);
		}

		private void comboBoxExtend_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxExtend_SelectedIndexChanged(sender, e);
		}

		private void listView_Folder_GotFocus(object sender, EventArgs e)
		{
			this.Event_ListViewFolder_GotFocus(sender, e);
		}

		private void radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
		{
			this.Event_radioButton_Equipment_CheckedChanged(sender, e);
		}

		private void radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
		{
			this.Event_radioButton_USBMemory_CheckedChanged(sender, e);
		}
		#endregion

		#region メンバフィールド
		/// <summary>
		/// Shared parameter object: supplies the image list, filters and initial directories, and
		/// receives USBOnly, FilterIndex and, on OK, InitialDirectory.
		/// </summary>
		private FilerPrm m_Prm;
		/// <summary>
		/// Segments of the initial directory as split by SetPath, e.g. C:\Data\Sub gives C:, Data,
		/// Sub; null until SetPath sees a non-empty path.
		/// </summary>
		private List<string> m_PathList; 
		/// <summary>
		/// Index of the next segment ExpandPath must match; ReSetTreeView sets it back to 0 before
		/// a new expansion.
		/// </summary>
		private int m_Index;
		/// <summary>
		/// While true, the equipment handler returns at once, so the button can be checked from
		/// code without a rebuild.
		/// </summary>
		private bool m_RadioButtonEquipmentBlock;
		/// <summary>
		/// While true, the USB handler still checks the device and sets USBOnly but skips only its
		/// ReSetTreeView call.
		/// </summary>
		private bool m_RadioButtonUSBMemoryBlock;
		#endregion

		#region コンストラクタ＆デストラクタ
		/// <summary>
		/// Leaves m_Prm null; OnPageLoad dereferences m_Prm, so a usable form must come from the
		/// FilerPrm constructor.
		/// </summary>
		private FolderSelectForm()
		{
			this.InitializeComponent();
		}

		/// <param name="input"></param>
		public FolderSelectForm(FilerPrm input)
		{
			this.InitializeComponent();
			this.m_Prm = input;
		}

		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region イベント

		/// <summary>
		/// ページロード
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// All m_Prm setup comes before any radio button is checked, because the radio
				// handlers can rebuild the tree and list folders through m_Prm.
				this.m_Prm.CreateImageList();
				this.m_Prm.AttachListView(this.listView_Folder);
				this.m_Prm.AttachTreeView(this.treeView_Folder);

				this.m_Prm.InitializeListView(this.listView_Folder);
				this.m_Prm.InitializeListFolder(this.listView_Folder);
				this.m_Prm.SetExtendComboBox(this.comboBox_Extend);

				// An initial USB directory selects the USB button; under the USB block the handler
				// checks the device and sets USBOnly but leaves the tree to the calls below, and
				// if no device is found it switches back to the equipment button itself.
				if (this.m_Prm.InitialDirectoryUSB.IndexOf(PathUtility.USBMemoryPath) != -1)
				{
					this.m_RadioButtonUSBMemoryBlock = true;
					this.radioButton_USBMemory.Checked = true;
					this.m_RadioButtonUSBMemoryBlock = false;
				}
				else
				{
					// The block flag makes the equipment handler skip its own tree rebuild, so
					// USBOnly is set to false here and the calls below build the tree once.
					this.m_Prm.USBOnly = false;
					this.m_RadioButtonEquipmentBlock = true;
					this.radioButton_Equipment.Checked = true;
					this.m_RadioButtonEquipmentBlock = false;
				}

				// Same build order as ReSetTreeView: drive nodes, then path segments, then
				// expansion; the tree is still empty here, which FindDriveInfo's node indexing
				// needs, and m_Index is still 0.
				this.FindDriveInfo();
				this.SetPath();

				this.SetInitialPathExpand();
			}
			catch (Exception ex)
			{
				// A failure anywhere in setup skips the remaining steps and is reported through
				// ExceptionMessage.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ドライブ情報を取得
		/// </summary>
		private void FindDriveInfo()
		{
			System.Management.ManagementObject disk = new System.Management.ManagementObject();

			// Entries have the form C:\, so d[0] is the drive letter used for both the node text
			// and the path given to the icon lookups.
			string[] drive = System.IO.Directory.GetLogicalDrives();

            string sdrive ="";
            int j = 0;
			foreach (string d in drive)
			{
	            disk.Path = new ManagementPath("Win32_LogicalDisk='" + d[0].ToString() + ":'");

				try
				{

					//'// ドライブ名からルートディレクトリを含むパス文字列を取得
                    sdrive = d[0].ToString() + ":\\";
					// E.g. d = D:\ gives sdrive D:\, root D:\, and after trimming the backslash
					// the node text D:.
					string p = Path.GetPathRoot(sdrive);

                    //'// ドライブ名の末尾にある「\」を、空文字に置き換えます。
                    p = p.Trim('\\');
                    treeView_Folder.Nodes.Add(p);

                    // Nodes[j] is the node just added only because the tree is empty when this
                    // method starts; j counts nodes added in this call.
                    treeView_Folder.Nodes[j].ImageIndex = this.m_Prm.IconIndex(sdrive);
                    treeView_Folder.Nodes[j].SelectedImageIndex =this.m_Prm.OpenIconIndex(sdrive);
                    j++;
				}
				catch
				{
					// An exception for one drive ends that drive's setup and moves on to the next
					// drive.
					continue;
				}
			}
		}

		/// <summary>
		/// フォルダ情報を取得
		/// </summary>
		private void FindFolderInfo()
		{
			// Lists folders at the root of the current directory's drive; with USBOnly, only the
			// folder named PathUtility.USBMemoryPath is kept and it is shown as
			// PathUtility.USBMemoryName.
			DirectoryInfo root = new DirectoryInfo("\\");
            int nodeIndex = 0;
			foreach (DirectoryInfo d in root.GetDirectories())
			{
				if((this.m_Prm.USBOnly == true) && (d.Name != PathUtility.USBMemoryPath))
				{
					continue;
				}

				if (!this.m_Prm.CheckAttribute(d.Attributes, FileAttributes.Directory))
				{
					continue;
				}
                string nodeText = d.Name;
				if(this.m_Prm.USBOnly == true)
				{
					nodeText = PathUtility.USBMemoryName;
				}
                // nodeIndex, like j in FindDriveInfo, matches the new node's index only when the
                // tree starts empty.
                this.treeView_Folder.Nodes.Add(nodeText);
                this.treeView_Folder.Nodes[nodeIndex].ImageIndex = this.m_Prm.IconIndex(d.Name);
                this.treeView_Folder.Nodes[nodeIndex].SelectedImageIndex = this.m_Prm.OpenIconIndex(d.Name);
                nodeIndex++;
			}
		}

		/// <summary>
		/// PATHを続き文字列で持たせる
		/// </summary>
		private void SetPath()
		{
			string path;
			// USBOnly chooses which stored initial directory is split.
			if (this.m_Prm.USBOnly == true)
			{
				path = this.m_Prm.InitialDirectoryUSB;
			}
			else
			{
				path = this.m_Prm.InitialDirectory;
			}
			// An empty path returns before m_PathList is created or replaced.
			if (path.Length == 0)
			{
				return;
			}

			this.m_PathList = new List<string>();

			// Matches a single backslash; each match ends the segment that starts at index.
			string pattern = @"[\\]";
            
            Match m = Regex.Match(path, pattern);
			string strValue;
			int index = 0;
            int size;
			while (true)
			{
				if (m.Success)
				{
					// A backslash at position 0, as in \A\B, is skipped so no empty first segment
					// is added; index moves to 1 and the segments become A and B.
					if ((index == 0) && (m.Index == 0))
					{
						//先頭は飛ばす
						index = m.Index + 1;
					}
					else
					{
						// The segment runs from index up to the backslash; in C:\Data\Sub the
						// match at 2 gives C: and the match at 7 gives Data.
						size = m.Index - index;
						strValue = path.Substring(index, size);

						index = m.Index + 1;

						this.m_PathList.Add(strValue);
					}
				}
				else
				{
					//からでない\\でおわり。最後のだけいただく
                    if (m.Index == (path.Length - 1))
					{
						break;
					}

					// After the last backslash the rest is the final segment: Sub for C:\Data\Sub,
					// or all of C: when there is no backslash; a trailing backslash leaves an
					// empty final segment, which ends expansion just like the end of the list.
					size = path.Length - index;
					strValue = path.Substring(index, size);
					this.m_PathList.Add(strValue);
					break;
				}

				// The loop ends only through the breaks in the no-match branch.
				m = m.NextMatch();
			}

		}

		/// <summary>
		/// Pathを返す
		/// </summary>
		/// <returns></returns>
		private string GetPath()
		{
			// Empty comes back when there is no list or m_Index has passed the last segment;
			// ExpandPath treats both as the end of the path.
			if (this.m_PathList == null)
			{
				return string.Empty;
			}

			if (this.m_Index < m_PathList.Count)
			{
				return this.m_PathList[this.m_Index];

			}
			return string.Empty;

		}

		/// <summary>
		/// ツリーの拡張
		/// </summary>
		private void SetInitialPathExpand()
		{

            // The walk over top-level nodes stops at the first one whose ExpandPath returns false,
            // which happens once the segments are used up.
            TreeNodeCollection nodes = this.treeView_Folder.Nodes;

            for (int i = 0; i < nodes.Count; i++)
			{
				TreeNode tn = nodes[i];
				// For a top-level node FullPath is just its text, e.g. C:; the mapped value is
				// what gets compared with a segment.
				string s = PathUtility.ChangeUSBPath(tn.FullPath);

				if (!this.ExpandPath(s, tn))
				{
					break;
				}
			}

			this.treeView_Folder.Focus();
		}

		/// <summary>
		/// 拡張
		/// </summary>
		/// <param name="inputPath"></param>/// 
		/// <param name="tn"></param>
		/// <returns></returns>
		private bool ExpandPath(string inputPath, TreeNode tn)
		{
			// Returns false only when no segment remains, here or in a descendant; a node that
			// does not match returns true so the caller tries its next sibling.
			string path = GetPath();
			if (string.IsNullOrEmpty(path) == true)
			{
				return false;
			}

			// With segments C:, Data, Sub: node C: matches segment 0 and m_Index becomes 1; its
			// children are loaded and each is tried against Data, and the Data node recurses for
			// Sub.
			if (inputPath == path)
			{
				this.m_Index++;
				// For a drive this gives C:\; for a child it gives a relative path like Data\,
				// which resolves because the parent's FillFoldersList has just made the parent the
				// current directory.
				string p = this.AddPath(inputPath);
				
				this.FillFoldersTree(ref tn, p);
                // Must follow FillFoldersTree and precede the loop over children: it sets the
                // current directory that the children's relative paths rely on.
                this.FillFoldersList(this.listView_Folder, p);

				tn.Expand();
				this.treeView_Folder.SelectedNode = tn;

				// Each child is compared by its last path part only, e.g. Data for C:\Data; a
				// match recurses and takes the next segment.
				for (int i = 0; i < tn.Nodes.Count; i++)
				{
					TreeNode node = tn.Nodes[i];
					string s = Path.GetFileName(node.FullPath);

					if (!this.ExpandPath(s, node))
					{
						return false;
					}

				}
			}

			return true;
		}

		private string AddPath(string initPath)
		{
			return initPath + "\\";
		}

		/// <summary>
		/// OK　button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode tn = this.treeView_Folder.SelectedNode;
				// Without a selected node nothing happens and the form stays open.
				if ((tn != null) && (tn.IsSelected))
				{
					// The node's FullPath is stored unchanged, since GetFullPath returns its
					// input, and it is not passed through ChangeUSBPath.
					this.m_Prm.InitialDirectory = GetFullPath(tn.FullPath);
					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// パスを返す
		/// </summary>
		/// <param name="fullPath"></param>
		/// <returns></returns>
		private string GetFullPath(string fullPath)
		{
			return fullPath;
		}

		/// <summary>
		/// cancel button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// フォルダツリー選択した時
		/// </summary>/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TreeViewFolder_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				TreeNode tn = this.treeView_Folder.SelectedNode;
				// The mapped path, not the raw tree path, is what both the scan and the listing
				// receive.
				string path = PathUtility.ChangeUSBPath(tn.FullPath);
				// A node without children is scanned now, while one with children only has its
				// file list refreshed; a folder with no subfolders stays childless and is
				// rescanned on each selection.
				if (tn.Nodes.Count == 0)
				{
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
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
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// 拡張子 change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ComboBoxExtend_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Stored before relisting because FillFoldersList reads the filter through
				// m_Prm.FilterIndex.
				this.m_Prm.FilterIndex = this.comboBox_Extend.SelectedIndex;

				TreeNode tn = this.treeView_Folder.SelectedNode;
				// With no selected node only the filter index changes; the list follows on the
				// next selection.
				if ((tn != null) && (tn.IsSelected))
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

					string path = PathUtility.ChangeUSBPath(tn.FullPath);
					this.FillFoldersList(this.listView_Folder, path);
					this.treeView_Folder.Focus();
				}
			}
			catch (Exception ex)
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// listview got focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ListViewFolder_GotFocus(object sender, EventArgs e)
		{
			try
			{
				// Focus goes straight back to the tree, so the list, which only shows files, never
				// keeps keyboard focus.
				this.treeView_Folder.Focus();
			}
			catch (Exception ex)
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 機材ラジオボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Set while code checks this button, at page load or after a failed USB switch, so
				// no rebuild happens there.
				if (this.m_RadioButtonEquipmentBlock == true)
				{
					return;
				}

				// Unchecking also raises CheckedChanged and does nothing here; only the newly
				// checked button's handler acts.
				if (this.radioButton_Equipment.Checked == true)
				{
					this.m_Prm.USBOnly = false;
					this.ReSetTreeView();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// ツリービューを作成しなおす
		/// </summary>
		private void ReSetTreeView()
		{
			// Clearing first keeps FindDriveInfo's node indexes in step with the nodes it adds.
			this.treeView_Folder.Nodes.Clear();

			this.FindDriveInfo();
			this.SetPath();
			// Reset after SetPath so the new expansion starts again from the first segment.
			this.m_Index = 0;
			this.SetInitialPathExpand();
		}

		/// <summary>
		/// USBメモリラジオボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButton_USBMemory.Checked == true)
				{
					// The warning for a missing device is shown inside CheckConnectedUSBMemory.
					if (this.CheckConnectedUSBMemory() == true)
					{
						// An initial USB directory that does not contain PathUtility.USBMemoryPath
						// is replaced by the same folder whose existence was just checked, so
						// SetPath has a path on the device to follow.
						if (this.m_Prm.InitialDirectoryUSB.IndexOf(PathUtility.USBMemoryPath) == -1)
						{
							this.m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
						}

						this.m_Prm.USBOnly = true;
						// At page load the flag is set and OnPageLoad builds the tree itself after
						// this handler returns.
						if (this.m_RadioButtonUSBMemoryBlock == false)
						{
							this.ReSetTreeView();
						}
					}
					else
					{
						// Without a device the equipment button is checked again under its block
						// flag, so its handler does not rebuild and the current tree stays;
						// USBOnly is not changed here.
						this.m_RadioButtonEquipmentBlock = true;
						this.radioButton_Equipment.Checked = true;
						this.m_RadioButtonEquipmentBlock = false;
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

        /// <summary>
        /// USBメモリチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckConnectedUSBMemory()
        {
            //USBメモリが接続されているかの有無判定
            if (Directory.Exists(PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath) == false)
            {
                // The message is shown here, so callers only react to the false result.
                MesBox.Show(Resources.WarMes_USBMemoryNotInsert, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

		/// <summary>
		/// トップノードにフォルダ追加
		/// </summary>/// 
		/// <param name="tn"></param>
		/// <param name="initPath"></param>
		private void FillFoldersTree(ref TreeNode tn, string initPath)
		{
			// Any exception ends the scan without a message; nodes added before it remain.
			try
			{

                //BSGDD のフォルダは　表示させない
                Char[] wkDelPath =  { '\\' };
                // Both sides of the comparison lose their leading backslashes, so a subfolder
                // matching PathUtility.EQUBackupPath apart from those is left out.
                string wkEQU = PathUtility.EQUBackupPath.TrimStart(wkDelPath);

				// Relative input such as Data\ from ExpandPath resolves against the current
				// directory set by the last FillFoldersList.
				initPath = AdjPath(initPath);

				foreach (string dir in Directory.GetDirectories(initPath))
				{
                    string wkDir = dir.TrimStart(wkDelPath);
                    if (wkEQU == wkDir)
                    {
                        continue;   //BSGDDは表示しない
                    }

                    // The last path part becomes the node text, e.g. Sub for C:\Data\Sub.
                    string display = Path.GetFileName(dir);

                    //Windows10専用の隠しディレクトリは摘要除外　対象以下の事を未然に防止 色々工夫したが素直に例外設定
                    // C: Documents and Settings
                    // C:\ProgramData
                    // C:\Users\All Users
                    // C:\Users\Default
                    // C:\Users\Default User
                    // C:\Users\Public
                    // My Pictures
                    // My Videos
                    // My Music

                    //tn.FullPath と異なる

                    //以下で評価
                    if (this.ReadOnlyOrSpecialFolders(tn.FullPath + "\\" + display) == true)
                    {
                        continue;
                    }

					// Image indexes come from the real directory path dir, while the exclusion
					// check above used the tree path.
					tn.Nodes.Add(display);
					int c = tn.Nodes.Count - 1;
					tn.Nodes[c].ImageIndex = this.m_Prm.IconIndex(dir);
					tn.Nodes[c].SelectedImageIndex = this.m_Prm.OpenIconIndex(dir);
				}
			}
			catch
			{
			}
		}

		private string AdjPath(string initPath)
		{
			//fullpathファイル名のときに、C:みたいになるから
			if (initPath.Length == 2)
			{
				// On Windows a bare C: means the current directory on that drive, so a backslash
				// is added to reach the root C:\.
				initPath += @"\";
			}

			return initPath;
		}

		/// <summary>
		/// フォルダ情報を取得
		/// </summary>
		/// <param name="listView"></param>
		/// <param name="fullPath"></param>
		public void FillFoldersList(ListView listView, string fullPath)
		{
			// If changing into the folder fails, the list is left empty.
			// This has a side effect: the process-wide current directory is changed.
			fullPath += @"\";
			try
			{
				// SetCurrentDirectory resolves relative input, such as a bare folder name from
				// ExpandPath, against the previous current directory.
				Directory.SetCurrentDirectory(fullPath);
			}
			catch
			{
				this.m_Prm.InitializeListFolder(listView);
				return;
			}

			// The files are read from the current directory, so the list shows wherever
			// SetCurrentDirectory landed.
			DirectoryInfo currentDir = new DirectoryInfo(".");
			fullPath = currentDir.FullName;

			// One array is refilled per file; the ListViewItem constructor builds subitems from
			// its strings, giving the columns name, last write time and size in bytes.
			string[] arr = new string[3];

			this.m_Prm.InitializeListFolder(listView);

			// フィルター文字列を取得
			string filter = this.m_Prm.GetFilterExtend(this.m_Prm.FilterIndex);

			// 設定された拡張子のファイルを取得する
			foreach (FileInfo f in currentDir.GetFiles(filter))
			{

				// Files that m_Prm.CheckAttribute rejects for FileAttributes.Archive are not
				// listed.
				if (!this.m_Prm.CheckAttribute(f.Attributes, FileAttributes.Archive))
				{
					continue;
				}

				arr[0] = f.Name;
				arr[1] = f.LastWriteTime.ToString();
				arr[2] = f.Length.ToString();

				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(arr);
				item.ImageIndex = this.m_Prm.IconIndex(f.FullName);
				listView.Items.Add(item);
			}

		}

		//'****************************************************************
		//'*  [関数名]  ReadOnlyOrSpecialFolders
		//'*  [処理概要]  指定したパスの情報がプロテクトされているかを返す
		//'*  [引数]  FullPath：ディレクトリ
		//'*  [戻り値]  true :プロテクトされている
		//'            false :プロテクトされていない
		//'*  [機能説明]
		//'****************************************************************
		/// <param name="FullPath"></param>
		/// <returns></returns>
		private bool ReadOnlyOrSpecialFolders(string FullPath)
		{
            // On an OS with major version 5 no folder is excluded; otherwise the checks below run
            // in order and the first match returns true.
            if (Environment.OSVersion.Version.Major == 5)
            {
                return false;
            }

            // A path that is not an existing directory counts as protected, so FillFoldersTree
            // leaves it out.
            if (Directory.Exists(FullPath) == false)
            {
                return true;
            }
            //font.ini というファイル名なので、ファイルと認識してしまう件対応
            if ((File.GetAttributes(FullPath) & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                return true;
            }

            //Windows10専用の隠しディレクトリは摘要除外
            if (FullPath == @"C:\Documents and Settings")
            {
                // String == is ordinal and case-sensitive, so only these exact spellings on drive
                // C: are excluded.
                return true;
            }
            if (FullPath == @"C:\ProgramData")
            {
                return true;
            }
            if (FullPath == @"C:\Users\All Users")
            {
                return true;
            }
            if (FullPath == @"C:\Users\Default")
            {
                return true;
            }
            if (FullPath == @"C:\Users\Default User")
            {
                return true;
            }
            if (FullPath == @"C:\Users\Public")
            {
                return true;
            }

            //使用言語が日本語の場合
            string wkPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string wkPath2 = wkPath.Replace(@"\Documents", ""); //現ログインユーザーのトップへのおつりパス
            if (FullPath == wkPath + @"\My Pictures")
            {
                return true;
            }
            if (FullPath == wkPath + @"\My Videos")
            {
                return true;
            }
            if (FullPath == wkPath + @"\My Music")
            {
                return true;
            }

            if (FullPath == wkPath2 + @"\Application Data")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\Cookies")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\My Music")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\Recent")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\SendTo")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\Templates")
            {
                return true;
            }

            if (FullPath == wkPath2 + @"\Default User")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\Local Settings")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\NetHood")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\My Documents")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\PrintHood")
            {
                return true;
            }
            if (FullPath == wkPath2 + @"\スタート メニュー")
            {
                return true;
            }

			// Any other existing, non-hidden folder is shown.
			return false;
		}

		#endregion

	}
}
