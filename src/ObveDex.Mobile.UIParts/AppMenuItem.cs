using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// メニューの項目。ExecFunc を持つ項目は Do で機能を実行し、グループの項目は ChildMenu を持つ
	/// </summary>
	public class AppMenuItem
	{
		/// <summary>
		/// 機能の実行関数
		/// </summary>
		/// <param name="sender">実行時のデータ(AppInstanceData)</param>
		/// <returns>機能の結果</returns>
		public delegate DialogResult ExecFunction(object sender);

		/// <summary>
		/// 表題
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// 大アイコン
		/// </summary>
		public Icon LargeIcon { get; set; }

		/// <summary>
		/// 実行関数
		/// </summary>
		public ExecFunction ExecFunc { get; set; }

		/// <summary>
		/// 子メニュー
		/// </summary>
		public AppMenuItem[] ChildMenu { get; set; }

		/// <summary>
		/// ヘルプの項目名
		/// </summary>
		public string HelpContents { get; set; }

		/// <summary>
		/// メニュー項目名(MyMenuDefine)
		/// </summary>
		public string MenuItemString { get; set; }

		/// <summary>
		/// 機能を実行する
		/// </summary>
		/// <param name="instanceData">実行時のデータ(AppInstanceData)</param>
		/// <returns>機能の結果。実行関数のない項目は DialogResult.None</returns>
		public DialogResult Do(object instanceData)
		{
			if (ExecFunc == null)
			{
				return DialogResult.None;
			}
			return ExecFunc(instanceData);
		}
	}
}
