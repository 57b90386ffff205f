/*
 * Declares two bit-flag enums for drawing from an image list: one for draw state and one for draw
 * item style. Because both carry [Flags], their members combine with bitwise OR, so
 * ILD_TRANSPARENT | ILD_SELECTED gives 0x5.
 */
using System;
using System.Windows.Forms;

/*****************************************************************************/
/* インポートディレクティブ                                                  */
/*****************************************************************************/
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

/*****************************************************************************/
/* 名前空間の定義                                                            */
/*****************************************************************************/
namespace LorroTor.Controls
{
    [Flags()]
    public enum ImageListDrawStateConstants
    {
        /// <summary>
        /// Zero is the empty set, so HasFlag(ILS_NORMAL) returns true for any value.
        /// </summary>
        ILS_NORMAL = 0x0,
        ILS_GLOW = 0x1,
        ILS_SHADOW = 0x2,
        ILS_SATURATE = 0x4,
        ILS_ALPHA = 0x8,
    }

    [Flags()]
    public enum ImageListDrawItemConstants
    {
        ILD_NORMAL = 0x0,
        ILD_TRANSPARENT = 0x1,
        ILD_BLEND25 = 0x2,
        ILD_SELECTED = 0x4,
        /// <summary>
        /// Values jump from 0x4 to 0x10, so bit 0x8 has no name in this enum.
        /// </summary>
        ILD_MASK = 0x10,
        ILD_IMAGE = 0x20,
        ILD_ROP = 0x40,
        ILD_PRESERVEALPHA = 0x1000,
        ILD_SCALE = 0x2000,
        ILD_DPISCALE = 0x4000,
    }
}
