/*
 * Loads an XML file that sits beside the executing assembly, keeps its root element, and hands
 * chosen nodes to a caller's callback. The constructor stores the key, file name and application
 * name and then loads the file; the language comes from a registry lookup. Each read walks root
 * (named like the application), then Translation children with a matching language attribute, then
 * children named by the key, then children named by the entry. With mode true the XmlDocument is
 * static, so later mode-true instances reuse the first loaded document until a mode-false load
 * clears it. Static helpers turn nodes into Points, falling back to (128,128).
 */
using System;
using System.IO;
using System.Reflection;      // アセンブリ関連
using System.Drawing;
using System.Xml;


namespace ObveDex.Mobile.App
{
    public class BaseMyXMLDocumentRead
    {
        /// <summary>
        /// ポイント+文字列構造体
        /// </summary>
        public class PointAndString
        {
            private string m_String = string.Empty;
            public string Text
            {
                get { return m_String; }
                set { m_String = value; }
            }
            private Point m_Point = new Point(0, 0);
            public Point Location
            {
                get { return m_Point; }
                set { m_Point = value; }
            }
        }
        /// <summary>
        /// XML読み込みコールバックファンクション
        /// </summary>
        /// <param name="data">XMLノード</param>
        public delegate void XMLReadCallBackFunc(XmlNode data);

        /// <summary>
        /// Root element that every read starts from; it is set only by Load.
        /// </summary>
        XmlNode m_RootXmlNode;
        private string m_Key = string.Empty;
        private string m_Entry = string.Empty;
        /// <summary>
        /// Load always overwrites this default with the registry result.
        /// </summary>
        private string m_Language = "English";
        private string m_FileName = string.Empty;
        private string m_AppName = string.Empty;

        /// <summary>
        /// Holds at most the one callback passed to the latest read, because InitEx replaces it
        /// each time.
        /// </summary>
        private XMLReadCallBackFunc m_CallBackFunc;
        /// <summary>
        /// Static, so the document is shared across every instance and every file name; m_Flag
        /// records whether it has already been loaded.
        /// </summary>
        static XmlDocument m_XmlDoc;
        static private bool m_Flag;

        /// <summary>
        /// デフォルトコンストラクタの代わり
        /// </summary>
        private BaseMyXMLDocumentRead() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="appName"アプリケーション名></param>
        /// <param name="mode">モード</param>
        public BaseMyXMLDocumentRead(string key, string fileName, string appName, bool mode)
        {
            // The fields must be set before Load, because XMLFullPath reads m_FileName and the
            // reads compare against m_Key and m_AppName.
            m_Key = key;
            m_FileName = fileName;
            m_AppName = appName;
            Load(mode);
        }

        private void Load(bool mode)
        {
            string language = string.Empty;
            // The culture-based name is passed as the third argument of the registry lookup, for
            // example "Japanese" when the UI culture is ja.
            if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
            {
                language = "Japanese";
            }
            else
            {
                language = "English";
            }

            m_Language = (string)Common.RegistryMgr.GetValue("\\Settings\\View", "Language", language);

            if (!mode)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(XMLFullPath);
                m_RootXmlNode = xmlDoc.DocumentElement;
                // Clearing the shared document and flag makes the next mode-true instance create
                // and load a fresh document.
                m_XmlDoc = null;
                m_Flag = false;
            }
            else
            {
                if (m_XmlDoc == null)
                {
                    m_XmlDoc = new XmlDocument();
                }
                // Only the first mode-true load after a reset reads the file; later instances take
                // the root of the cached document.
                if (!m_Flag)
                {
                    m_XmlDoc.Load(XMLFullPath);
                    m_Flag = true;
                }
                m_RootXmlNode = m_XmlDoc.DocumentElement;
            }
        }
        /// <summary>
        /// メディア上のファイルパス取得
        /// </summary>
        public string XMLFullPath
        {
            get
            {
                // The directory of the executing assembly's manifest module is combined with
                // m_FileName, so a relative name resolves beside the executable rather than
                // against the working directory.
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName),
                                    m_FileName);
            }
        }
        /// <summary>
        /// XML読み込み
        /// </summary>
        /// <param name="entry">エントリ</param>
        /// <param name="func">XML解析結果使用処理</param>
        public void ReadData(string entry, XMLReadCallBackFunc func)
        {
            ReadKernel(entry, func, ReadDataMain);
        }
        /// <summary>
        /// Whichever branch runs, m_CallBackFunc ends up as func alone, or null when func is null,
        /// so callbacks never pile up across reads.
        /// </summary>
        private void InitEx(string entry, XMLReadCallBackFunc func)
        {
            m_Entry = entry;
            if (m_CallBackFunc == null)
            {
                if (func != null)
                {
                    m_CallBackFunc += func;
                }
            }
            else
            {
                m_CallBackFunc = null;
                if (func != null)
                {
                    m_CallBackFunc += func;
                }
            }
        }
        /// <summary>
        /// func2 runs once for each Translation node whose language matches; a missing root or a
        /// root with another name means nothing is called and no error is raised.
        /// </summary>
        private void ReadKernel(string entry, XMLReadCallBackFunc func, XMLReadCallBackFunc func2)
        {
            InitEx(entry, func);
            if (m_RootXmlNode != null && m_RootXmlNode.Name == m_AppName)
            {
                foreach (XmlNode node in m_RootXmlNode.ChildNodes)
                {
                    // GetAttribute returns an empty string when the attribute is absent, so such a
                    // Translation node only matches an empty language.
                    if (node.Name == "Translation" && m_Language == ((XmlElement)node).GetAttribute("language"))
                    {
                        if (func2 != null)
                        {
                            func2(node);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enumerating an XmlNode yields its child nodes, so each child of an entry element,
        /// including text or comment nodes, goes to the callback.
        /// </summary>
        private void ReadDataMain(XmlNode input)
        {
            foreach (XmlNode keyNode in input)
            {
                if (keyNode.Name == m_Key)
                {
                    foreach (XmlNode entryNode in keyNode.ChildNodes)
                    {
                        if (entryNode.Name == m_Entry)
                        {
                            foreach (XmlNode reader in entryNode.ChildNodes)
                            {
                                if (m_CallBackFunc != null)
                                {
                                    m_CallBackFunc(reader);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// タイトル読み込み用
        /// </summary>
        /// <param name="func">XML解析結果使用処理</param>
        public void ReadTitle(XMLReadCallBackFunc func)
        {
            ReadKernel("Title", func, ReadTitleMain);
        }
        /// <summary>
        /// Same walk as ReadDataMain, but the entry element itself goes to the callback; ReadTitle
        /// always sets the entry to "Title".
        /// </summary>
        private void ReadTitleMain(XmlNode input)
        {
            foreach (XmlNode keyNode in input)
            {
                if (keyNode.Name == m_Key)
                {
                    foreach (XmlNode entryNode in keyNode.ChildNodes)
                    {
                        if (entryNode.Name == m_Entry)
                        {
                            if (m_CallBackFunc != null)
                            {
                                m_CallBackFunc(entryNode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// XMLからの読み込み結果をPointクラスに変換する
        /// </summary>
        /// <param name="reader">読み込み結果。XMLノードです</param>
        /// <returns>Point クラス</returns>
        public static Point ConvertToPoint(XmlNode reader)
        {
            // The cast throws InvalidCastException for a node that is not an element; a missing
            // attribute yields an empty string and so the fallback point.
            string x = ((XmlElement)reader).GetAttribute("x");
            string y = ((XmlElement)reader).GetAttribute("y");
            return ConvertToPoint(x, y);
        }

        /// <summary>
        /// XMLからの読み込み結果をPointクラスに変換する
        /// </summary>
        /// <param name="strX">読み込み結果。X座標です</param>
        /// <param name="strY">読み込み結果。Y座標です</param>
        /// <returns>Point クラス</returns>
        private static Point ConvertToPoint(string strX, string strY)
        {
            // Fallback kept when either string is null or empty, or when int.Parse throws: x="5"
            // with y="" or y="abc" both give (128,128), while x="5" with y="7" gives (5,7).
            Point pt = new Point(128, 128);
            try
            {
                if (!string.IsNullOrEmpty(strX) && !string.IsNullOrEmpty(strY))
                {
                    pt = new Point(int.Parse(strX), int.Parse(strY));
                }
            }
            catch
            {
            }
            return pt;
        }

        /// <summary>
        /// ","つきでアトリビュート無しバージョン
        /// </summary>
        /// <param name="reader">読み込み結果。XMLノードです</param>
        /// <returns>Point クラス</returns>
        public static Point ConvertToPointEx(XmlNode reader)
        {
            char[] delimiter = new char[] { ',' };
            // InnerText "10,20" gives (10,20) and extra pieces such as in "1,2,3" are ignored;
            // text with no comma makes ary[1] throw IndexOutOfRangeException before the try in
            // ConvertToPoint is reached.
            string[] ary = reader.InnerText.Split(delimiter);
            return ConvertToPoint(ary[0], ary[1]);
        }

        /// <summary>
        /// XMLからポイント+文字列構造体を作成
        /// </summary>
        /// <param name="reader">XMLノード</param>
        /// <returns>ポイント+文字列</returns>
        public static PointAndString GetPointAndString(XmlNode reader)
        {
            PointAndString data;
            data = new PointAndString();
            // The location comes from the x and y attributes, while Text takes the whole inner
            // text of the same node.
            data.Location = ConvertToPoint(reader);
            data.Text = reader.InnerText;
            return data;
        }
    }

}
