using ObveDex.Mobile.Common;
using ObveDex.Mobile.Measure;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Class BaseMeasure測量共通関数クラス
	/// </summary>
	public class BaseMeasure
	{
		/// <summary>
		/// 入力ボックス読み込み
		/// </summary>
		/// <param name="temp">気温</param>
		/// <param name="press">気圧</param>
		/// <param name="presm">気圧補正</param>
		public static void ReadTempPressPrm(out Temperature temp, out Pressure press, out Distance presm)
		{
			// 変数初期化
			temp = (Temperature)0;
			// All three outputs are always zero; nothing is read from any input box.
			presm = (Distance)0;
			press = (Pressure)0;
		}
	}
}
