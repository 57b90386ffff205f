namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// CAD用の共通処理。呼び出し側は using static で取り込むだけで、使うメンバーはまだ無い。
	/// </summary>
	public static class CadUtility
	{
	}
}
