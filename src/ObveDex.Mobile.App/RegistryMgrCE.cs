/*
 * Reads typed values from the connected device's registry under HKEY_CURRENT_USER. Each call opens
 * a RemoteRegistry key and falls back to a caller-supplied default when the value is missing or
 * stored as another type.
 */
using System;

namespace ObveDex.Mobile.App
{
    public class RegistryMgrCE
    {
        /// <summary>
        /// Root under which every lookup opens its key; the constructor fixes it to CURRENT_USER.
        /// </summary>
        RemoteRegistry.HKEY m_Root;

        /// <summary>
        /// プロジェクトで参照していたが、分かりづらいので隠蔽化
        /// </summary>
        public RegistryMgrCE()
        {
            this.m_Root = RemoteRegistry.HKEY.CURRENT_USER;
        }

        /// <summary>
        /// 指定した値のデータを取得する
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">バリュー名</param>
        /// <param name="defaultValue">データがなかった場合のデフォルト値</param>
        /// <returns>データを返す</returns>
        public object GetValue(String keyName, String valueName, object defaultValue)
        {
            RemoteRegistry remoteRegistry = new RemoteRegistry(m_Root);
            if (remoteRegistry.RegOpenKeyEx(keyName))
            {
                // The runtime type of defaultValue picks both the read method and the return type;
                // a null default throws NullReferenceException once the key has opened.
                switch (defaultValue.GetType().Name)
                {
                    case "Int32":
                        uint valNum = 0;
                        if (!remoteRegistry.ReadDWORD(valueName, out valNum))
                        {
                            // The Int32 path round-trips through uint unchecked: a stored
                            // 0xFFFFFFFF comes back as -1, and a default of -1 passes through
                            // unchanged.
                            valNum = (uint)(int)defaultValue;
                        }

                        remoteRegistry.RegClose();
                        return (Int32)valNum;

                    case "UInt32":
                        uint num = 0;
                        if (!remoteRegistry.ReadDWORD(valueName, out num))
                        {
                            num = (uint)defaultValue;
                        }
                        remoteRegistry.RegClose();
                        return (uint)num;

                    case "String":
                        string str = String.Empty;
                        if (!remoteRegistry.ReadStr(valueName, out str))
                        {
                            str = (String)defaultValue;
                        }

                        remoteRegistry.RegClose();
                        return (String)str;
                }
            }

            // Reached when the key cannot be opened, or when defaultValue is not an Int32, UInt32
            // or String.
            return null;
        }


        public static void SetValue(String keyName, String valueName, object value)
        {
        }

    }
}
