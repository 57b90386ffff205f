/*
 * Wraps the device-side registry calls of Win32RemoteAPI, treating a zero return from each as
 * success. An instance holds a parent root and at most one open key handle: RegOpenKeyEx or
 * RegCreateKeyEx sets the handle, the read, write and enumeration methods use it, and RegClose
 * releases it, so calls must follow that order. Enumeration keeps separate key and value indexes;
 * the First methods reset them and the Next methods continue. Strings travel as UTF-16 byte arrays
 * that are cut at the first NUL when read back.
 */
using System;
using System.Text;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
    class RemoteRegistry : BaseRemoteAPI
    {

        /// <summary>
        /// レジストリキー
        /// </summary>
        public enum HKEY : uint
        {
            CLASSES_ROOT = 0x80000000,
            CURRENT_USER = 0x80000001,
            LOCAL_MACHINE = 0x80000002,
            USERS = 0x80000003,
        }

        /// <summary>
        /// レジストリの値	
        /// </summary>
        public enum RegType : int
        {
            REG_NONE = 0,	// No value type
            REG_SZ = 1,	// Unicode nul terminated string
            REG_EXPAND_SZ = 2,	// Unicode nul terminated string (with environment variable references)
            REG_BINARY = 3,	// Free form binary
            REG_DWORD = 4,	// 32-bit number
        }

        /// <summary>
        /// レジストリの検索結果を格納	
        /// </summary>
        public class RegFindData
        {
            public RegFindData()
            {

            }

            private string m_Entry;
            public string Entry
            {
                get { return m_Entry; }
                internal set { m_Entry = value; }
            }

            private RemoteRegistry.RegType m_Type;
            public RemoteRegistry.RegType Type
            {
                get { return m_Type; }
                internal set { m_Type = value; }
            }


            /// <summary>
            /// Only REG_DWORD entries update this field.
            /// </summary>
            private uint m_DataNum;
            public uint DataNum
            {
                get { return m_DataNum; }
                internal set { m_DataNum = value; }
            }

            /// <summary>
            /// Starts empty; only REG_SZ entries update it, so after a REG_DWORD or other entry it
            /// still holds the previous string.
            /// </summary>
            private string m_DataStr = string.Empty;
            public string DataStr
            {
                get { return m_DataStr; }
                internal set { m_DataStr = value; }
            }
        }

        uint m_hKeyParent;		// 親キー
        uint m_hKey;			// 基底キー
        /// <summary>
        /// Position passed to CeRegEnumKeyEx; RegFindKeyFirst resets it to 0, and it advances only
        /// after a successful call.
        /// </summary>
        uint m_RegFindKeyIndex;	// 基底キー配下にあるキー情報の格納先
        /// <summary>
        /// Last subkey name found by the key enumeration, exposed through RegFindKey.
        /// </summary>
        string m_RegFindKey;
        uint m_RegFindValueIndex; // 基底キー配下にある値情報の格納先
        RegFindData m_RegFindData = new RegFindData(); // 値の検索結果格納先

        /// <summary>
        /// Leaves the parent handle at 0; only the HKEY constructor sets a root.
        /// </summary>
        public RemoteRegistry()
        {
        }

        public RemoteRegistry(HKEY hKeyParent)
        {
            m_hKeyParent = (uint)hKeyParent;
        }

        /// <summary>
        /// 指定したホストサブキーでレジストリキーを開く
        /// </summary>
        /// <param name="key">ホストサブキー名</param>
        /// <returns></returns>
        public bool RegOpenKeyEx(string key)
        {
            // Overwrites m_hKey, so a key opened earlier must be closed with RegClose first.
            if (Win32RemoteAPI.CeRegOpenKeyEx(m_hKeyParent, key, 0, 0, out m_hKey) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定したサブキーで作成もしくは開く
        /// </summary>
        /// <param name="key">サブキー名</param>
        /// <returns></returns>
        public bool RegCreateKeyEx(string key)
        {
            uint dwDisposition = 0;
            // Opens the key if it exists or creates it; which of the two happened is not returned.
            if (Win32RemoteAPI.CeRegCreateKeyEx(m_hKeyParent, key, 0, null, 0, 0, 0, out m_hKey, out dwDisposition) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 開いているハンドルをクローズする。
        /// </summary>
        /// <returns></returns>
        public bool RegClose()
        {
            if (Win32RemoteAPI.CeRegCloseKey(m_hKey) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定したキーを削除する
        /// </summary>
        /// <param name="key">削除したいキー</param>
        /// <returns></returns>
        public bool RegDeleteKey(string key)
        {
            // The key is opened under the parent to confirm it exists, and then deleted relative
            // to the parent.
            if (!RegOpenKeyEx(key))
            {
                return false;
            }
            // The delete is issued before the handle opened above is closed; a failed close
            // returns false even when the delete succeeded.
            uint ret = Win32RemoteAPI.CeRegDeleteKey(m_hKeyParent, key);

            if (!RegClose())
            {
                return false;
            }

            return ret == 0;
        }

        /// <summary>
        /// 指定したキーの値を削除する
        /// </summary>
        /// <param name="key">削除を行うキー名</param>
        /// <param name="ent">削除対象の値名</param>
        /// <returns></returns>
        public bool RegDeleteValue(string key, string ent)
        {
            // Same open, act, close pattern as RegDeleteKey, but the value is deleted through the
            // opened child handle rather than the parent.
            if (!RegOpenKeyEx(key))
            {
                return false;
            }

            uint ret = Win32RemoteAPI.CeRegDeleteValue(m_hKey, ent);

            if (!RegClose())
            {
                return false;
            }

            return ret == 0;
        }


        /// <summary>
        /// 指定したキーの値の変更を行う。(文字版）
        /// </summary>
        /// <param name="ent">変更を行うエントリ</param>
        /// <param name="data">エントリに格納する文字</param>
        /// <returns></returns>
        public bool WriteStr(string ent, string data)
        {
            // The array holds the UTF-16 bytes plus one trailing zero byte (see
            // StringToByteArray).
            byte[] dataByte = StringToByteArray(data);

            if (Win32RemoteAPI.CeRegSetValueEx(m_hKey, ent, 0, (uint)RegType.REG_SZ, dataByte, dataByte.Length + 1) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定したキーの値を読み込む（文字版）
        /// </summary>
        /// <param name="entry">読み込みを行うエントリ</param>
        /// <param name="data">エントリを格納する変数</param>
        /// <returns>読み込み成功のとき true、失敗のとき false</returns>
        public bool ReadStr(string entry, out string data)
        {
            uint type = 0;
            // 256 bytes fit 128 UTF-16 code units, including the terminator.
            byte[] buf = new byte[256];
            Int32 size = buf.Length;

            if (Win32RemoteAPI.CeRegQueryValueEx(m_hKey, entry, 0, ref type, buf, ref size) == 0)
            {
                // Only REG_SZ is accepted; REG_EXPAND_SZ and other types return false with an
                // empty string.
                if (type == (uint)RegType.REG_SZ)
                {
                    data = ByteArrayToString(buf);
                    return true;
                }
            }

            data = string.Empty;
            return false;
        }

        /// <summary>
        /// 指定したキーの値を書き込む（ワード長）
        /// </summary>
        /// <param name="entry">書き込みを行うエントリ</param>
        /// <param name="data">エントリに格納する数値</param>
        /// <returns>書き込み成功のとき true、失敗のとき false</returns>
        public bool WriteDWORD(string entry, uint data)
        {
            // BitConverter writes in host byte order; REG_DWORD is defined as a little-endian
            // 32-bit value.
            byte[] bytes = System.BitConverter.GetBytes(data);

            if (Win32RemoteAPI.CeRegSetValueEx(m_hKey, entry, 0, (uint)RegType.REG_DWORD, bytes, 4) == 0)
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// 指定したキーの値を読み込む（ワード長）
        /// </summary>
        /// <param name="entry">読み込みを行うエントリ</param>
        /// <param name="data">エントリを格納する変数</param>
        /// <returns>読み込み成功のとき true、失敗のとき false</returns>
        public bool ReadDWORD(string entry, out uint data)
        {
            uint type = 0;
            byte[] buffer = new byte[4];
            Int32 size = buffer.Length;

            if (Win32RemoteAPI.CeRegQueryValueEx(m_hKey, entry, 0, ref type, buffer, ref size) == 0)
            {
                if (type == (uint)RegType.REG_DWORD)
                {
                    // Bytes 01 00 00 00 read back as 1; FF FF FF FF becomes -1 and then 4294967295
                    // through the unchecked cast.
                    data = (uint)BitConverter.ToInt32(buffer, 0);
                    return true;
                }
            }

            data = 0;
            return false;
        }

        /// <summary>
        /// 現在のレジストリキーに含まれているキーの最初の情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool RegFindKeyFirst()
        {
            return RegEnumKeyEx(true);
        }

        /// <summary>
        /// キーを取得する
        /// </summary>
        /// <param name="mode">true:最初から、false:次の値を取得</param>
        /// <returns></returns>
        private bool RegEnumKeyEx(bool mode)
        {
            if (mode)
            {
                // Only a First call restarts at index 0; Next calls continue from the last
                // successful position.
                m_RegFindKeyIndex = 0;
            }

            uint dwNameLen = 256;
            // A 256-character string of NULs is passed as the name buffer, and Trimming cuts the
            // returned name at the first NUL.
            string keyName = new string('\0', (int)dwNameLen);

            if (Win32RemoteAPI.CeRegEnumKeyEx(m_hKey, m_RegFindKeyIndex, keyName, ref dwNameLen,
                                              0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) == 0)
            {
                // The index advances only on success, so once the enumeration runs out, further
                // Next calls keep failing at the same index.
                m_RegFindKeyIndex++;
                this.RegFindKey = Trimming(keyName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 現在のレジストリキーに含まれているキーの次の情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool RegFindKeyNext()
        {
            return RegEnumKeyEx(false);
        }

        /// <summary>
        /// 検索 or 次検索 で検索したキー名の格納先
        /// </summary>
        public string RegFindKey
        {
            get { return m_RegFindKey; }
            private set { m_RegFindKey = value; }
        }

        /// <summary>
        /// 現在のレジストリキーに含まれている値の最初の情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool RegFindValueFirst()
        {
            return RegEnumValueEx(true);
        }

        /// <summary>
        /// 値を取得する
        /// </summary>
        /// <param name="mode">true:最初から、false:次の値を取得</param>
        /// <returns></returns>
        private bool RegEnumValueEx(bool mode)
        {
            if (mode)
            {
                m_RegFindValueIndex = 0;
            }

            int dwNameLen = 256;
            string entryName = new string('\0', dwNameLen);
            uint type = 0;
            byte[] data = new byte[256];
            // Name and data buffers hold 256 characters and 256 bytes respectively.
            int dwDataLen = data.Length;

            if (Win32RemoteAPI.CeRegEnumValue(m_hKey, m_RegFindValueIndex, entryName, ref dwNameLen,
                                              0, ref type, data, ref dwDataLen) == 0)
            {
                m_RegFindValueIndex++;

                this.RegFindValue.Entry = Trimming(entryName);
                this.RegFindValue.Type = (RegType)type;

                // Only REG_SZ and REG_DWORD fill a data field; for other types only Entry and Type
                // change.
                switch (this.RegFindValue.Type)
                {
                    case RegType.REG_SZ:
                        this.RegFindValue.DataStr = ByteArrayToString(data);
                        break;
                    case RegType.REG_DWORD:
                        // Reads the first four bytes of the data buffer.
                        this.RegFindValue.DataNum = (uint)BitConverter.ToInt32(data, 0);
                        break;
                    default:
                        break;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 現在のレジストリキーに含まれている値の次の情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool RegFindValueNext()
        {
            return RegEnumValueEx(false);
        }

        /// <summary>
        /// 検索 or 次検索 で検索したデータの格納先
        /// </summary>
        public RegFindData RegFindValue
        {
            // Returns the same object every time, so a caller holding it sees it change on the
            // next value enumeration.
            get { return m_RegFindData; }
        }

        /// <summary>
        /// レジストリに格納する際は文字列をBYTE配列の形で格納する。
        /// StringBuilderは扱えなくPCとやりとりすると文字列長が異なってしまうためここで調整を行う
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static byte[] StringToByteArray(string input)
        {
            // Example: "AB" encodes to 4 UTF-16 bytes, giving a 5-byte array whose last byte is
            // zero.
            byte[] ret = new byte[System.Text.Encoding.Unicode.GetByteCount(input) + 1];
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(input);
            for (int i = 0; i < bytes.Length; i++)
            {
                ret[i] = bytes[i];
            }

            ret[ret.Length - 1] = Convert.ToByte('\0');

            return ret;
        }

        /// <summary>
        /// レジストリから格納された文字列を取り出す際に余計な文字が入っているため削除する
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static string ByteArrayToString(byte[] input)
        {
            // The whole buffer is decoded and then cut at the first NUL, so leftover bytes after
            // the terminator never reach the caller.
            return Trimming(System.Text.Encoding.Unicode.GetString(input));
        }

        /// <summary>
        /// 文字列に\0があればそこで途切れさせる
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static string Trimming(String input)
        {
            // The pattern is a character class holding only NUL; a new Regex is built on each
            // call.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[" + '\0' + "]");
            System.Text.RegularExpressions.Match match = regex.Match(input);
            if (match.Success)
            {
                // Example: "AB\0\0" becomes "AB"; input without a NUL is returned unchanged.
                return input.Substring(0, match.Index);
            }

            return input;
        }
    }
}
