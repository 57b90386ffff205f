/*
 * Provides a small-icon system image list for file views and attaches its ImageList to a ListView
 * or TreeView. SysImageList derives from LorroTor.Controls.SystemImageList with small icons. It
 * adds an IconIndex overload that takes an icon state and passes only the file name and the load
 * flag to the base. The helper's two methods use a flag to choose between a control's state image
 * list and its normal icon list.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ファイラー用の小さいアイコンのイメージリストです。
    /// </summary>
    public class SysImageList : LorroTor.Controls.SystemImageList
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SysImageList()
            : base(LorroTor.Controls.SystemImageListSize.SmallIcons)
        {
        }

        /// <summary>
        /// ファイルのアイコンの番号を返す
        /// </summary>
        public new int IconIndex(string fileName, bool forceLoadFromDisk)
        {
            // new hides the base member with the same signature, and the call goes straight to
            // base.IconIndex.
            return base.IconIndex(fileName, forceLoadFromDisk);
        }

        /// <summary>
        /// ファイルのアイコンの番号を返す (開いた状態のアイコンも同じ絵を使う)
        /// </summary>
        public int IconIndex(string fileName, bool forceLoadFromDisk, SysImageListHelper.ShellIconStateConstants iconState)
        {
            // The icon state never reaches the base call, so open and closed states return the
            // same index for a file.
            return base.IconIndex(fileName, forceLoadFromDisk);
        }
    }

    /// <summary>
    /// イメージリストをリストビュー・ツリービューに付けます。
    /// </summary>
    public static class SysImageListHelper
    {
        /// <summary>
        /// アイコンの状態 (LorroTor.Controls.ShellIconStateConstants と同じ値)
        /// </summary>
        public enum ShellIconStateConstants
        {
            /// <summary>
            /// The value comes from the library's own constant, so a cast between the two enums
            /// keeps the number the library expects.
            /// </summary>
            ShellIconStateOpen = LorroTor.Controls.ShellIconStateConstants.ShellIconStateOpen,
        }

        /// <summary>
        /// リストビューにイメージリストを付ける
        /// </summary>
        /// <param name="hwnd">リストビューのウィンドウ (使わない)</param>
        /// <param name="listView">リストビュー</param>
        /// <param name="sysImageList">イメージリスト</param>
        /// <param name="forStateImages">true: 状態イメージとして付ける</param>
        public static void SetListViewImageList(IntPtr hwnd, ListView listView, SysImageList sysImageList, bool forStateImages)
        {
            // true sets the list as StateImageList and false sets it as SmallImageList; the other
            // property keeps whatever list it had.
            if (forStateImages)
            {
                listView.StateImageList = sysImageList.ImageList;
            }
            else
            {
                listView.SmallImageList = sysImageList.ImageList;
            }
        }

        /// <summary>
        /// ツリービューにイメージリストを付ける
        /// </summary>
        public static void SetTreeViewImageList(IntPtr hwnd, TreeView treeView, SysImageList sysImageList, bool forStateImages)
        {
            // For a tree the normal case sets ImageList, since TreeView has no separate small-icon
            // list.
            if (forStateImages)
            {
                treeView.StateImageList = sysImageList.ImageList;
            }
            else
            {
                treeView.ImageList = sysImageList.ImageList;
            }
        }
    }
}
