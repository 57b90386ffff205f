/*
 * Opens and closes the RAPI connection to a CE device through the Win32RemoteAPI wrappers.
 * RapiInitEx starts an asynchronous init, waits on its event within the timeout, and on failure
 * returns false, usually after calling RapiUninit.
 */
using System;
using System.Runtime.InteropServices;

namespace ObveDex.Mobile.App
{
	/// <summary> CE操作ライブラリ </summary> 
	internal class BaseRemoteAPI {
		public BaseRemoteAPI() {
		}

		#region 外部州数
		/// <summary>
		/// CE通信接続
		/// </summary> 
		/// <param name="timeout">タイムアウト値</param> 
		/// <param name="result">接続結果</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool RapiInitEx(uint timeout, ref uint result) {
			Win32RemoteAPI.RAPIINIT rapiInit = new Win32RemoteAPI.RAPIINIT();
			rapiInit.heRapiInit = (System.IntPtr)0;
			rapiInit.hrRapiInit = 0;
			// cbsize must hold the struct's marshalled size before CeRapiInitEx reads it.
			rapiInit.cbsize = System.Runtime.InteropServices.Marshal.SizeOf(rapiInit);

			int start = Environment.TickCount;
			Win32RemoteAPI.CeRapiInitEx(ref rapiInit);
			// The timeout check here covers only the init call. The wait below gets the full
			// timeout again, so the worst case is about twice timeout milliseconds.
			if (Environment.TickCount - start > (long)timeout){
				RapiUninit();
				return false;
			}

			result = Win32RemoteAPI.WaitForSingleObjectEx(rapiInit.heRapiInit, timeout, true);
			// Zero means the init event was signaled. 0xFFFFFFFF returns false without
			// uninitializing; any other value uninitializes first.
			if (result != 0){
				if (result != 0xFFFFFFFF){
					RapiUninit();
				}

				return false;
			}

			// The signaled event only marks completion; hrRapiInit holds the outcome, and only
			// zero counts as connected.
			if(rapiInit.hrRapiInit == 0){
				return true;
			}

			RapiUninit();
			return false;
		}

		/// <summary>
		/// CE通信切断
		/// </summary> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool RapiUninit() {
			return (Win32RemoteAPI.CeRapiUninit() == 0);
		}
		#endregion
	}
}
