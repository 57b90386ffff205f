using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// SIMA 単断面 De ファイルへ出力する単断面（計測の ID と計測点の結果）
	/// </summary>
	public class DeSIMACrossParam
	{
		public DeSIMACrossParam(int xMeasurePntsID, List<XMsrResult> results)
		{
			XMeasurePntsID = xMeasurePntsID;
			Results = results;
		}

		public int XMeasurePntsID { get; private set; }

		public List<XMsrResult> Results { get; private set; }
	}
}
