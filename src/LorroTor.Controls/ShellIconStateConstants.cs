/*
 * Declares a bit-flag enum of shell icon states whose members combine with bitwise OR; for
 * example, ShellIconStateOpen | ShellIconAddOverlays is 0x22.
 */
using System;
using System.Windows.Forms;

///////////////////////////////////////////////////////////////////////////
// インポートディレクティブ
///////////////////////////////////////////////////////////////////////////

///////////////////////////////////////////////////////////////////////////
// 名前空間の定義
///////////////////////////////////////////////////////////////////////////
namespace LorroTor.Controls
{
    [Flags()]
    public enum ShellIconStateConstants
    {
        /// <summary>
        /// Zero means no state bit is set.
        /// </summary>
        ShellIconStateNormal = 0,
        ShellIconStateLinkOverlay = 0x8000,
        ShellIconStateSelected = 0x10000,
        ShellIconStateOpen = 0x2,
        ShellIconAddOverlays = 0x20,
    }
}
