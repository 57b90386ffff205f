using System.Collections.Generic;
using ObveDex.Mobile.DataExchange.Context;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 入力の終了（取り込めなかった行の一覧を渡す）
	/// </summary>
	public delegate void DataExchangeFinalizeHandler(List<ErrorInfo> errorInfoList);
}
