using System.ComponentModel;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// データセンターコンポーネント
	/// MainWindow や計算処理は、共有のデータセンターをこのコンポーネントから取得する。
	/// </summary>
	public class DataCenterComponent : Component
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataCenterComponent()
		{
		}

		/// <summary>
		/// コンストラクタ（コンテナへ登録する）
		/// </summary>
		/// <param name="container">コンテナ</param>
		public DataCenterComponent(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// データセンター（全コンポーネントで同じインスタンス）
		/// </summary>
		public DataCenter DataCenter
		{
			get { return DataCenterStaticInstance.GetInstance(); }
		}
	}
}
