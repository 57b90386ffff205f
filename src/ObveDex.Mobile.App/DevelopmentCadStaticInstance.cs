/*
 * Holds one process-wide instance of this DevelopmentCadControl subclass, created when the type is
 * first used.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CadControlクラス用にシングルトンパターンで実装したクラス
    /// </summary>
    internal sealed class DevelopmentCadStaticInstance : DevelopmentCadControl
    {
        private static DevelopmentCadStaticInstance instanceField = new DevelopmentCadStaticInstance();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        /// <param name="mode">モードを指定する falseの場合は新規生成しない</param>
        /// <returns></returns>
        public static DevelopmentCadStaticInstance GetInstance(bool mode)
        {
            // Passing true discards the current instance and stores a new one, which later calls
            // with false then return.
            if (mode == true)
            {
                instanceField = new DevelopmentCadStaticInstance();
            }
            return instanceField;
        }
    }
}
