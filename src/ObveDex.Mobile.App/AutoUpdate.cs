/*
 * Checks a remote XML program-information file against a locally described version and, when the
 * server lists a newer version, offers to download the installer. ExecUpdate handles the running
 * Office program: it downloads the server file, then MakeProgInfoFile writes the client file from
 * the LANDRiV-Office.exe assembly, and then the two are compared. ConnectSTN does the same check
 * against a caller-supplied client file and reuses a cached server file. Both paths go through
 * CheckProgramVersion, which reads the static CliProgPath. GetProgramVersion parses either file,
 * and CompareProgVer orders two three-part version strings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>自動更新</summary>
    public sealed class AutoUpdate {

        /// <summary>
        /// 一般公開 最新サーバ参照
        /// </summary>
        const string ServProgURI = "http://updates.example/support/download/ProgramInformation.xml";
        /// <summary>
        /// Local file name under which the downloaded server information file is cached. ConnectSTN
        /// reuses this cached copy if it already exists.
        /// </summary>
        const string ServProgFile = "SurvProgramInformation.xml";
        /// <summary>
        /// Client-side information file read by CheckProgramVersion and written by
        /// MakeProgInfoFile. It is static and not readonly because ConnectSTN points it at another
        /// file for the length of one check.
        /// </summary>
        static string CliProgPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            @"OBVEDEX\LANDRiV Office\ProgramInformation.xml");
        string m_DownloadURI;
        string DownloadURI { get { return m_DownloadURI; } set { m_DownloadURI = value; } }
        string m_DownloadPath = string.Empty;
        string DownloadPath { get { return m_DownloadPath; } set { m_DownloadPath = value; } }
        OSver m_OSVersion = OSver.Unknown;
        OSver OSVersion { get { return m_OSVersion; } set { m_OSVersion = value; } }
        /// <summary>
        /// Unknown blocks installer downloads, because it has no matching downloads folder.
        /// </summary>
        enum OSver { WindowsXP, WindowsVista_7_8, Unknown }
        /// <summary>
        /// A default instance has every field null. Callers treat an empty installerPath as meaning
        /// no newer version was found.
        /// </summary>
        struct ProgInfo
        {
            public string name;
            public string series;
            public string version;
            public string installerPath;
            public string releaseNote;
            public string serialNumber;
        }
        class WebClientWithTimeout : WebClient
        {
            public int Timeout
            {
                get { return timeout; }
                set { timeout = value; }
            }
            /// <summary>
            /// Milliseconds. The value is applied to each request created by GetWebRequest, so the
            /// synchronous DownloadFile call gives up after about 10 seconds.
            /// </summary>
            int timeout = 10000; // 10秒
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest request = base.GetWebRequest(uri);
                request.Timeout = timeout;
                return request;
            }
        }

        /// <summary>コンストラクタ</summary>
        public AutoUpdate()
        {
            // Major 5 with minor 1 or higher (5.1, 5.2) maps to XP, and major 6 or higher maps to
            // the Vista-and-later group. Anything else, such as 5.0, stays Unknown.
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor >= 1) OSVersion = OSver.WindowsXP;
            else if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 6 && os.Version.Minor >= 0) OSVersion = OSver.WindowsVista_7_8;
        }

        /// <summary>起動しているソフトから直接サーバーに内容を取得しに行く</summary>
        public int ExecUpdate()
        {
            //ネットワーク接続状態の確認
            if (!NetworkInterface.GetIsNetworkAvailable()) return -1;

            //以前に保存したダウンロード情報ファイルがあれば 削除
            {
                // Any download.log left in the data folder is removed before each check.
                var logPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                logPath = Path.Combine(logPath, @"OBVEDEX\LANDRiV Office\download.log");
                if (File.Exists(logPath)) File.Delete(logPath);
            }

            //ファイル取得用のウェブクライアント
            DownloadURI = ServProgURI;
            DownloadPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"OBVEDEX\LANDRiV Office");
            if (!Directory.Exists(DownloadPath)) Directory.CreateDirectory(DownloadPath);
            // The server file is downloaded again on every ExecUpdate call and overwrites the
            // cached copy.
            DownloadPath = Path.Combine(DownloadPath, ServProgFile);

            //情報ファイルのダウンロード実行
            if (ExecDownload(DownloadURI, DownloadPath) == -1) return -1;

            // The client file must be written first, because CheckProgramVersion reads it from
            // CliProgPath. If writing fails (for example, the assembly name is not in Name-Series
            // form), the method still returns 0 without asking the user.
            if (MakeProgInfoFile())
            {
                ProgInfo progInfo = CheckProgramVersion(DownloadPath);
                if (!string.IsNullOrEmpty(progInfo.installerPath))
                {
                    // The prompt is shown only when CheckProgramVersion returned server data. That
                    // happens only when the server version is strictly greater than the client
                    // version.
                    if (MesBox.Show(string.Format(Resources.QueMes_VersionUpFindOffice, progInfo.version),
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DownloadURI = progInfo.installerPath;

                        // The installer keeps the file name taken from the last segment of its
                        // URI.
                        string srcFileName = Path.GetFileName(DownloadURI);
                        //保存先ダウンロード先
                        if (OSVersion == OSver.WindowsVista_7_8) //Win7 8
                            DownloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "downloads");
                        else if (OSVersion == OSver.WindowsXP) //XP
                            DownloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "downloads");
                        else return -1; //Unknown OS
                        if (!Directory.Exists(DownloadPath)) Directory.CreateDirectory(DownloadPath);
                        DownloadPath = Path.Combine(DownloadPath, srcFileName);

                        // The progress-dialog overload is used here, so cancelling deletes the
                        // partial installer and returns -1.
                        if (ExecDownload(DownloadURI, DownloadPath, true) == -1) return -1;

                        //ダウンロードしたファイルをエクスプローラーで表示する
                        MesBox.Show(string.Format(Resources.WarMes_DownloadCompleteOffice, Path.GetFileName(DownloadPath)), MessageBoxIcon.Information);
                        // Opens Explorer with the downloaded installer selected, rather than
                        // running it.
                        Process.Start("EXPLORER.EXE", @"/select," + DownloadPath);
                    }
                }
            }
            // Returns 0 when no update is found, when the user declines, or after a successful
            // download. -1 is reserved for network, download and OS failures.
            return 0;
        }

        /// <summary>STNNETの入ってる親フォルダを取得し ファイル取得用のウェブクライアントを実行</summary>
        public int ConnectSTN(string versionFilePath)
        {
            // The caller's file takes the client's place in the comparison, so it must already
            // exist.
            if (string.IsNullOrEmpty(versionFilePath))
                return -1;
            if (!File.Exists(versionFilePath))
                return -1;

            DownloadPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"OBVEDEX\LANDRiV Office");
            if (!Directory.Exists(DownloadPath)) Directory.CreateDirectory(DownloadPath);
            DownloadPath = Path.Combine(DownloadPath, ServProgFile);
            // Unlike ExecUpdate, this path downloads the server file only when no cached copy is
            // present.
            if (!File.Exists(DownloadPath))
            {
                DownloadURI = ServProgURI;
                //情報ファイルのダウンロード実行
                if (ExecDownload(DownloadURI, DownloadPath) == -1)
                    return -1;
            }

            // The swap is undone in finally, so later checks, including ExecUpdate's, see the
            // default client path even if CheckProgramVersion throws.
            string prevCliProgPath = CliProgPath;
            CliProgPath = versionFilePath;

            ProgInfo progInfo;
            try
            {
                progInfo = CheckProgramVersion(DownloadPath);
            }
            finally
            {
                CliProgPath = prevCliProgPath;
            }
            if (!string.IsNullOrEmpty(progInfo.installerPath))
            {
                var mesBoxResult = MesBox.Show(string.Format(Resources.QueMes_VersionUpFindSTN, progInfo.series,
                    progInfo.serialNumber, progInfo.name, progInfo.version), MessageBoxIcon.Question);
                if (mesBoxResult == DialogResult.Yes)
                {
                    DownloadURI = progInfo.installerPath;

                    // The download folder is chosen the same way as in ExecUpdate.
                    string srcFileName = Path.GetFileName(DownloadURI);
                    //保存先ダウンロード先
                    if (OSVersion == OSver.WindowsVista_7_8) //Win7 8
                        DownloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "downloads");
                    else if (OSVersion == OSver.WindowsXP) //XP
                        DownloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "downloads");
                    else return -1; //Unknown OS
                    if (!Directory.Exists(DownloadPath)) Directory.CreateDirectory(DownloadPath);
                    DownloadPath = Path.Combine(DownloadPath, srcFileName);

                    //過去にダウンロードした同じ名前のインストーラーが存在すれば ダウンロードしない
                    if (!File.Exists(DownloadPath))
                    {
                        // An installer already at this path is reused as-is, even if it is from an
                        // earlier version with the same file name.
                        if (ExecDownload(DownloadURI, DownloadPath, true) == -1)
                            return -1;
                    }

                    MesBox.Show(string.Format(Resources.WarMes_DownloadCompleteSTN, Path.GetFileName(DownloadPath), progInfo.name), MessageBoxIcon.Information);
                    // Starts the installer itself through the shell.
                    Process.Start(DownloadPath);
                }
            }

            return 0;
        }

        /// <summary>
        /// Silent download used for the information file. It catches every exception and reports it
        /// as -1.
        /// </summary>
        int ExecDownload(string downloadURI, string downloadPath)
        {
            try
            {
                if (string.IsNullOrEmpty(downloadURI) || string.IsNullOrEmpty(downloadPath))
                    return -1;

                using (WebClientWithTimeout wc = new WebClientWithTimeout())
                {
                    wc.DownloadFile(new Uri(DownloadURI), DownloadPath);
                }
                // A download that ends without an exception but leaves no file at the path also
                // counts as a failure.
                if (!File.Exists(DownloadPath)) return -1;
            }
            catch
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Interactive download through DownloadProgressForm. It returns 0 only when the dialog
        /// closes with OK.
        /// </summary>
        int ExecDownload(string downloadURI, string downloadPath, bool isDisplay)
        {
            if (string.IsNullOrEmpty(downloadURI) || string.IsNullOrEmpty(downloadPath))
                return -1;

            //ダウンロード専用のフォームを表示
            using (DownloadProgressForm dlgDownload = new DownloadProgressForm(downloadURI, downloadPath, isDisplay))
            {
                // Centred on its parent window, because it is shown modally by ShowDialog.
                dlgDownload.StartPosition = FormStartPosition.CenterParent;
                //ダウンロードが途中でキャンセルされたとき
                if (dlgDownload.ShowDialog() != DialogResult.OK)
                {
                    //不完全なファイルが残るので削除
                    if (File.Exists(downloadPath))
                    {
                        // Any result other than OK is treated as a cancel, and the partly written
                        // file at downloadPath is removed.
                        File.Delete(downloadPath);
                    }
                    return -1;
                }
                //ダウンロードに失敗したとき
                if (dlgDownload.DialogResult != DialogResult.OK)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>サーバーから取ってきたファイルのバージョンが今動いてるプログラムよりも新しかったら実行</summary>
        static ProgInfo CheckProgramVersion(string filePath)
        {
            // Every early exit returns this empty struct, which callers read as "no update".
            ProgInfo nullRet = new ProgInfo();
            if (string.IsNullOrEmpty(filePath)) return nullRet;

            // With null filters, GetProgramVersion takes the first Program element of the client
            // file.
            ProgInfo ciliProgVer = GetProgramVersion(CliProgPath, null, null);
            if (string.IsNullOrEmpty(ciliProgVer.name) && string.IsNullOrEmpty(ciliProgVer.series)) return nullRet;

            // The server file is searched for the Program entry whose Name and Series match the
            // client's. If either client value is empty, the filter is off and the first entry is
            // used.
            ProgInfo servProgInfo = GetProgramVersion(filePath, ciliProgVer.name, ciliProgVer.series);
            if (string.IsNullOrEmpty(servProgInfo.version) || string.IsNullOrEmpty(ciliProgVer.version))
                return nullRet;

            // Example: server 1.3.0 against client 1.2.9 gives 1, so the server data is returned.
            // Equal versions give 0, and an older server version gives 2.
            switch (CompareProgVer(servProgInfo.version, ciliProgVer.version))
            {
                case -1:
                    //不正な引数
                    return nullRet;
                case 0:
                    //最新
                    return nullRet;
                case 1:
                    //新バージョンあり → ダウンロード処理
                    servProgInfo.serialNumber = ciliProgVer.serialNumber;
                    return servProgInfo;
                case 2:
                    //ダウンロードしてきたバージョンファイルのほうが古いとき
                    return nullRet;
                default:
                    return nullRet;
            }
        }

        /// <summary>
        /// Returns the first Program element that passes the Name/Series filter. Fields it cannot
        /// find stay null, and a missing file returns an all-null result.
        /// </summary>
        static ProgInfo GetProgramVersion(string filePath, string progName, string progSeries)
        {
            ProgInfo ret = new ProgInfo();
            if (string.IsNullOrEmpty(filePath)) return ret;
            if (!File.Exists(filePath)) return ret; //ファイルが無ければ

            try
            {
                bool isNameSeriesNotNone = true;
                if (string.IsNullOrEmpty(progName) || string.IsNullOrEmpty(progSeries))
                    isNameSeriesNotNone = false;

                XmlDocument xd = new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the file are not
                // fetched while loading.
                xd.XmlResolver = null;
                xd.Load(filePath);

                XmlNodeList xnl = xd.SelectNodes("/ProgramInformation/Program");
                foreach (XmlNode xn in xnl)
                {
                    if (xn.Attributes == null) continue;

                    string _progName = xn.Attributes["Name"].Value;
                    string _progSeries = xn.Attributes["Series"].Value;
                    // When filtering, non-matching Program elements are skipped and the loop moves
                    // on to the next one.
                    if (isNameSeriesNotNone)
                    {
                        if (_progName != progName) continue; //ターゲットのプログラム名じゃなければ
                        if (_progSeries != progSeries) continue; //ターゲットのプログラムのシリーズ名じゃなければ
                        ret.name = _progName;
                        ret.series = _progSeries;
                    }
                    else
                    {
                        ret.name = _progName;
                        ret.series = _progSeries;
                    }

                    // Only direct children are read, and element names are matched
                    // case-sensitively. An empty element leaves the field unchanged; the continue
                    // there only moves on to the next child.
                    for (int iTag = 0; iTag < xn.ChildNodes.Count; iTag++)
                    {
                        XmlNode node_iTag = xn.ChildNodes[iTag];
                        switch (node_iTag.Name)
                        {
                            case "Version":
                                if (string.IsNullOrEmpty(node_iTag.InnerText)) continue;
                                ret.version = node_iTag.InnerText;
                                break;
                            case "InstallerPath":
                                if (string.IsNullOrEmpty(node_iTag.InnerText)) continue;
                                ret.installerPath = node_iTag.InnerText;
                                break;
                            case "ReleaseNote":
                                if (string.IsNullOrEmpty(node_iTag.InnerText)) continue;
                                ret.releaseNote = node_iTag.InnerText;
                                break;
                            case "SerialNumber":
                                if (string.IsNullOrEmpty(node_iTag.InnerText)) continue;
                                ret.serialNumber = node_iTag.InnerText;
                                break;
                        }
                    }
                    // Stops after the first Program that got this far, so later matching entries
                    // are ignored.
                    break;
                }
            }
            catch (XmlException)
            {
            }
            // A malformed file ends in the XmlException handler, and whatever fields were filled
            // before the error are returned.
            return ret; //値がnullならバージョンチェックファイルがおかしい
        }

        /// <summary>バージョンを比較 serVer=0.0.0 cilVer=0.0.0</summary>
        /// <param name="serVer">サーバー側のバージョン</param>
        /// <param name="cilVer">クライアント側のバージョン</param>
        /// <returns>-1：不正な値の引数 0：serVer == cilVer 1：serVerがcilVerより値が大きい 2：serVerがcilVerより値が小さい</returns>
        static int CompareProgVer(string serVer, string cilVer)
        {
            if (string.IsNullOrEmpty(serVer) || string.IsNullOrEmpty(cilVer)) return -1;

            string[] servVers = serVer.Split('.');
            string[] cilVers = cilVer.Split('.');
            if (servVers.Length != 3 || cilVers.Length != 3) return -1;

            // Parts are compared as integers from left to right, and the first difference decides.
            // For "1.10.0" against "1.9.0", the middle parts give 9 < 10, so the result is 1,
            // where a text comparison would have said the reverse. A part that is not a number
            // makes int.Parse throw.
            for (int i = 0; i < servVers.Length; i++)
            {
                if (int.Parse(cilVers[i]) > int.Parse(servVers[i])) return 2;
                if (int.Parse(cilVers[i]) < int.Parse(servVers[i])) return 1;
            }
            return 0;
        }

        /// <summary>起動中のアセンブリに対応した情報ファイルを作成する</summary>
        static bool MakeProgInfoFile()
        {
            // The path of the executing module's file is used only for its folder, where
            // LANDRiV-Office.exe is expected.
            string startModulePath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            Assembly landriv = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(startModulePath), "LANDRiV-Office.exe"));
            AssemblyName landrivVInfo = landriv.GetName();
            // The assembly name must split on '-' into exactly two parts. For example,
            // "LANDRiV-Office" gives name LANDRiV and series Office; any other shape returns false
            // and nothing is written.
            string[] tmpNames = landrivVInfo.Name.Split('-');
            string noreModelName = string.Empty;
            if (tmpNames.Length == 2)
            {
                landrivVInfo.Name = tmpNames[0];//1つ前からすでにLANDRiVを使用するためにここでは更新しない
                noreModelName = tmpNames[1];
            }
            else
                return false;
            string noreSerialNo = awclib.GetSerialNumber();
            // Writes the client file at the default CliProgPath, which CheckProgramVersion reads
            // next.
            return WriteVersionInfo(CliProgPath, landrivVInfo, noreModelName, noreSerialNo);
        }

        /// <summary>情報ファイルを作成し Office用の ProgramInformation.xml ファイルに情報を書き込む</summary>
        static bool WriteVersionInfo(string fullpath, AssemblyName versionInfo, string modelName, string serial)
        {
            // Returns false without creating a file if any input is missing, including an empty
            // serial number.
            if (string.IsNullOrEmpty(fullpath) || versionInfo == null
                || string.IsNullOrEmpty(modelName) || string.IsNullOrEmpty(serial)) return false;

            XmlWriterSettings xrs = new XmlWriterSettings();
            xrs.Indent = true;
            // XmlWriter.Create creates or overwrites the file at fullpath.
            using (XmlWriter xw = XmlWriter.Create(fullpath, xrs))
            {
                xw.WriteStartElement("ProgramInformation");
                {
                    xw.WriteStartElement("Program");
                    {
                        xw.WriteAttributeString("Name", versionInfo.Name);
                        xw.WriteAttributeString("Series", modelName);
                        var version = versionInfo.Version.Major.ToString() + "." +
                                      versionInfo.Version.Minor.ToString() + "." +
                                      versionInfo.Version.Build.ToString();
                        // Series goes in an attribute, while Version and SerialNumber go in child
                        // elements. GetProgramVersion reads them back from the same places.
                        WriteElement(xw, "Version", version);
                        WriteElement(xw, "SerialNumber", serial);
                    }
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
                xw.Flush();
            }
            return true;
        }

        /// <summary>
        /// Writes one element containing the value as text. It returns false and writes nothing
        /// when the writer is null or the element name is empty.
        /// </summary>
        static bool WriteElement(XmlWriter writer, string element, string value)
        {
            if (writer == null || string.IsNullOrEmpty(element))
                return false;
            writer.WriteStartElement(element);
            writer.WriteValue(value);
            writer.WriteEndElement();
            return true;
        }
    }
}
