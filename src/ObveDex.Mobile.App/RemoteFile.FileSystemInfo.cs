/*
 * Mirrors the System.IO Directory, DirectoryInfo, FileInfo and FileSystemInfo members for paths on
 * the connected CE device. Lookups go through RemoteFile's FindFileFirst/FindFileNext search.
 * FileInfoCE.GetFileInfoCE takes a one-entry snapshot of a path, and DirectoryInfoCE lists a
 * directory with repeated FindFileNext calls, turning each entry into a FileInfoCE or
 * DirectoryInfoCE. These objects are snapshots from when they were built and do not refresh. Each
 * DirectoryCE time setter rewrites all three file times through RemoteFile.SetFileTime, keeping
 * the two it does not change from a fresh snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CE端末でのDirectoryクラスのメソッドを提供する。
    /// </summary>
    static class DirectoryCE
    {
        /// <summary>
        /// 指定したパスにすべてのディレクトリとサブディレクトリを作成する。
        /// </summary>
        /// <param name="path">ディレクトリを作成する対象となるパス。</param>
        /// <returns>指定したパスのディレクトリへの参照を返す DirectoryInfo オブジェクト。</returns>
        public static DirectoryInfoCE CreateDirectory(string path)
        {
            // The result of the remote create is not checked; the returned DirectoryInfoCE queries
            // the device, so its Exists shows whether the directory is actually there.
            RemoteFile remoteFile = new RemoteFile();
            remoteFile.CreateDirectory(path);

            return new DirectoryInfoCE(path);
        }

        /// <summary>
        /// パスにある empty のディレクトリを削除する。
        /// </summary>
        /// <param name="path">削除するディレクトリの名前。</param>
        public static void Delete(string path)
        {
            FileCE.CheckExsitFile(path);

            RemoteFile remoteFile = new RemoteFile();
            remoteFile.DeleteDirectory(path);
        }

        /// <summary>
        /// パスにディレクトリが存在すれば trueを返す。
        /// </summary>
        /// <param name="path">チェック対象のディレクトリパス。</param>
        /// <returns>指定したパスのディレクトリが存在していれば true。それ以外は false。</returns>
        public static bool Exists(string path)
        {
            // A single search on the path; a plain file at that path yields false because the
            // Directory attribute is required.
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            return fileInfo.Exists && (fileInfo.Attributes & FileAttributes.Directory) != 0;
        }

        /// <summary>
        /// パスにあるディレクトリ、またはファイルの時間を取得する。
        /// </summary>
        /// <param name="path">作成時刻を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>パスにある作成時刻。</returns>
        public static DateTime GetCreationTime(string path)
        {
            // A missing path gives the zero-tick time set by FileInfoCE.Clear, converted to local
            // time, rather than an exception.
            return FileInfoCE.GetFileInfoCE(path).CreationTime;
        }

        /// <summary>
        /// パスにあるディレクトリ、またはファイルの時間をUTC形式で取得する。
        /// </summary>
        /// <param name="path">作成時刻を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>パスにある作成時刻。</returns>
        public static DateTime GetCreationTimeUtc(string path)
        {
            // Returns the stored UTC value directly; for a missing path this is a zero-tick
            // DateTime.
            return FileInfoCE.GetFileInfoCE(path).CreationTimeUtc;
        }

        /// <summary>
        /// 指定したディレクトリ配下のディレクトリを取得する。
        /// </summary>
        /// <param name="initPath">ディレクトリ配下に含まれるディレクトリの取得を開始するディレクトリパス。</param>
        /// <returns>指定したディレクトリに含まれるディレクトリ配下のディレクトリの名前。</returns>
        public static string[] GetDirectories(string initPath)
        {
            // If initPath does not exist, the search finds nothing and an empty array comes back.
            DirectoryInfoCE info = new DirectoryInfoCE(initPath);

            DirectoryInfoCE[] retList = info.GetDirectories();

            if (retList == null)
            {
                return new string[0];
            }

            List<string> list = new List<string>();

            for (int i = 0; i < retList.Length; i++)
            {
                // The entries are already limited to directories, so this filter keeps all of
                // them.
                if ((retList[i].Attributes & FileAttributes.Directory) != 0)
                {
                    // Adds the entry's Name, which for these entries is the leaf name from the
                    // search, not a full path.
                    list.Add(retList[i].Name);
                }
            }

            string[] path = new string[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                path[i] = list[i];
            }

            return path;
        }

        /// <summary>
        /// 指定したディレクトリ、またはファイルの最終アクセス日時を取得する。
        /// </summary>
        /// <param name="path">アクセス日時を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>指定のディレクトリ、またはファイルの最終アクセス日時。</returns>
        public static DateTime GetLastAccessTime(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).LastAccessTime;
        }

        /// <summary>
        /// 指定したディレクトリ、またはファイルの最終アクセス日時をUTC形式で取得する。
        /// </summary>
        /// <param name="path">アクセス日時を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>指定のディレクトリ、またはファイルの最終アクセス日時。</returns>
        public static DateTime GetLastAccessTimeUtc(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).LastAccessTimeUtc;
        }

        /// <summary>
        /// 指定したディレクトリ、またはファイルが最後に書き込みされた日時を取得する。
        /// </summary>
        /// <param name="path">書込み日時を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>指定のディレクトリ、またはファイルが最後に書き込みされた日時。</returns>
        public static DateTime GetLastWriteTime(string path)
        {
            // Each of these getters runs its own device search, so reading several times costs one
            // search per call.
            return FileInfoCE.GetFileInfoCE(path).LastWriteTime;
        }

        /// <summary>
        /// 指定したディレクトリ、またはファイルが最後に書き込みされた日時をUTC形式で取得する。
        /// </summary>
        /// <param name="path">書込み日時を取得したいファイルまたはディレクトリへのパス。</param>
        /// <returns>指定のディレクトリ、またはファイルが最後に書き込みされた日時。</returns>
        public static DateTime GetLastWriteTimeUtc(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).LastWriteTimeUtc;
        }

        /// <summary>
        /// ファイルまたはディレクトリとその内容を、新しい場所へ移動する。
        /// </summary>
        /// <param name="sourceDirName">移動するファイルまたはディレクトリのパス。</param>
        /// <param name="destDirName">sourceDirName の新しい場所へのパス。</param>
        public static void Move(string sourceDirName, string destDirName)
        {
            RemoteFile remoteFile = new RemoteFile();
            // Directories and files are moved by the same RemoteFile.MoveFile call.
            remoteFile.MoveFile(sourceDirName, destDirName);
        }

        /// <summary>
        /// 指定したパスで、ディレクトリの作成日時を設定する。
        /// </summary>
        /// <param name="path">日時属性を設定するディレクトリのパス。</param>
        /// <param name="creationTime">ディレクトリの作成日時と時刻。</param>
        public static void SetCreationTime(string path, DateTime creationTime)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            // Nothing happens when the path is missing, and no error is reported.
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                // The new local time is converted to UTC; the access and write times are written
                // back unchanged from the snapshot.
                remoteFile.SetFileTime(path, RemoteFile.LocalTimeToUtc(creationTime), fileInfo.LastAccessTimeUtc, fileInfo.LastWriteTimeUtc);
            }
        }

        /// <summary>
        /// 指定したパスで、ディレクトリの作成日時をUTC形式に設定する。
        /// </summary>
        /// <param name="path">日時属性を設定するディレクトリのパス。</param>
        /// <param name="creationTimeUtc">ディレクトリの作成日時と時刻。</param>
        public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                // The value is passed through without conversion, so it must already be UTC.
                remoteFile.SetFileTime(path, creationTimeUtc, fileInfo.LastAccessTimeUtc, fileInfo.LastWriteTimeUtc);
            }
        }

        /// <summary>
        /// 指定したパスで、ディレクトリのアクセス日時を設定する。
        /// </summary>
        /// <param name="path">ディレクトリのパス。</param>
        /// <param name="lastAccessTime">ディレクトリにアクセスした最後の日時。</param>
        public static void SetLastAccessTime(string path, DateTime lastAccessTime)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                // Same pattern as SetCreationTime, with only the access time replaced.
                remoteFile.SetFileTime(path, fileInfo.CreationTimeUtc, RemoteFile.LocalTimeToUtc(lastAccessTime), fileInfo.LastWriteTimeUtc);
            }
        }

        /// <summary>
        ///指定したパスで、ディレクトリのアクセス日時をUTC形式で設定する。
        /// </summary>
        /// <param name="path">ディレクトリのパス。</param>
        /// <param name="lastAccessTimeUtc">ディレクトリにアクセスした最後の日時。</param>
        public static void SetLastAccessTimeUtc(string path, DateTime lastAccessTimeUtc)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                // UTC variant: the value is used as given.
                remoteFile.SetFileTime(path, fileInfo.CreationTimeUtc, lastAccessTimeUtc, fileInfo.LastWriteTimeUtc);
            }
        }

        /// <summary>
        /// 指定したパスで、ディレクトリに最後に書き込みを行った日時を設定する。
        /// </summary>
        /// <param name="path">ディレクトリのパス。</param>
        /// <param name="lastWriteTime">ディレクトリに加えられる前の、ディレクトリの最終書き込み時刻。</param>
        public static void SetLastWriteTime(string path, DateTime lastWriteTime)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                remoteFile.SetFileTime(path, fileInfo.CreationTimeUtc, fileInfo.LastAccessTimeUtc, RemoteFile.LocalTimeToUtc(lastWriteTime));
            }
        }

        /// <summary>
        /// 指定したパスで、ディレクトリに最後に書き込みを行った日時をUTC形式で設定する。
        /// </summary>
        /// <param name="path">ディレクトリのパス。</param>
        /// <param name="lastWriteTimeUtc">ディレクトリに加えられる前の、ディレクトリの最終書き込み時刻。</param>
        public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                RemoteFile remoteFile = new RemoteFile();
                remoteFile.SetFileTime(path, fileInfo.CreationTimeUtc, fileInfo.LastAccessTimeUtc, lastWriteTimeUtc);
            }
        }
    }

    /// <summary>
    /// ディレクトリに関する情報を取得する。CE版
    /// </summary>
    sealed class DirectoryInfoCE : FileSystemInfoCE
    {
        /// <summary>
        /// ディレクトリが存在するかの情報を保持
        /// </summary>
        bool m_Exists = false;

        /// <summary>
        /// ディレクトリ名を格納
        /// </summary>
        string m_Name = string.Empty;

        /// <summary>
        /// ディレクトリ情報を提供するラッパークラスのコンストラクタ。
        /// </summary>
        /// <param name="path"></param>
        public DirectoryInfoCE(string path)
        {
            // FullName is the path exactly as given. The constructor queries the device once and
            // sets only existence, leaving Name empty and the attributes and times at their
            // defaults.
            FullName = path;

            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            if (fileInfo.Exists)
            {
                // A path that exists but is a file counts as not existing for a DirectoryInfoCE.
                m_Exists = (fileInfo.Attributes & FileAttributes.Directory) != 0;
            }
            else
            {
                m_Exists = false;
            }
        }

        /// <summary>
        /// ディレクトリが存在しているかの情報を取得する。
        /// </summary>
        /// <returns>指定したパスのディレクトリが存在していれば true。それ以外は false。</returns>
        public override bool Exists
        {
            get { return m_Exists; }
        }

        /// <summary>
        /// ディレクトリの名前を表す文字列 (読み取り専用)。
        /// </summary>
        public override string Name
        {
            // Empty for instances built from a path; only entries produced by GetDirectories or
            // GetFileSystemInfos carry a name.
            get { return m_Name; }
        }

        /// <summary>
        /// 対象ディレクトリ配下のディレクトリを取得する
        /// </summary>
        /// <returns></returns>
        public DirectoryInfoCE[] GetDirectories()
        {
            // Passing true keeps only entries with the Directory attribute.
            FileInfoCE[] fileList = GetFileInfoArr("*.*", true);

            DirectoryInfoCE[] infoList = new DirectoryInfoCE[fileList.Length];

            for (int i = 0; i < fileList.Length; i++)
            {
                // Each conversion constructs a DirectoryInfoCE, which queries the device once more
                // per entry.
                infoList[i] = FileInfoCEtoDirectoryInfoCE(fileList[i]);
            }

            return infoList;
        }

        /// <summary>
        /// 現在のディレクトリからファイルの一覧を返す。
        /// </summary>
        /// <returns>現在のディレクトリ内にあるファイルの一覧を表す、型指定のない FileInfo オブジェクトの配列。</returns>
        public FileInfoCE[] GetFiles()
        {
            return GetFiles("*.*");
        }

        /// <summary>
        /// 指定した検索パターンに一致するファイルの一覧を現在のディレクトリから返す。
        /// </summary>
        /// <param name="searchPattern">パスにあるファイルを検索するための検索文字列。</param>
        /// <returns>指定した検索パターンに一致するファイルの一覧を表す、型指定のない FileInfo オブジェクトの配列。</returns>
        public FileInfoCE[] GetFiles(string searchPattern)
        {
            // Passing false keeps only non-directory entries, so subdirectories never appear here.
            return GetFileInfoArr(searchPattern, false);
        }

        /// <summary>
        /// Searches FullName joined with the pattern and keeps entries whose Directory attribute
        /// matches mode (true for directories, false for files); returns an empty array when
        /// nothing matches or the directory is missing.
        /// </summary>
        private FileInfoCE[] GetFileInfoArr(string searchPattern, bool mode)
        {
            List<FileInfoCE> list = new List<FileInfoCE>();

            RemoteFile remotefile = new RemoteFile();
            FileInfoCE fileInfo = new FileInfoCE();

            // Path.Combine returns searchPattern itself if it is rooted.
            string findPath = Path.Combine(FullName, searchPattern);

            Boolean isSearch = remotefile.FindFileFirst(findPath, ref fileInfo);
            if (isSearch)
            {
                if (IsAddList(fileInfo, mode))
                {
                    list.Add(fileInfo);
                }
                while (true)
                {
                    // A fresh object is needed for each entry because each one is stored in the
                    // list; reusing one would leave every slot pointing at the last entry.
                    FileInfoCE info = new FileInfoCE();
                    Boolean isNext = remotefile.FindFileNext(ref info);
                    if (!isNext)
                    {
                        break;
                    }
                    if (IsAddList(info, mode))
                    {
                        list.Add(info);
                    }
                }
            }
            // The search is closed whether or not the first find succeeded.
            remotefile.FindFileClose();

            FileInfoCE[] ret = new FileInfoCE[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                ret[i] = list[i];
            }
            list.Clear();

            return ret;
        }

        private bool IsDirectory(FileInfoCE data)
        {
            return (data.Attributes & FileAttributes.Directory) != 0;
        }

        private bool IsAddList(FileInfoCE data, bool mode)
        {
            //モードによってディレクトリのみ、ファイルのみを判定する
            if (mode)
            {
                // ディレクトリのみ出力
                if (IsDirectory(data))
                {
                    return true;
                }
            }
            else
            {
                // ファイルのみ出力
                if (!IsDirectory(data))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 現在のディレクトリ内の、すべてのファイルとサブディレクトリを取得する。
        /// </summary>
        /// <returns>現在のディレクトリ内の、すべてのファイルとサブディレクトリを表す型指定のない FileSystemInfo 項目の配列。</returns>
        public FileSystemInfoCE[] GetFileSystemInfos()
        {
            // This overload uses the same default pattern as GetFiles.
            return GetFileSystemInfos("*.*");
        }

        /// <summary>
        /// 指定した検索条件に一致する、ファイル、またはサブディレクトリの型指定されていない配列を返す。
        /// </summary>
        /// <param name="searchPattern">パスにあるファイルとディレクトリを検索するための検索文字列。</param>
        /// <returns>指定した検索条件に一致するすべてのファイルまたはサブディレクトリの、型指定のない配列。</returns>
        public FileSystemInfoCE[] GetFileSystemInfos(string searchPattern)
        {
            // Directories are listed first, followed by files.
            FileInfoCE[] dirList = GetFileInfoArr(searchPattern, true);
            // This is a second, separate device search, so the directory part and the file part
            // come from two passes.
            FileInfoCE[] fileList = GetFiles(searchPattern);

            // Example: 2 directories and 3 files give a 5-slot array, with the files at indexes 2
            // to 4.
            FileSystemInfoCE[] infoList = new FileSystemInfoCE[dirList.Length + fileList.Length];

            for (int i = 0; i < dirList.Length; i++)
            {
                infoList[i] = FileInfoCEtoDirectoryInfoCE(dirList[i]);
            }

            for (int i = 0; i < fileList.Length; i++)
            {
                infoList[dirList.Length + i] = fileList[i];
            }

            return infoList;
        }

        /// <summary>
        /// ディレクトリを作成する。
        /// </summary>
        public void Create()
        {
            // Goes through DirectoryCE, so no result is returned and this instance's Exists is not
            // refreshed.
            DirectoryCE.CreateDirectory(FullName);
        }

        /// <summary>
        /// 現在の DirectoryInfo オブジェクトで表される現在のパス内のサブディレクトリを作成する。
        /// </summary>
        /// <param name="path">作成するディレクトリの名前。</param>
        /// <returns>指定したパスのディレクトリを表す、型指定のない DirectoryInfo オブジェクト。</returns>
        public DirectoryInfoCE CreateSubdirectory(string path)
        {
            // Path.Combine returns path itself if it is rooted, so a rooted argument is created as
            // given rather than under FullName.
            return DirectoryCE.CreateDirectory(Path.Combine(FullName, path));
        }

        /// <summary>
        /// ディレクトリが空の場合にのみ、ディレクトリを削除する。
        /// </summary>
        public override void Delete()
        {
            DirectoryCE.Delete(FullName);
        }

        /// <summary>
        /// 現在の DirectoryInfo インスタンスの新しい場所への移動を試みる。
        /// </summary>
        /// <param name="destDirName">移動先のディレクトリの名前と場所。</param>
        public void MoveTo(string destDirName)
        {
            // FullName is not updated after the move, so this instance still describes the old
            // path.
            DirectoryCE.Move(FullName, destDirName);
        }

        /// <summary>
        /// ディレクトリのフルパスの文字列を取得する。
        /// </summary>
        /// <returns>ディレクトリのフルパスを表す文字列。</returns>
        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// The constructor's own device query runs first; the object initializer then overwrites
        /// its results with the search entry's data and forces Exists to true. Extension comes from
        /// the name: "Data.old" gives ".old".
        /// </summary>
        private DirectoryInfoCE FileInfoCEtoDirectoryInfoCE(FileInfoCE file)
        {
            return new DirectoryInfoCE(file.FullName)
            {
                m_Exists = true,
                m_Name = file.Name,
                Attributes = file.Attributes,
                Extension = Path.GetExtension(file.Name),
                FullName = file.FullName,
                CreationTimeUtc = file.CreationTimeUtc,
                LastAccessTimeUtc = file.LastAccessTimeUtc,
                LastWriteTimeUtc = file.LastWriteTimeUtc
            };
        }
    }

    /// <summary>
    /// ファイルに関する情報を取得する。CE版。
    /// </summary>
    class FileInfoCE : FileSystemInfoCE
    {
        /// <summary>
        /// 対象ファイルが存在するかの状態を保持とする
        /// </summary>
        bool m_Exists = false;

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        long m_FileSize;

        /// <summary>
        /// ディレクトリ名
        /// </summary>
        string m_DirectoryName = string.Empty;

        /// <summary>
        /// ファイル名
        /// </summary>
        string m_Name = string.Empty;

        /// <summary>
        /// ファイル情報を提供するラッパークラスのコンストラクタ。
        /// </summary>
        public FileInfoCE()
        {
            // An empty instance used as the ref target for searches; Exists stays false until
            // SetFileInfoData fills it.
            FullName = string.Empty;
        }

        /// <summary>
        /// ファイルに関する情報を取得する。CE版。
        /// </summary>
        /// <param name="fileName">ファイルのフルパス</param>
        public FileInfoCE(string fileName)
        {
            // Only FullName is set and no device query runs, so Exists stays false and Name stays
            // empty; GetFileInfoCE is the way to get a populated instance.
            FullName = fileName;
        }

        /// <summary>
        /// 親ディレクトリのインスタンスを取得する。
        /// </summary>
        public DirectoryInfoCE Directory
        {
            // Builds a new DirectoryInfoCE, and so queries the device, on every access.
            get { return new DirectoryInfoCE(Path.GetDirectoryName(FullName)); }
        }

        /// <summary>
        /// 親ディレクトリのフルパスを表す文字列を取得する。
        /// </summary>
        public string DirectoryName
        {
            // Set only by SetFileInfoData, to the directory passed there, and by Clear.
            get { return m_DirectoryName; }
            private set { m_DirectoryName = value; }
        }

        /// <summary>
        /// ファイルが存在するかどうかを表す値を取得する。
        /// </summary>
        public override bool Exists
        {
            get { return m_Exists; }
        }

        /// <summary>
        /// ファイルの読み取り専用かどうかを表す値を取得、または設定する。
        /// </summary>
        public bool IsReadOnly
        {
            // SetFileInfoData only ever sets it to true; only Clear resets it to false.
            get;
            set;
        }

        /// <summary>
        /// ファイルのサイズを取得する。
        /// </summary>
        public long Length
        {
            // Combined from the 32-bit high and low size halves in SetFileInfoData.
            get { return m_FileSize; }
            private set { m_FileSize = value; }
        }

        /// <summary>
        /// ファイルの名前を表す文字列 (読み取り専用)。
        /// </summary>
        public override string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// 既存のファイルを新しいファイルにコピーする。
        /// </summary>
        /// <param name="destFileName">コピー先の新しいファイルの名前。ディレクトリ情報を含めることはできない。</param>
        /// <returns>コピーした情報を返す。</returns>
        public FileInfo CopyTo(string destFileName)
        {
            // Overwrites an existing destination by default.
            return CopyTo(destFileName, true);
        }

        /// <summary>
        /// 既存のファイルを新しいファイルにコピーする。
        /// </summary>
        /// <param name="destFileName">コピー先の新しいファイルの名前。ディレクトリ情報を含めることはできない。</param>
        /// <param name="overwrite">コピー先のファイルが既に存在する場合は true。それ以外は false。</param>
        /// <returns>コピーした情報を返す。</returns>
        public FileInfo CopyTo(string destFileName, bool overwrite)
        {
            RemoteFile remoteFile = new RemoteFile();
            // A failed copy returns null instead of throwing.
            if (!remoteFile.CopyFile(FullName, destFileName, overwrite))
            {
                return null;
            }

            // The result is a System.IO.FileInfo built from destFileName, not a FileInfoCE.
            return new FileInfo(destFileName);
        }

        /// <summary>
        /// ファイルを完全に削除する。
        /// 削除対象のファイルが見つからない場合は例外処理の対象とならず、メソッドを終了する。
        /// </summary>
        public override void Delete()
        {
            FileCE.Delete(FullName);
        }

        /// <summary>
        /// 指定したファイル名を新しい場所に移動する。
        /// </summary>
        /// <param name="destFileName">ファイルの新しいパスおよび名前。</param>
        public void MoveTo(string destFileName)
        {
            // FullName keeps the old path after the move.
            FileCE.Move(FullName, destFileName);
        }


        /// <summary>
        /// ファイルのフルパスの文字列を取得する。
        /// </summary>
        /// <returns>ファイルのフルパスを表す文字列。</returns>
        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// FileInfoCEで取得した情報を破棄する。
        /// </summary>
        internal void Clear()
        {
            // Puts the instance into the not-found state; FullName is left as it was.
            DirectoryName = string.Empty;
            m_Name = string.Empty;
            Attributes = (FileAttributes)0;
            IsReadOnly = false;
            Length = 0;
            m_Exists = false;

            // Zero ticks stands for an unknown time.
            CreationTimeUtc = new DateTime(0);
            LastAccessTimeUtc = new DateTime(0);
            LastWriteTimeUtc = new DateTime(0);
        }

        /// <summary>
        /// 取得した情報をFileInfoCEに展開する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        internal void SetFileInfoData(string path, Win32RemoteAPI.CE_FIND_DATA data)
        {
            // DirectoryName takes path as passed, and FullName joins it with the found name.
            DirectoryName = path;
            FullName = Path.Combine(path, data.Name);
            m_Name = data.Name;
            Attributes = (FileAttributes)data.dwFileAttributes;
            if ((this.Attributes & FileAttributes.ReadOnly) != 0)
            {
                IsReadOnly = true;
            }
            // Example: nFileSizeHigh 1 and nFileSizeLow 16 give 4294967312 bytes.
            Length = ((long)data.nFileSizeHigh << 32) + data.nFileSizeLow;
            m_Exists = true;

            // The times are stored as UTC; the local-time properties convert on each read.
            CreationTimeUtc = RemoteFile.FILETIMEtoDateTime(data.ftCreationTime);
            LastAccessTimeUtc = RemoteFile.FILETIMEtoDateTime(data.ftLastAccessTime);
            LastWriteTimeUtc = RemoteFile.FILETIMEtoDateTime(data.ftLastWriteTime);
        }

        /// <summary>
        /// 指定したパスのファイル情報を取得する。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static FileInfoCE GetFileInfoCE(string path)
        {
            // A single FindFileFirst on the path. On failure the instance is cleared, and the
            // search is closed in either case, so callers always get a non-null object and check
            // Exists.
            FileInfoCE fileInfo = new FileInfoCE();

            RemoteFile remotefile = new RemoteFile();
            if (!remotefile.FindFileFirst(path, ref fileInfo))
            {
                // Ensures the returned object reads as not found, with zero times and no
                // attributes.
                fileInfo.Clear();
            }

            remotefile.FindFileClose();

            return fileInfo;
        }

        public StreamWriter AppendText()
        {
            return null;
        }

        /// <summary>
        /// 現在のパスでファイルを作成する。
        /// </summary>
        /// <returns>新規に作成されたファイルを表すストリーム。</returns>
        public FileStream Create()
        {
            return null;
        }

        /// <summary>
        /// 現在の指定パスでファイルを作成するか、または既存のファイルを上書きする。
        /// </summary>
        /// <returns>新規に作成した場合は、新規に作成されたファイルを表すストリーム。上書きした場合は、上書きしたファイルを表すストリーム。</returns>
        public StreamWriter CreateText()
        {
            return null;
        }

        /// <summary>
        /// FileMode に規定された FileAccess.ReadWrite および FileShare.None 権限によりファイルを開く。
        /// </summary>
        /// <param name="mode">ファイルを開く方法を表す FileMode 定数。</param>
        /// <returns>指定したモードで開かれているファイルを表す、型が指定されていない FileStream オブジェクト。</returns>
        public FileStream Open(FileMode mode)
        {
            return null;
        }

        /// <summary>
        /// FileAccess および FileShare.None によって決定されたファイルアクセスで、ファイルを開く。
        /// </summary>
        /// <param name="mode">ファイルを開く方法を表す FileMode 定数。</param>
        /// <param name="access">ファイルにアクセスする方法を表す FileAccess 定数。</param>
        /// <returns>指定したモードおよびアクセスでファイル開かれている、型が指定されていない FileStream オブジェクト。</returns>
        public FileStream Open(FileMode mode, FileAccess access)
        {
            return null;
        }

        /// <summary>
        /// モード、アクセス、および共有権限を使用して指定したファイルを開く。
        /// </summary>
        /// <param name="mode">ファイルを開く方法を表す FileMode 定数。</param>
        /// <param name="access">ファイルにアクセスする方法を表す FileAccess 定数。</param>
        /// <param name="share">ファイルに対して行うアクセスの種類を表す FileShare 定数。</param>
        /// <returns>指定したモード、アクセス、および共有権限でファイル開かれている、型が指定されていない FileStream オブジェクト。</returns>
        public FileStream Open(FileMode mode, FileAccess access, FileShare share)
        {
            return null;
        }

        /// <summary>
        /// デフォルトの読み取り専用アクセスでファイルを開く。
        /// </summary>
        /// <returns>新しい読み取り専用のファイルの FileStream オブジェクト。</returns>
        public FileStream OpenRead()
        {
            return null;
        }

        /// <summary>
        /// UTF8 エンコーディングを使用し、既存のテキストファイルから読み取りを行う StreamReader を作成する。
        /// </summary>
        /// <returns>UTF8 エンコーディングを使用する StreamReader。</returns>
        public StreamReader OpenText()
        {
            return null;
        }

        /// <summary>
        /// 書き込みアクセスでファイルを開く
        /// </summary>
        /// <returns>新しい書き込み専用のファイルの FileStream オブジェクト。</returns>
        public FileStream OpenWrite()
        {
            return null;
        }

    }

    /// <summary>
    /// ファイルまたはディレクトリに関する情報を取得する。CE版。
    /// </summary>
    public abstract class FileSystemInfoCE : MarshalByRefObject
    {
        /// <summary>
        /// ファイルが存在するかを可否の情報を取得する。
        /// </summary>
        public abstract bool Exists { get; }

        /// <summary>
        /// ファイルまたはディレクトリの名前を取得する。
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// メンバを継承クラスに実装する場合、現在のファイルまたはディレクトリを削除する。
        /// </summary>
        public abstract void Delete();

        /// <summary>
        /// 属性プロパティの格納
        /// </summary>
        FileAttributes m_Attributes = FileAttributes.Archive;

        /// <summary>
        /// 拡張子部分を格納
        /// </summary>
        string m_Extension = string.Empty;

        /// <summary>
        /// フルパス情報を格納
        /// </summary>
        string m_FullName = string.Empty;

        /// <summary>
        /// 現在のファイルシステムエントリ (ファイルまたはディレクトリ) の属性を取得または設定する。
        /// </summary>
        public FileAttributes Attributes
        {
            // Defaults to Archive until a search entry or the caller sets it.
            get { return m_Attributes; }
            set { m_Attributes = value; }
        }

        /// <summary>
        /// 拡張子部分を表す文字列を取得する。
        /// </summary>
        public string Extension
        {
            get { return m_Extension; }
            protected set { this.m_Extension = value; }
        }

        /// <summary>
        /// ディレクトリまたはファイルのフルパスを取得する。
        /// </summary>
        public virtual string FullName
        {
            get { return this.m_FullName; }
            protected set { this.m_FullName = value; }
        }

        /// <summary>
        /// 作成日時をローカル時間で取得または設定する。
        /// </summary>
        public DateTime CreationTime
        {
            // Converts the stored value on each read; a zero-tick value has Kind Unspecified,
            // which ToLocalTime treats as UTC.
            get { return CreationTimeUtc.ToLocalTime(); }
            set
            {
                // ToFileTimeUtc treats a Local or Unspecified value as local time and converts it,
                // so the stored value is UTC with Kind Utc; dates before 1601 throw
                // ArgumentOutOfRangeException.
                long time = value.ToFileTimeUtc();
                CreationTimeUtc = DateTime.FromFileTimeUtc(time);
            }
        }

        /// <summary>
        /// ファイルまたはディレクトリの作成時を取得または設定する。
        /// </summary>
        DateTime m_CreationTimeUtc;
        public DateTime CreationTimeUtc
        {
            get { return m_CreationTimeUtc; }
            // Stored as given; the Kind of the value is not checked.
            set { m_CreationTimeUtc = value; }
        }

        /// <summary>
        /// 最終アクセス日時をローカル時間で取得または設定する。
        /// </summary>
        public DateTime LastAccessTime
        {
            get { return LastAccessTimeUtc.ToLocalTime(); }
            set
            {
                long time = value.ToFileTimeUtc();
                // Same round trip as CreationTime.
                this.LastAccessTimeUtc = DateTime.FromFileTimeUtc(time);
            }
        }

        /// <summary>
        /// 最終アクセス時刻を表す UTC 日時を取得または設定する。
        /// </summary>
        DateTime m_LastAccessTimeUtc;
        public DateTime LastAccessTimeUtc
        {
            get { return this.m_LastAccessTimeUtc; }
            set { this.m_LastAccessTimeUtc = value; }
        }

        /// <summary>
        /// 最終書込日時をローカル時間で取得または設定する。
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return LastWriteTimeUtc.ToLocalTime(); }
            set
            {
                long time = value.ToFileTimeUtc();
                LastWriteTimeUtc = DateTime.FromFileTimeUtc(time);
            }
        }

        /// <summary>
        /// 最終書込日時を表す UTC 日時を取得または設定する。
        /// </summary>
        DateTime m_LastWriteTimeUtc;
        public DateTime LastWriteTimeUtc
        {
            get { return m_LastWriteTimeUtc; }
            set { this.m_LastWriteTimeUtc = value; }
        }
    }
}
