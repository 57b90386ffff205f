/*
 * Builds one ImageList of file and folder icons and hands back indexes into it, adding each icon
 * only on its first request. IconIndex picks a cache key and calls LoadIcon only when that key is
 * new. The key is the extension (case-insensitive), the full path for .ico, .exe or forced loads,
 * or one shared key for folders. Keys and image positions stay in step because this class only
 * appends images, so an index once returned keeps pointing at the same icon until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorroTor.Controls
{
    /// <summary>
    /// ファイルやフォルダのアイコンを集めたイメージリストです。
    /// アイコンはファイルに関連付けられたもの (.ico はそのファイル自身) を読み、種類ごとに一度だけ追加します。
    /// </summary>
    public class SystemImageList : IDisposable
    {
        private readonly ImageList m_ImageList = new ImageList();
        /// <summary>
        /// Maps a cache key to its image position; OrdinalIgnoreCase makes "a.TXT" and "b.txt"
        /// share one ".txt" entry.
        /// </summary>
        private readonly Dictionary<string, int> m_Index = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">アイコンの大きさ</param>
        public SystemImageList(SystemImageListSize size)
        {
            int px;
            // Any size value not listed here gets 32 pixels.
            switch (size)
            {
                case SystemImageListSize.SmallIcons: px = 16; break;
                case SystemImageListSize.ExtraLargeIcons: px = 48; break;
                case SystemImageListSize.BigIcons: px = 256; break;
                default: px = 32; break;
            }
            // 32-bit depth keeps the alpha channel of the icons.
            m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_ImageList.ImageSize = new Size(px, px);
        }

        /// <summary>
        /// アイコンを持つイメージリスト
        /// </summary>
        public ImageList ImageList
        {
            get { return m_ImageList; }
        }

        /// <summary>
        /// ファイルのアイコンの番号を返す (なければ追加する)
        /// </summary>
        /// <param name="fileName">ファイルまたはフォルダのパス</param>
        public int IconIndex(string fileName)
        {
            return IconIndex(fileName, false);
        }

        /// <summary>
        /// ファイルのアイコンの番号を返す
        /// </summary>
        /// <param name="fileName">ファイルまたはフォルダのパス</param>
        /// <param name="forceLoadFromDisk">true: 種類でなくファイルごとに読む</param>
        protected int IconIndex(string fileName, bool forceLoadFromDisk)
        {
            bool folder = Directory.Exists(fileName);
            // A file with no extension gets an empty key, so all such files share one icon.
            string ext = folder ? "<folder>" : Path.GetExtension(fileName);
            // .ico と .exe はファイルごとにアイコンが違う
            string key = (forceLoadFromDisk || ext.Equals(".ico", StringComparison.OrdinalIgnoreCase)
                || ext.Equals(".exe", StringComparison.OrdinalIgnoreCase)) && !folder ? fileName : ext;

            int index;
            // On a miss the first file seen decides the icon for every later file with the same
            // key, even when that first load fell back to the default icon.
            if (!m_Index.TryGetValue(key, out index))
            {
                m_ImageList.Images.Add(LoadIcon(fileName, folder));
                // Add appends, so the new image is the last one; the third distinct key, for
                // example, gets index 2.
                index = m_ImageList.Images.Count - 1;
                m_Index[key] = index;
            }
            return index;
        }

        /// <summary>
        /// 番号のアイコンを返す
        /// </summary>
        public Icon Icon(int index)
        {
            // Copies the stored image into a Bitmap so GetHicon can build an icon handle at the
            // list's size.
            using (Bitmap bitmap = new Bitmap(m_ImageList.Images[index]))
            {
                return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
            }
        }

        private Icon LoadIcon(string fileName, bool folder)
        {
            try
            {
                // Folders and paths that do not exist as files go straight to the default
                // application icon.
                if (!folder && File.Exists(fileName))
                {
                    if (Path.GetExtension(fileName).Equals(".ico", StringComparison.OrdinalIgnoreCase))
                    {
                        // .ico files are read at the list's size so the best-matching image inside
                        // the file is used.
                        return new Icon(fileName, m_ImageList.ImageSize);
                    }
                    Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(fileName);
                    if (icon != null)
                    {
                        return icon;
                    }
                }
            }
            catch (Exception)
            {
                // 読めないアイコンは既定のアイコンにする
            }
            return SystemIcons.Application;
        }

        public void Dispose()
        {
            m_ImageList.Dispose();
        }
    }
}
