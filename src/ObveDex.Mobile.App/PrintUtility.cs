/*
 * Finds the position of the default printer in PrinterSettings.InstalledPrinters, comparing names
 * after ToLower so case differences still match, and returns -1 when no installed name matches.
 */
using System;
using System.Drawing.Printing;

namespace ObveDex.Mobile.App
{
    public class PrintUtility
    {
        /// <summary>
        /// コンボボックスに設定する既定プリンタのインデックスを取得
        /// </summary>
        /// <returns></returns>
        public static int GetDefaultPrinterIndex()
        {
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                // GetDefaultPrinterName runs on every pass, creating a new PrintDocument each
                // time.
                if (GetDefaultPrinterName().ToLower() == PrinterSettings.InstalledPrinters[i].ToLower())
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 既定プリンタの名称を取得
        /// </summary>
        /// <returns></returns>
        private static string GetDefaultPrinterName()
        {
            // A newly created PrintDocument's PrinterSettings name the system default printer.
            PrintDocument pd = new PrintDocument();
            return pd.PrinterSettings.PrinterName;
        }
    }
}
