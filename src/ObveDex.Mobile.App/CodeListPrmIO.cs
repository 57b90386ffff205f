/*
 * Resolves where the code list XML file lives and remembers that location between runs through the
 * registry. Read takes the full path stored under the settings key; if none is stored or that file
 * no longer exists, SetDefaultPrm falls back to a file in a fixed folder under the user's
 * application data, seeding it from the copy beside the executable. Callers may then change Path
 * and FileName and call Write, which rebuilds FullPath from them and saves it.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Reflection;
    using System.IO;

    using ObveDex.Mobile.Common;

    /// <summary>
    /// コード設定クラスのパラメータIOクラス
    /// ファイルパスを格納する
    /// </summary>
    internal class CodeListPrmIO
    {
        private const string CodeListReg = @"Settings\CodeList";
        private const string FullPathReg = @"FullPath";
        #region 変数
        private string m_FullPath = string.Empty;
        private string m_FileName = string.Empty;
        private string m_Path = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// Read-only from outside; only Read, SetDefaultPrm and Write assign it.
        /// </summary>
        public string FullPath { get { return this.m_FullPath; } }
        public string FileName { get { return this.m_FileName; } set { this.m_FileName = value; } }
        public string Path { get { return this.m_Path; } set { this.m_Path = value; } }
        #endregion

        /// <summary>
        /// 初回起動時に登録されている想定
        /// 登録されていない場合はカレントフォルダのCodelist.xmlを使用する
        /// </summary>
        public void Read()
        {
            string FullPath;
            //レジストリをチェックする
            FullPath = (string)RegistryMgr.GetValue(CodeListReg, FullPathReg, string.Empty);
            // An empty string is the default passed to GetValue, so it stands for no stored entry.
            if (FullPath == string.Empty)
            {
                this.SetDefaultPrm(); 
                return;
            }

            FileInfo FileInfo = new FileInfo(FullPath);
            if (FileInfo.Exists)
            {
                this.m_FullPath = FileInfo.FullName;
                this.m_Path = FileInfo.DirectoryName;
                this.m_FileName = FileInfo.Name;
                return;
            }
            else
            {
                this.SetDefaultPrm();
                return;
            }
        }

        private void SetDefaultPrm()
        {
            // Directory of the running assembly's module, used as the source of the bundled code
            // list.
            string FilePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            this.m_FileName = "CodeList.xml";
            FilePath = System.IO.Path.Combine(FilePath, this.m_FileName);

            //%AppData%
            string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            //Folder作成
            this.m_Path = System.IO.Path.Combine(AppDataPath, @"OBVEDEX\LANDRiV Office");
            if (!Directory.Exists(this.m_Path))
            {
                Directory.CreateDirectory(this.m_Path);
            }
            //Codelistが無かったら、カレントからコピー
            this.m_FullPath = System.IO.Path.Combine(this.m_Path, this.m_FileName);
            // An existing copy in application data is kept, so edits to it survive restarts;
            // File.Copy throws if the bundled source file is absent.
            if (!File.Exists(this.m_FullPath))
            {
                File.Copy(FilePath, this.m_FullPath);
            }
        }

        /// <summary>
        /// 保存先を取得して、レジストリに書き込む
        /// </summary>
        public void Write()
        {
            this.m_FullPath = System.IO.Path.Combine(this.m_Path, this.m_FileName);
            RegistryMgr.SetValue(CodeListReg,FullPathReg,this.m_FullPath);
        }
    }
}
