using System.IO.Ports;

namespace ObveDex.Mobile.Communications
{
	/// <summary>
	/// シリアル通信ポート
	/// データの入出力に使う通信ポート。ZModem などが使った後は Repair で通常の通信に戻す。
	/// </summary>
	public class BaseSerialPort : SerialPort
	{
		/// <summary>書き込み後の待ち時間（ミリ秒）</summary>
		public int WriteDelay { get; set; }

		/// <summary>
		/// 他の処理が使った後のポートを通常の通信に戻す（開いていれば受信・送信バッファを捨てる）
		/// </summary>
		public void Repair()
		{
			if (IsOpen)
			{
				DiscardInBuffer();
				DiscardOutBuffer();
			}
		}
	}
}
