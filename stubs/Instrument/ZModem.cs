// Stand-in for the ZModem file transfer between the office program and the total station over
// Bluetooth. No instrument is connected: the instrument's storage is a folder on this machine
// (InstrumentStorage). Export copies the files there in blocks, reporting progress as a transfer
// would; Import receives the files the instrument has put in its Send folder. CancelTransfer stops
// a running transfer the way the partner giving up does (error -105).
using System;
using System.Collections.Generic;
using System.IO;

namespace ObveDex.Mobile.DataExchange.RemoteFile
{
	/// <summary>転送の進捗（送った量、ファイルの大きさ）</summary>
	public delegate void ZModemProgress(uint processedSize, uint fileSize);

	/// <summary>ZModem 転送の失敗（ErrorCode：-105 取消、-302 相手が中止、その他は通信の失敗）</summary>
	public class ZModemException : Exception
	{
		public ZModemException(int errorCode)
			: base("ZModem error " + errorCode)
		{
			ErrorCode = errorCode;
		}

		public int ErrorCode { get; private set; }
	}

	/// <summary>ZModem によるファイル転送</summary>
	public class ZModem : IDisposable
	{
		private const int BlockSize = 1024;
		private volatile bool m_Cancel;

		/// <summary>測器の記憶領域の代わりのフォルダ</summary>
		public static string InstrumentStorage = Path.Combine(Path.GetTempPath(), "ObveDexInstrument");

		public string PortName { get; set; }

		/// <summary>送るファイル・受けたファイルのフォルダ</summary>
		public string HomeDir { get; set; }

		/// <summary>送るファイル（HomeDir の中の名前）</summary>
		public List<string> ExportFileList { get; set; } = new List<string>();

		public ZModemProgress Progress { get; set; }

		/// <summary>ExportFileList を測器へ送る</summary>
		public void Export()
		{
			Directory.CreateDirectory(InstrumentStorage);
			foreach (string name in ExportFileList)
			{
				Copy(Path.Combine(HomeDir, name), Path.Combine(InstrumentStorage, name));
			}
		}

		/// <summary>測器が送るファイル（Send フォルダ）を HomeDir へ受ける</summary>
		public List<string> Import()
		{
			var list = new List<string>();
			string send = Path.Combine(InstrumentStorage, "Send");
			foreach (string path in Directory.Exists(send) ? Directory.GetFiles(send) : new string[0])
			{
				Copy(path, Path.Combine(HomeDir, Path.GetFileName(path)));
				list.Add(Path.GetFileName(path));
			}
			return list;
		}

		/// <summary>転送を取り消す</summary>
		public void CancelTransfer()
		{
			m_Cancel = true;
		}

		public void Dispose()
		{
		}

		private void Copy(string from, string to)
		{
			byte[] data = File.ReadAllBytes(from);
			using (FileStream stream = File.Create(to))
			{
				for (int done = 0; done < data.Length || done == 0; done += BlockSize)
				{
					if (m_Cancel)
					{
						throw new ZModemException(-105);
					}
					stream.Write(data, done, Math.Min(BlockSize, data.Length - done));
					if (Progress != null)
					{
						Progress((uint)Math.Min(done + BlockSize, data.Length), (uint)data.Length);
					}
					if (data.Length == 0)
					{
						break;
					}
				}
			}
		}
	}
}
