/*
 * Builds a serial-number string by letting a private helper fill a 100-character buffer, then
 * copying characters up to the first null.
 */
namespace ObveDex.Mobile.App
{
    using System;

    public class awclib
    {
        /// <summary>
        /// シリアルナンバー取得関数
        /// </summary>
        /// <returns>シリアルナンバー</returns>
        public static string GetSerialNumber()
        {
            // The helper writes into this buffer; its 100 slots match the size passed along.
            char[] unitSerialNumber = new char[100];

            // シリアルナンバー取得の関数を呼び出す
            AWCLIB_GetSerialNumber(unitSerialNumber, 100);

            string strSerialNumber = String.Empty;

            // Copying stops at the first '\0'; with no terminator, all 100 characters would be
            // copied.
            foreach (char c in unitSerialNumber)
            {
                if (c == '\0')
                {
                    break;
                }

                strSerialNumber += c;
            }

            return strSerialNumber;
        }

        /// <summary>
        /// シリアルナンバー取得関数
        /// </summary>
        /// <param name="unitSerialNumber">シリアルナンバー</param>
        /// <param name="size">シリアルナンバー文字列領域の格納可能サイズ</param>
        /// <returns>取得成功の場合true、取得失敗の場合false</returns>
        static bool AWCLIB_GetSerialNumber(char[] unitSerialNumber, uint size)
        {
            //// Token版ではSSDのシリアルが取得できないのでダミー
            unitSerialNumber[0] = 'C';
            unitSerialNumber[1] = 'S';
            unitSerialNumber[2] = '1';
            unitSerialNumber[3] = 'C';
            unitSerialNumber[4] = '5';
            unitSerialNumber[5] = '0';
            unitSerialNumber[6] = '5';
            unitSerialNumber[7] = '3';
            unitSerialNumber[8] = '7';
            unitSerialNumber[9] = '6';
            // The terminator at index 10 makes GetSerialNumber return the ten characters before
            // it; the caller never reads the true result.
            unitSerialNumber[10] = '\0';

            return true;
        }
    }
}
