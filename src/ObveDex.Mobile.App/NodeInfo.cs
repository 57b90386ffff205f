/*
 * Per-node data for a tree view that holds code groups and codes, keeping the original and edited
 * code attributes side by side.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TreeView２に格納するノード情報クラス
    /// </summary>
    internal class NodeInfo
    {
        /// <summary>
        /// Null marks a node whose kind has not been set; the constructor starts every instance
        /// there.
        /// </summary>
        public enum NodeType
        {
            /// <summary>グループ</summary>
            Group,
            /// <summary>コード</summary>
            Code,
            /// <summary>Null</summary>
            Null,
        };

        NodeType m_type;			//タイプ
        string m_text;				//ツリービューの表示名　一時的な物
        /// <summary>
        /// Both code attributes start null, and this class never copies one into the other, so the
        /// caller must assign each one.
        /// </summary>
        CodeAttribute m_code;		//コード属性(未変更)
        CodeAttribute m_NewCode;	//コード属性(変更済み)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NodeInfo()
        {
            this.m_type = NodeType.Null;
        }
        /// <summary>
        /// タイプを取得・設定
        /// </summary>
        public NodeType Type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }
        /// <summary>
        /// ツリービューに表示している文字列を取得・設定
        /// </summary>
        public string Text
        {
            get { return this.m_text; }
            set { this.m_text = value; }
        }
        /// <summary>
        /// コード属性を取得・設定
        /// </summary>
        public CodeAttribute Code
        {
            get { return this.m_code; }
            set { this.m_code = value; }
        }
        /// <summary>
        /// 新しいコード属性を取得・設定
        /// </summary>
        public CodeAttribute NewCode
        {
            get { return this.m_NewCode; }
            set { this.m_NewCode = value; }
        }
    }
}
