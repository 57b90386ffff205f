/*
 * Runs one export or import. Export builds every output line through ExchangeFormats.Write, then
 * sends the lines to a port or writes them to a file. Import reads all lines first and parses them
 * through ExchangeFormats.Read inside one database transaction; DXF is handed to the
 * background-image manager instead. Both reset the cancel flag and store the progress callback,
 * which the format code reaches through CheckCancel and Report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DataExchange.RemoteFile;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// データ入出力
	/// ジョブのデータを形式に従ってファイルまたは通信ポートへ出力し、ファイルまたは通信ポートから
	/// 読んだデータをジョブへ取り込む。取り込めなかった行は DataExchangeFinalizeEvent で知らせる。
	/// </summary>
	public class DataExchange
	{
		/// <summary>通信の受信で、これだけ何も来なければ終わりとする（ミリ秒）</summary>
		private const int ReceiveTimeout = 5000;

		/// <summary>
		/// Set by Cancel and read only in CheckCancel, so a running step finishes before the cancel
		/// takes effect.
		/// </summary>
		private volatile bool m_Cancel;
		private volatile string m_State = string.Empty;
		/// <summary>
		/// Last percentage sent; starting at -1 makes the first Report always call the callback.
		/// </summary>
		private int m_Completed = -1;
		private ProgressReportDelegate m_Progress;

		/// <summary>入力の終了（取り込めなかった行の一覧）</summary>
		public event DataExchangeFinalizeHandler DataExchangeFinalizeEvent;

		/// <summary>ファイルの文字コード</summary>
		internal static Encoding FileEncoding
		{
			// Reading and writing use the same encoding.
			get { return Encoding.Default; }
		}

		/// <summary>実行中の入出力を取り消す</summary>
		public void Cancel()
		{
			m_Cancel = true;
		}

		/// <summary>通信の状態（送受信した行数）</summary>
		public string GetStateMessage()
		{
			return m_State;
		}

		/// <summary>
		/// ジョブのデータを出力する
		/// </summary>
		/// <exception cref="DataExchangeException">取り消されたとき（Cancel）</exception>
		public void Export(DataExchangeParam param, StreamType streamType, ExportFormat format,
			ProgressReportDelegate progress, ProgressTimerEnableDelegate timerEnable)
		{
			m_Cancel = false;
			m_Progress = progress;
			var lines = new List<string>();
			// All lines are built before anything is sent, so a cancel during formatting leaves
			// the port or file untouched.
			ExchangeFormats.Write(this, param, format, lines);

			if (streamType == StreamType.Stream || streamType == StreamType.Port)
			{
				for (int i = 0; i < lines.Count; i++)
				{
					CheckCancel(DataExchangeException.DeExceptionID.Cancel);
					param.CommObject.WriteLine(lines[i]);
					m_State = string.Format("{0} / {1}", i + 1, lines.Count);
					Report(i + 1, lines.Count);
					// The port's WriteDelay pauses after every line.
					Thread.Sleep(param.CommObject.WriteDelay);
				}
			}
			else
			{
				CheckCancel(DataExchangeException.DeExceptionID.Cancel);
				File.WriteAllLines(param.FilePath, lines.ToArray(), FileEncoding);
			}
			// Reports 100% at the end, since Report(1, 1) gives 1 * 100 / 1.
			Report(1, 1);
		}

		/// <summary>
		/// データをジョブへ取り込む（全てを一つのトランザクションで書き、取消なら書かない）
		/// </summary>
		/// <exception cref="DataExchangeException">取り消されたとき（UserCancel）</exception>
		public void Import(DataExchangeParam param, StreamType streamType, ImportFormat format,
			ProgressReportDelegate progress, ProgressTimerEnableDelegate timerEnable)
		{
			m_Cancel = false;
			m_Progress = progress;
			var errors = new List<ErrorInfo>();
			try
			{
				// The DXF path returns early, but the finalize event still fires, with an empty
				// error list.
				if (format == ImportFormat.DXF)
				{
					// 背景図：DXF の読込みと書込み（とそのトランザクション）は背景図の管理が行う
					new BgiManager.BgiManager(param.Connection).ImportFromDXF(param.FilePath, param.DxfExpandBlocks, param.DxfImportText, percent => Report(percent, 100));
					return;
				}
				// Receiving happens before the transaction starts, so a cancel while receiving
				// writes nothing to the job.
				string[] lines = Receive(param, streamType, timerEnable);
				param.Connection.BeginTransaction();
				try
				{
					ExchangeFormats.Read(this, param, format, lines, errors);
					param.Connection.CommitTransaction();
				}
				catch
				{
					// Any failure, including a cancel thrown by CheckCancel, rolls back every line
					// read so far.
					param.Connection.RollBackTransaction();
					throw;
				}
			}
			finally
			{
				// Runs on success and failure alike, so listeners always get the errors collected
				// up to that point.
				if (DataExchangeFinalizeEvent != null)
				{
					DataExchangeFinalizeEvent(errors);
				}
			}
		}

		/// <summary>取り込むデータを行で読む</summary>
		private string[] Receive(DataExchangeParam param, StreamType streamType, ProgressTimerEnableDelegate timerEnable)
		{
			switch (streamType)
			{
				case StreamType.Serial:
				case StreamType.Serial_Slave:
					{
						// 相手が送り終わるまで（ReceiveTimeout の間何も来なくなるまで）受ける
						var lines = new List<string>();
						param.CommObject.ReadTimeout = ReceiveTimeout;
						if (timerEnable != null) timerEnable(false);
						try
						{
							while (true)
							{
								// A cancel throws out of the loop; only TimeoutException is
								// swallowed, so only a timeout ends the receive normally.
								CheckCancel(DataExchangeException.DeExceptionID.UserCancel);
								lines.Add(param.CommObject.ReadLine().TrimEnd('\r'));
								m_State = lines.Count.ToString();
							}
						}
						catch (TimeoutException)
						{
						}
						finally
						{
							if (timerEnable != null) timerEnable(true);
						}
						return lines.ToArray();
					}
				case StreamType.ZModem:
					{
						// 測器から送られたファイルを一時フォルダへ受けて読む
						string dir = Path.Combine(Path.GetTempPath(), "ObveDexZModem");
						Directory.CreateDirectory(dir);
						using (var zmodem = new ZModem())
						{
							zmodem.PortName = param.ZModemPortName;
							zmodem.HomeDir = dir;
							List<string> files = zmodem.Import();
							CheckCancel(DataExchangeException.DeExceptionID.UserCancel);
							// Only the first received file is read; if no file arrives, the result
							// is an empty array.
							return files.Count == 0 ? new string[0] : File.ReadAllLines(Path.Combine(dir, files[0]), FileEncoding);
						}
					}
				default:
					return File.ReadAllLines(param.FilePath, FileEncoding);
			}
		}

		/// <summary>取り消されていれば例外を投げる</summary>
		internal void CheckCancel(DataExchangeException.DeExceptionID id)
		{
			if (m_Cancel)
			{
				throw new DataExchangeException(id);
			}
		}

		/// <summary>進捗を知らせる（index 件目まで済み、全 count 件）</summary>
		internal void Report(int index, int count)
		{
			// Example: index 3 of 8 gives 37, and the next mark is 37 + 100 / 8 + 1 = 50; a count
			// of 0 gives 100.
			int completed = count == 0 ? 100 : index * 100 / count;
			if (completed != m_Completed)
			{
				m_Completed = completed;
				if (m_Progress != null)
				{
					m_Progress(completed, Math.Min(100, completed + (count == 0 ? 0 : 100 / count + 1)));
				}
			}
		}
	}
}
