/*
 * Keeps one running instance of the WPF application and, while it runs, sets a per-user registry
 * value that turns off hardware acceleration. At startup a named mutex decides the path. A second
 * instance shuts itself down and brings the first instance's window to the front. The first
 * instance sets the main window URI and writes the registry value, keeping the value it replaced.
 * On exit only the mutex holder releases it and puts the old value back.
 */
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using Microsoft.Win32;

namespace LANDRiVOffice
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
    public partial class App : Application
    {
		/// <summary>
		/// The mutex is named, so every process of the app shares it; a second instance sets this
		/// field to null so that Application_Exit skips the release and the registry restore.
		/// </summary>
		Mutex mutex = new Mutex(false, "AppName");
		// ウィンドウを復帰させる時のパラメータ
		private const int SW_RESTORE = 9;
		private const string ConstKey = @"SOFTWARE\Microsoft\Avalon.Graphics";
		private const string ConstEnt = "DisableHWAcceleration";
		private int m_RegValue;

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		public App()
		{
		}

		//--------------------------------------------------------------
		// 起動時の処理要求イベントハンドラ
		//--------------------------------------------------------------
		private void Application_Startup( object sender, StartupEventArgs e )
		{
			try
			{
				// A timeout of 0 polls without waiting, and false means another process already
				// owns the mutex.
				if (!mutex.WaitOne(0, false))
				{
					mutex.Close();
					mutex = null;
					// Shutdown does not end this handler, so the lines below still find the
					// earlier process and raise its window before this one exits.
					this.Shutdown();
					Process proc = this.GetPreviousProcess();
					if ( proc != null )
					{
						this.WakeupWindow( proc.MainWindowHandle );
					}
				}
				else
				{
					// StartupUriにメインウィンドウのURIを設定する
					this.StartupUri = new System.Uri( "MainModule/OfficeMainWindow.xaml", UriKind.Relative );

					// ハードウェアアクセラレーション無効化のレジストリを書き換える
					this.RegSetStartup();
				}
			}
			catch( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		//--------------------------------------------------------------
		// アプリ終了時の処理要求イベントハンドラ
		//--------------------------------------------------------------
		private void Application_Exit( object sender, ExitEventArgs e )
		{
			try
			{
				// ミューテックスを解放
				if (mutex != null)
				{
					// Only the instance that took the mutex in Application_Startup gets here, so
					// only that instance restores the registry value.
					mutex.ReleaseMutex();
					mutex.Close();

					// ハードウェアアクセラレーション無効化のレジストリを戻す
					this.RegSetEnd();
				}
			}
			catch ( Exception ex )
			{
				ExceptionMessage.Show( ex );
			}
		}

		//--------------------------------------------------------------
		// 起動時にハードウェアアクセラレーションを無効にする
		//--------------------------------------------------------------
		private void RegSetStartup()
		{
			RegistryKey RegKey = Registry.CurrentUser.OpenSubKey( ConstKey, true );
			if ( RegKey == null )
			{
				RegKey = Registry.CurrentUser.CreateSubKey( ConstKey );
			}
			else
			{
				// Keeps the value to be replaced so RegSetEnd can write it back; if the key had to
				// be created, m_RegValue stays 0 and 0 is written on exit.
				this.m_RegValue = ( int )RegKey.GetValue( ConstEnt, 0 );
			}

			if ( RegKey != null )
			{
				RegKey.SetValue( ConstEnt, ( int )1 );
				RegKey.Close();
			}

			RemoteData.SetSuspendMsgReg( 0 );
		}

		//--------------------------------------------------------------
		// 終了時にハードウェアアクセラレーションの設定を元に戻す
		//--------------------------------------------------------------
		private void RegSetEnd()
		{
			RegistryKey RegKey = Registry.CurrentUser.OpenSubKey( ConstKey, true );
			if ( RegKey != null )
			{
				RegKey.SetValue( ConstEnt, this.m_RegValue );
				RegKey.Close();
			}
		}

		// 自分自身のプロセスを除外
		private Process GetPreviousProcess()
		{
			Process current = Process.GetCurrentProcess();
			foreach ( Process process in Process.GetProcessesByName
					        ( "LANDRiV-Office" ) )
			{
				// GetProcessesByName also returns this process, so the first match with a
				// different Id is used, or null if there is none.
				if ( process.Id != current.Id )
				{
					return process;
				}
			}
			return null;
		}

		// 最小化している場合は通常に戻す
		private void WakeupWindow( IntPtr hWnd )
		{
			// A minimized window is restored first, then brought to the front.
			if ( IsIconic( hWnd ) )
			{
				ShowWindowAsync( hWnd, SW_RESTORE );
			}

			// ウィンドウを手前に表示
			SetForegroundWindow( hWnd );
		}
	}
}
