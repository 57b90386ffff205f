/*
 * Appends the managed heap size reported by GC.GetTotalMemory as one decimal line to TotalMem.txt
 * in Shift_JIS, creating the file first if absent. The relative name resolves against the current
 * working directory.
 */
using System;
using System.Text;
using System.IO;

namespace ObveDex.Mobile.App
{
    public class WriteTotalMem
    {
        /// <summary>
        /// 現在のメモリ使用量をファイルに書き込む
        /// </summary>
        /// <param name="GcStart">可能な限り小さいプロセスメモリを返す：true；その他の場合：false</param>
        public static void write(bool GcStart)
        {
            Encoding mEncording = Encoding.GetEncoding("Shift_JIS");

            //出力用のファイル名
            string outputFileName = "TotalMem.txt";

            //書き込むファイルが存在しないときにファイルを作成する
            if (!File.Exists(outputFileName))
            {
                File.Create(outputFileName).Close();  // ファイルの作成（存在しないファイルを作成）
            }
            //既存のファイルに追記
            using (StreamWriter sw = new StreamWriter(outputFileName, true, mEncording))
            {
                // Passing true lets GetTotalMemory wait for a garbage collection before it
                // reports.
                long Total_Byte = GC.GetTotalMemory(GcStart);
                sw.WriteLine(Total_Byte.ToString());
                sw.Close();
            }
        }
    }
}
