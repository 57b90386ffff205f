namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Values are implicit, starting at 0 in declaration order, so inserting or reordering a member
	/// changes every later value.
	/// </summary>
	enum RemoteType : int
	{
		Sync,			//連携先とのデータ同期
		Edit,			//他フォルダーからのデータ取得
		Backup,			//連携先からのデータ取得
		Restore,		//リストアデータ
		Send			//自由符号変換ツール用：フォルダーからデータ取得
	}
}
