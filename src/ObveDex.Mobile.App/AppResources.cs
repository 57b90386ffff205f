namespace ObveDex.Mobile.App
{
	/// <summary>
	/// プログラムのリソース: Properties.Resources のすべてのキーと、その読込み・表示用の文字列変換
	/// (BaseCogoRoadOffsetForm は Properties.Resources をこの名前で使う。同じものの別名)
	/// </summary>
	internal class AppResources : Properties.Resources
	{
	}
}
