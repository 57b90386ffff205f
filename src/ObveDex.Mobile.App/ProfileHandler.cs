/*
 * Static P/Invoke declarations for the kernel32 private profile (INI file) functions; the class
 * holds no state, and callers use the externs directly.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    class ProfileHandler
    {
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
        public static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            System.UInt32 nSize,
            string lpFileName);

        /// <summary>
        /// Binds explicitly to the ANSI export and writes raw bytes into the caller's array,
        /// leaving decoding to the caller; nSize is the array's capacity.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
        public static extern uint GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            Byte[] lpReturnedString,
            UInt32 nSize,
            string lpFileName);

        /// <summary>
        /// Returns nDefault when the key is absent from the file.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        /// <summary>
        /// Creates the file, section or key as needed; a null lpString deletes the key.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
        public static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);
    }
}
