using System;
using System.Windows.Forms;
using System.IO;
using ObveDex.Mobile.UIParts;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// File selection interface class
	/// </summary>
	internal sealed class FileSelectForm : BaseFormNextPrev
	{
		#region Field

		private FilerPrm m_Prm;
		private int m_Selected;
		private bool m_RadioButtonEquipmentBlock;

		#endregion Field

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="input"></param>
		public FileSelectForm(FilerPrm input)
		{
			InitializeComponent();
			this.SetButtonInstance();

			m_Prm = input;

			// Creating a folder selection button
			button_Back.Icon = AppResources.LoadIcon(IconType.Back);

			// Read-only file name and folder name text boxes
			this.textBox_Name.ReadOnly = true;
			this.textBox_Path.ReadOnly = true;

			// For fixed folder
			if (m_Prm.FolderFixed)
			{
				// Invisible selection button for selecting USB memory and MDS
				this.radioButton_Equipment.Visible = false;
				this.radioButton_USBMemory.Visible = false;

				// Shifting every lower control up by the combo box's own Y puts the combo box at
				// the top. The list view grows by the same amount, so it still ends at its
				// designed bottom.
				int diff_y = comboBox_Path.Location.Y;

				// Adjust the position of the lower display
				comboBox_Path.Location = new Point(comboBox_Path.Location.X, comboBox_Path.Location.Y - diff_y);
				this.textBox_Path.Location = new Point(textBox_Path.Location.X, textBox_Path.Location.Y - diff_y);
				this.label_Name.Location = new Point(label_Name.Location.X, label_Name.Location.Y - diff_y);
				this.textBox_Name.Location = new Point(textBox_Name.Location.X, textBox_Name.Location.Y - diff_y);
				this.listView_Folder.Location = new Point(listView_Folder.Location.X, listView_Folder.Location.Y - diff_y);

				// Extend the length of the file list display section
				listView_Folder.Height += diff_y;

				// Hide folder selection button
				this.button_Back.Visible = false;
			}
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		private FileSelectForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Designer event linking

		private void SetButtonInstance()
		{
			// The back button and the designer's folder button are the same instance, so Icon,
			// Visible and Enabled apply to the one control on screen.
			button_Back = button_Folder;
		}

		private void listView_Folder_ItemActivate(object sender, EventArgs e)
		{
			Event_ListViewFolder_ItemActivate(sender, e);
		}

		private void listView_Folder_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ListViewFolder_SelectedIndexChanged(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Evemt_ButtonCancel_Click(sender, e);
		}

		private void button_Back_Click(object sender, EventArgs e)
		{
			Event_ButtonBack_Click(sender, e);
		}

		private void comboBox_Path_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxPath_SelectedIndexChanged(sender, e);
		}

		private void comboBoxExtend_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxExtend_SelectedIndexChanged(sender, e);
		}

		private void radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
		{
			Event_radioButton_Equipment_CheckedChanged(sender, e);
		}

		private void radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
		{
			Event_radioButton_USBMemory_CheckedChanged(sender, e);
		}

		#endregion Designer event linking

		#region Event processing among classes

		/// <summary>
		/// Load when showing page.
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Create an icon list for small icons
				m_Prm.CreateImageList();

				// Set the list-view
				m_Prm.AttachListView(this.listView_Folder);

				m_Prm.InitializeListView(this.listView_Folder);

				m_Prm.SetExtendComboBox(this.comboBox_Extend);

				// Set FilerPrm
				if (!m_Prm.FolderFixed)
				{
					// This is a substring test, so any stored USB path that contains the USB
					// memory path opens in USB mode.
					if (m_Prm.InitialDirectoryUSB.IndexOf(PathUtility.USBMemoryPath) != -1)
					{
						this.radioButton_USBMemory.Checked = true;
					}
					else
					{
						this.radioButton_Equipment.Checked = true;
					}
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Double-tap the list
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ListViewFolder_ItemActivate(object sender, EventArgs e)
		{
			try
			{
				ListViewItem selecteditem = FocusedItem;

				if (selecteditem != null)
				{
					// Add a separator to the root directory so that it specifies the file or folder at the root directory.
					// (For the root directory only) '"Device name":' is then added.
					if (CurrentPath == string.Empty)
					{
						// At the drive list, CurrentPath is empty and item text is a bare drive
						// letter such as "C". Appending ":\" makes Path.Combine in DoIt yield
						// "C:\", a drive root rather than a drive-relative "C:". The item's own
						// text is changed as well.
						selecteditem.Text += ":\\";
					}

					DoIt(selecteditem.Text);
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Focus
		/// </summary>
		private ListViewItem FocusedItem
		{
			get { return this.listView_Folder.FocusedItem; }
		}

		/// <summary>
		/// Change selection browsing subject
		/// </summary>
		private void Event_ListViewFolder_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ListViewItem selecteditem = FocusedItem;

				if (selecteditem != null)
				{
					// Set the text in the name text box
					SetNameTextBox(selecteditem.Text);

					// Store the selected file in FilerPrm
					// When the folder is selected, the FilerPrm.FileName is not changed.
					if (!IsFolder(selecteditem.Text))
					{
						m_Prm.FileName = selecteditem.Text;
					}
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		private void SetNameTextBox(string input)
		{
			// Display the entire file name in the file name text box when '*.*' is selected in the input list box
			if (m_Prm.GetFilterExtend(m_Prm.FilterIndex) == "*.*")
			{
				this.textBox_Name.Text = input;
			}
			// Display only the file name without the partial extension in the file name text box other than the above
			else
			{
				this.textBox_Name.Text = Path.GetFileNameWithoutExtension(input);
			}
		}

		/// <summary>
		/// When the OK button is pressed
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem selecteditem = FocusedItem;

				// DoIt returns false for a folder after opening it. OK therefore closes the form
				// only when a file is chosen.
				if (selecteditem != null && DoIt(CurrentPath == string.Empty ? selecteditem.Text + ":\\" : selecteditem.Text))
				{
					// Update the initial path of the FilerPrm
					m_Prm.InitialDirectory = CurrentPath;

					// Call the page close process
					this.CloseOK();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Open a file or display the next folder.
		/// </summary>
		/// <param name="input">string</param>
		/// <returns> true: Open file (transition ok) false: Display folder (transition needless)</returns>
		private bool DoIt(string input)
		{
			if (IsFolder(input))
			{
				// Get the current path from the specified file / folder name
				string new_dir = Path.Combine(CurrentPath, input);

				// Change the value of the FilerPrm path
				CurrentPath = new_dir;

				// Recreate the item
				SetFileList();

				// Opening a folder clears the name box and relists, so FileName keeps the last
				// file chosen.
				return false;
			}
			else // It is not a folder
			{
				// Store the selected file in FilerPrm
				m_Prm.FileName = input;
				SetNameTextBox(input);

				return true;
			}
		}

		/// <summary>
		/// Specify whether it is a folder
		/// </summary>
		/// <param name="input">file or folder name</param>
		/// <returns> true-> is a folder</returns>
		private bool IsFolder(string input)
		{
			DirectoryInfo di = new DirectoryInfo(Path.Combine(CurrentPath, input));

			return IsIncludeAttributes(di.Attributes, FileAttributes.Directory);
		}

		private bool IsIncludeAttributes(FileAttributes attributes, FileAttributes input)
		{
			return (attributes & input) == input;
		}

		/// <summary>
		/// Create an item (file, folder) and assign an icon
		/// Variable related to m_Selected
		/// </summary>
		private void SetFileList()
		{
			// Reset the file name text box
			this.textBox_Name.Text = string.Empty;

			// Set the folder combo box
			if (CurrentPath == string.Empty)
			{
				// Initialize the list view drive
				FindDrive();
			}
			else
			{
				// initialize the list view folder
				FindDir();
			}

			// Set the folder selection button enable
			if (m_Prm.USBOnly)
			{
				// Enable folder selection button and create all path display
				if (this.comboBox_Path.Text.Trim() == PathUtility.USBMemoryPath)
				{
					this.textBox_Path.Text = " " + PathUtility.USBMemoryName;
					this.button_Back.Enabled = false;
				}
				else
				{
					this.textBox_Path.Text = this.comboBox_Path.Text;
					this.button_Back.Enabled = true;
				}
			}
			else
			{
				// Make folder selection button invalid
				if (this.comboBox_Path.Text == Properties.Resources.Filer_MyComputer)
				{
					this.button_Back.Enabled = false;
				}
				else
				{
					this.button_Back.Enabled = true;
				}
			}

			// Creating equipment backup data / other fixed path name
			if (m_Prm.FolderFixed)
			{
				if (CurrentPath == PathUtility.EQUBackupPath)
				{
					this.textBox_Path.Text = AppResources.GetLabelEQUBackupName();
				}
				else if (CurrentPath == PathUtility.USBBackupPath)
				{
					this.textBox_Path.Text = AppResources.GetLabelUSBBackupName();
				}
				// Set the full path
				else
				{
					this.textBox_Path.Text = this.comboBox_Path.Text;
				}
			}
		}

		/// <summary>
		/// Disp directory info.
		/// </summary>
		private void FindDir()
		{
			// Clean up the contents of the list view
			m_Prm.InitializeListFolder(this.listView_Folder);

			// Create a combo box for displaying folders
			SetPathComboBox();

			// Setup ListView
			FindDirInfo();

			// Set the selected item
			if (this.listView_Folder.Items.Count > 0)
			{
				// m_Selected was set by FindFiles to the index of the last item added when a file
				// was chosen. Files are added before folders, so the index points at a file, or at
				// 0 when no file was listed. For example, with files a, b, c and stored name "b",
				// m_Selected is 1.
				this.listView_Folder.Items[m_Selected].Selected = true;
				this.listView_Folder.Items[m_Selected].Focused = true;

				// Show item ensure visible
				this.listView_Folder.EnsureVisible(m_Selected);

				this.listView_Folder.Focus();
			}
		}

		/// <summary>
		/// Get the directory and file by FindFiles and FindDirectories
		/// </summary>
		private void FindDirInfo()
		{
			// Display error message when USB memory is not inserted
			if (m_Prm.USBOnly)
			{
				// A stick pulled out since the last listing leaves a stale USB path. The caller
				// then shows the warning and returns to the device view instead of listing.
				if (!Directory.Exists(CurrentPath))
				{
					USBMemoryError();
					return;
				}
			}

			// Get directory
			DirectoryInfo current = GetDirectoryInfo();

			if (!FindFiles(current))
			{
				USBMemoryError();
				return;
			}

			// Display the directories
			FindDirectories(current);

		}

		private DirectoryInfo GetDirectoryInfo()
		{
			// Move to the directory
			try
			{
				// This changes the process-wide working directory, not just this form's state. If
				// the move fails, the listing falls back to whatever directory was current before.
				Directory.SetCurrentDirectory(CurrentPath);
			}
			catch // When you can not move internally
			{
				// Reset the path to the current directory
				CurrentPath = Directory.GetCurrentDirectory();

				// Reset the folder combo box
				SetPathComboBox();
			}

			// Set current path
			DirectoryInfo current = new DirectoryInfo(".");
			// Resolving "." replaces CurrentPath with the full normalized path. The path combo box
			// and later Path.Combine calls then work on an absolute path.
			CurrentPath = current.FullName;

			return current;
		}

		/// <summary>
		/// Generate directories with ItemLists
		/// </summary>
		/// <param name="current">The DirectoryInfo of the folder to display</param>
		private void FindDirectories(DirectoryInfo current)
		{
			string[] values = new string[3];

			foreach (DirectoryInfo nextfolder in current.GetDirectories())
			{
				// Exclude maintenance folders
				if (nextfolder.FullName == PathUtility.EQUBackupPath)
				{
					// The device backup folder is never shown in the folder list.
					continue;
				}

				// Display the directory specified in the filter
				if (m_Prm.CheckAttribute(nextfolder.Attributes, FileAttributes.Directory))
				{
					// Set the column values
					values[0] = nextfolder.Name;
					values[1] = string.Empty;
					values[2] = string.Empty;

					ListViewItem item = new ListViewItem(values);
					item.ImageIndex = m_Prm.IconIndex(nextfolder.FullName);

					this.listView_Folder.Items.Add(item);
				}
			}
		}
		// Display an error message when USB memory is not inserted
		private void USBMemoryError()
		{
			// Display message               
			MesBox.Show(Properties.Resources.WarMes_USBMemoryNotInsert, MessageBoxIcon.Warning);

			// Transition to display of selection folder of device
			this.radioButton_Equipment.Checked = true;
			this.radioButton_Equipment.Focus();
		}

		/// <summary>
		/// Create a list of files under the current directory with ItemList
		/// </summary>
		/// <param name="current">The DirectoryInfo of the folder to display</param>
		private bool FindFiles(DirectoryInfo current)
		{
			string[] values = new string[3];

			string filter = m_Prm.GetFilterExtend(m_Prm.FilterIndex);

			// Set preferential display flag for the 1st file
			bool first_flag = false;

			// Reset the selected item index
			m_Selected = 0;

			try
			{
				// Displays the file specified in the filter
				foreach (FileInfo fileinfo in current.GetFiles(filter))
				{
					// Filter attributes
					if (m_Prm.CheckAttribute(fileinfo.Attributes, FileAttributes.Archive))
					{
						// Set the column values
						values[0] = fileinfo.Name;
						values[1] = fileinfo.LastWriteTime.ToString();
						values[2] = fileinfo.Length.ToString();

						ListViewItem item = new ListViewItem(values);
						item.ImageIndex = m_Prm.IconIndex(fileinfo.FullName);

						this.listView_Folder.Items.Add(item);

						// Set priority to display first file
						if (!first_flag)
						{
							// The first listed file is selected by default. A later exact match
							// with the stored FileName overrides it in the lines below.
							SelectFile(fileinfo.Name);

							first_flag = true;
						}

						// Select the file that matches the stored file name
						if (fileinfo.Name == m_Prm.FileName)
						{
							SelectFile(fileinfo.Name);
						}
					}
				}
			}
			catch (IOException) // Error if you accidentally pull out the USB memory while displaying it
			{
				// An IOException during enumeration is reported by the caller as a missing USB
				// memory and switches the view back to the device.
				return false;
			}

			return true;
		}

		// Select a file
		private void SelectFile(string fileName)
		{
			// Item in the list
			if (this.listView_Folder.Items.Count > 0)
			{
				// Select last
				m_Selected = this.listView_Folder.Items.Count - 1;

				// Set the text in the name text box
				SetNameTextBox(fileName);
			}
			else
			{
				m_Selected = 0;
			}
		}

		/// <summary>
		/// Create a combo box for displaying folders   
		/// </summary>
		private void SetPathComboBox()
		{
			int start_pos = 0;		// Folder separator index	
			Match match_pos = null;				// RegularExpressions match
			try
			{
				// Every backslash in the path is a split point. For "C:\Data\Log" the combo gets
				// "My Computer", "  C:", "    Data", "      Log". Each level is indented by two
				// spaces per entry already present.
				match_pos = Regex.Match(this.CurrentPath, @"[\\]");
			}
			catch (ArgumentException ex)
			{
				ExceptionMessage.Show(ex);
			}

			// Reset the folder combo box
			this.comboBox_Path.Items.Clear();

			// Computer
			this.comboBox_Path.Items.Add(Properties.Resources.Filer_MyComputer);

			if (match_pos.Success)
			{
				// Folder (head folder)
				AddPathComboBox(CurrentPath, ref start_pos, match_pos.Index);

				do
				{
					match_pos = match_pos.NextMatch();

					if (match_pos.Success)
					{
						// Find up to "\" Folder Folder
						AddPathComboBox(CurrentPath, ref start_pos, match_pos.Index);
					}
					else // When not found
					{
						// No folder processing because "\" of the tail of the path has been found, or
						if (start_pos == CurrentPath.Length)
						{
							break;
						}

						// When "\" not found but there is no end part (character string) of the path, display the end part folder.
						AddPathComboBox(CurrentPath, ref start_pos, CurrentPath.Length);

						break;
					}

				} while (CurrentPath.Length > start_pos); // Each folder except the head folder

				// The last entry is the current folder. Selecting it raises SelectedIndexChanged,
				// but that handler ignores the last index, so no reload loop starts.
				this.comboBox_Path.SelectedIndex = this.comboBox_Path.Items.Count - 1;
			}
			else // Specify the leading Folder "My Computer" because the folder could not be found
			{
				this.comboBox_Path.SelectedIndex = 0;
			}

		}
		/// <summary>
		/// Assign contents to Computer folder display combo box
		/// </summary>
		private void AddPathComboBox(string fullPath, ref int startPos, int index)
		{
			string s_path = string.Empty;
			// An empty segment between two adjacent separators adds no entry. Only the start
			// position moves past it.
			if (startPos == index)
			{
				// Save the next start position
				if (fullPath.Length > startPos)
				{
					startPos++;
				}
				return;
			}

			for (int i = 0; i < this.comboBox_Path.Items.Count; i++)
			{
				s_path += "  ";
			}
			// startPos is moved just past the separator so the next segment starts after it. For
			// example, index 2 in "C:\Data" gives "C:" and startPos 3.
			int lengthPath = index - startPos;
			s_path += fullPath.Substring(startPos, lengthPath);

			// Save the next start position
			startPos = index + 1;

			// Add the folder entry
			this.comboBox_Path.Items.Add(s_path);
		}

		/// <summary>
		/// Set up a list of drives
		/// </summary>
		private void FindDrive()
		{
			// Clean up the contents of the list view
			m_Prm.InitializeListDrive(this.listView_Folder);

			// Setup ListView
			FindDriveInfo();

			// Set the selected item
			if (this.listView_Folder.Items.Count > 0)
			{
				this.listView_Folder.Items[0].Selected = true;
				this.listView_Folder.Items[0].Focused = true;

				// Show item ensure visible
				this.listView_Folder.EnsureVisible(0);

				this.listView_Folder.Focus();
			}

			// Reset the folder combo box
			this.comboBox_Path.Items.Clear();

			// "My Computer"root
			this.comboBox_Path.Items.Add(Properties.Resources.Filer_MyComputer);

			// Drive displayed in folder display area of the list view is the child of the root
			this.comboBox_Path.SelectedIndex = 0;
		}

		/// <summary>
		/// Show drive info
		/// </summary>
		private void FindDriveInfo()
		{
			// Create a string array to be inserted into the ListViewItem
			string[] values = new string[3];

			// WMI
			System.Management.ManagementObject mo = new System.Management.ManagementObject();

			long iSize;

			foreach (string drive in Directory.GetLogicalDrives())
			{
				// WMI keys logical disks by "X:". A drive that reports no Size or FreeSpace, for
				// example an empty removable drive, makes long.Parse throw. That drive is then
				// left out of the list.
				mo.Path = new System.Management.ManagementPath("Win32_LogicalDisk='" + drive[0] + ":'");
				try
				{
					string strSize = mo["Size"] == null ? string.Empty : mo["Size"].ToString();
					iSize = long.Parse(strSize);

					string strFreeSpace = mo["FreeSpace"] == null ? string.Empty : mo["FreeSpace"].ToString();
					long iFreeSpace = long.Parse(strFreeSpace);

					values[0] = drive[0].ToString();

					// Description followed by the drive letter, e.g. "Local Disk  (C:)"
					values[1] = mo["Description"].ToString() + "  (" + drive[0] + ":)";

					// Output as megabyte units (displaying the total capacity of the drive)
					values[2] = (iSize / 1024 / 1024).ToString().PadLeft(5) + "MB";

					// Insert the obtained file path of the drive
					ListViewItem item = new ListViewItem(values);

					// If the drive path is "C:", "C:\": required for icon settings
					string fullPathNameTemp = drive[0].ToString() + ":\\";

					// Set the icon
					item.ImageIndex = m_Prm.IconIndex(fullPathNameTemp);

					// Added to ListView
					this.listView_Folder.Items.Add(item);
				}
				catch
				{
					iSize = 0;
				}
			}
		}
		/// <summary>
		/// Close the form (cancel). It can be closed even with other keys, so add separately.
		/// </summary>
		private void Evemt_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Move to the upper folder (selected folder) of the current folder.
		/// </summary>
		private void Event_ButtonBack_Click(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = this.comboBox_Path.SelectedIndex;

				if (selectedIndex > 0)
				{
					// The USB memory root is the top folder
					if (m_Prm.USBOnly)
					{
						// Entry 1 is the USB memory root in this mode. Going up from it would
						// leave the stick, so the button stops there.
						if (selectedIndex == 1)
						{
							return;
						}
					}
					MoveToSelectedDir(selectedIndex - 1);
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Move to folder specified by folder combo box
		/// </summary>
		/// <param name="selectedIndex">Define the number of target folders using computers as 0</param>
		private void MoveToSelectedDir(int selectedIndex)
		{
			string fullPath = string.Empty;

			// Blank (change to " My Computer" mode)
			if (selectedIndex == 0)
			{
				fullPath = string.Empty;
			}
			else
			{
				string s_path = string.Empty;

				for (int i = 0; i < selectedIndex; i++)
				{
					// Skip the leading spaces of the folder name displayed in the folder combo box.
					s_path = this.comboBox_Path.Items[i + 1].ToString();
					// Trim removes the indentation added in AddPathComboBox, so entries must keep
					// their original order and level.
					s_path = s_path.Trim();

					if (i == 0) // Drive=root folder
					{
						// Path.Combine("", "C:") gives "C:", which is relative to that drive's
						// working directory. The added "\" makes it the drive root.
						fullPath = Path.Combine(fullPath, s_path);
						fullPath += "\\";
					}
					else // Folders other than1=Subfolder directly under the drive
					{
						// Enter the target folder name from the folder combo box
						fullPath = Path.Combine(fullPath, s_path);
					}
				}
			}
			// Set the current directory
			CurrentPath = fullPath;

			// Set the file list obtained in CurrentPath
			SetFileList();
		}

		/// <summary>
		/// Move to another path selected from the folder combo box
		/// </summary>
		private void Event_ComboBoxPath_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = this.comboBox_Path.SelectedIndex;
				int count = this.comboBox_Path.Items.Count;

				// Picking the current (last) entry does nothing. This also covers FindDrive, where
				// index 0 is the only entry.
				if (selectedIndex != (count - 1))
				{
					MoveToSelectedDir(selectedIndex);
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// Filter specification (extended by the selected file)
		/// </summary>
		private void Event_ComboBoxExtend_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Maintain the currently selected index in FilerPrm                
				m_Prm.FilterIndex = this.comboBox_Extend.SelectedIndex;

				// Set the file list obtained in CurrentPath
				SetFileList();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		private void Event_radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_RadioButtonEquipmentBlock)
				{
					return;
				}

				if (this.radioButton_Equipment.Checked)
				{
					// Clearing USBOnly first routes CurrentPath back to InitialDirectory before
					// SetFileList runs below.
					m_Prm.USBOnly = false;

					// Display device combo box (hide text box)
					this.comboBox_Path.Visible = true;
					this.textBox_Path.Visible = false;

					this.SetFileList();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		private void Event_radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButton_USBMemory.Checked)
				{
					if (CheckConnectedUSBMemory())
					{
						// Display USB memory text box (hide combo box)
						this.comboBox_Path.Visible = false;
						this.textBox_Path.Visible = true;

						// Set the Initial Path if you haven't selected USB memory
						if (m_Prm.InitialDirectoryUSB.IndexOf(PathUtility.USBMemoryPath) == -1)
						{
							m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
						}

						//  Maintain the state of the file dialog (USB memory only)
						m_Prm.USBOnly = true;

						this.SetFileList();
					}
					else
					{
						// Transitions the display to equipment
						this.m_RadioButtonEquipmentBlock = true;

						// While this flag is set, the equipment handler returns at once. Checking
						// the equipment button here therefore only changes the radio state. It
						// does not clear USBOnly or reload the list, which the USB branch has not
						// touched in this case.
						this.radioButton_Equipment.Checked = true;

						this.m_RadioButtonEquipmentBlock = false;

						return;
					}
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// UBS Display an error message when memory is not inserted
		/// </summary>
		/// <returns>true: Memory USB inserted</returns>
		private bool CheckConnectedUSBMemory()
		{
			if (!Directory.Exists(PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath))
			{
				// Display message           
				MesBox.Show(Properties.Resources.WarMes_USBMemoryNotInsert, MessageBoxIcon.Warning);

				// Transitions the display to equipment
				return false;
			}
			return true;
		}

		#endregion Event processing among classes (*.Designer.cs event linking function)

		#region Property
		/// <summary>
		/// This is the single switch between the two stored locations. Get and set both follow
		/// USBOnly at the moment of the call, so flipping USBOnly changes which folder every other
		/// method sees.
		/// </summary>
		private string CurrentPath
		{
			get
			{
				if (m_Prm.USBOnly)
				{
					return m_Prm.InitialDirectoryUSB;
				}
				else
				{
					return m_Prm.InitialDirectory;
				}
			}
			set
			{
				if (!m_Prm.USBOnly)
				{
					m_Prm.InitialDirectory = value;
				}
				else
				{
					m_Prm.InitialDirectoryUSB = value;
				}
			}

		}

		/// <summary>
		/// If the initial path of the USB memory is in error when USB memory is not inserted
		/// </summary>
		private void ClearCurrentPath()
		{
			// Each mode resets only its own stored path. The device path goes to the user's
			// Personal folder, and the USB path goes to the stick root.
			if (!m_Prm.USBOnly)
			{
				// Various flow in the own device
				m_Prm.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			else
			{
				// Only USB memory is available
				m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
			}
		}
		#endregion Property

		#region Windows Form Designer generated code

		private BaseButton button_Back;
		private System.ComponentModel.IContainer components;
		private TextBoxString textBox_Name;
		private ComboBoxString comboBox_Path;
		private ListView listView_Folder;
		private Label label_Name;
		private Label label_Extend;
		private ComboBoxString comboBox_Extend;
		private TextBoxString textBox_Path;
		private RadioButton radioButton_USBMemory;
		private RadioButton radioButton_Equipment;
		private BaseButton button_Folder;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectForm));
			this.textBox_Name = new TextBoxString(this.components);
			this.comboBox_Path = new ComboBoxString(this.components);
			this.listView_Folder = new ListView();
			this.label_Name = new Label();
			this.label_Extend = new Label();
			this.comboBox_Extend = new ComboBoxString(this.components);
			this.radioButton_Equipment = new RadioButton();
			this.radioButton_USBMemory = new RadioButton();
			this.textBox_Path = new TextBoxString(this.components);
			this.button_Folder = new BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_Folder);
			this.panel_Top.Controls.Add(this.radioButton_USBMemory);
			this.panel_Top.Controls.Add(this.radioButton_Equipment);
			this.panel_Top.Controls.Add(this.textBox_Path);
			this.panel_Top.Controls.Add(this.comboBox_Extend);
			this.panel_Top.Controls.Add(this.label_Extend);
			this.panel_Top.Controls.Add(this.label_Name);
			this.panel_Top.Controls.Add(this.listView_Folder);
			this.panel_Top.Controls.Add(this.comboBox_Path);
			this.panel_Top.Controls.Add(this.textBox_Name);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// textBox_Name
			// 
			resources.ApplyResources(this.textBox_Name, "textBox_Name");
			this.textBox_Name.Name = "textBox_Name";
			// 
			// comboBox_Path
			// 
			this.comboBox_Path.CheckData = false;
			this.comboBox_Path.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Path, "comboBox_Path");
			this.comboBox_Path.Name = "comboBox_Path";
			this.comboBox_Path.TwoByte = StringType.Normal;
			this.comboBox_Path.SelectedIndexChanged += new EventHandler(this.comboBox_Path_SelectedIndexChanged);
			// 
			// listView_Folder
			// 
			resources.ApplyResources(this.listView_Folder, "listView_Folder");
			this.listView_Folder.Name = "listView_Folder";
			this.listView_Folder.UseCompatibleStateImageBehavior = false;
			this.listView_Folder.View = View.Details;
			this.listView_Folder.ItemActivate += new EventHandler(this.listView_Folder_ItemActivate);
			this.listView_Folder.SelectedIndexChanged += new EventHandler(this.listView_Folder_SelectedIndexChanged);
			// 
			// label_Name
			// 
			resources.ApplyResources(this.label_Name, "label_Name");
			this.label_Name.Name = "label_Name";
			// 
			// label_Extend
			// 
			resources.ApplyResources(this.label_Extend, "label_Extend");
			this.label_Extend.Name = "label_Extend";
			// 
			// comboBox_Extend
			// 
			this.comboBox_Extend.CheckData = false;
			this.comboBox_Extend.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Extend, "comboBox_Extend");
			this.comboBox_Extend.Name = "comboBox_Extend";
			this.comboBox_Extend.TwoByte = StringType.Normal;
			this.comboBox_Extend.SelectedIndexChanged += new EventHandler(this.comboBoxExtend_SelectedIndexChanged);
			// 
			// radioButton_Equipment
			// 
			resources.ApplyResources(this.radioButton_Equipment, "radioButton_Equipment");
			this.radioButton_Equipment.Name = "radioButton_Equipment";
			this.radioButton_Equipment.CheckedChanged += new EventHandler(this.radioButton_Equipment_CheckedChanged);
			// 
			// radioButton_USBMemory
			// 
			resources.ApplyResources(this.radioButton_USBMemory, "radioButton_USBMemory");
			this.radioButton_USBMemory.Name = "radioButton_USBMemory";
			this.radioButton_USBMemory.CheckedChanged += new EventHandler(this.radioButton_USBMemory_CheckedChanged);
			// 
			// textBox_Path
			// 
			resources.ApplyResources(this.textBox_Path, "textBox_Path");
			this.textBox_Path.Name = "textBox_Path";
			// 
			// button_Folder
			// 
			resources.ApplyResources(this.button_Folder, "button_Folder");
			this.button_Folder.ImagePosition = ImagePosition.Left;
			this.button_Folder.Name = "button_Folder";
			this.button_Folder.Click += new EventHandler(this.button_Back_Click);
			// 
			// FileSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.HelpContents = "tool_fileselect";
			this.MapTsIcon = MapTsType.None;
			this.Name = "FileSelectForm";
			this.PanelBottom = false;
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
	public class FileTools
	{
		// File name input validity check
		/// <summary>
		/// File Name input not empty， but cannot contain invalid characters for file name
		/// </summary>
		/// <param name="fileName">File name string to be output to the file</param>
		/// <returns>　true:not empty、 no invalid character for file name</returns>
		public static bool CheckFileName(string fileName)
		{
			// Input File Name Empty determination
			if (fileName == string.Empty)
			{
				MesBox.Show(Properties.Resources.WarMes_InputFileName, MessageBoxIcon.Exclamation);
				return false;
			}

			// Is there any invalid characters for file name in the input character string?
			if (!CheckFileNameInvalidString(fileName))
			{
				MesBox.Show(Properties.Resources.WarMes_InvalidStringInput, MessageBoxIcon.Exclamation);
				return false;
			}

			// Return true if it passes
			return true;
		}

		/// <summary>
		/// Asks user if will overwrite to the file with the same name
		/// </summary>
		/// <param name="fullPath">Path by which fileName is saved</param>
		/// <returns>True if overwrite, False if not</returns>
		public static bool CheckOverWrite(string fullPath)
		{
			// The overwrite question appears only when the file already exists. A missing file, or
			// an empty path, counts as permission to write.
			return !IsFileExists(fullPath) || DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_OverWrite, MessageBoxIcon.Question);
		}

		/// <summary>
		/// File output completion message display
		/// </summary>
		public static void ShowFileOutputMessage()
		{
			MesBoxTimerForm.ShowRecordedMessage(Properties.Resources.InfoMes_FileOutputComplete);
		}

		/// <summary>
		/// FIle output failure message display
		/// </summary>
		public static void ShowFileOutputFailedMessage()
		{
			MesBox.Show(Properties.Resources.WarMes_FileWriteFailed, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Check whether the input string contains a prohibited character for file name
		/// </summary>
		/// <param name="input"></param>
		/// <returns>true: does not contain prohibitions、false: Contains prohibitions</returns>
		public static bool CheckFileNameInvalidString(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				// An empty name passes this check. CheckFileName rejects the empty string
				// separately before calling this.
				return true;
			}

			char[] cFileNameWrong = GetInvalidFileNameChars();

			// Invalid character search
			foreach (char c in cFileNameWrong)
			{
				// A forbidden character at any position fails the name. LastIndexOf and IndexOf
				// give the same yes or no answer here.
				if (input.LastIndexOf(c) >= 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Get Invalid Character for File Name
		/// </summary>
		/// <returns>Invalide Character Array</returns>
		private static char[] GetInvalidFileNameChars()
		{
			return Path.GetInvalidFileNameChars();
		}

		/// <summary>
		/// Return the default file name created from the main name, date, and serial number
		/// </summary>
		/// <param name="defaultPath">Default save path</param>
		/// <param name="defaultFileName">Default file name</param>
		/// <param name="fileExtention">Default extention name</param>
		/// <param name="fileNameOutput">Output file name</param>
		/// <returns>true: Success - false: Failure</returns>
		public static bool GetDefaultFileName(string defaultPath, string defaultFileName, string fileExtention, ref string fileNameOutput)
		{
			// Check arguments
			if (string.IsNullOrEmpty(defaultPath) ||
				string.IsNullOrEmpty(defaultFileName) ||
				string.IsNullOrEmpty(fileExtention) ||
				fileNameOutput == null)
			{
				return false;
			}

			// Check folder
			if (!Directory.Exists(defaultPath))
			{
				return false;
			}

			// Date info
			string datetime = DateTime.Now.ToString("yyMMdd");

			//  File name
			string fileName;

			//  Serial number
			string serialNumber = string.Empty;

			// The first candidate has no serial number; if a file with the same name exists, set a new serial number and recheck.
			for (int i = 0; i < 256; i++)
			{
				// The extension is appended as given, so it must carry its own dot. The candidates
				// run "Name_yyMMdd.ext", then "Name_yyMMdd-1.ext", and so on up to "-255": 256
				// names in all.
				fileName = string.Format("{0}_{1}{2}{3}", defaultFileName, datetime, serialNumber, fileExtention);

				// Set output file content if nothing created there
				if (!File.Exists(Path.Combine(defaultPath, fileName)))
				{
					// fileNameOutput must be non-null on entry, or the method returns false before
					// searching. It is changed only when a free name is found.
					fileNameOutput = fileName;
					return true;
				}

				// Empty serial number first, serial number if already exists
				serialNumber = string.Format("-{0}", (i + 1).ToString());
			}

			// If you reach this processing, all candidate names already exist, so error
			return false;
		}

		/// <summary>
		/// Check if the selected file exists
		/// </summary>
		/// <param name="filePath">Path of the selected file</param>
		/// <returns>true: Exist, false: Not Exist</returns>
		public static bool IsFileExists(string filePath)
		{
			return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
		}

		public static string Path_AppRoot
		{
			// The folder holding the executing assembly's main module, i.e. the application's
			// install folder.
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); }
		}
		public static string Path_AppTemp
		{
			// This is the same Personal folder that ClearCurrentPath uses for the device.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
		}
	}
}
