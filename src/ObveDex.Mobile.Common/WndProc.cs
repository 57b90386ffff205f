/*
 * Subclasses a native window by swapping its window procedure for a managed callback, watches for
 * one chosen message, and raises WndProcDataReceived with that message's wParam and lParam before
 * passing every message on to the previous procedure. SetOnWndProc records the handle and message,
 * installs the callback and keeps the old procedure pointer; FreeOnWndProc puts that pointer back.
 * The instance must stay referenced between the two calls, because it holds the delegate the
 * native side calls into.
 */
using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// WndProc
    /// </summary>
    public class WndProc
    {
        private IntPtr m_WndProcPtr = IntPtr.Zero;
        private IntPtr m_WndProcOld = IntPtr.Zero;
        private IntPtr m_Handle = IntPtr.Zero;
        /// <summary>
        /// Stays -1 until SetOnWndProc stores a message; each incoming message is cast to int and
        /// compared with it.
        /// </summary>
        private int m_Message = -1;
        /// <summary>
        /// Holding the delegate in a field keeps it from being garbage collected while native code
        /// still calls through the pointer made from it.
        /// </summary>
        private WndProcDelegate m_WndProc;

        private delegate int WndProcDelegate(IntPtr hWnd, uint msg, uint wParam, int lParam);

        public delegate void WndProcEventHandler(object sender, WndProcEventArgs e);

        public event WndProcEventHandler WndProcDataReceived;

        /// <summary>
        /// set new wndproc
        /// </summary>
        /// <param name="handle">object handle</param>
        /// <param name="message">forming object message</param>
        /// <returns>true is success , false is failure</returns>
        public bool SetOnWndProc(IntPtr handle, uint message)
        {
            this.m_WndProc = new WndProcDelegate(this.OnWndProc);
            if (m_WndProc != null)
            {
                this.m_WndProcPtr = Marshal.GetFunctionPointerForDelegate(m_WndProc);
                if (IntPtr.Zero != handle && IntPtr.Zero != m_WndProcPtr)
                {
                    m_Handle = handle;
                    m_Message = (int)message;
                    // set new wndproc
                    m_WndProcOld = (IntPtr)Win32API.SetWindowLong(handle, Win32.GWL_WNDPROC, (uint)(int)m_WndProcPtr);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// restore original wndproc
        /// </summary>
        public void FreeOnWndProc()
        {
            // Only meaningful after a successful SetOnWndProc, which recorded both the handle and
            // the old procedure.
            Win32API.SetWindowLong(m_Handle, Win32.GWL_WNDPROC, (uint)(int)m_WndProcOld);
        }

        private int OnWndProc(IntPtr hWnd, uint msg, uint wParam, int lParam)
        {
            // Without a window or a saved procedure there is nothing to forward to, so -1 is
            // returned and the message goes no further.
            if (IntPtr.Zero == hWnd)
            {
                return -1;
            }

            if (IntPtr.Zero == m_WndProcOld)
            {
                return -1;
            }
            
            //---respond to forming object message
            if ((int)msg == m_Message && null != WndProcDataReceived)
            {
                //---databank message arguments
                WndProcEventArgs e = new WndProcEventArgs(wParam, lParam);
                //---send event message
                WndProcDataReceived(this, e);
            }            

            // Every message, including the watched one, reaches the original procedure after any
            // handlers have run, so the control keeps its normal behaviour.
            return Win32API.CallWindowProc(m_WndProcOld, hWnd, msg, wParam, lParam);
        }
    }
}
