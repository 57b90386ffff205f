namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 機能パッケージ（レジストリ Settings\Security\Package のビット。AppPackageTool.CheckPackage で調べる）
	/// </summary>
	[System.Flags]
	public enum AppPackage : uint
	{
	}
}
