/*
 * Records one input line that could not be imported: its point name (empty when none was read),
 * its 1-based line number and the cause, all set once by the constructor.
 */
using ObveDex.Mobile.DataExchange;

namespace ObveDex.Mobile.DataExchange.Context
{
	/// <summary>
	/// 取り込めなかった行（点名、ファイルの行番号、原因）
	/// </summary>
	public class ErrorInfo
	{
		public ErrorInfo(string pointName, int lineNumber, DataExchangeException.DeExceptionID id)
		{
			PointName = pointName;
			LineNumber = lineNumber;
			this.id = id;
		}

		/// <summary>点名（分からないときは空）</summary>
		public string PointName { get; private set; }

		/// <summary>ファイルの行番号（1 から）</summary>
		public int LineNumber { get; private set; }

		/// <summary>原因</summary>
		public DataExchangeException.DeExceptionID id { get; private set; }
	}
}
