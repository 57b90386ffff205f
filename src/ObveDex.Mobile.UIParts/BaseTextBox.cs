using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力ボックスの基本クラス。コンテナに登録して破棄を任せる。
	/// </summary>
	public class BaseTextBox : TextBox
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public BaseTextBox(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}
	}
}
