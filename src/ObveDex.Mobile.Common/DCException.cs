using System;

namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// データセンター処理の例外
	/// </summary>
	public class DCException : ApplicationException
	{
		/// <summary>失敗した処理</summary>
		public enum IDType
		{
			/// <summary>サブピッチ横断の作成</summary>
			CreateXSecSubPitch,
			/// <summary>サブピッチ横断の削除</summary>
			DeleteXSecSubPitch,
		}

		/// <summary>メッセージを指定して作成</summary>
		public DCException(string message)
			: base(message)
		{
		}

		/// <summary>失敗した処理を指定して作成(メッセージは処理名)</summary>
		public DCException(IDType id)
			: base(id.ToString())
		{
		}
	}

	/// <summary>計算結果の状態</summary>
	public enum CalcResultStatus
	{
		/// <summary>失敗</summary>
		Error = -1,
		/// <summary>成功</summary>
		Successful = 0,
		/// <summary>屈曲点</summary>
		Bend = 1,
	}
}
