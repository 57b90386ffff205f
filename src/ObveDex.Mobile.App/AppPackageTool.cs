/*
 * Exposes a package bit mask that is read once from the registry and kept in a static cache.
 * CheckPackage tests bits of that mask, while the Tsuikai, AutoFocus and Road checks return fixed
 * answers without reading it. Reset clears the cache, so the next read goes back to the registry.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 機能パッケージ管理クラス
    /// </summary>
    public class AppPackageTool
    {
        /// <summary>
        /// Zero means "not loaded yet", so a stored registry value of 0 is read again on every
        /// access.
        /// </summary>
        private static uint m_Package;

        /// <summary>
        /// 機能パッケージ変数
        /// </summary>
        public static uint Package
        {
            get
            {
                if (m_Package == 0)
                {
                    // The (int) unbox needs the returned object to be an int, or it throws
                    // InvalidCastException; a negative value wraps, e.g. -1 becomes 0xFFFFFFFF.
                    m_Package = (uint)(int)RegistryMgr.GetValue("Settings\\Security", "Package", 0);
                }
                return m_Package;
            }
        }

        /// <summary>
        /// TPSアプリケーション変数
        /// </summary>
        public static uint PackageAprication
        {
            get
            {
                // Keeps the low 16 bits of the cached mask: 0x00030005 gives 0x0005.
                return (Package & (uint)0xffff);
            }
        }

        public static uint GetApricationFromPackage(uint package)
        {
            // Same masking as PackageAprication, applied to a given value instead of the cached
            // one.
            return (package & (uint)0xffff);
        }

        /// <summary>
        /// ResetKeyPackage
        /// </summary>
        public static void Reset()
        {
            m_Package = 0;
        }

        /// <summary>
        /// 機能パッケージチェック
        /// </summary>
        /// <param name="packageType">機能パッケージ変数</param>
        /// <returns>true=機能有効 false=機能無効</returns>
        public static bool CheckPackage(AppPackage packageType)
        {
            // True when any bit of packageType is set in the mask, so a value with several bits
            // passes if just one of them matches.
            return (Package & (uint)packageType) != 0;
        }

        /// <summary>
        /// 追開測量機能パッケージチェック
        /// </summary>
        /// <returns>true=機能有効 false=機能無効</returns>
        public static bool CheckPackageTsuikai()
        {
            return true;
        }

        /// <summary>
        /// AFの機能が有効か調べる
        /// </summary>
        /// <returns>true=機能有効 false=機能無効</returns>
        public static bool CheckPackageAutoFocus()
        {
            //// Token版専用のため、AF不可
            return false;
        }

        /// <summary>
        /// 路線・線路機能チェック
        /// </summary>
        /// <returns>true=機能有効 false=機能無効</returns>
        public static bool CheckPackageRoad()
        {
            return true;
        }
    }
}
