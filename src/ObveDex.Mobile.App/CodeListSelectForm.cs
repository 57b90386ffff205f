/*
 * Shows a code list stored as XML in a tree of groups and codes, lets the user add, edit, delete
 * or import entries, and hands back the chosen code. Loading runs Initialize, then LoadCodeFile,
 * then RecursiveShowToTreeNode, which builds TreeNodes whose Tag holds a NodeInfo. Each tree
 * change only sets m_CodeListEdited. OK and Cancel call CheckCodeListEdited, which rebuilds the
 * whole XML from the tree through WriteCodeFile and RecursiveShowToXml. OnPageLoad compares the
 * file's last write time with m_DateTime and reloads when it differs. EditMode decides whether OK
 * just saves and closes or demands a selected code.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// コード選択画面の概要の説明です。
	/// </summary>
	public sealed class CodeListSelectForm : BaseFormNextPrev
	{
        /// <summary>
        /// Every node put here is built by CreateGroupNode or CreateCodeNode, so its Tag is a
        /// NodeInfo that the handlers cast directly; image index 0 marks groups and 1 marks codes.
        /// </summary>
        private System.Windows.Forms.TreeView treeView_Code;
        /// <summary>
        /// Popup offering add-code and add-group, opened by button_Add_Click beside button_First.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu_Add;
        private System.Windows.Forms.MenuItem menuItem_AddCode;
        private System.Windows.Forms.MenuItem menuItem_AddGroup;
        /// <summary>
        /// Import entry placed at index 8 of the inherited BaseFormMenu; it does the same as
        /// button_Fourth.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem1;
        private System.ComponentModel.IContainer components;
        // ファイルパス
        private string m_CodeListFilePath;
        // Code編集変更フラグ
        private bool m_CodeListEdited;

        /// <summary>
        /// Required name of the document element; LoadCodeFile and CheckCodeListFormat accept a
        /// file only with this root, and WriteCodeFile writes it back.
        /// </summary>
        private const string RootNodeTagName = "codeList";

        //アイコン
        private ImageList m_ImageList;

        /// <summary>
        /// 前回読込の日時情報
        /// </summary>
        private DateTime m_DateTime;
        /// <summary>
		/// CodeListSelectForm.
		/// </summary>
		public CodeListSelectForm()
        {
            // Reads the settings, loads the file they point to and records its write time so
            // OnPageLoad can spot later changes; errors are shown rather than thrown, and the
            // cursor is reset either way.
            try
            {
                InitializeComponent();
                //以下はデザインモードではうまく動かないコードなのでビジュアルデザイナーでは動かなくするように
                if (!ObveDex.Mobile.Common.DesignSupport.IsDesignMode)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Read runs before m_Prm.FullPath is used for loading and for the timestamp.
                    m_Prm.Read();
					Initialize(m_Prm.FullPath);
                    // 日時情報保存
                    m_DateTime = File.GetLastWriteTime(m_Prm.FullPath);

                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #region 'Finalize'
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }

            base.Dispose(disposing);
        }
                #endregion

        #region 'Designer'
                /// <summary>
        /// デザイナのサポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeListSelectForm));
            this.treeView_Code = new System.Windows.Forms.TreeView();
            this.contextMenu_Add = new System.Windows.Forms.ContextMenu();
            this.menuItem_AddCode = new System.Windows.Forms.MenuItem();
            this.menuItem_AddGroup = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_Add_Click);
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_Edit_Click);
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Fourth_Click);
            this.panel_Top.Controls.Add(this.treeView_Code);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            resources.ApplyResources(this.treeView_Code, "treeView_Code");
            this.treeView_Code.Name = "treeView_Code";
            this.contextMenu_Add.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AddCode,
            this.menuItem_AddGroup});
            this.menuItem_AddCode.Index = 0;
            resources.ApplyResources(this.menuItem_AddCode, "menuItem_AddCode");
            this.menuItem_AddCode.Click += new System.EventHandler(this.menuItem_AddCode_Click);
            this.menuItem_AddGroup.Index = 1;
            resources.ApplyResources(this.menuItem_AddGroup, "menuItem_AddGroup");
            this.menuItem_AddGroup.Click += new System.EventHandler(this.menuItem_AddGroup_Click);
            this.menuItem1.Index = 8;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem_Inport_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "reg_code";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.ic;
            this.Name = "CodeListSelectForm";
            this.PanelBottom = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
            
        #endregion

        #region Events
		/// <summary>
		/// Raised by OK in selection mode after m_SelectedCode is set, so handlers can read
		/// SelectedCode.
		/// </summary>
		public event EventHandler CoordListClick;

		#endregion

		#region Properties
		
		#region SelectCode
        private CodeAttribute m_SelectedCode;
		/// <summary>
		/// Stays null until OK is pressed in selection mode on a code node.
		/// </summary>
		public CodeAttribute SelectedCode
		{
			get{return m_SelectedCode;}
		}
		#endregion

		#region EditMode
		private bool m_EditMode;
		/// <summary>
		/// Write-only; it must be set before the page loads, because OnPageLoad reads it to switch
		/// the buttons and OK reads it to choose its behaviour.
		/// </summary>
		public bool EditMode
		{
			set{m_EditMode = value;}
		}	
		#endregion


		#endregion

		#region Definition
		/// <summary>
		/// Holds the code list file location; import changes it and persists it with Write.
		/// </summary>
		private CodeListPrmIO m_Prm = new CodeListPrmIO();

		#endregion 

		#region Handle
		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Places the menu 5 pixels right of and below button_First, e.g. panel at (0,200),
				// button at (4,2) sized 60x30 gives x=0+4+60+5=69, y=200+2+30+5=237.
				int spelem = 5;
				int x = panel_Button.Location.X + button_First.Location.X + button_First.Size.Width + spelem;
				int y = panel_Button.Location.Y + button_First.Location.Y + button_First.Size.Height + spelem;
				ShowContextMenu(contextMenu_Add, new Point(x, y));
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				// Focus goes back to the tree even after an error, as in the other handlers.
				this.treeView_Code.Focus();
			}
		}

		private void button_Edit_Click(object sender, System.EventArgs e)
		{
			Event_ButtonEdit_Click(sender, e);
		}
		
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void menuItem_AddGroup_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemAddGroup_Click(sender, e);
		}

		private void menuItem_AddCode_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemAddCode_Click(sender, e);
		}

		private void menuItem_Inport_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemInport_Click(sender,e);
		}

		private void button_Fourth_Click(object sender, System.EventArgs e)
		{
			Event_MenuItemInport_Click(sender,e);
		}
        #endregion

        #region Method
		/// <summary>
		/// FormLoad時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Edit mode turns the buttons into Close and Save.
				if(m_EditMode)
				{
					ButtonCancelType = ButtonCancelType.Close;
					ButtonOKType = ButtonOKType.Save;
				}
                // 日時情報取得
                DateTime WRITETIME = File.GetLastWriteTime(m_Prm.FullPath);
                // Any difference, earlier or later, triggers a reload; Initialize clears the tree
                // and the edited flag, so tree edits not yet written are dropped.
                if (WRITETIME != m_DateTime)
                {
                    // 日時情報が前回と違う場合はファイル再読込
                    Initialize(m_Prm.FullPath);
                    m_DateTime = WRITETIME;
                }
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// コードファイル削除押下時の処理
		/// </summary>
		private void Event_ButtonDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode SelectNode = treeView_Code.SelectedNode;
				if (treeView_Code.SelectedNode != null)
				{
					string message = string.Format(Resources.QuestionDelete, SelectNode.Text);
					if(DialogResult.Yes == ObveDex.Mobile.UIParts.MesBox.Show( message,MessageBoxIcon.Question))
					{
						// Removing a group also removes every code under it, hence the second
						// confirmation.
						if (((NodeInfo)SelectNode.Tag).Type == NodeInfo.NodeType.Group)
						{
							string groupconfirm = string.Format(Resources.QuestionDeleteGroupConfirm, SelectNode.Text);
							if(DialogResult.Yes !=  ObveDex.Mobile.UIParts.MesBox.Show(groupconfirm, MessageBoxIcon.Question))
							{
								return;
							}
						}
						// Only the tree changes here; the file is written when OK or Cancel calls
						// CheckCodeListEdited.
						treeView_Code.SelectedNode.Remove();
						m_CodeListEdited = true;
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}
		/// <summary>
		/// コードファイル編集押下時の処理
		/// </summary>
		private void Event_ButtonEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode SelectNode = treeView_Code.SelectedNode;
				if (SelectNode != null)
				{
					NodeInfo ni = (NodeInfo)SelectNode.Tag;
					if (ni.Type == NodeInfo.NodeType.Code)
					{
						// コード項目編集画面表示
						using(CodeListEditCodeForm ccForm = new CodeListEditCodeForm(CodeListEditCodeForm.Mode.Edit))
						{
							ccForm.Code = new CodeAttribute();
							ccForm.Code = ni.Code;
							if (ccForm.ShowDialog() == DialogResult.OK)
							{
								CodeAttribute ca = ccForm.Code;
								// Label is rebuilt as code, space, remark, matching
								// CreateCodeNode, e.g. code A1 with remark Pole gives "A1 Pole".
								ni.Text = ca.Code + " " + ca.Remark;
								SelectNode.Text = ni.Text;
								m_CodeListEdited = true;
							}
						}
					}
					else if (ni.Type == NodeInfo.NodeType.Group)
					{
						// グループ名編集画面表示
						using(CodeListGroupForm cgForm = new CodeListGroupForm(CodeListGroupForm.Mode.Edit))
						{
							cgForm.Group = ni.Text;
							if (cgForm.ShowDialog() == DialogResult.OK)
							{
								// ni.Text is what RecursiveShowToXml saves as the group's name
								// attribute, so both Tag and label are updated.
								ni.Text = cgForm.Group;
								SelectNode.Text = ni.Text;
								m_CodeListEdited = true;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}

		/// <summary>
		/// OK戻るボタン押下処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Edit mode saves pending changes and closes without needing a selection;
				// selection mode accepts only a code node and warns on a group or on no selection.
				if (m_EditMode == true)
				{
					CheckCodeListEdited();
					CloseOK();
				}
				else
				{
					TreeNode tn = treeView_Code.SelectedNode;
					if (tn != null)
					{
						NodeInfo ni = (NodeInfo)tn.Tag;
						if (ni.Type == NodeInfo.NodeType.Code)
						{
							// 選択コードを保持
							m_SelectedCode = ni.Code;
							// Saving comes before the notification, so the file is current when
							// subscribers act.
							CheckCodeListEdited();

							// 選択通知
							if(CoordListClick != null)
								CoordListClick(sender, e);

							// 遷移されている場合Close(OK)、遷移されていない場合はClose
							if (ShowFlag)
								CloseOK();
							else
								Close();
						}
						else
						{
							ObveDex.Mobile.UIParts.MesBox.Show(Resources.ErrorCodeNotSelected,MessageBoxIcon.Warning);
						}
					}
					else
					{
						ObveDex.Mobile.UIParts.MesBox.Show(Resources.ErrorCodeNotSelected,MessageBoxIcon.Warning);

					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 取消ボタン押下処理
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Cancel also writes pending edits before closing; it does not discard them.
				CheckCodeListEdited();
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 追加ボタン押下時：グループ押下時の処理
		/// </summary>
		private void Event_MenuItemAddGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
				using (CodeListGroupForm clgForm = new CodeListGroupForm(CodeListGroupForm.Mode.Add))
				{
					if (clgForm.ShowDialog() == DialogResult.OK)
					{
						// ツリーに"グループ"を追加
						TreeNode tnGroup = CreateGroupNode(clgForm.Group);
						// With nothing selected the group goes to the end of the top level; this
						// handler never nests a group under a selected group.
						if (treeView_Code.SelectedNode == null)
						{
							// 何も選択されていない→root追加
							treeView_Code.Nodes.Insert(treeView_Code.Nodes.Count, tnGroup);
							treeView_Code.SelectedNode = tnGroup;
							m_CodeListEdited = true;
						}
						else
						{
							TreeNode parentNode = treeView_Code.SelectedNode.Parent;
							// 選択中ノードと同階層の直後へ追加
							TreeNodeCollection nodes = (parentNode != null) ? parentNode.Nodes : treeView_Code.Nodes;
							// New group lands right after the selected node among its siblings,
							// e.g. selected index 2 puts it at index 3.
							int index = nodes.IndexOf(treeView_Code.SelectedNode);
							nodes.Insert(index + 1, tnGroup);
							treeView_Code.SelectedNode = tnGroup;
							if (parentNode != null)
							{
								parentNode.Expand();
							}
							m_CodeListEdited = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}
		
		/// <summary>
		/// 追加ボタン押下時：コードの押下時の処理
		/// </summary>
		private void Event_MenuItemAddCode_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A code needs a selected node, so an empty tree gets no codes until a group is
				// added.
				if (treeView_Code.SelectedNode == null)
				{
					ObveDex.Mobile.UIParts.MesBox.Show(Resources.ErrorNoGroupData,MessageBoxIcon.Warning);
					return;
				}
				// コード項目編集画面表示
				using(CodeListEditCodeForm ccForm = new CodeListEditCodeForm(CodeListEditCodeForm.Mode.Add))
				{
					if (ccForm.ShowDialog() == DialogResult.OK)
					{
						CodeAttribute ca = ccForm.Code;
						//ツリーにコードを追加する(selectを新規作成したほうに持って行く)
						TreeNode tnCode = CreateCodeNode(ca);
						NodeInfo ni = (NodeInfo)treeView_Code.SelectedNode.Tag;
						// A selected code gets the new code as its next sibling; a selected group
						// gets it as its last child.
						if (ni.Type == NodeInfo.NodeType.Code)//選択中がコードの時は同階層へ追加
						{
							TreeNodeCollection nodes = (treeView_Code.SelectedNode.Parent != null) ? treeView_Code.SelectedNode.Parent.Nodes : treeView_Code.Nodes;
							int index = nodes.IndexOf(treeView_Code.SelectedNode);
							nodes.Insert(index + 1, tnCode);
						}
						else if (ni.Type == NodeInfo.NodeType.Group)//選択中がグループの時は子として追加
						{
							treeView_Code.SelectedNode.Nodes.Add(tnCode);
						}
						// Selection moves to the new code and its parent is expanded so it is
						// visible.
						treeView_Code.SelectedNode = tnCode;
						if (tnCode.Parent != null)
						{
							tnCode.Parent.Expand();
						}
						m_CodeListEdited = true;
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}

		}

		/// <summary>
		/// インポートの押下時の処理
		/// </summary>
		private void Event_MenuItemInport_Click(object sender, System.EventArgs e)
		{
			try
			{
				FilerForm fForm = new FilerForm();
				fForm.FileChoice = FilerForm.ChoceType.Input;
				fForm.Filter = Resources.CodeListFilter;
				fForm.InitialDirectory = m_Prm.Path;
				fForm.FileName = m_Prm.FileName;
				fForm.FilterIndex = 0;
				if (fForm.ShowDialog() == DialogResult.OK)
				{
					// CheckCodeListFormat loads the chosen file; a missing or malformed file
					// throws into the catch, leaving settings and tree untouched.
					if (CheckCodeListFormat(fForm) == true)
					{
						m_Prm.FileName = fForm.FileName;
						m_Prm.Path = fForm.InitialDirectory;
						m_Prm.Write();
						// Reloading from the new path drops edits to the old list that were not
						// yet written.
						this.Initialize(m_Prm.FullPath);
						m_DateTime = File.GetLastWriteTime(m_Prm.FullPath);
					}
					else
					{
						ObveDex.Mobile.UIParts.MesBox.Show(Resources.WarMes_NotCodeListFormat, MessageBoxIcon.Warning);
					
					}
				}
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				this.treeView_Code.Focus();
			}
		}		

		#endregion

		#region Method
		/// <summary>
		/// コードリストファイルを読込み、アイコンを設定する
		/// </summary>
		private void Initialize(string codelistFilePath)
		{
			// コードリストファイルを読込む
			LoadCodeFile(codelistFilePath);
			// Path and flag are set after loading, since the tree now matches the file just read.
			m_CodeListFilePath = codelistFilePath;
			m_CodeListEdited = false;

			//-----アイコン-----
			Icon groupiconS = AppResources.LoadIcon(IconType.CodeFile);
			Icon codeiconS = AppResources.LoadIcon(IconType.ReferPoint);
			m_ImageList = new ImageList();
			// Image size follows the group icon; index 0 is the group icon and index 1 the code
			// icon, matching CreateGroupNode and CreateCodeNode.
			m_ImageList.ImageSize = new Size(groupiconS.Width, groupiconS.Height);
			m_ImageList.Images.Add(groupiconS);
			m_ImageList.Images.Add(codeiconS);
			treeView_Code.ImageList = m_ImageList;
			//------------------
		}

		#region Load
		/// <summary>
		/// コード情報ファイルから読込む
		/// </summary>
		private void LoadCodeFile(string codeFilePath)
		{
			try
			{
				// Clearing first means a missing file, a wrong root or a parse error leaves an
				// empty tree.
				treeView_Code.Nodes.Clear();
				XmlDocument doc = new System.Xml.XmlDocument();
				// With no resolver, loading does not fetch external resources referenced by the
				// XML.
				doc.XmlResolver = null;
				if(File.Exists(codeFilePath)) 
				{
					doc.Load(codeFilePath);
					XmlNode root = doc.DocumentElement;
					// ルートノードとして認識されているか確認
					if (root.Name == RootNodeTagName)
					{
						// ツリーに反映
						RecursiveShowToTreeNode(root, null);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// XMLをNODEに反映→ツリーにも反映
		/// </summary>
		private void RecursiveShowToTreeNode(XmlNode Parentnode, TreeNode ParenttreeNode)
		{
			// For example <codeList><group name="G"><code remark="r">C1</code></group></codeList>
			// gives a group node "G" with one child "C1 r".
			foreach (XmlNode node in Parentnode.ChildNodes)
			{
				TreeNode tn = new TreeNode();
				NodeInfo ni;
				switch (node.Name)
				{
					case "group":
						string name = ((XmlElement)node).GetAttribute("name");//コードグループ名
						tn = CreateGroupNode(name);
						break;
					case "code":
						CodeAttribute ca = new CodeAttribute();
						ca.Remark = ((XmlElement)node).GetAttribute("remark");
						ca.Code = ((XmlElement)node).InnerText;
						tn = CreateCodeNode(ca);
						break;
				}
				// Elements other than "group" or "code" leave tn as a fresh TreeNode with no Tag,
				// so this cast yields null and the node is skipped.
				ni = (NodeInfo)tn.Tag; 
				if (ni == null || ni.Type == NodeInfo.NodeType.Null)
				{
					tn = null;
				}
				else
				{
					if (ParenttreeNode == null)
					{
						treeView_Code.Nodes.Add(tn); //親ノードなしなら追加
					}
					else
					{
						ParenttreeNode.Nodes.Add(tn);		 // 親ノードの子要素に追加
					}
					// 子ノードあるか
					if (ni.Type == NodeInfo.NodeType.Group)
					{
						// Only groups are searched for children; child elements of a code are
						// ignored.
						RecursiveShowToTreeNode(node, tn);
						tn.Expand(); 
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 選択ファイルがコードリスト形式か確認する
		/// </summary>
		private bool CheckCodeListFormat(FilerForm form)
		{
			// Throws if the file is missing or not well-formed XML; only the root name is checked,
			// not the content.
			XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			string filePath = Path.Combine(form.InitialDirectory, form.FileName);
			doc.Load(filePath);
			XmlNode root = doc.DocumentElement;
			// ルートノードとして認識されているか確認
			if (root != null && root.Name == RootNodeTagName)
			{
				return true;
			}
			return false;
		}

		private TreeNode CreateGroupNode(string groupText)
		{
			// Group nodes keep their name only in NodeInfo.Text and the label.
			NodeInfo ni = new NodeInfo();
			ni.Type = NodeInfo.NodeType.Group;
			ni.Text = groupText;
			TreeNode tn = new TreeNode();
			tn.Tag = ni;
			tn.Text = ni.Text;
			//-----アイコン-----
			tn.ImageIndex = 0;
			tn.SelectedImageIndex = 0;
			//------------------
			return tn;
		}

		private TreeNode CreateCodeNode(CodeAttribute ca)
		{
			NodeInfo ni = new NodeInfo();
			ni.Type = NodeInfo.NodeType.Code;
			// Text is code, space, remark, and the CodeAttribute itself is kept for saving and for
			// SelectedCode.
			ni.Text = ca.Code + " " + ca.Remark;
			ni.Code = ca;
			TreeNode tn = new TreeNode();
			tn.Tag = ni;
			tn.Text = ni.Text;
			//-----アイコン-----
			tn.ImageIndex = 1;
			tn.SelectedImageIndex = 1;
			//------------------
			return tn;
		}

		private void CheckCodeListEdited()
		{
			// Writes only when a change since the last load is flagged; the flag is not cleared
			// here.
			if (m_CodeListEdited == true)//編集フラグが立っている場合
			{
				WriteCodeFile(m_CodeListFilePath);
			}

		}

		/// <summary>
		/// Overwrites the file with a document rebuilt from the tree. m_DateTime is not updated
		/// here, so the next OnPageLoad sees a new write time and reloads what was just written.
		/// </summary>
		private void WriteCodeFile(string codeFilePath)
		{
			// XML作成
			XmlDocument exportXmlDocument = new System.Xml.XmlDocument();
			// Declares version 1.0, UTF-8 and standalone yes.
			XmlDeclaration exportDec = exportXmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
			exportXmlDocument.AppendChild(exportDec);
            XmlElement rootElement = exportXmlDocument.CreateElement(RootNodeTagName);
			exportXmlDocument.AppendChild(rootElement);
			// ツリービューをXmlに変換
			RecursiveShowToXml(null, rootElement, exportXmlDocument);
			// 出力ファイルに書込む
			exportXmlDocument.Save(codeFilePath);
		}

		private void RecursiveShowToXml(TreeNode Parentnode, XmlNode ParentXmlNode, XmlDocument exportXmlDocument)
		{

			TreeNodeCollection nodes;
			if (Parentnode == null)
			{
				nodes = treeView_Code.Nodes;
			}
			else
			{
				nodes = Parentnode.Nodes;
			}
			foreach (TreeNode node in nodes)
			{
				NodeInfo ni = (NodeInfo)node.Tag;
				XmlElement targetNode;
				// Anything that is not a group is written as a code element, from NodeInfo.Code,
				// with a remark attribute and the code as text.
				switch (ni.Type)
				{
					case NodeInfo.NodeType.Group:
						targetNode = exportXmlDocument.CreateElement("group");//グループ名ノード作成
						targetNode.SetAttribute("name", ni.Text);//グループ名 書込み
						break;
					case NodeInfo.NodeType.Code:
					default:
						targetNode = exportXmlDocument.CreateElement("code");
						targetNode.SetAttribute("remark", ni.Code.Remark);
						targetNode.InnerText = ni.Code.Code;
						break;
				}
				if (targetNode != null)
				{
					ParentXmlNode.AppendChild(targetNode);
					// Only groups recurse, mirroring RecursiveShowToTreeNode so a save and a
					// reload give the same tree.
					if (ni.Type == NodeInfo.NodeType.Group)
						RecursiveShowToXml(node, targetNode, exportXmlDocument);
				}
			}
		}
		#endregion
	}
}
