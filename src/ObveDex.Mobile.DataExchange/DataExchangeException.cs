/*
 * An exception that carries a DeExceptionID; its message is the ID's enum name.
 */
using System;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// データ入出力の例外（取消と、取り込めなかった行の原因）
	/// </summary>
	public class DataExchangeException : Exception
	{
		/// <summary>原因</summary>
		public enum DeExceptionID
		{
			/// <summary>利用者の取消</summary>
			Cancel = 0,
			/// <summary>利用者の取消（入力側の呼び名）</summary>
			UserCancel = Cancel,
			/// <summary>値が範囲外</summary>
			OverRange,
			/// <summary>点名が長すぎる</summary>
			PointNameByteOver,
			/// <summary>コードが長すぎる</summary>
			CodeByteOver,
			/// <summary>使えない文字</summary>
			InvalidCharacter,
			/// <summary>行の形式が違う（項目不足・数値でない）</summary>
			FormatError,
		}

		/// <summary>
		/// Cancel and UserCancel share the value 0, so a handler comparing Id cannot tell export
		/// and import cancels apart.
		/// </summary>
		public DataExchangeException(DeExceptionID id)
			: base(id.ToString())
		{
			Id = id;
		}

		/// <summary>原因</summary>
		public DeExceptionID Id { get; private set; }
	}
}
