/*
 * Wraps the standard WinForms file-open and folder-browse dialogs behind one object whose settings
 * live in a FilerPrm instance. Callers set FileChoice and the path, filter and flag properties,
 * call ShowDialog, then read FileName and InitialDirectory back; ShowDialog updates them only when
 * the user confirms. File, Open, Input and CF use OpenFileDialog, while Folder, FileSave and any
 * other value use FolderBrowserDialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ファイラー
	/// </summary>
	/// <remarks>
	/// ファイル選択或いはフォルダ選択をオブジェクトから呼び出す
	/// </remarks>
	public class FilerForm
	{
		/// <summary>
		/// 選択種別
		/// </summary>
		public enum ChoceType
		{
			/// <summary>ファイル選択</summary>
			File = 0,
			/// <summary>フォルダ選択</summary>
			Folder = 1,
			/// <summary>保存先（フォルダ）の選択</summary>
			FileSave = 2,
			/// <summary>開くファイルの選択</summary>
			Open = 3,
			/// <summary>読み込むファイルの選択</summary>
			Input = 4,
			/// <summary>記憶カード・USB のファイルの選択</summary>
			CF = 5,
		}

		/// <summary>FilerPRM</summary>
		private FilerPrm m_Prm = new FilerPrm();

		/// <summary>ファイル名</summary>
		public string FileName
		{
			get { return m_Prm.FileName; }
			set { m_Prm.FileName = value; }
		}

		/// <summary>フィルタ</summary>
		public String Filter
		{
			get { return m_Prm.Filter; }
			set { m_Prm.Filter = value; }
		}

		/// <summary>フィルタ</summary>
		public int FilterIndex
		{
			get { return m_Prm.FilterIndex; }
			set { m_Prm.FilterIndex = value; }
		}

		/// <summary>ファイル名（フォルダ）</summary>
		public string InitialDirectory
		{
			get { return m_Prm.InitialDirectory; }
			set { m_Prm.InitialDirectory = value; }
		}
		/// <summary>ファイル名（フォルダ）</summary>
		public string InitialDirectoryUSB
		{
			get { return m_Prm.InitialDirectoryUSB; }
			set { m_Prm.InitialDirectoryUSB = value; }
		}

		/// <summary>フォルダ固定</summary>
		public bool FolderFixed
		{
			get { return m_Prm.FolderFixed; }
			set { m_Prm.FolderFixed = value; }
		}

		/// <summary>USB専用</summary>
		public bool USBOnly
		{
			get { return m_Prm.USBOnly; }
			set { m_Prm.USBOnly = value; }
		}

		/// <summary>選択種別</summary>
		private ChoceType m_FileChoice;
		/// <summary>選択種別</summary>
		public ChoceType FileChoice
		{
			get { return m_FileChoice; }
			set { m_FileChoice = value; }
		}

		/// <summary>
        /// 選択ダイアログ
        /// </summary>
        /// <remarks>
        /// ファイル名の選択とフォルダ名の選択のフォームを
        /// 表示し、値をSetとして保持する。
        /// </remarks>
        public DialogResult ShowDialog()
        {
            // Starts as Cancel, so a dismissed dialog and a caught exception both return Cancel.
            DialogResult result = DialogResult.Cancel;
			FileSelectForm selectFile = null;
			FolderSelectForm selectFolder = null;

            try
            {
				switch (FileChoice)
				{
                    case ChoceType.File:
                    case ChoceType.Open:
                    case ChoceType.Input:
                    case ChoceType.CF:
                        {
                            // Seeded from FilerPrm, so the dialog opens on the last chosen file,
                            // folder and filter.
                            OpenFileDialog openFile = new OpenFileDialog();
                            openFile.FileName = m_Prm.FileName;
                            openFile.InitialDirectory = m_Prm.InitialDirectory;
                            openFile.Filter = m_Prm.Filter;
                            // OpenFileDialog counts FilterIndex from 1, so FilerPrm's value is
                            // passed in that form.
                            openFile.FilterIndex = m_Prm.FilterIndex;
                            openFile.Title = "開くファイルを選択してください";
                            // Makes the dialog put the process current directory back after
                            // closing, so browsing does not shift relative paths used elsewhere.
                            openFile.RestoreDirectory = true;
                            if (openFile.ShowDialog() == DialogResult.OK)
                            {
                                // The chosen full path is split: D:\work\a.csv becomes
                                // InitialDirectory D:\work and FileName a.csv, so callers must
                                // combine the two to rebuild the full path.
                                m_Prm.InitialDirectory = System.IO.Path.GetDirectoryName(openFile.FileName);
                                m_Prm.FileName = System.IO.Path.GetFileName(openFile.FileName);
                                result = DialogResult.OK;
                            }
                            break;
                        }
                    case ChoceType.Folder:
                    case ChoceType.FileSave:
                    default:
                        {
                            // Browsing starts from the Desktop root with the stored folder
                            // preselected; a confirmed choice overwrites InitialDirectory and
                            // leaves FileName unchanged.
                            FolderBrowserDialog selectDirectory = new FolderBrowserDialog();
                            selectDirectory.Description = "フォルダを指定してください。";
                            selectDirectory.RootFolder = Environment.SpecialFolder.Desktop;
                            selectDirectory.SelectedPath = m_Prm.InitialDirectory;
                            selectDirectory.ShowNewFolderButton = true;
                            if (selectDirectory.ShowDialog() == DialogResult.OK)
                            {
                                m_Prm.InitialDirectory = selectDirectory.SelectedPath;
                                result = DialogResult.OK;
                            }
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                //エラー発生
                Cursor.Current = Cursors.Default;
                // The error is shown to the user instead of being rethrown, and result is still
                // Cancel.
                UIParts.ExceptionMessage.Show(e);
            }
            finally
            {
                if (selectFile != null) selectFile.Dispose();
                if (selectFolder != null) selectFolder.Dispose();
            }

            return result;
        }
    }
}
