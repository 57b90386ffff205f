using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Raw wParam and lParam of one matched message, fixed at construction; split them with
    /// Win32.HiWord and Win32.LoWord where a message packs two values.
    /// </summary>
    public class WndProcEventArgs : EventArgs
    {
        //---record last wParam passed to proc.
        private uint m_wParam;
        //---record last lParam passed to proc.
        private int m_lParam;    

        /// <summary>
        /// construction
        /// </summary>
        /// <param name="wParam">wParam</param>
        /// <param name="lParam">lParam</param>
        public WndProcEventArgs(uint wParam, int lParam)
        {
            m_wParam = wParam;
            m_lParam = lParam;
        }

        /// <summary>
        /// message argument wParam
        /// </summary>
        public uint wParam
        {
            get { return m_wParam; }
        }

        /// <summary>
        /// message argument lParam
        /// </summary>
        public int lParam
        {
            get { return m_lParam; }
        }
    }
}
