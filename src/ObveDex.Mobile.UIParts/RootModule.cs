using System;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// メニューの一分類の機能群。AppMenu に項目を登録する
	/// </summary>
	public class RootModule
	{
		/// <summary>
		/// メニュー項目
		/// </summary>
		public AppMenuItem[] AppMenu { get; set; }

		/// <summary>
		/// 全分類の機能群を返す関数(メイン画面が設定する)
		/// </summary>
		public Func<RootModule[][]> GetRootModule { get; set; }

		/// <summary>
		/// 全機能群が揃った後に一度呼ばれる
		/// </summary>
		public virtual void OnInitialModule()
		{
		}
	}
}
