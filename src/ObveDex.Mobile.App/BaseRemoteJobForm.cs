/*
 * Provides a base form that moves job files between a PC folder and a folder on a connected
 * device, and that can also delete files to a recycle folder, restore them, rename them, and back
 * them up. Each public operation opens a ToolProgressForm dialog, which calls back into a matching
 * Main method. That method resets the progress state, records each file's size in m_ListSize, and
 * then runs FunctionFrame. FunctionFrame loops over the selected list items and calls a per-file
 * callback, with an optional overwrite check before each item. The folder properties are filled in
 * form_Load and feed every path this class builds. Connection and storage events from
 * remoteControl are moved onto the UI thread and passed to virtual hooks that derived forms
 * override.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;

using ObveDex.Mobile.App.Properties;

using ObveDex.Mobile.Common;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    // 基本フォーム
    public class BaseRemoteJobForm : BaseForm
    {
        // データ種別
        public enum TypeInit
        {
            /// <summary>
            /// The same values describe the side a list shows, the direction of a transfer, and the
            /// kind of backup or restore; each method reads them in its own context, so check the
            /// method before reusing a value.
            /// </summary>
            PC,                         // PC
            CE,                         // 器械
            Recycle,                    // ごみ箱
            BackupCEtoPC,               // 器械->バックアップ
            BackupPCtoPC,               // PC->バックアップ
            RestorePCtoCE,              // バックアップ->器械
            RestorePCtoPC               // バックアップ->PC
        }

        // 拡張種別
        public enum _TypeExt
        {
            /// <summary>
            /// GetExt returns None as the companion extension when a file has no partner, and
            /// GetFileExt maps None to an empty string, so GetAllExt(None) gives a search pattern
            /// of "*".
            /// </summary>
            None,
            /// <summary>
            /// A .moj file is paired with its .log by GetExt, so in copies, deletes, restores,
            /// backups and renames one list item stands for two files.
            /// </summary>
            MOJ,
            LOG,
            SIM,
            APA,
            XML,
            CSV,
            XYZ
        }

        // 送信済みファイルサイズ
        private long m_SendFileTotalSize;

        // 進捗表示
        private ProgressBar progressBar;
        /// <summary>
        /// Both fields point at controls of the current progress dialog and are set by
        /// SetProgressFormInstance. They stay null until the first operation, which is why every
        /// progress update checks them.
        /// </summary>
        private Label labelFileName;

        // 削除中フラグ
        private bool m_FlagDelete;

        /// <summary>
        /// Designer container that owns remoteControl; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // 接続監視
        protected RemoteControl remoteControl;

        // リモートから実行時のジョブ名
        private string m_ListViewText = string.Empty;

        // リモートファイル
        private RemoteFile m_RemoteFile = new RemoteFile();

        // コンストラクタ
        public BaseRemoteJobForm()
        {
            // Creates remoteControl and connects its events. Most members read
            // remoteControl.ConnectionState, so this must run before any of them.
            InitializeComponent();
        }

        #region 定数

        // フォルダ名
        private string ConstPathLANDRiV
        {
            // Folder names for the PC side: form_Load builds Documents\<this>\<System> and puts
            // the Recycle and Backup folders inside that.
            get { return "LANDRiV Office"; }
        }
        private string ConstPathLDOffice
        {
            get { return "System"; }
        }
        private string ConstPathRecycle
        {
            get { return "Recycle"; }
        }
        private string ConstPathBackup
        {
            get { return "Backup"; }
        }
        protected string ConstPathBackupCE
        {
            // Subfolder names under Backup that keep device backups apart from PC backups;
            // BackupRestoreMain puts one of them in PathBackupType.
            get { return "器械からのバックアップデータ"; }
        }
        protected string ConstPathBackupPC
        {
            get { return "パソコンからのバックアップデータ"; }
        }

        // 拡張子
        private string ConstExp_MOJ
        {
            // GetFileExt maps each _TypeExt to one of these extensions, and GetAllExt adds "*" in
            // front to make a directory search pattern.
            get { return ".moj"; }
        }
        private string ConstExp_LOG
        {
            get { return ".log"; }
        }
        private string ConstExp_APA
        {
            get { return ".apa"; }
        }
        private string ConstExp_XYZ
        {
            get { return ".xyz"; }
        }
        private string ConstExp_SIM
        {
            get { return ".sim"; }
        }
        private string ConstExp_CSV
        {
            get { return ".csv"; }
        }
        private string ConstExp_XML
        {
            get { return ".xml"; }
        }

        // 検索パターン
        private string GetAllExt(_TypeExt typeExt)
        {
            // Example: MOJ gives "*.moj", and None gives "*", which matches every file in the
            // folder.
            return "*" + GetFileExt(typeExt);
        }

        // ごみ箱のファイル名区切り
        private string ConstRecycleSep
        {
            // Recycle file names are built as <time>@<PC|CE>@<original name>. GetDeleteFileName
            // joins the parts and GetFileNameFromRecycle splits them at this separator.
            get { return "@"; }
        }
        private string ConstRecycleCE
        {
            // Origin tags stored in a recycle name. They record whether the deleted file came from
            // the device or from the PC, so a restore can show where it came from.
            get { return "CE"; }
        }
        private string ConstRecyclePC
        {
            get { return "PC"; }
        }

        // 日時書式
        private string ConstTimeFormat_ToView
        {
            // Display format for the last-write times in the PC, device and backup lists.
            get { return "yyyy/MM/dd HH:mm"; }
        }
        protected string ConstTimeFormat_ToReal
        {
            // A time written in a form that can go into a file name, since colons are not allowed
            // there. ToString_View and ToString_Real convert between this and the display form by
            // swapping '-' with '/' and '_' with ':'. Example: "yyyy-MM-dd HH_mm_ss" becomes
            // "yyyy/MM/dd HH:mm:ss".
            get { return "yyyy-MM-dd HH_mm_ss"; }
        }

        #endregion 定数

        #region オーバーライド可能なプロパティ

        // PC パス名
        private string m_FullPathPC = string.Empty;
        /// <summary>
        /// The PC folder that is the source or target of transfers. form_Load and SendCurrentJob
        /// set it from the job path, and FolderSelectPC sets it from the user's choice.
        /// </summary>
        protected string FullPathPC
        {
            get { return m_FullPathPC; }
            set { m_FullPathPC = value; }
        }

        // 器械 パス名
        private string m_FullPathCE = "\\My Documents\\LANDRiV";
        /// <summary>
        /// Each read asks the device whether the job's stored device folder exists and falls back
        /// to the default folder if it does not. A read is therefore a remote call, and its value
        /// can change when the connection or the folders on the device change.
        /// </summary>
        protected string FullPathCE
        {
            get
            {
                if(DirectoryCE.Exists( JobInfoPrmIO.JobCEPath))
                    m_FullPathCE = JobInfoPrmIO.JobCEPath;
                else
                    m_FullPathCE = "\\My Documents\\LANDRiV";
                return m_FullPathCE; 
            }
            // Setting applies the same fallback and then saves the result into the job settings,
            // so later reads and later sessions use the checked folder.
            set 
            {
                if(DirectoryCE.Exists(value))
                    m_FullPathCE = value;
                else
                    m_FullPathCE = "\\My Documents\\LANDRiV";
                JobInfoPrmIO.JobCEPath =m_FullPathCE;
            }
        }

        // 削除時 パス名
        private string m_FullPathDel = string.Empty;
        /// <summary>
        /// The PC recycle folder, set only in form_Load. Files deleted from either side are stored
        /// here under recycle names.
        /// </summary>
        protected string FullPathDel
        {
            get { return m_FullPathDel; }
            private set { m_FullPathDel = value; }
        }

        // バックアップ パス名
        private string m_FullPathBackup = string.Empty;
        /// <summary>
        /// The getter builds base\type\stamp: the stored base folder, then PathBackupType if it is
        /// set, then PathBackup. The setter stores only the base. When both parts are empty the
        /// result is the base itself, because Path.Combine with an empty second part returns the
        /// first.
        /// </summary>
        protected string FullPathBackup
        {
            get 
            {
                string path = m_FullPathBackup;

                if (PathBackupType != string.Empty)
                {
                    path = Path.Combine(m_FullPathBackup, PathBackupType);
                }

                return Path.Combine(path, PathBackup); 
            }
            private set { m_FullPathBackup = value; }
        }
        
        // パス名 "20131201 030952"
        private string m_PathBackup = string.Empty;
        /// <summary>
        /// BackupRestoreMain sets this to the current time in ConstTimeFormat_ToReal when a new
        /// backup starts. Restores read whatever value is already set.
        /// </summary>
        protected string PathBackup
        {
            get { return m_PathBackup; }
            set { m_PathBackup = value; }
        }

        // パス名 "PCバックアップ" "器械バックアップ"
        private string m_PathBackupType = string.Empty;
        protected string PathBackupType
        {
            get { return m_PathBackupType; }
            set { m_PathBackupType = value; }
        }

        /// <summary>
        /// Holds the open job's database connection and log writer. SendCurrentJob assigns it, and
        /// JobClose and JobOpen use it when the job being copied is the one that is open.
        /// </summary>
        protected DataCenter DataCenter
        {
            get;
            set;
        }

        // ごみ箱のファイル名
        private string m_RecycleFilePath = string.Empty;
        /// <summary>
        /// The recycle path chosen by the most recent delete. DeleteFileMain fills it, and CopyFile
        /// clears it before each file.
        /// </summary>
        protected string RecycleFilePath
        {
            get { return m_RecycleFilePath; }
            private set { m_RecycleFilePath = value; }
        }

        #endregion オーバーライド可能なプロパティ

        #region ドライブの情報を追加する

        // 一覧にパス情報を追加する
        protected void AddList(TypeInit type, _TypeExt typeExt, BaseListView listView)
        {
            // Reloads a list from the folder of the given side. Types that have no case here
            // (BackupPCtoPC, RestorePCtoCE and RestorePCtoPC) leave the list as it is.
            switch (type)
            {
                default:
                    break;
                case TypeInit.CE:
                    AddListCE(typeExt, listView);
                    break;
                case TypeInit.PC:
                    AddListPC(typeExt, listView);
                    break;
                case TypeInit.Recycle:
                    AddListRecycle(typeExt, listView);
                    break;
                case TypeInit.BackupCEtoPC:
                    AddListBackup(typeExt, listView);
                    break;
            }
        }

        // 一覧にパス情報を追加する（PC）
        private void AddListPC(_TypeExt typeExt, BaseListView listView)
        {
            // A null list means there is nothing to refresh, as in SendCurrentJob, which copies
            // without any list views.
            if (listView == null)
                return;

            DirectoryInfo directory = new DirectoryInfo(FullPathPC);

            // If the folder is missing, the current items are left in place; AddListBackup clears
            // them in that case instead.
            if (directory.Exists)
            {
                FileInfo[] fileInfos = directory.GetFiles(GetAllExt(typeExt));
                listView.Items.Clear();

                foreach (FileInfo info in fileInfos)
                {
                    // Items show the name without its extension, plus the last-write time. The
                    // extension is added back from the chosen _TypeExt when files are acted on, in
                    // GetFileName.
                    string fileName = Path.GetFileNameWithoutExtension(info.Name);
                    string fileDate = info.LastWriteTime.ToString(ConstTimeFormat_ToView);

                    listView.AddList(fileName, fileDate);
                }
            }
        }

        // 一覧にパス情報を追加する（器械）
        private void AddListCE(_TypeExt typeExt, BaseListView listView)
        {
            if (listView == null)
                return;

            // Same steps as the PC listing, but through the device directory and file wrappers, so
            // each query goes to the connected device.
            DirectoryInfoCE directory = new DirectoryInfoCE(FullPathCE);

            if (directory.Exists)
            {
                FileInfoCE[] fileInfos = directory.GetFiles(GetAllExt(typeExt));
                listView.Items.Clear();

                foreach (FileInfoCE info in fileInfos)
                {
                    string fileName = Path.GetFileNameWithoutExtension(info.Name);
                    string fileDate = info.LastWriteTime.ToString(ConstTimeFormat_ToView);

                    listView.AddList(fileName, fileDate);
                }
            }
        }

        // 一覧にパス情報を追加する（削除時）
        private void AddListRecycle(_TypeExt typeExt, BaseListView listView)
        {
            if (listView == null)
                return;

            DirectoryInfo directory = new DirectoryInfo(FullPathDel);

            // The recycle folder is created when it is missing, so this listing always clears the
            // list and fills it again, even the first time.
            if (!directory.Exists)
                directory.Create();

            FileInfo[] fileInfos = directory.GetFiles(GetAllExt(typeExt));
            listView.Items.Clear();

            foreach (FileInfo info in fileInfos)
            {
                string fileName = Path.GetFileNameWithoutExtension(info.Name);
                string recycleFileName = string.Empty;
                string recycleDate = string.Empty;
                string recycleInfo = string.Empty;

                // Files whose names do not parse as recycle names are left out. Each entry shows
                // the original name, the deletion time and a label for where it came from.
                if (GetFileNameFromRecycle(fileName, ref recycleFileName, ref recycleDate, ref recycleInfo))
                {
                    listView.AddList(recycleFileName, recycleDate, recycleInfo);
                }
            }
        }

        // 一覧にパス情報を追加する（バックアップ）
        private void AddListBackup(_TypeExt typeExt, BaseListView listView)
        {
            if (listView == null)
                return;

            // FullPathBackup includes PathBackupType and PathBackup, so this lists the backup that
            // those two properties currently select.
            DirectoryInfo directory = new DirectoryInfo(FullPathBackup);

            if (directory.Exists)
            {
                FileInfo[] fileInfos = directory.GetFiles(GetAllExt(typeExt));
                listView.Items.Clear();

                foreach (FileInfo info in fileInfos)
                {
                    string fileName = Path.GetFileNameWithoutExtension(info.Name);
                    string fileDate = info.LastWriteTime.ToString(ConstTimeFormat_ToView);

                    listView.AddList(fileName, fileDate);
                }
            }
            else
            {
                listView.Items.Clear();
            }
        }

        #endregion ドライブの情報を追加する

        #region ドライブの情報をクリアする

        // 一覧のドライブ情報をクリアする
        protected void AddColumn(BaseListView listView)
        {
            if (listView == null)
                return;

            // Clear removes the columns as well as the items; the two fixed-width columns are then
            // added back.
            listView.Clear();
            listView.AddColumns(Resources.ListView_FileName, 220, HorizontalAlignment.Right);
            listView.AddColumns(Resources.ListView_Date, 153, HorizontalAlignment.Left);
        }

        #endregion ドライブの情報をクリアする

        #region カレントジョブの送信

        // カレントジョブの送信
        public void SendCurrentJob(DataCenter dataCenter)
        {
            // Tries up to three times, waiting 500 ms each time and processing pending messages so
            // the connection monitor can update its state. It stops early once the device reports
            // that it is available.
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(500);
                Application.DoEvents();

                if (remoteControl.ConnectionState == RemoteControl.ConnectionEventType.Available)
                    break;
            }

            if (remoteControl.ConnectionState != RemoteControl.ConnectionEventType.Available)
            {
                MesBox.Show(Resources.WarMes_ConnectToCE, MessageBoxIcon.Exclamation);
                return;
            }

            // Even with a connection, sending is refused unless the device passes
            // CheckInstall_LANDRiV.
            if (!CheckInstall_LANDRiV(remoteControl.ConnectionState))
            {
                MesBox.Show(Resources.WarMes_NotConnectType, MessageBoxIcon.Exclamation);
                return;
            }

            string jobName = JobInfoPrmIO.JobName;
            string message = string.Format(Resources.QueMes_SendJobName, jobName);

            if (DialogResult.Yes != MesBox.Show(message, MessageBoxIcon.Question))
                return;

            // The open job's database and log are closed while each file is copied (JobClose) and
            // reopened after it (JobOpen).
            this.DataCenter = dataCenter;
            
            // form_Load is called directly so that the PC, recycle and backup folders and
            // FullPathPC are ready before the copy, whether or not the Load event has run.
            form_Load(this, new EventArgs());

            FullPathPC = JobInfoPrmIO.JobPath;
            // No list view is passed, so m_ListViewText supplies the item name. A null list counts
            // as one selected item, so the copy sends exactly this job's .moj file and its .log
            // file.
            m_ListViewText = jobName;

            // Uses the PC-to-device direction, which first requires the device folder to exist
            // (CheckCE_Folder).
            CopyModule(TypeInit.PC, _TypeExt.MOJ, null, null);
        }

        // リストビュー取得
        private int GetListViewSelectedItems(BaseListView listView)
        {
            // A null list counts as one selection, which lets the list-free send path run
            // FunctionFrame once.
            if (listView == null)
                return 1;

            return listView.SelectedItems.Count;
        }

        // リストビュー取得
        private string GetListViewText(BaseListView listView, int index)
        {
            // リモートから実行
            if (listView == null)
            {
                // For a run without a list view, the name is the job name saved by SendCurrentJob.
                return m_ListViewText;
            }

            if (0 <= index && index < listView.Items.Count)
            {
                return listView.SelectedItems[index].Text;
            }

            // An index outside the range gives an empty name.
            return string.Empty;
        }

        #endregion カレントジョブの送信

        #region データをコピーする

        // 種別
        public TypeInit TypeMode { get; set; }

        // 拡張子
        private _TypeExt m_TypeExt = _TypeExt.MOJ;
        /// <summary>
        /// The extension that Edit_KeyUp uses for the Delete key. It defaults to MOJ, so a delete
        /// also removes the matching .log.
        /// </summary>
        public _TypeExt TypeExt
        {
            get { return m_TypeExt; }
            set { m_TypeExt = value; }
        }

        // Set when a conflict is skipped with "apply to all", so the run skips the later ones
        private bool m_SkipAll = false;

        // ファイルサイズ一覧
        private List<long> m_ListSize = new List<long>();

        // Delete time of the item in progress, shared by a .moj and its .log
        private DateTime? m_DeleteTime = null;

        // ファイルをコピーする
        protected void CopyModule(TypeInit type, _TypeExt typeExt, BaseListView listViewA, BaseListView listViewB)
        {
            // Sending to the device first checks that the device folder exists. A copy from the
            // device does not check it here.
            if ((type == TypeInit.PC) && !CheckCE_Folder())
            {
                return;
            }

            // The work is handed to the dialog through SetInstance and the RemoteProgress handler,
            // which receives the same four arguments. This method continues only after the modal
            // dialog closes.
            using (ToolProgressForm form = new ToolProgressForm())
            {
                // Must be set before the dialog runs so that callBackProgressBar updates this
                // dialog's bar and label.
                SetProgressFormInstance(form);

                form.SetInstance(type, typeExt, listViewA, listViewB);
                form.RemoteProgress += new ToolProgressForm.RemoteProgressHandler(CopyMain);

                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }

            this.Focus();
        }

        // ファイルをコピーする（メイン）
        private bool CopyMain(TypeInit type, _TypeExt typeExt, BaseListView listViewA, BaseListView listViewB)
        {
            // InitModule must run before GetFileSize and FunctionFrame. It resets the running byte
            // total and clears the skip-all choice left from an earlier run.
            InitModule();
            GetFileSize(type, typeExt, listViewA);

            // type is the direction for CopyFile and also the side whose folder supplies the names
            // and sizes. PC means PC to device, and CE means device to PC.
            bool ret = FunctionFrame(type, type, typeExt, listViewA,
                new EventHandlerCallback(CopyFile),
                new EventHandlerCallback2(CheckOverWriteCallBack));

            // Afterwards the receiving side's list is reloaded: a copy to the device reloads the
            // device list, and a copy from the device reloads the PC list.
            TypeInit typeDir = (type == TypeInit.PC) ? TypeInit.CE : TypeInit.PC;
            AddList(typeDir, typeExt, listViewB);
            EndModule(ret);

            return ret;
        }

        // ファイルをコピーする（サブ）
        private bool CopyFile(TypeInit type, string fileName)
        {
            // Example: fileName "A.moj" gives FullPathPC\A.moj and FullPathCE\A.moj; type decides
            // which of the two is the source.
            string fullPathPC = Path.Combine(FullPathPC, fileName);
            string fullPathCE = Path.Combine(FullPathCE, fileName);

            RemoteFile file = new RemoteFile();
            RecycleFilePath = "";

            if (type == TypeInit.CE)
            {
                // A source that no longer exists counts as success, so the remaining items still
                // run.
                if (!FileCE.Exists(fullPathCE))
                    return true;

                // An existing target is not overwritten in place. It is first moved to the recycle
                // folder by DeleteFile, so the old copy can be restored; if that move fails, the
                // whole run stops.
                if (File.Exists(fullPathPC))
                    if (!DeleteFile(TypeInit.PC, fileName))
                        return false;

                return file.CopyFileCEtoPC(fullPathCE, fullPathPC, callBackProgressBar);
            }
            else
            {
                if (!File.Exists(fullPathPC))
                    return true;

                // If the file being sent belongs to the open job, its database and log are closed
                // first. The returned flag tells JobOpen whether to reopen them, which is done on
                // both the failure path and the normal path.
                bool jobWasClosed = JobClose(fullPathPC);

                if (FileCE.Exists(fullPathCE))
                    if (!DeleteFile(TypeInit.CE, fileName))
                    {
                        JobOpen(jobWasClosed);
                        return false;
                    }

                // Progress is reported to callBackProgressBar while the file is being written.
                bool ret = file.CopyFilePCtoCE(fullPathPC, fullPathCE, callBackProgressBar);
                JobOpen(jobWasClosed);
                return ret;
            }
        }

        // 開いているJOBを閉じる
        private bool JobClose(string fullPathPC)
        {
            // When no job is open there is nothing to close, so false means there is nothing to
            // reopen later.
            if(string.IsNullOrEmpty(JobInfoPrmIO.JobFullPath)==true)
                return false;

            // Paths are compared as folder plus name without extension, in upper case, so both the
            // .moj and the .log of the open job match. Example: C:\Jobs\A.moj and c:\jobs\a.log
            // both become C:\JOBS\A.
            string base1 = ToStringPath(JobInfoPrmIO.JobFullPath);
            string base2 = ToStringPath(fullPathPC);

            if (base1 == base2)
            {
                // The log writer may be null, so only the connection is always closed here.
                this.DataCenter.DBConnection.Close();
                if (this.DataCenter.LogWriter != null)
                {
                    this.DataCenter.LogWriter.Close();
                }
                return true;
            }
            return false;
        }

        // パスを文字列化する
        private string ToStringPath(string path)
        {
            string directoryName = Path.GetDirectoryName(path);
            string withoutExt = Path.GetFileNameWithoutExtension(path);
            return Path.Combine(directoryName, withoutExt).ToUpper();
        }

        // 開いているJOBをもとに戻す
        private void JobOpen(bool jobWasClosed)
        {
            if (jobWasClosed)
            {
                // A new log writer is created at the job's log path, because the old one was
                // closed in JobClose.
                this.DataCenter.DBConnection.Open();
                this.DataCenter.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
            }
        }

        // 上書きコピー確認（上書き前）
        private bool CheckOverWriteCallBack(TypeInit typeDir, TypeInit type, string fileName, int count, ref bool flag)
        {
            // Returns false to skip this item and true to go ahead. The user is asked only when
            // the target already exists. type selects which folders are compared, and typeDir
            // selects the target side for restores from the recycle folder.
            string fullPathFrom = string.Empty;
            string fullPathTo = string.Empty;

            switch (type)
            {
                case TypeInit.PC:
                    fullPathFrom = Path.Combine(FullPathPC, fileName);
                    fullPathTo = Path.Combine(FullPathCE, fileName);
                    if (FileCE.Exists(fullPathTo))
                    {
                        return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                    }
                    break;

                case TypeInit.CE:
                    // 同じジョブ名の場合は送信キャンセル
                    if (Path.GetFileNameWithoutExtension(fileName).Equals(JobInfoPrmIO.JobName))
                    {
                        MesBox.Show(Resources.WarMes_CannotTransSameJobName, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    fullPathTo = Path.Combine(FullPathCE, fileName);
                    fullPathFrom = Path.Combine(FullPathPC, fileName);
                    if (File.Exists(fullPathFrom))
                    {
                        return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                    }
                    break;

                case TypeInit.RestorePCtoCE:
                    fullPathFrom = Path.Combine(FullPathBackup, fileName);
                    fullPathTo = Path.Combine(FullPathCE, fileName);
                    if (FileCE.Exists(fullPathTo))
                    {
                        return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                    }
                    break;

                case TypeInit.RestorePCtoPC:
                    fullPathFrom = Path.Combine(FullPathBackup, fileName);
                    fullPathTo = Path.Combine(FullPathPC, fileName);
                    if (File.Exists(fullPathTo))
                    {
                        return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                    }
                    break;

                case TypeInit.Recycle:
                    // For a restore, the recycle name is decoded to the original name to find the
                    // target. A name that cannot be decoded is skipped.
                    if (typeDir == TypeInit.PC)
                    {
                        string recycleFileName1 = string.Empty;
                        string recycleDate1 = string.Empty;
                        string recycleInfo1 = string.Empty;
                        if (GetFileNameFromRecycle(fileName, ref recycleFileName1, ref recycleDate1, ref recycleInfo1))
                        {
                            fullPathFrom = Path.Combine(FullPathDel, fileName);
                            fullPathTo = Path.Combine(FullPathPC, recycleFileName1);
                            if (File.Exists(fullPathTo))
                            {
                                return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                            }
                        }
                        else
                            return false;
                    }
                    else if (typeDir == TypeInit.CE)
                    {
                        string recycleFileName2 = string.Empty;
                        string recycleDate2 = string.Empty;
                        string recycleInfo2 = string.Empty;
                        if (GetFileNameFromRecycle(fileName, ref recycleFileName2, ref recycleDate2, ref recycleInfo2))
                        {
                            fullPathFrom = Path.Combine(FullPathDel, fileName);
                            fullPathTo = Path.Combine(FullPathCE, recycleFileName2);
                            if (FileCE.Exists(fullPathTo))
                            {
                                return CheckOverWriteMessage(typeDir, type, fullPathFrom, fullPathTo, count, ref flag);
                            }
                        }
                        else
                            return false;
                    }
                    break;
            }
            // If the target does not exist, or the kind is not listed above, there is nothing to
            // confirm.
            return true;
        }

        // 上書きコピー確認（上書き確認）
        private bool CheckOverWriteMessage(TypeInit typeDir, TypeInit type, string fullPathFrom, string fullPathTo, int count, ref bool flag)
        {
            // Once the user has skipped with "apply to all", every later conflict in the same run
            // is skipped without showing the dialog.
            if (m_SkipAll)
                return false;
            // count is passed to the dialog, which receives the number of selected items in the
            // run.
            using (ToolCheckOverWriteForm form = new ToolCheckOverWriteForm(count))
            {
                switch (type)
                {
                    case TypeInit.PC:
                        form.LastWriteTimeFrom = File.GetLastWriteTime(fullPathFrom);
                        form.LastWriteTimeTo = FileCE.GetLastWriteTime(fullPathTo);
                        break;

                    case TypeInit.CE:
                        form.LastWriteTimeFrom = FileCE.GetLastWriteTime(fullPathTo);
                        form.LastWriteTimeTo = File.GetLastWriteTime(fullPathFrom);
                        break;

                    case TypeInit.RestorePCtoCE:
                        form.FullPathTo = fullPathTo;
                        form.LastWriteTimeFrom = File.GetLastWriteTime(fullPathFrom);
                        form.LastWriteTimeTo = FileCE.GetLastWriteTime(fullPathTo);
                        break;

                    case TypeInit.RestorePCtoPC:
                        form.FullPathTo = fullPathTo;
                        form.LastWriteTimeFrom = File.GetLastWriteTime(fullPathFrom);
                        form.LastWriteTimeTo = File.GetLastWriteTime(fullPathTo);
                        break;

                    case TypeInit.Recycle:
                        if (typeDir == TypeInit.PC)
                        {
                            form.LastWriteTimeFrom = File.GetLastWriteTime(fullPathFrom);
                            form.LastWriteTimeTo = File.GetLastWriteTime(fullPathTo);
                        }
                        if (typeDir == TypeInit.CE)
                        {
                            form.LastWriteTimeFrom = File.GetLastWriteTime(fullPathFrom);
                            form.LastWriteTimeTo = FileCE.GetLastWriteTime(fullPathTo);
                        }
                        break;
                }

                // Set for every kind; the restore cases had also set it earlier.
                form.FullPathTo = fullPathTo;

                form.StartPosition = FormStartPosition.CenterParent;
                // OK means overwrite, and its apply-to-all choice sets flag so FunctionFrame stops
                // asking for the rest of the run. Cancel skips this item, and its apply-to-all
                // choice sets m_SkipAll.
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    flag = form.AfterAll;
                    return true;
                }
                else
                {
                    m_SkipAll = form.AfterAll;
                    return false;
                }
            }
        }

        // モジュールコピー開始前の初期化
        private void InitModule()
        {
            // The bar belongs to the current dialog, which may not exist yet on the first run.
            if (progressBar != null)
                progressBar.Value = 0;

            m_SendFileTotalSize = 0;
            m_SkipAll = false;
        }

        // モジュールコピー終了後の後始末
        private void EndModule(bool ret)
        {
            // Resets the bar whether the run succeeded or not.
            if (progressBar != null)
                progressBar.Value = 0;
        }

        // ファイルサイズ取得
        private void GetFileSize(TypeInit type, _TypeExt typeExt, BaseListView listView)
        {
            // Fills m_ListSize in the order FunctionFrame reads it: for each selected item, the
            // main file's size, then its companion's size if there is one. Example: two .moj items
            // give [A.moj, A.log, B.moj, B.log], and FunctionFrame reads indexes 2*i and 2*i+1.
            m_ListSize.Clear();

            _TypeExt extMain;
            _TypeExt extSub;

            int count = GetListViewSelectedItems(listView);

            for (int i = 0; i < count; i++)
            {
                GetExt(typeExt, out extMain, out extSub);

                string fileName = GetFileName(type, extMain, listView, i);
                // A missing file counts as size 0, so it adds nothing to the progress total.
                long length = GetFileSize(type, fileName);

                m_ListSize.Add(length);

                if (extSub != _TypeExt.None)
                {
                    fileName = GetFileName(type, extSub, listView, i);
                    length = GetFileSize(type, fileName);

                    m_ListSize.Add(length);
                }
            }
        }

        // リストビュー一時参照
        private string GetFileName(TypeInit type, _TypeExt typeExt, BaseListView listView, int index)
        {
            // The index is checked against the number of selected items, where a null list counts
            // as one.
            if (0 <= index && index < GetListViewSelectedItems(listView))
            {
                string file = string.Empty;

                //ゴミ箱の場合
                //ファイル名をゴミ箱用に作成
                if(type==TypeInit.Recycle)
                {               
                    // In the recycle list, subitem 1 holds the deletion time in display form and
                    // subitem 2 holds the origin label, as added by AddListRecycle. They are
                    // turned back into the stored prefix, for example "yyyy/MM/dd HH:mm:ss"
                    // becomes "yyyy-MM-dd HH_mm_ss@".
                    file = listView.SelectedItems[index].SubItems[1].Text;
                    file = ToString_Real( file);
                    file = file + ConstRecycleSep;
                    
                    string f=listView.SelectedItems[index].SubItems[2].Text;
                    f=GetRecycleFileName(f);
                    // An unknown origin label leaves out the middle part, which matches stored
                    // names that contain only one separator.
                    if(f!=string.Empty)//元の場所のゴミ箱
                    {
                        file = file +f;
                        file = file + ConstRecycleSep;
                    }
                    
                }

                file = file + GetListViewText(listView, index);
                
                file = file + GetFileExt(typeExt);

                return file;
            }
            else    // 有り得ないはず？
            {
                return string.Empty;
            }
        }

        // 拡張子取得
        private string GetFileExt(_TypeExt typeExt)
        {
            // Any value without its own case, including None, maps to an empty string.
            switch (typeExt)
            {
                case _TypeExt.MOJ:
                    return ConstExp_MOJ;

                case _TypeExt.LOG:
                    return ConstExp_LOG;

                case _TypeExt.APA:
                    return ConstExp_APA;

                case _TypeExt.XYZ:
                    return ConstExp_XYZ;

                case _TypeExt.SIM:
                    return ConstExp_SIM;

                case _TypeExt.CSV:
                    return ConstExp_CSV;

                case _TypeExt.XML:
                    return ConstExp_XML;

                default:
                    return string.Empty;
            }
        }

        // ファイルサイズを取得する
        private long GetFileSize(TypeInit type, string fileName)
        {
            long length = 0;

            // Uses the source folder for each kind of operation. Kinds without their own case read
            // from the PC folder.
            switch (type)
            {
                default:
                case TypeInit.PC:
                    {
                        string fullPath = Path.Combine(FullPathPC, fileName);
                        length = GetFileSizePC(fullPath);
                    }
                    break;

                case TypeInit.CE:
                    {
                        string fullPath = Path.Combine(FullPathCE, fileName);
                        length = GetFileSizeCE(fullPath);
                    }
                    break;

                case TypeInit.Recycle:
                    {
                        string fullPath = Path.Combine(FullPathDel, fileName);
                        length = GetFileSizePC(fullPath);
                    }
                    break;

                // A device backup reads its sizes from the device folder through the remote file
                // API.
                case TypeInit.BackupCEtoPC:
                    {
                        string fullPath = Path.Combine(FullPathCE, fileName);
                        length = GetFileSizeCE(fullPath);
                    }
                    break;

                case TypeInit.BackupPCtoPC:
                    {
                        string fullPath = Path.Combine(FullPathPC, fileName);
                        length = GetFileSizePC(fullPath);
                    }
                    break;

                case TypeInit.RestorePCtoCE:
                    {
                        string fullPath = Path.Combine(FullPathBackup, fileName);
                        length = GetFileSizePC(fullPath);
                    }
                    break;
            }

            return length;
        }

        // ファイルサイズを取得する（PC）
        private long GetFileSizePC(string fullPath)
        {
            // A missing file gives 0 instead of throwing an error.
            if (File.Exists(fullPath))
            {
                FileInfo info = new FileInfo(fullPath);
                return info.Length;
            }

            return 0;
        }

        // ファイルサイズを取得する（器械）
        private long GetFileSizeCE(string path)
        {
            // The size of a device file is read through a new RemoteFile for each call.
            RemoteFile file = new RemoteFile();
            return file.GetFileSize(path);
        }

        // 拡張子を取得する
        private void GetExt(_TypeExt input, out _TypeExt a, out _TypeExt b)
        {
            // Only MOJ has a companion file (the .log); every other extension is handled on its
            // own.
            a = input;
            b = _TypeExt.None;

            if (input == _TypeExt.MOJ)
            {
                b = _TypeExt.LOG;
            }
        }

        // 機能の枠組み
        private bool FunctionFrame(
            TypeInit typeDir, TypeInit typeSize, _TypeExt typeExt, BaseListView listView,
            EventHandlerCallback callBack,
            EventHandlerCallback2 callBackOverWrite)
        {
            // typeDir goes to the per-file callback, and typeSize is used to build names from the
            // list. They differ only for restores from the recycle folder, where names come from
            // the recycle list but the callback needs the target side.
            int count = GetListViewSelectedItems(listView);
            bool ret = false;
            // flag becomes true when the user chooses overwrite for all; after that the
            // confirmation callback is no longer called.
            bool flag = false;

            for (int i = 0; i < count; i++)
            {
                _TypeExt a;
                _TypeExt b;

                GetExt(typeExt, out a, out b);

                // One timestamp per item, so a .moj and its .log get the same recycle date.
                m_DeleteTime = DateTime.Now;

                // Index of this item's main file in m_ListSize. Example: i = 1 with a .log
                // companion gives 2, and the .log uses 3.
                int sizeIndex = (b != _TypeExt.None) ? 2 * i : i;

                string fileName = GetFileName(typeSize, a, listView, i);

                // Only the main file is confirmed; its companion follows the same decision.
                if (null != callBackOverWrite)
                {
                    if (!flag)
                    {
                        if (!callBackOverWrite(typeDir, typeSize, fileName, count, ref flag))
                        {
                            // A skipped item does not end the run. ret is set to true, so a run
                            // that ends with a skip still reports success.
                            ret = true;
                            continue;
                        }
                    }
                }

                // A false result stops the whole run, and that false is returned to the calling
                // Main method.
                ret = callBack(typeDir, fileName);
                if (!ret)   // 処理中止
                    break;
                // A size is added only after its file finishes, so during a transfer the bar shows
                // finished bytes plus the current file's progress.
                m_SendFileTotalSize += m_ListSize[sizeIndex];

                if (b != _TypeExt.None)
                {
                    fileName = GetFileName(typeSize, b, listView, i);

                    ret = callBack(typeDir, fileName);
                    if (!ret)   // 処理中止
                        break;
                    m_SendFileTotalSize += m_ListSize[sizeIndex + 1];
                }
            }

            // Cleared so that GetDeleteFileName, when called outside a run, uses the current time
            // again.
            m_DeleteTime = null;

            // With no selection the loop does not run, and false is returned.
            return ret;
        }

        // 進捗フォームのコントロールを取得する
        private void SetProgressFormInstance(ToolProgressForm input)
        {
            // Keeps references to the dialog's controls for callBackProgressBar and the InitModule
            // and EndModule resets.
            progressBar = input.ProgressBar;
            labelFileName = input.LabelFileName;
        }

        // イベント用
        private void callBackProgressBar(object sender, EventArgs e)
        {
            if (progressBar != null)
            {
                // The sender carries the transfer's progress data. Its TotalSize is added to the
                // bytes of finished files, and CalcRate converts that, against the total f, into
                // the bar value.
                RemoteFile.SendData info = sender as RemoteFile.SendData;

                long f = 0;
                // The total of all planned file sizes is added up again on every progress
                // callback.
                foreach (long mSize in m_ListSize)
                {
                    f += mSize;
                }

                progressBar.Value = info.CalcRate(m_SendFileTotalSize + info.TotalSize, f);

                if (labelFileName != null)
                {
                    string fileName = Path.GetFileNameWithoutExtension(info.FullPath);

                    // During a delete the path is a recycle name, so the label shows the original
                    // name decoded from it.
                    if (m_FlagDelete)
                    {
                        string recycleFileName = fileName;
                        string recycleDate = string.Empty;
                        string recycleInfo = string.Empty;
                        GetFileNameFromRecycle(recycleFileName, ref fileName, ref recycleDate, ref recycleInfo);
                    }

                    labelFileName.Text = fileName;
                }
            }
            // Lets the form process pending messages between progress updates.
            Application.DoEvents();
        }

        #endregion データをコピーする

        #region データを削除する

        // ファイルを削除する
        protected void DeleteModule(TypeInit type, _TypeExt typeExt, BaseListView listView)
        {
            // Uses the same dialog pattern as CopyModule, with DeleteMain as the work handler.
            using (ToolProgressForm form = new ToolProgressForm())
            {
                SetProgressFormInstance(form);

                form.SetInstance(type, typeExt, listView, null);
                form.RemoteProgress += new ToolProgressForm.RemoteProgressHandler(DeleteMain);

                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }

            this.Focus();
        }

        // ファイルを削除する（メイン）
        private bool DeleteMain(TypeInit type, _TypeExt typeExt, BaseListView listView, BaseListView listViewNone)
        {
            InitModule();
            GetFileSize(type, typeExt, listView);

            // There is no overwrite callback, so deletes move files to the recycle folder without
            // asking. Afterwards the same list is reloaded from its own folder.
            bool ret = FunctionFrame(type, type, typeExt, listView,
                          new EventHandlerCallback(DeleteFile),
                          null);

            AddList(type, typeExt, listView);
            EndModule(ret);

            return ret;
        }

        // ファイルを削除する（サブ）
        private bool DeleteFile(TypeInit type, string fileName)
        {
            // While set, callBackProgressBar decodes recycle names. DeleteFile is also called by
            // CopyFile, RecycleFile and BackupRestoreFile to move an existing target aside before
            // writing.
            m_FlagDelete = true;

            bool ret = DeleteFileMain(type, fileName);

            m_FlagDelete = false;

            return ret;
        }

        // ファイルを削除する
        private bool DeleteFileMain(TypeInit type, string fileName)
        {
            string fullPath = string.Empty;

            // The recycle path is chosen first. An empty result means all 1000 candidate names
            // were taken, and the delete fails.
            RecycleFilePath = GetDeleteFullPath(fileName, type);

            //ごみ箱に運ぶファイル名がない場合
            if (RecycleFilePath == string.Empty)
            {
                return false;
            }

            if (type == TypeInit.CE)
            {
                fullPath = Path.Combine(FullPathCE, fileName);

                // A device file is copied into the PC recycle folder and then deleted on the
                // device. Because of &&, the device delete runs only after the copy succeeds.
                if (FileCE.Exists(fullPath))
                {
                    RemoteFile file = new RemoteFile();
                    return (file.CopyFileCEtoPC(fullPath, RecycleFilePath, callBackProgressBar)
                            && file.DeleteFile(fullPath));
                }
                // A file that is already gone counts as deleted.
                return true;
            }
            else
            {
                fullPath = Path.Combine(FullPathPC, fileName);
                if (File.Exists(fullPath))
                {
                    try
                    {
                        // PC files are moved, not copied. An IOException, such as an existing
                        // target or a locked file, makes this item fail.
                        File.Move(fullPath, RecycleFilePath);
                        return true;
                    }
                    catch (IOException)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // 削除用のフルパスを取得
        protected string GetDeleteFullPath(string fileName, TypeInit type)
        {
            string bufName = GetDeleteFileName(fileName, type);
            string bufPath = Path.Combine(FullPathDel, bufName);

            // The first try is the plain name. Then "-1" up to "-1000" is inserted before the
            // extension. If every candidate exists, an empty string is returned and the caller
            // aborts the delete. Outside a run the timestamp is taken again on each pass, so it
            // can change between candidates.
            for (int i = 0; i < 1000; i++)
            {
                if (!File.Exists(bufPath))
                {
                    return bufPath;
                }

                // The number is added to the original name and the prefix is built again, so every
                // candidate keeps the <time>@<side>@<name> layout.
                bufName = GetFileNameIncrement(fileName, i);
                bufName = GetDeleteFileName(bufName, type);
                bufPath = Path.Combine(FullPathDel, bufName);
            }

            return string.Empty;
        }
        /// <summary>
        /// Builds the recycle name that GetFileNameFromRecycle takes apart. Decoding stops at the
        /// second separator, so an original name that contains '@' is still recovered whole.
        /// </summary>
        private string GetDeleteFileName(string fileName, TypeInit type)
        {
            // 2013-12-01 03_09_52@PC@test
            string time = (m_DeleteTime ?? DateTime.Now).ToString(ConstTimeFormat_ToReal);
            // Records which side the file came from, so a restore can label it.
            string device = GetRecycleFileName(type);

            return time + ConstRecycleSep + device + ConstRecycleSep + fileName;
        }
        private string GetRecycleFileName(TypeInit type)
        {
            // Every side other than CE is tagged PC.
            if (type == TypeInit.CE)
            {
                return ConstRecycleCE;
            }
            else
            {
                return ConstRecyclePC;
            }
        }
        private string GetRecycleFileName(string input)
        {
            // Turns the origin label shown in the recycle list back into its stored tag; an
            // unknown label gives an empty string.
            if (input == Resources.ListView_FromCE)
            {
                return ConstRecycleCE;
            }
            else if (input == Resources.ListView_FromPC)
            {
                return ConstRecyclePC;
            }
            else
            {
                return string.Empty;
            }
        }
        private string GetRecycleListView(string input)
        {
            // The reverse of the method above; an unknown tag gives an empty label.
            if (input == ConstRecycleCE)
            {
                return Resources.ListView_FromCE;
            }
            else if (input == ConstRecyclePC)
            {
                return Resources.ListView_FromPC;
            }
            else
            {
                return string.Empty;
            }
        }
        private string GetFileNameIncrement(string fileName, int i)
        {
            // Example: "A.moj" with i = 0 gives "A-1.moj"; the number is always i + 1.
            string withoutExt = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);

            return withoutExt + "-" + (i + 1).ToString() + ext;
        }

        #endregion データを削除する

        #region データを復活させる

        // ファイルを復活させる
        protected void RecycleModule(TypeInit type, _TypeExt typeExt, BaseListView listView)
        {
            // Restoring to the device first checks that the device folder exists. Restores to the
            // PC and permanent removal (type Recycle) do not check it.
            if (type == TypeInit.CE)
            {
                if (!CheckCE_Folder())
                    return;
            }

            using (ToolProgressForm form = new ToolProgressForm())
            {
                SetProgressFormInstance(form);

                form.SetInstance(type, typeExt, listView, null);
                form.RemoteProgress += new ToolProgressForm.RemoteProgressHandler(RecycleMain);

                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }

            this.Focus();
        }

        // ファイルを復活させる（メイン）
        private bool RecycleMain(TypeInit type, _TypeExt typeExt, BaseListView listView, BaseListView listViewNone)
        {
            InitModule();
            // Names and sizes come from the recycle list (TypeInit.Recycle), while type is the
            // target side and goes to RecycleFile and the confirmation step.
            GetFileSize(TypeInit.Recycle, typeExt, listView);

            bool ret = FunctionFrame(type, TypeInit.Recycle, typeExt, listView,
                          new EventHandlerCallback(RecycleFile),
                          new EventHandlerCallback2(CheckOverWriteCallBack));

            EndModule(ret);

            return ret;
        }

        // ファイルを復活させる（サブ）
        private bool RecycleFile(TypeInit type, string fileNameRecycle)
        {
            string fileName = string.Empty;
            string recycleDate = string.Empty;
            string recycleInfo = string.Empty;
            // Gets the original name from the recycle name to build the restore target paths.
            GetFileNameFromRecycle(fileNameRecycle, ref fileName, ref recycleDate, ref recycleInfo);

            string path = Path.Combine(FullPathDel, fileNameRecycle);
            string fullPathPC = Path.Combine(FullPathPC, fileName);
            string fullPathCE = Path.Combine(FullPathCE, fileName);

            RemoteFile file = new RemoteFile();

            switch (type)
            {
                default:
                case TypeInit.PC:
                    if (File.Exists(path))
                    {
                        // An existing target is first moved into the recycle folder itself, so the
                        // current copy is kept there rather than overwritten.
                        if (File.Exists(fullPathPC))
                            if (!DeleteFile(TypeInit.PC, fileName))
                                return false;

                        // After a restore to the PC, the entry is no longer in the recycle folder.
                        File.Move(path, fullPathPC);
                        return true;
                    }
                    return true;

                case TypeInit.CE:
                    if (File.Exists(path))
                    {
                        if (FileCE.Exists(fullPathCE))
                            if (!DeleteFile(TypeInit.CE, fileName))
                                return false;

                        // A restore to the device copies the entry and leaves it in the recycle
                        // folder.
                        return file.CopyFilePCtoCE(path, fullPathCE, callBackProgressBar);
                    }
                    return true;

                // Type Recycle means removing the selected entries for good.
                case TypeInit.Recycle:
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                        return true;
                    }
                    return true;
            }
        }

        // 削除用のファイル名を取得
        private bool GetFileNameFromRecycle(string fileNameOrg, ref string fileName, ref string fileDate, ref string fileInfo)
        {
            // '@' has no special meaning in a regular expression, so the pattern matches the
            // separator character itself.
            Regex reg = new Regex(ConstRecycleSep);
            Match match = reg.Match(fileNameOrg);

            // Example: "T@PC@A" gives date ToString_View("T"), the PC origin label and name "A".
            // "T@A" gives the date and the name with no origin. The name part keeps any later
            // separators.
            if (match.Success)
            {
                // 日付
                fileDate = fileNameOrg.Substring(0, match.Index);
                fileDate = ToString_View(fileDate);

                // 場所
                int idx = match.Index + 1;

                // A second separator marks the origin part; without one, the rest of the string is
                // the file name.
                match = match.NextMatch();
                if (match.Success)
                {
                    string info = fileNameOrg.Substring(idx, match.Index - idx);
                    fileInfo = GetRecycleListView(info);
                    idx = match.Index + 1;
                }

                // ファイル名
                fileName = fileNameOrg.Substring(idx, fileNameOrg.Length - idx);
                return true;
            }
            else
            {
                fileName = string.Empty;
                fileDate = string.Empty;
                fileInfo = string.Empty;
                return false;
            }
        }

        #endregion データを削除する

        #region ファイルのラベル編集

        // ファイルのラベル編集
        protected bool EditModule(TypeInit type, _TypeExt typeExt, BaseListView listView, string fileNameTo)
        {
            // Renames the first selected item and its .log companion to fileNameTo, keeping each
            // source file's extension. If the main rename fails, the companion is not touched.
            _TypeExt extMain;
            _TypeExt extSub;

            GetExt(typeExt, out extMain, out extSub);

            // Renaming always uses index 0, the first selected item.
            string fileNameFrom = GetFileName(type, extMain, listView, 0);

            bool ret = EditFile(type, fileNameFrom, fileNameTo);
            if (!ret)
                return false;

            if (extSub != _TypeExt.None)
            {
                fileNameFrom = GetFileName(type, extSub, listView, 0);

                ret = EditFile(type, fileNameFrom, fileNameTo);
                if (!ret)
                    return false;
            }

            return ret;
        }

        // ファイルのラベル編集（サブ）
        private bool EditFile(TypeInit type, string fileNameFrom, string fileNameTo)
        {
            string fileNamePath = string.Empty;
            string fileNameAfter = string.Empty;

            // fileNameTo has no extension, so the source's extension is added. Example: renaming
            // A.log to B gives B.log.
            if (type == TypeInit.CE)
            {
                fileNamePath = Path.Combine(FullPathCE, fileNameFrom);
                fileNameAfter = Path.Combine(FullPathCE, fileNameTo);
                string ext = Path.GetExtension(fileNamePath);
                fileNameAfter = fileNameAfter + ext;

                // A missing source counts as success.
                if (FileCE.Exists(fileNamePath))
                {
                    if (File.Exists(fileNameAfter))
                        return false;

                    RemoteFile file = new RemoteFile();
                    return file.MoveFile(fileNamePath, fileNameAfter);
                }
                return true;
            }
            else
            {
                fileNamePath = Path.Combine(FullPathPC, fileNameFrom);
                fileNameAfter = Path.Combine(FullPathPC, fileNameTo);
                string ext = Path.GetExtension(fileNamePath);
                fileNameAfter = fileNameAfter + ext;

                if (File.Exists(fileNamePath))
                {
                    // If the target name already exists, the rename is refused rather than
                    // replacing that file.
                    if (File.Exists(fileNameAfter))
                        return false;

                    try
                    {
                        File.Move(fileNamePath, fileNameAfter);
                    }
                    catch (IOException)
                    {
                        return false;
                    }

                    return true;
                }
                return true;
            }
        }

        #endregion ファイルのラベル編集

        #region データをバックアップする

        // ファイルをバックアップ、復元する
        protected void BackupRestoreModule(TypeInit type, _TypeExt typeExt, 
            BaseListView listViewA, BaseListView listViewB)
        {
            // Only a restore to the device checks that the device folder exists.
            if (type == TypeInit.RestorePCtoCE)
            {
                if (!CheckCE_Folder())
                    return;
            }

            using (ToolProgressForm form = new ToolProgressForm())
            {
                SetProgressFormInstance(form);

                form.SetInstance(type, typeExt, listViewA, listViewB);
                form.RemoteProgress += new ToolProgressForm.RemoteProgressHandler(BackupRestoreMain);

                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }

            this.Focus();
        }

        // ファイルをバックアップする、復元する（メイン）
        private bool BackupRestoreMain(TypeInit type, _TypeExt typeExt, BaseListView listViewA, BaseListView listViewB)
        {
            InitModule();
            GetFileSize(type, typeExt, listViewA);

            // A new backup gets a folder named after the current time, inside the subfolder for
            // its source. The folder is created before the loop, so every item of the run lands in
            // the same folder.
            if (type == TypeInit.BackupCEtoPC || type == TypeInit.BackupPCtoPC)
            {
                PathBackup = DateTime.Now.ToString(ConstTimeFormat_ToReal);

                if (type == TypeInit.BackupPCtoPC)
                    PathBackupType = ConstPathBackupPC;

                if (type == TypeInit.BackupCEtoPC)
                    PathBackupType = ConstPathBackupCE;

                if (!Directory.Exists(FullPathBackup))
                    Directory.CreateDirectory(FullPathBackup);
            }

            bool ret = FunctionFrame(type, type, typeExt, listViewA,
                          new EventHandlerCallback(BackupRestoreFile),
                          new EventHandlerCallback2(CheckOverWriteCallBack));

            // After the run the receiving side's list is reloaded. For backups that is the backup
            // folder list, which now shows the new backup because PathBackup still holds its name.
            TypeInit typeDir;
            switch (type)
            {
                case TypeInit.RestorePCtoCE:
                    typeDir = TypeInit.CE;
                    break;
                case TypeInit.RestorePCtoPC:
                    typeDir = TypeInit.PC;
                    break;
                default:
                    typeDir = TypeInit.BackupCEtoPC;
                    break;
            }

            AddList(typeDir, typeExt, listViewB);
            EndModule(ret);

            return ret;
        }

        // ファイルをバックアップする、復元する（サブ）
        private bool BackupRestoreFile(TypeInit type, string fileName)
        {
            string pathFrom = string.Empty;
            string pathTo = string.Empty;

            RemoteFile file = new RemoteFile();

            // Each case pairs a source folder with a target folder. The plain CE and PC values
            // share the device-backup and device-restore cases.
            switch (type)
            {
                case TypeInit.CE:
                case TypeInit.BackupCEtoPC:
                    pathFrom = Path.Combine(FullPathCE, fileName);
                    pathTo = Path.Combine(FullPathBackup, fileName);
                    if (!Directory.Exists(FullPathBackup))
                        Directory.CreateDirectory(FullPathBackup);

                    if (FileCE.Exists(pathFrom))
                    {
                        if (File.Exists(pathTo))
                            if (!DeleteFile(TypeInit.PC, fileName))
                                return false;

                        // Copies from the device to the PC with progress reports.
                        return file.CopyFileCEtoPC(pathFrom, pathTo, callBackProgressBar);
                    }
                    return true;

                case TypeInit.BackupPCtoPC:
                    pathFrom = Path.Combine(FullPathPC, fileName);
                    pathTo = Path.Combine(FullPathBackup, fileName);
                    if (!Directory.Exists(FullPathBackup))
                        Directory.CreateDirectory(FullPathBackup);

                    if (File.Exists(pathFrom))
                    {
                        if (File.Exists(pathTo))
                            if (!DeleteFile(TypeInit.PC, fileName))
                                return false;

                        return file.CopyFilePCtoPC(pathFrom, pathTo, callBackProgressBar);
                    }
                    return true;

                case TypeInit.PC:
                case TypeInit.RestorePCtoCE:
                    pathFrom = Path.Combine(FullPathBackup, fileName);
                    pathTo = Path.Combine(FullPathCE, fileName);

                    if (File.Exists(pathFrom))
                    {
                        if (FileCE.Exists(pathTo))
                            if (!DeleteFile(TypeInit.CE, fileName))
                                return false;

                        // A restore to the device sends the backup file over the remote API.
                        return file.CopyFilePCtoCE(pathFrom, pathTo, callBackProgressBar);
                    }
                    return true;

                case TypeInit.RestorePCtoPC:
                default:
                    pathFrom = Path.Combine(FullPathBackup, fileName);
                    pathTo = Path.Combine(FullPathPC, fileName);

                    if (File.Exists(pathFrom))
                    {
                        if (File.Exists(pathTo))
                            if (!DeleteFile(TypeInit.PC, fileName))
                                return false;

                        return file.CopyFilePCtoPC(pathFrom, pathTo, callBackProgressBar);
                    }
                    return true;
            }
        }

        #endregion データをバックアップする

        #region イベントハンドラ

        // 器械側のインストール確認
        public static bool CheckInstall_LANDRiV(RemoteControl.ConnectionEventType mode)
        {
            // With the device available, the application's executable must be on the device, and
            // at least one of four registry keys read through RemoteInfo must hold a non-empty
            // value. An error state fails, and any other state passes.
            if (mode == RemoteControl.ConnectionEventType.Available)
            {
                if (!FileCE.Exists("\\Program Files\\LANDRiV\\LANDRiV.exe"))
                    return false;

                RegistryMgrCE regMgrCE = new RegistryMgrCE();

                if (!string.IsNullOrEmpty((string)regMgrCE.GetValue(RemoteInfo.RegNomad, RemoteInfo.RegAuthoCode, string.Empty)))
                    return true;
                if (!string.IsNullOrEmpty((string)regMgrCE.GetValue(RemoteInfo.RegNivo, RemoteInfo.RegAuthoCode, string.Empty)))
                    return true;
                if (!string.IsNullOrEmpty((string)regMgrCE.GetValue(RemoteInfo.RegSPS, RemoteInfo.RegAuthoCode, string.Empty)))
                    return true;
                if (!((string)regMgrCE.GetValue(RemoteInfo.RegSurveyBasic, RemoteInfo.RegAuthoCode, string.Empty) == string.Empty))
                    return true;
                return false;
            }
            else if (mode == RemoteControl.ConnectionEventType.Error)
            {
                // A connection error fails the check, so callers show a warning.
                return false;
            }
            else
            {
                return true;
            }
        }

        // ラベル編集処理
        protected void Edit_BeforeLabelEdit(BaseListView listView, LabelEditEventArgs e)
        {
            // Blocks label editing when the list is empty.
            if (listView == null)
                return;

            if (listView.Items.Count == 0)
                e.CancelEdit = true;
        }
        protected bool Edit_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit was cancelled, so false is returned. A label that
            // exactly matches another item's text (case-sensitive) is refused and the edit is
            // cancelled.
            if (e.Label != null)
            {
                foreach (ListViewItem item in ((BaseListView)sender).Items)
                    if (item.Index != e.Item && item.Text == e.Label)
                    {
                        MesBox.Show(Resources.WarMes_SameName, MessageBoxIcon.Exclamation);
                        e.CancelEdit = true;
                        return false;
                    }
                return true;
            }
            return false;
        }

        // キー処理
        protected void Edit_KeyUp(object sender, KeyEventArgs e, TypeInit type)
        {
            // F2 starts editing the focused item only if the list allows label editing. Delete
            // asks for confirmation and then deletes every selected item, not just the focused
            // one, using the extension in TypeExt.
            BaseListView listView = (BaseListView)sender;

            // 名前変更 編集
            if (e.KeyCode == Keys.F2)
            {
                if (listView.Items.Count == 0)
                    return;

                if (listView.FocusedItem != null)
                {
                    if (listView.LabelEdit)
                        listView.FocusedItem.BeginEdit();
                }
            }
            // 名前変更 削除
            else if (e.KeyCode == Keys.Delete)
            {
                if (listView.Items.Count == 0)
                    return;

                if (listView.FocusedItem != null)
                {
                    if (DialogResult.Yes == MesBox.Show(Resources.QueMes_DeleteJobFile, MessageBoxIcon.Question))
                    {
                        DeleteModule(type, TypeExt, listView);
                    }
                }
            }
        }

        // 選択データチェック
        protected bool CheckSelected(BaseListView listView)
        {
            // A null list counts as one selection, so this passes for list-free runs.
            bool hasSelection = (GetListViewSelectedItems(listView) != 0);

            if (!hasSelection)
            {
                MesBox.Show("データを選択してください。", MessageBoxIcon.Exclamation);
            }

            return hasSelection;
        }

        // ファイルの上書き確認
        protected bool CheckOverWrite(BaseListView listViewFrom, BaseListView listViewTo)
        {
            // 上書きチェック
            for (int i = 0; i < listViewFrom.SelectedItems.Count; i++)
            {
                CheckOverWrite(listViewTo, listViewFrom.SelectedItems[i].Text);
            }
            return true;
        }
        /// <summary>
        /// True when any item in the target list has exactly this text.
        /// </summary>
        private bool CheckOverWrite(BaseListView listViewTo, string pointName)
        {
            // 上書きチェック
            for (int i = 0; i < listViewTo.Items.Count; i++)
            {
                if (listViewTo.Items[i].Text == pointName)
                    return true;
            }
            return false;
        }

        // 対象フォルダ有無絵チェック(器械)
        private bool CheckCE_Folder()
        {
            // FullPathCE already falls back to the default folder, so this fails only when both
            // the stored folder and the default folder are missing on the device.
            if (!DirectoryCE.Exists(FullPathCE))
            {
                MesBox.Show(Resources.WarMes_NoCEFolder, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        // アイコンの取得
        protected void SetIcon(PictureBox pictureBox)
        {
            // Copies the device's icon to the PC, loads it through the shell image list, and
            // deletes the local copy. If the device has no icon file, the default icon file is
            // used instead.
            if (remoteControl.ConnectionState == RemoteControl.ConnectionEventType.Available)
            {
                string sourceFile = "\\Windows\\sync.ico";

                if (!FileCE.Exists(sourceFile))
                {
                    // アイコンがない場合
                    Icon defaultIcon = GetIcon(IconDefaultPath, LorroTor.Controls.SystemImageListSize.ExtraLargeIcons);
                    pictureBox.Image = defaultIcon.ToBitmap();
                    return;
                }

                RemoteFile file = new RemoteFile();

                // Each call after the first uses a new local file name. Example: the first call
                // uses sync.ico and sets FileCount to 1; the second deletes sync.ico and then uses
                // sync1.ico.
                if (File.Exists(IconPath))
                    File.Delete(IconPath);

                if (FileCount != 0)
                    IconPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "sync" + FileCount + ".ico");
                FileCount++;

                // No progress callback is passed, so this copy does not touch the progress dialog.
                if (file.CopyFileCEtoPC(sourceFile, IconPath, null))
                {
                    Icon icon = GetIcon(IconPath, LorroTor.Controls.SystemImageListSize.ExtraLargeIcons);
                    pictureBox.Image = icon.ToBitmap();

                    File.Delete(IconPath);
                }
            }
            else
            {
                pictureBox.Image = null;
            }
        }

        // ファイルのアイコンを取得する
        private Icon GetIcon(string filename, LorroTor.Controls.SystemImageListSize size)
        {
            // The icon comes from the system image list by path, so it is the icon the shell shows
            // for that file.
            using (LorroTor.Controls.SystemImageList sil = new LorroTor.Controls.SystemImageList(size))
            {
                //ファイルやディレクトリに関連付けされたアイコンを取得する
                int index = sil.IconIndex(filename);
                return sil.Icon(index);
            }
        }

        // アイコンのパス
        private string m_iconPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "sync.ico");
        /// <summary>
        /// The local file the device icon is copied to; SetIcon changes it on each later call.
        /// </summary>
        protected string IconPath
        {
            get { return m_iconPath; }
            set { m_iconPath = value; }
        }

        // アイコンのパス
        private string IconDefaultPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "DefaultInst.ico"); }
        }

        // アイコンのパスを取得
        protected string GetIconPath()
        {
            // Gives the local icon path only when the device has the icon file; otherwise it gives
            // the default icon.
            if (!FileCE.Exists("\\Windows\\sync.ico"))
                return IconDefaultPath;

            return IconPath;
        }

        // アイコンのパス
        protected string ComputerIconPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Computer.ico"); }
        }

        // ファイル数
        private int m_FileCount = 0;
        protected int FileCount
        {
            get { return m_FileCount; }
            set { m_FileCount = value; }
        }

        // プログレスバー設定(器械)
        protected void SetProgressBarCE(ProgressBar prgBar, Label label)
        {
            // Shows the used space of the device's root volume as a percentage, along with free
            // and total space in readable units.
            if (remoteControl.ConnectionState == RemoteControl.ConnectionEventType.Available)
            {
                RemoteFile file = new RemoteFile();

                ulong x, total, free;
                if (file.GetDiskFreeSpaceEx("\\", out x, out total, out free))
                {
                    double mTotal = 0;
                    string type = string.Empty;
                    CalcSize(total, out mTotal, out type);

                    double mFree = 0;
                    string type1 = string.Empty;
                    CalcSize(free, out mFree, out type1);

                    string mes = Resources.FormatFreeSpace;
                    label.Text = string.Format(mes, mFree, type1, mTotal, type);

                    int value = 0;
                    // Example: total 1000 and free 250 gives 100 - 25 = 75. A zero total leaves
                    // the value at 0.
                    if (total != 0)
                        value = 100 - (int)(((double)free / (double)total) * 100);
                    if (value > 100)
                        value = 100;

                    prgBar.Value = value;

                    // Used space above 90 percent turns the bar red.
                    if (value > 90)
                        prgBar.ForeColor = System.Drawing.Color.Red;
                    else
                        prgBar.ForeColor = System.Drawing.SystemColors.Highlight;
                }

                prgBar.Enabled = true;
                label.Enabled = true;
            }
            else
            {
                prgBar.Enabled = false;
                prgBar.Value = 0;
                label.Text = string.Empty;
                label.Enabled = false;
            }
        }

        // プログレスバー計算
        private void CalcSize(ulong inputSize, out double size, out string format)
        {
            // Divides by 1024 at each step but moves to the next unit at 1000, so the shown number
            // stays below 1000 up to TB. Example: 5,000,000 bytes gives 4882.8 KB, then 4.77 MB.
            size = ((double)inputSize / 1024);
            format = "KB";

            if (size >= 1000)
            {
                size = size / 1024;
                format = "MB";
            }

            if (size >= 1000)
            {
                size = size / 1024;
                format = "GB";
            }

            if (size >= 1000)
            {
                size = size / 1024;
                format = "TB";
            }
        }

        // 文字列変換(見やすい)
        protected string ToString_View(string input)
        {
            // Replaces every '-' and '_' in the string. Within this class it is applied only to
            // the time part of a recycle name.
            return input.Replace("-", "/").Replace("_", ":");
        }

        // 文字列変換(本当)
        protected string ToString_Real(string input)
        {
            // The reverse of ToString_View. Applied to a whole name it would also change any '/'
            // or ':' in it, so it is used only on the time text.
            return input.Replace("/", "-").Replace(":", "_");
        }

        // モバイルDBのバージョンチェック
        protected bool CompareDBVersion()
        {
            // When the device is not connected, or it has no ini file, the versions count as
            // compatible.
            if (remoteControl.ConnectionState != RemoteControl.ConnectionEventType.Available)
                return true;

            if (!FileCE.Exists(FullPathDBIni))
                return true;
            else
                return CompareDBVersion(FullPathDBIni);
        }
        private string FullPathDBIni
        {
            get { return "\\Program Files\\LANDRiV\\Application.ini"; }
        }
        private string FullPathDBIniCE
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Application.ini"); }
        }
        private string FullPathDBIniPC
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Application.ini"); }
        }
        /// <summary>
        /// Downloads the device's ini file and reads the Database Version from it and from the PC's
        /// ini. If copying or reading fails, the result counts as compatible.
        /// </summary>
        private bool CompareDBVersion(string pathCE)
        {
            RemoteFile file = new RemoteFile();

            // Application.iniをダウンロード
            if (file.CopyFileCEtoPC(pathCE, FullPathDBIniCE, null))
            {
                VersionInfo dbCE;
                if (GetPrivateProfileString(FullPathDBIniCE, out dbCE))
                {
                    File.Delete(FullPathDBIniCE);

                    VersionInfo dbPC;
                    if (GetPrivateProfileString(FullPathDBIniPC, out dbPC))
                    {
                        // Only the whole-number parts are compared, so 3.1 and 3.9 match. A lower
                        // device version tells the user to update the device side; a higher one
                        // tells the user to update the PC side.
                        if (dbCE.VersionMajor == dbPC.VersionMajor)
                        {
                            return true;
                        }
                        else if (dbCE.VersionMajor < dbPC.VersionMajor)
                        {
                            MesBox.Show(Resources.WarMes_VersionUpLANDRiV, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MesBox.Show(Resources.WarMes_VersionUpOffice, MessageBoxIcon.Exclamation);
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        // バージョン情報
        private class VersionInfo
        {
            public double Version
            {
                get;
                set;
            }
            public int VersionMajor
            {
                // Truncation toward zero, so 3.9 gives 3.
                get { return (int)Version; }
            }
            public double VersionMinor
            {
                // Example: Version 3.2 gives about (0.2 * 10) + 0.001 = 2.001.
                get { return (Version - VersionMajor) * 10 + 0.001; }
            }
        }
        // バージョンを取得
        private bool GetPrivateProfileString(string fullPath, out VersionInfo version)
        {
            // Reads Version in the Database section through the Win32 profile API into a
            // 1024-character buffer. Double.Parse uses the current culture and throws on an empty
            // or non-numeric value.
            version = new VersionInfo();

            if (File.Exists(fullPath))
            {
                StringBuilder buf = new StringBuilder(1024);

                ProfileHandler.GetPrivateProfileString("Database", "Version",
                    "", buf, (uint)buf.Capacity, fullPath);

                string memory = buf.ToString();

                version.Version = Double.Parse( memory);

                return true;
            }
            else
                return false;
        }

        // PCのフォルダ名を取得（ファイラー呼び出し）
        protected bool FolderSelectPC()
        {
            // The chosen folder becomes both FullPathPC and the saved job path.
            FilerForm form = new FilerForm();

            form.FileChoice = FilerForm.ChoceType.Folder;
            form.InitialDirectory = JobInfoPrmIO.JobPath;
            form.FilterIndex = 0;
            form.Filter = Resources.Filter_MojFiles;

            // 入力チェック
            if (DialogResult.OK == form.ShowDialog())
            {
                FullPathPC = form.InitialDirectory;
                JobInfoPrmIO.JobPath = form.InitialDirectory;
                return true;
            }

            return false;
        }

        // 器械のフォルダ名を取得（ファイラー呼び出し）
        protected bool FolderSelectCE()
        {
            // The dialog writes the choice back into prm. Assigning FullPathCE then checks that
            // folder and saves it in the job settings.
            FilerPrm prm = new FilerPrm();
            prm.InitialDirectory = FullPathCE;
            prm.FilterIndex = 0;
            prm.Filter = Resources.Filter_MojFiles;

            using (FolderSelectFormCE form = new FolderSelectFormCE(prm))
            {
                // 入力チェック
                if (DialogResult.OK == form.ShowDialog())
                {
                    FullPathCE = prm.InitialDirectory;
                    return true;
                }

                return false;
            }
        }

        // RemoteAPIの初期化と終了
        private bool RemoteInit()
        {
            // Ends any existing session before starting a new one. If the start fails, a message
            // is shown and false is returned.
            m_RemoteFile.RapiUninit();
            UInt32 localVer = 0;
            if (!m_RemoteFile.RapiInitEx(5000, ref localVer))
            {
                MesBox.Show(Resources.WarMes_FailedConnect, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        private void RemoteUninit()
        {
            m_RemoteFile.RapiUninit();
        }

        #endregion イベントハンドラ

        #region ユーザ処理

        // 開始ハンドラ
        private void form_Load(object sender, EventArgs e)
        {
            // Sets up the PC-side folders: the job folder, then Documents\<app>\<System> with
            // Recycle and Backup inside. An exception shows a message and skips the remaining
            // steps, although CreateDirectory itself ignores errors.
            try
            {
                string pathPC = JobInfoPrmIO.JobPath;
                this.FullPathPC = pathPC;

                // PC フォルダ生成
                CreateDirectory(pathPC);

                // 送信用
                string pathPCOffice = Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal), ConstPathLANDRiV);
                pathPCOffice = Path.Combine(pathPCOffice, ConstPathLDOffice);

                // フォルダ生成
                CreateDirectory(pathPCOffice);

                // 削除（送信用）
                this.FullPathDel = Path.Combine(pathPCOffice, ConstPathRecycle);
                CreateDirectory(FullPathDel);   // フォルダ生成

                // バックアップ
                this.FullPathBackup = Path.Combine(pathPCOffice, ConstPathBackup);
                // The setter stores only the base, but the getter adds PathBackupType and
                // PathBackup. The folder created here is that combined path, which is plain Backup
                // when both are empty.
                CreateDirectory(FullPathBackup);// フォルダ生成

                // イベント発生
                OnSetControlEnabled(remoteControl.ConnectionState);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void CreateDirectory(string fullPath)
        {
            // Errors are ignored, so a folder that cannot be created shows up later only as a
            // missing folder.
            try
            {
                if (!Directory.Exists(fullPath))
                    Directory.CreateDirectory(fullPath);
            }
            catch
            {
            }
        }

        // 接続情報 変更ハンドラ
        private void remoteControl_ConnectionChanged(object sende, RemoteControl.ConnectionEventArgs e)
        {
            try
            {
                // Forwarded only while the monitor's thread is running. The current
                // ConnectionState is sent, not the event arguments.
                if (remoteControl.IsThreadStart)
                {
                    this.InvokeConnectionChanged(new ConnectionChangedHandler(ConnectionChanged), remoteControl.ConnectionState);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// The derived form's connection hook runs before its control-enabling hook.
        /// </summary>
        private void ConnectionChanged(RemoteControl.ConnectionEventType input)
        {
            OnRemoteControlConnectionChanged();
            OnSetControlEnabled(input);
        }

        // 非同期でメソッドを運ぶ
        private void InvokeConnectionChanged(ConnectionChangedHandler method, RemoteControl.ConnectionEventType info)
        {
            // Invoke is synchronous, so the calling thread waits until the UI thread has handled
            // the change.
            if (this.InvokeRequired)
            {
                ConnectionChangedHandler _method = new ConnectionChangedHandler(method);
                this.Invoke(_method, new object[] { info });
            }
            else
            {
                method(info);
            }
        }

        //非同期用デリゲート
        private delegate void ConnectionChangedHandler(RemoteControl.ConnectionEventType info);

        // CE側の空き容量 変更ハンドラ
        private void remoteControl_StorageFreeSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (remoteControl.IsThreadStart)
                {
                    // Here the sender is the storage data itself, not the source object, and it is
                    // cast to STORE_INFORMATION.
                    Win32RemoteAPI.STORE_INFORMATION info = (Win32RemoteAPI.STORE_INFORMATION)sender;
                    this.InvokeStorageFreeSizeChanged(new StorageFreeSizeChangedHandler(OnRemoteControlStorageFreeSizeChanged), info);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 非同期でメソッドを運ぶ
        private void InvokeStorageFreeSizeChanged(StorageFreeSizeChangedHandler method, Win32RemoteAPI.STORE_INFORMATION info)
        {
            // The same synchronous move to the UI thread as InvokeConnectionChanged, used for
            // storage changes.
            if (this.InvokeRequired)
            {
                StorageFreeSizeChangedHandler _method = new StorageFreeSizeChangedHandler(method);
                this.Invoke(_method, new object[] { info });
            }
            else
            {
                method(info);
            }
        }

        /// <summary>
        /// Delegate type for passing the storage data through Invoke.
        /// </summary>
        private delegate void StorageFreeSizeChangedHandler(Win32RemoteAPI.STORE_INFORMATION info);

        // ファイル処理用デリゲート
        private delegate bool EventHandlerCallback(TypeInit type, string fileName);

        // 上書き確認用デリゲート
        private delegate bool EventHandlerCallback2(TypeInit typeDir, TypeInit type, string fileName, int count, ref bool flag);

        #region 実装部

        // 各フォームで実装する接続情報 変更ハンドラ
        protected virtual void OnRemoteControlConnectionChanged()
        {
        }

        // 各フォームで実装するCE側の空き容量 変更ハンドラ
        protected virtual void OnRemoteControlStorageFreeSizeChanged(Win32RemoteAPI.STORE_INFORMATION info)
        {
        }

        // 各フォームで実装するコントロールの有効状態設定
        protected virtual void OnSetControlEnabled(RemoteControl.ConnectionEventType value)
        {
        }

        #endregion 実装部

        #endregion ユーザ処理

        #region デザイナ

        /// <summary>
        /// Disposing components also disposes remoteControl, which it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: remoteControl is created inside components, its storage and connection
        /// events are connected, and form_Load is attached to Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.remoteControl = new RemoteControl(this.components);
            this.SuspendLayout();
            // 
            // remoteControl
            // 
            this.remoteControl.StorageFreeSizeChanged += new System.EventHandler(this.remoteControl_StorageFreeSizeChanged);
            this.remoteControl.ConnectionChanged += new RemoteControl.ConnectionEventHandler(this.remoteControl_ConnectionChanged);
            // 
            // BaseRemoteJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "BaseRemoteJobForm";
            this.PanelButtonOK = false;
            this.Text = "BaseForm";
            this.Load += new System.EventHandler(this.form_Load);
            this.ResumeLayout(false);
        }

        #endregion デザイナ
    }
}
