/*
 * Gives static Show and Close entry points for a progress dialog; both bodies are empty and
 * display nothing.
 */
using System.Windows.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
using ObveDex.Mobile.App;
namespace ObveDex.Mobile.Common
{
    internal class ProgressDialog
    {
        /// <summary>
        /// 表示します。
        /// </summary>
        public static void Show() { }

        public static void Close() { }
    }
}
