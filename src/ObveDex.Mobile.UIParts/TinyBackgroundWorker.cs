/*
 * Runs the DoWork handlers on a new background thread and passes progress and completion back
 * through SynchronizationObject with BeginInvoke, or calls them directly when no marshaling is
 * needed. RunWorkerAsync sets the busy flag, and only the posted completion callback clears it, so
 * a new run cannot start until completion reaches the notified thread. Cancellation is
 * cooperative: CancelAsync only raises CancellationPending, and DoWork has to check it and set
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 別スレッドで DoWork を実行し、進捗と完了を SynchronizationObject(フォーム)のスレッドに通知する
	/// </summary>
	public class TinyBackgroundWorker : Component
	{
		/// <summary>
		/// Read and written from both the worker thread and the calling thread, hence volatile.
		/// </summary>
		private volatile bool m_IsBusy;
		private volatile bool m_CancellationPending;

		/// <summary>
		/// 処理本体(別スレッドで実行)
		/// </summary>
		public event TinyDoWorkEventHandler DoWork;

		/// <summary>
		/// 進捗の通知(SynchronizationObject のスレッドで実行)
		/// </summary>
		public event TinyProgressChangedEventHandler ProgressChanged;

		/// <summary>
		/// 完了の通知(SynchronizationObject のスレッドで実行)
		/// </summary>
		public event TinyRunWorkerCompletedEventHandler RunWorkerCompleted;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">コンテナ</param>
		public TinyBackgroundWorker(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		/// <summary>
		/// 通知を受けるスレッドを持つオブジェクト(フォーム)
		/// </summary>
		public ISynchronizeInvoke SynchronizationObject { get; set; }

		/// <summary>
		/// ReportProgress を許すか
		/// </summary>
		public bool WorkerReportsProgress { get; set; }

		/// <summary>
		/// CancelAsync を許すか
		/// </summary>
		public bool WorkerSupportsCancellation { get; set; }

		/// <summary>
		/// 実行中か
		/// </summary>
		public bool IsBusy
		{
			get { return m_IsBusy; }
		}

		/// <summary>
		/// CancelAsync で中止が求められたか
		/// </summary>
		public bool CancellationPending
		{
			get { return m_CancellationPending; }
		}

		/// <summary>
		/// DoWork を別スレッドで開始する
		/// </summary>
		public void RunWorkerAsync()
		{
			if (m_IsBusy)
			{
				throw new InvalidOperationException("TinyBackgroundWorker is busy.");
			}
			m_IsBusy = true;
			m_CancellationPending = false;

			Thread thread = new Thread(Work);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// 中止を求める
		/// </summary>
		public void CancelAsync()
		{
			if (!WorkerSupportsCancellation)
			{
				throw new InvalidOperationException("TinyBackgroundWorker does not support cancellation.");
			}
			m_CancellationPending = true;
		}

		/// <summary>
		/// 進捗を通知する
		/// </summary>
		/// <param name="percentProgress">進捗(%)</param>
		public void ReportProgress(int percentProgress)
		{
			if (!WorkerReportsProgress)
			{
				throw new InvalidOperationException("TinyBackgroundWorker does not report progress.");
			}
			TinyProgressChangedEventArgs e = new TinyProgressChangedEventArgs(percentProgress);
			// The event args are built before posting, so the handler sees the percentage passed
			// at this call even when it runs later.
			Post(new EventHandler(delegate(object s, EventArgs a)
			{
				if (ProgressChanged != null)
				{
					ProgressChanged(this, e);
				}
			}));
		}

		// 別スレッドの処理
		private void Work()
		{
			TinyDoWorkEventArgs args = new TinyDoWorkEventArgs();
			Exception error = null;
			try
			{
				if (DoWork != null)
				{
					DoWork(this, args);
				}
			}
			catch (Exception ex)
			{
				error = ex;
			}

			// A thrown exception wins over Cancel: Cancelled is true only when DoWork ended
			// without an exception and set args.Cancel.
			TinyRunWorkerCompletedEventArgs e = new TinyRunWorkerCompletedEventArgs(error, error == null && args.Cancel);
			Post(new EventHandler(delegate(object s, EventArgs a)
			{
				m_IsBusy = false;
				if (RunWorkerCompleted != null)
				{
					RunWorkerCompleted(this, e);
				}
			}));
		}

		// SynchronizationObject のスレッドで実行する(なければこのスレッドで)
		private void Post(EventHandler handler)
		{
			ISynchronizeInvoke sync = SynchronizationObject;
			// When no SynchronizationObject is set, or no marshaling is needed, the handler runs
			// synchronously on whichever thread called Post, so with none set, progress and
			// completion run on the worker thread.
			if (sync != null && sync.InvokeRequired)
			{
				try
				{
					sync.BeginInvoke(handler, new object[] { this, EventArgs.Empty });
				}
				catch (InvalidOperationException)
				{
					// 通知先のフォームがもう閉じている
				}
			}
			else
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
