/*
 * Declares the size choices for a system image list as a plain enum without [Flags], so each value
 * names one size rather than a combination.
 */
using System.Windows.Forms;

/*****************************************************************************/
/* インポートディレクティブ                                                  */
/*****************************************************************************/
using LorroTor.Controls;

/*****************************************************************************/
/* 名前空間の定義                                                            */
/*****************************************************************************/
namespace LorroTor.Controls
{
    public enum SystemImageListSize
    {
        LargeIcons = 0,

        SmallIcons = 0x1,

        ExtraLargeIcons = 0x2,

        /// <summary>
        /// Value 3 is skipped, so casting 3 to this type gives a value with no name.
        /// </summary>
        BigIcons = 0x4,
    }
}
