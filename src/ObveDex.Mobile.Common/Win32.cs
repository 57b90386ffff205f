/*
 * Gathers Windows CE interop for a managed app: window-message, notification, scroll-bar and
 * list-view constants, P/Invoke declarations into coredll.dll for window subclassing, message
 * sending and scroll-bar queries, and the NMHDR and SCROLLINFO layouts those calls and WM_NOTIFY
 * payloads use. Small helpers split a 32-bit message parameter into its upper and lower words and
 * read a scroll position through GetScrollInfo. The class itself holds no state, since its fields
 * are constants and its methods are static.
 */
using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Win32
    /// </summary>
    public sealed class Win32
    {
        // window messages
        public const uint WM_PAINT = 0x0F;
        public const uint WM_KEYDOWN = 0x100;
        public const uint WM_KEYUP = 0x101;
        public const uint WM_COMMAND = 0x0111;
        public const uint WM_MOUSEMOVE = 0x0200;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;
        public const uint WM_LBUTTONDBLCLK = 0x0203;
        public const uint WM_RBUTTONDOWN = 0x0204;
        public const uint WM_RBUTTONUP = 0x0205;
        public const uint WM_RBUTTONDBLCLK = 0x0206;
        public const uint WM_MBUTTONDOWN = 0x0207;
        public const uint WM_MBUTTONUP = 0x0208;
        public const uint WM_MBUTTONDBLCLK = 0x0209;
        public const uint WM_MOUSELAST = 0x0209;
        public const uint WM_MOUSEWHEEL = 0x020A;
        public const uint WM_GESTURE = 0x0119;
        public const uint WM_NOTIFY = 0x004E;
        public const uint WM_VSCROLL = 0x0115;
        public const uint WM_CTLCOLOREDIT = 0x133;
        public const uint WM_CTLCOLORLISTBOX = 0x134;

        /// <summary>
        /// Notification codes are negative numbers, and the unchecked cast keeps their bit pattern
        /// so they compare directly with the unsigned NMHDR.code, e.g. -2 becomes 0xFFFFFFFE.
        /// </summary>
        public const uint NM_CLICK = unchecked((uint)-2);
        public const uint NM_DBLCLK = unchecked((uint)-3);
        public const uint NM_RCLICK = unchecked((uint)-5);
        public const uint NM_RDBLCLK = unchecked((uint)-6);
        public const uint NM_CUSTOMDRAW = unchecked((uint)-12);
        public const uint HDN_BEGINTRACKW = unchecked((uint)-326);
        public const uint HDN_ENDTRACKW = unchecked((uint)-327);
        
        /// <summary>
        /// With GWL_WNDPROC this replaces a window's procedure and returns the previous one, which
        /// has to be kept for forwarding messages and for restoring it later.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static IntPtr SetWindowLong(IntPtr hwnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// Hands a message to a saved window procedure, the step that lets a subclassed control
        /// keep working normally.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hwnd, uint msg, uint wParam, Int32 lParam);

        [DllImport("coredll.dll")]
        public extern static int DefWindowProc(IntPtr hwnd, uint msg, uint wParam, Int32 lParam);
        
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        public extern static int SendMessage(IntPtr hWnd, uint wMsg, uint wParam, uint lParam);

        /// <summary>
        /// With SM_CXVSCROLL this gives the width of a vertical scroll bar.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static int GetSystemMetrics(Int32 nIndex);

        /// <summary>
        /// nBar takes SB_HORZ, SB_VERT or SB_CTL; si.size must already hold the struct size, and
        /// si.mask selects which fields are filled.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static int GetScrollInfo(IntPtr hwnd, Int32 nBar, ref SCROLLINFO si);
        
        [DllImport("coredll.dll")]
        public extern static int SetScrollPos(IntPtr hwnd, Int32 nBar, Int32 nPos, bool bRedraw);


        /// <summary>
        /// Its parameters match those CallWindowProc passes on, so a procedure of this shape fits a
        /// window subclassed through SetWindowLong.
        /// </summary>
        public delegate int WndProc(IntPtr hwnd, uint msg, uint wParam, int lParam);
        public const int GWL_WNDPROC = -4;

        public const int CBN_SETFOCUS = 3;
        public const int CBN_DROPDOWN = 7;
        public const int CBN_CLOSEUP = 8;

        public const int SB_LINEUP = 0;
        public const int SB_LINEDOWN = 1;
        public const int SB_PAGEUP = 2;
        public const int SB_PAGEDOWN = 3;
        public const int SB_THUMBPOSITION = 4;
        public const int SB_THUMTRACK = 5;
        public const int SB_TOP = 6;
        public const int SB_BOTTMOM = 7;
        public const int SB_ENDSCROLL = 8;

        public const int SB_HORZ = 0;
        public const int SB_VERT = 1;
        public const int SB_CTL = 2;
        public const int SB_BOTH = 3;

        // scroll info mask
        public const uint SIF_RANGE = 0x0001;
        public const uint SIF_PAGE = 0x0002;
        public const uint SIF_POS = 0x0004;
        public const uint SIF_DISABLENOSCROLL = 0x0004;
        public const uint SIF_TRACKPOS = 0x0010;
        /// <summary>
        /// Combines 0x1, 0x2, 0x4 and 0x10 into 0x17, asking for range, page, position and track
        /// position at once.
        /// </summary>
        public const uint SIF_ALL = (SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS);

        public const int SM_CXVSCROLL = 2;
        public const uint LVM_FIRST = 0x1000;
        /// <summary>
        /// Offsets from LVM_FIRST: 0x1027 here and 0x1028 below.
        /// </summary>
        public const uint LVM_GETTOPINDEX = LVM_FIRST + 39;
        public const uint LVM_GETCOUNTPERPAGE = (LVM_FIRST + 40);
        public const int VK_UP = 0x26;
        public const int VK_DOWN = 0x28;

        /// <summary>
        /// Sequential layout mirrors the native notification header; hwndFrom is not public but
        /// still occupies the first slot, so idFrom and code line up after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class NMHDR
        {
            IntPtr  hwndFrom;
            public UInt32 idFrom;
            public UInt32 code;
        }

        /// <summary>
        /// Struct fields are laid out in declaration order by default, matching the native
        /// structure that GetScrollInfo fills.
        /// </summary>
        public struct SCROLLINFO
        {
            public uint size;
            public uint mask;
            public int min;
            public int max;
            public uint page;
            public int pos;
            public int trackPos;
        }

        /// <summary>
        /// Shifting the unsigned value right by 16 leaves the upper word as 0 to 65535 on either
        /// branch; for 0x80010002 the result is 0x8001, which is 32769.
        /// </summary>
        public static int HiWord(uint number)
        {
            if ((number & 0x80000000) == 0x80000000)
                return (int)(number >> 16);
            else
                return (int)(number >> 16) & 0xffff;
        }

        /// <summary>
        /// Keeps only the lower 16 bits, so 0x80010002 gives 2.
        /// </summary>
        public static int LoWord(uint number)
        {
            return (int)(number) & 0xffff;
        }

        public static int GetScrollPos(IntPtr hwnd, int nBar)
        {
            SCROLLINFO sbi = new SCROLLINFO();
            // GetScrollInfo reads size to know the struct's byte size before filling it.
            sbi.size = (uint)(Marshal.SizeOf(sbi));
            sbi.mask = SIF_ALL;
            // The return value is not checked, so if nothing is written the caller gets 0 from the
            // freshly zeroed struct.
            GetScrollInfo(hwnd, nBar, ref sbi);
            return sbi.pos;
        }
    }   
}
