using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 画面部品が共通に使う設定値
	/// </summary>
	public static class ConstantData
	{
		/// <summary>
		/// 設定の距離単位(レジストリ Settings\Unit の Distance、既定はメートル)
		/// </summary>
		public static DistanceUnit DistanceUnit
		{
			get { return (DistanceUnit)(int)RegistryMgr.GetValue("Settings\\Unit", "Distance", 0); }
		}

		/// <summary>
		/// 距離・座標の丸めの刻み(m)。距離の入力ボックスの表示桁(小数 3 桁)と同じ。
		/// </summary>
		public static double DistanceCoordinateRound
		{
			get { return 0.001; }
		}

		/// <summary>
		/// プログラムのデータ(ダウンロード、エラー記録)のフォルダ: %LOCALAPPDATA%\OBVEDEX\LANDRiV Office
		/// </summary>
		public static string AppDownloadPath
		{
			get
			{
				return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
					"OBVEDEX", "LANDRiV Office");
			}
		}
	}
}
