/*
 * Performs file operations on a CE device over RAPI and copies files between device and PC. Most
 * methods wrap one Win32RemoteAPI call. The copy methods stream data in chunks into a work file
 * named "#$%Temp.bin" in the target folder and replace the target only after the whole file is
 * written. They then copy timestamps across and report progress through a SendData passed as the
 * callback's sender. Directory enumeration keeps state: FindFileFirst stores the search handle and
 * folder in fields that FindFileNext reads and FindFileClose releases, so one instance runs one
 * enumeration at a time.
 */
using System;
using System.IO;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// リモートデバイスのファイル操作ライブラリです。
	/// </summary>
	internal class RemoteFile : BaseRemoteAPI {

        /// <summary>
        /// -1 means no open search; FindFileClose closes the handle only when it differs from -1.
        /// </summary>
        private int m_FileHandle = -1;
        /// <summary>
        /// Folder part of the last FindFileFirst pattern, passed to SetFileInfoData with each
        /// result.
        /// </summary>
        private string m_FindFilePath = string.Empty;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteFile()
        {
        }
        #endregion

		#region 外部州数

		/// <summary>
		/// ファイルコピー
		/// </summary> 
		/// <param name="fromPath">コピー元のパス</param> 
		/// <param name="toPath">コピー先のパス</param> 
		/// <param name="overwrite">True:上書き</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool CopyFile(string fromPath, string toPath, bool overwrite) {
			// CeCopyFile takes a fail-if-exists flag, so overwrite is inverted. With overwrite
			// false, the copy fails when toPath already exists.
			return Win32RemoteAPI.CeCopyFile(fromPath, toPath, !overwrite);
		}

		/// <summary>
		/// ファイル移動
		/// </summary> 
		/// <param name="fromPath">移動元のパス</param> 
		/// <param name="toPath">移動先のパス</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool MoveFile(string fromPath, string toPath) {
			return Win32RemoteAPI.CeMoveFile(fromPath, toPath);
		}

		/// <summary>
		/// ファイル削除
		/// </summary> 
		/// <param name="fullPath">削除元のパス</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool DeleteFile(string fullPath) {
			return Win32RemoteAPI.CeDeleteFile(fullPath);
		}
		/// <summary>
		/// ファイルサイズ
		/// </summary> 
		/// <param name="pathName">ファイル名</param> 
		/// <returns>ファイルサイズ</returns> 
		public uint GetFileSize(string pathName){
			uint fileSize, result = 0;

			int handle = this.GetFileHandle(pathName);
			// The return value holds only the low 32 bits of the size; the high part lands in
			// result and is not used. 0xFFFFFFFF marks failure and is returned as 0.
			fileSize = (uint)Win32RemoteAPI.CeGetFileSize(handle, ref result);
			Win32RemoteAPI.CeCloseHandle(handle);
			return ((fileSize != 0xFFFFFFFF) ? fileSize : 0);
		}

		/// <summary>
		/// ファイル属性の設定
		/// </summary> 
		/// <param name="fileName">ファイル名</param> 
		/// <param name="attrib">属性</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool SetFileAttributes(string fileName, FileAttributes attrib) {
			// Success is taken as a nonzero return from the native call.
			return Win32RemoteAPI.CeSetFileAttributes(fileName, (uint)attrib) != 0;
		}

		/// <summary>
		/// 日時取得
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>日時リスト</returns>
		public bool GetFileTime(string fileName, 
			ref DateTime fileTimeCreate, 
			ref DateTime fileTimeAccess, 
			ref DateTime fileTimeWrite) {
			// Opened for reading with OPEN_EXISTING and closed once the times are read.
			int handle = this.GetFileHandle(fileName);

			Win32RemoteAPI.CE_FILETIME dataCreate = new Win32RemoteAPI.CE_FILETIME();
			Win32RemoteAPI.CE_FILETIME dataAccess = new Win32RemoteAPI.CE_FILETIME();
			Win32RemoteAPI.CE_FILETIME dataWrite = new Win32RemoteAPI.CE_FILETIME();
			bool ret = Win32RemoteAPI.CeGetFileTime(handle, 
				ref dataCreate, ref dataAccess, ref dataWrite);
			// The conversion runs even when CeGetFileTime failed, so callers must check the
			// returned bool. FromFileTime yields local times.
			fileTimeCreate = FILETIMEtoDateTime(dataCreate);
			fileTimeAccess = FILETIMEtoDateTime(dataAccess);
			fileTimeWrite = FILETIMEtoDateTime(dataWrite);
			Win32RemoteAPI.CeCloseHandle(handle);
			return ret;
		}

		/// <summary>
		/// 日時設定
		/// </summary>
		/// <param name="fileName">デバイス上のファイル名</param>
		/// <param name="fileTimeCreate">作成日時</param>
		/// <param name="fileTimeAccess">アクセス日時</param>
		/// <param name="fileTimeWrite">書込日時</param>
		/// <returns>true:成功, false:失敗</returns>
		public bool SetFileTime(string fileName,
			DateTime fileTimeCreate,
			DateTime fileTimeAccess,
			DateTime fileTimeWrite) {

			// Opened for writing so that CeSetFileTime may change the times.
			int handle = Win32RemoteAPI.CeCreateFile(fileName, 
				Win32RemoteAPI.GENERIC_WRITE, 
				0, 0, 
				Win32RemoteAPI.OPEN_EXISTING, 
				0x20, 0);

			// DateTime values of Kind Utc pass through unchanged; local or unspecified values are
			// shifted to UTC by ToFileTime.
			Win32RemoteAPI.CE_FILETIME dataCreate = DataTimeToFILETIME(fileTimeCreate);
			Win32RemoteAPI.CE_FILETIME dataAccess = DataTimeToFILETIME(fileTimeAccess);
			Win32RemoteAPI.CE_FILETIME dataWrite = DataTimeToFILETIME(fileTimeWrite);
			bool ret = Win32RemoteAPI.CeSetFileTime(handle, 
				ref dataCreate, ref dataAccess, ref dataWrite);
			Win32RemoteAPI.CeCloseHandle(handle);
			return ret;
		}

		/// <summary>
		/// ディレクトリ作成
		/// </summary> 
		/// <param name="pathName">新規作成するフォルダ</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool CreateDirectory(string pathName){
			return Win32RemoteAPI.CeCreateDirectory(pathName, IntPtr.Zero);
		}

		/// <summary>
		/// ディレクトリ削除
		/// </summary> 
		/// <param name="fullPath">削除するフォルダ</param> 
		/// <returns>True:Success, False:Failed</returns> 
		public bool DeleteDirectory(string fullPath){
			return Win32RemoteAPI.CeRemoveDirectory(fullPath);
		}

		/// <summary>
		/// ファイル一覧取得(1つ目)
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="fileInfoCE">FileInfoCE型オブジェクト 返値</param>
		/// <returns>成功/失敗</returns>
		public bool FindFileFirst(string fileName, ref FileInfoCE fileInfoCE){
			// State is reset first, so any failure below leaves no search for FindFileNext to
			// continue.
			this.m_FileHandle = -1;
			this.m_FindFilePath = string.Empty;
			Win32RemoteAPI.CE_FIND_DATA findFileData = new Win32RemoteAPI.CE_FIND_DATA();
			try{
				// Exceptions from the native call are turned into a false return.
				this.m_FileHandle = Win32RemoteAPI.CeFindFirstFile(fileName, ref findFileData);
			}catch {
				// 落ちる情報有り
				this.m_FileHandle = -1;
				return false;
			}
			if(this.m_FileHandle == (int)Win32RemoteAPI.INVALID_HANDLE_VALUE)return false;
			// For "\\My Documents\\*.jpg" this gives "\\My Documents". With no folder part,
			// fileInfoCE is left untouched but true is still returned.
			this.m_FindFilePath = System.IO.Path.GetDirectoryName(fileName);
			if(!string.IsNullOrEmpty(this.m_FindFilePath)){
				fileInfoCE.SetFileInfoData(this.m_FindFilePath, findFileData);
			}
			return true;
		}
		/// <summary>
		/// ファイル一覧取得(２つ目以降)
		/// </summary>
		/// <param name="fileInfoCE">FileInfoCE型オブジェクト 返値</param>
		/// <returns>成功/失敗</returns>
		public bool FindFileNext(ref FileInfoCE fileInfoCE){
			Win32RemoteAPI.CE_FIND_DATA findFileData = new Win32RemoteAPI.CE_FIND_DATA();
			// Continues the search opened by FindFileFirst and returns false when no entries
			// remain. FindFileClose then releases the handle.
			if(Win32RemoteAPI.CeFindNextFile(this.m_FileHandle, ref findFileData)){
				fileInfoCE.SetFileInfoData(this.m_FindFilePath, findFileData);
				return true;
			}
			return false;
		}
		/// <summary>
		/// ファイル一覧取得(終了)
		/// </summary>
		public void FindFileClose(){
			if(this.m_FileHandle != -1){
				Win32RemoteAPI.CeCloseHandle(this.m_FileHandle);
				this.m_FileHandle = -1;
			}
		}

		/// <summary>
		/// コピー確認イベント
		/// </summary>
		public class SendData {
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="fileSize">ファイルサイズ</param>
			public SendData(long fileSize) {
				// Progress starts at zero, and the copy methods add each chunk to TotalSize.
				this.FileSize = fileSize;
				this.TotalSize = 0;
			}

			/// <summary>
			/// フルパス
			/// </summary>
			public string FullPath { get; set; }

			/// <summary>
			/// ファイルサイズ
			/// </summary>
			public long FileSize { get; set; }

			/// <summary>
			/// サイズ加算
			/// </summary>
			public long TotalSize { get; set; }

			/// <summary>
			/// コピー率(0～100%)
			/// </summary>
			public int Rate {
				get {
					return this.CalcRate(this.TotalSize, this.FileSize);
				}
			}

			/// <summary>
			/// コピー率計算
			/// </summary>
			/// <param name="totalSize">コピー済みバイト数</param>
			/// <param name="fileSize">ファイルバイトサイズ</param>
			/// <returns>コピー率</returns>
			public int CalcRate(long totalSize, long fileSize) {
				double d1 = (double)totalSize;
				double d2 = (double)fileSize;
				// An empty file reports 0 instead of dividing by zero.
				if(d2 == 0)return 0;
				// 512 of 2048 bytes gives 25, and 2047 of 2048 gives 99.95, which truncates to 99.
				// Anything above 100 is capped.
				double r = (d1 / d2) * 100;
				if(r > 100)r = 100;
				return (int)r;
			}
		}

		/// <summary>
		/// ファイルコピー CE → PC
		/// </summary>
		/// <param name="pathCE">CE側ファイル(フルパス)</param>
		/// <param name="pathPC">PC側ファイル(フルパス)</param>
		/// <param name="callback">コピー確認イベント</param>
		/// <returns>true:成功, false:失敗</returns>
		public bool CopyFileCEtoPC(string pathCE, 
			string pathPC,
			EventHandler callback) {
			bool isTempCE = false;

			// PC転送先ファイルのワークファイル名
			string wkPathPC = Path.GetDirectoryName(pathPC);
			// The work file sits beside pathPC, so the final File.Move stays in one folder; any
			// leftover from an earlier run is deleted first.
			wkPathPC = Path.Combine(wkPathPC, "#$%Temp.bin");
			if(File.Exists(wkPathPC))File.Delete(wkPathPC);

			if(!FileCE.Exists(pathCE)) {
				// CEファイルが存在しない
				return false;
			}

			// サイズ取得
			long srcFileSize = this.GetFileSize(pathCE);

			// ファイルハンドル取得
			int handle = this.GetFileHandle(pathCE);
			// A file that cannot be opened for reading is first copied on the device to pathCE +
			// "temp" and read from there. That copy is deleted at the end.
			if(handle == -1){
				string pathTemp = pathCE + "temp";
				// 開けないファイルを一時ファイルへコピー
				Win32RemoteAPI.CeCopyFile(pathCE, pathTemp, false);
				// From here pathCE names the temp copy, so SetTimePC takes its timestamps from it.
				pathCE = pathTemp;
				isTempCE = true;
				handle = GetFileHandle(pathCE);
				if(handle == -1)return false;
			}

			FileStream fs = new FileStream(wkPathPC, FileMode.Create, FileAccess.Write);
			// 1 MiB read buffer. Each chunk is written to the work file and reported through
			// callback, with sendData as the sender.
			byte[] byteData = new byte[1024*1024];
			bool readOk = true;
			int readBytes;
			SendData sendData = new SendData(srcFileSize);
			while(true){
				// A failed read or a zero-byte read both end the loop; after a read error the
				// work file is discarded.
				if(!Win32RemoteAPI.CeReadFile(handle, byteData, byteData.Length, 
					out readBytes, 0)){
					readOk = false;
					break;
				}
				// Zero bytes read marks the end of the file and leaves readOk true.
				if(readBytes == 0)break;

				// 保存
				fs.Write(byteData, 0, readBytes);

				sendData.TotalSize += readBytes;
				sendData.FullPath = pathPC;
				if(callback != null)callback(sendData, EventArgs.Empty);
			}
			Win32RemoteAPI.CeCloseHandle(handle);

			fs.Close();

			// After a read error the partial work file is deleted and any existing target is left
			// as it was.
			if(!readOk){
				File.Delete(wkPathPC);
				return false;
			}

			if(File.Exists(pathPC)){
				try{
					File.Delete(pathPC);
				}catch{
					return false;
				}
			}

			File.Move(wkPathPC, pathPC);

			// Timestamps are copied from the device file; this returns false if either file is
			// missing.
			if(!this.SetTimePC(pathPC, pathCE))return false;

			if(isTempCE && FileCE.Exists(pathCE)){
				Win32RemoteAPI.CeDeleteFile(pathCE);
			}

			return true;
		}

		/// <summary>
		/// Copies the creation, access and write times as UTC, so no local-time shift happens
		/// between device and PC. Nothing is copied when either file is missing.
		/// </summary>
		private bool SetTimePC(string pathPC, string pathCE) {
			if(File.Exists(pathPC) && FileCE.Exists(pathCE)) {
				// ファイル時刻属性コピー
				DateTime creationTime = FileCE.GetCreationTimeUtc(pathCE);
				DateTime lastAccessTime = FileCE.GetLastAccessTimeUtc(pathCE);
				DateTime lastWriteTime = FileCE.GetLastWriteTimeUtc(pathCE);
				File.SetCreationTimeUtc(pathPC, creationTime);
				File.SetLastAccessTimeUtc(pathPC, lastAccessTime);
				File.SetLastWriteTimeUtc(pathPC, lastWriteTime);
				return true;
			}
			return false;
		}

		/// <summary>
		/// ファイルコピー PC → CE
		/// </summary>
		/// <param name="pathPC">PC側ファイル(フルパス)</param>
		/// <param name="pathCE">CE側ファイル(フルパス)</param>
		/// <param name="callback">コピー確認イベント</param>
		/// <returns>true:成功, false:失敗</returns>
		public bool CopyFilePCtoCE(string pathPC,
			string pathCE,
			EventHandler callback) {
			if(!File.Exists(pathPC))return false;

			FileStream st = null;
			try{
				st = new FileStream(pathPC, FileMode.Open, FileAccess.Read);
			}catch(IOException){
				return false;
			}

			long srcFileSize = st.Length;

			// CE転送先ファイルのワークファイル名
			string wkPathCE;
			wkPathCE = System.IO.Path.GetDirectoryName(pathCE);
			wkPathCE = System.IO.Path.Combine(wkPathCE, "#$%Temp.bin");
			// ワーク名が存在する場合、削除する。
			if(FileCE.Exists(wkPathCE))FileCE.Delete(wkPathCE);

			// The work file is created on the device beside pathCE; -1 means it could not be
			// created.
			int handle = this.CeCreateFile(wkPathCE);
			if(handle == -1){
				st.Close();
				return false;
			}
			// 64 KiB chunks. result becomes true only when the PC file reaches EOF, so a failed or
			// short device write leaves it false.
			byte[] byteData = new byte[1024 * 64];
			int readBytes = 0;
			bool result = false;
			SendData sendData = new SendData(srcFileSize);
			while(true){
				readBytes = st.Read(byteData, 0, 1024 * 64);
				if(readBytes == 0){
					result = true;
					break;
				}

				int writeBytes = 0;
				// A failed or short write ends the copy; progress counts bytes read from the PC file.
				if(!Win32RemoteAPI.CeWriteFile(handle, byteData, readBytes, out writeBytes, 0) ||
					writeBytes != readBytes)break;

				sendData.TotalSize += readBytes;
				sendData.FullPath = pathCE;
				if(callback != null)callback(sendData, EventArgs.Empty);
			}
			Win32RemoteAPI.CeCloseHandle(handle);

			st.Close();

			// On failure the device work file is removed and the target is not touched.
			if(!result){
				FileCE.Delete(wkPathCE);
				return false;
			}

			if(FileCE.Exists(pathCE)){
				try{
					FileCE.Delete(pathCE);
				}catch{
					return false;
				}
			}

			// The target is replaced only after the whole file has been written.
			FileCE.Move(wkPathCE, pathCE);

			// ファイル時刻属性コピー
			this.SetTimeCE(pathCE, pathPC);

			// Every earlier failure has already returned, so result is true here.
			return result;
		}

		/// <summary>
		/// Copies the PC file's UTC times onto the device file through SetFileTime on a new
		/// RemoteFile. It is skipped when the device file does not exist.
		/// </summary>
		private void SetTimeCE(string pathCE, string pathPC) {
            FileInfoCE finfo = FileInfoCE.GetFileInfoCE(pathCE);
            if (finfo.Exists)
            {
                DateTime creationTime = System.IO.File.GetCreationTimeUtc(pathPC);
                DateTime lastAccessTime = System.IO.File.GetLastAccessTimeUtc(pathPC);
                DateTime lastWriteTime = System.IO.File.GetLastWriteTimeUtc(pathPC);
                RemoteFile remote = new RemoteFile();
                remote.SetFileTime(pathCE, creationTime, lastAccessTime, lastWriteTime);
            }
		}

		/// <summary>
		/// ファイルコピー PC → PC
		/// </summary>
		/// <param name="pathPC">コピー元のパス</param> 
		/// <param name="pathCE">コピー先のパス</param> 
		/// <param name="callback">コピー確認イベント</param>
		/// <returns>true:成功, false:失敗</returns>
		public bool CopyFilePCtoPC(string pathPC,
			string pathCE,
			EventHandler callback) {
			// The destination is the parameter named pathCE. File.Copy without overwrite throws
			// IOException when it exists, and that returns false.
			if(!File.Exists(pathPC))return false;
			System.IO.FileInfo fi = new System.IO.FileInfo(pathPC);
			long srcFileSize = fi.Length;
			SendData sendData = new SendData(srcFileSize);
			try{
				File.Copy(pathPC, pathCE);
			}catch(IOException){
				return false;
			}
			// A single callback reports the full size after File.Copy finishes.
			sendData.TotalSize += srcFileSize;
			sendData.FullPath = pathCE;
			if(callback != null)callback(sendData, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// ファイルハンドル取得
		/// </summary> 
		/// <param name="pathName">ファイル名</param> 
		/// <returns>ファイルハンドル</returns> 
		private int GetFileHandle(string pathName){
			// Read handle on an existing file; -1 on failure, which CopyFileCEtoPC checks.
			return Win32RemoteAPI.CeCreateFile(pathName,
				Win32RemoteAPI.GENERIC_READ, 
				0, 0, Win32RemoteAPI.OPEN_EXISTING, 
				0x20, 0);
		}

		private int CeCreateFile(string pathName) {
			// Write handle that passes 4 as the creation disposition rather than OPEN_EXISTING;
			// CopyFilePCtoCE uses it for the work file.
			return Win32RemoteAPI.CeCreateFile(pathName,
				Win32RemoteAPI.GENERIC_WRITE,
				0, 0, 4,
				0x20, 0);
		}


		/// <summary> 
		/// LocalTimeからUtc時間に変換する
		/// </summary>
		/// <param name="input">変換前</param> 
		/// <returns>変換後</returns>
		internal static DateTime LocalTimeToUtc(DateTime input){
			// ToUniversalTime treats Unspecified as local time and returns Utc input unchanged.
			return input.ToUniversalTime();
		}

		/// <summary> 
		/// DateTime型からCE_FILETIME型に変換する
		/// </summary>
		/// <param name="input">変換前</param> 
		/// <returns>変換後</returns>
		private static Win32RemoteAPI.CE_FILETIME DataTimeToFILETIME(DateTime input){
			// Splits the 64-bit file time into halves: 0x0000000500000003 gives low 3 and high 5.
			long val = input.ToFileTime();
			return new Win32RemoteAPI.CE_FILETIME(){
				dwLowDateTime = (uint)(val & 0x0FFFFFFFF),
				dwHighDateTime = (uint)(val >> 0x020)
			};
		}

		/// <summary> 
		/// CE_FILETIME型からDateTime型へ変換する
		/// </summary>
		/// <param name="ft">変換前</param> 
		/// <returns>変換後</returns>
		internal static DateTime FILETIMEtoDateTime(Win32RemoteAPI.CE_FILETIME ft) {

			// Rejoins the halves, so high 5 and low 3 make 0x0000000500000003. FromFileTime
			// returns the result as local time.
			return DateTime.FromFileTime((long)((ulong)ft.dwHighDateTime << 32) + 
				(long)ft.dwLowDateTime);
		}

        /// <summary>
        /// 指定したパスの空きメモリを取得します。
        /// </summary> 
        /// <param name="lpDirectoryName">対象のパス</param> 
        /// <param name="lpFreeBytesAvailable">ファイルを作成するために利用可能な空バイト数</param> 
        /// <param name="lpTotalNumberOfBytes">ドライブ内の全バイト数</param> 
        /// <param name="lpTotalNumberOfFreeBytes">ドライブ内の空きバイト数</param> 
        /// <returns>True:取得成功, False:取得失敗</returns> 
        public bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes) {
            // If the free-space call fails, the store information is used instead. Both free
            // counts then come from dwFreeSize, and that call's result is returned.
            if (!Win32RemoteAPI.CeGetDiskFreeSpaceEx(lpDirectoryName, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes))
            {
                Win32RemoteAPI.STORE_INFORMATION storeinfo = new Win32RemoteAPI.STORE_INFORMATION();
                bool result= Win32RemoteAPI.CeGetStoreInformation(storeinfo);
                lpFreeBytesAvailable= storeinfo.dwFreeSize;
                lpTotalNumberOfBytes= storeinfo.dwStoreSize;
                lpTotalNumberOfFreeBytes = storeinfo.dwFreeSize;
                return result;
            }
            return true;
		}
		/// <summary>
		/// ストアの空きメモリを取得します。
		/// </summary>
		/// <param name="info">ストア情報 返値</param> 
		/// <returns>True:取得成功, False:取得失敗</returns>
		public bool GetStoreInformation(Win32RemoteAPI.STORE_INFORMATION info) {
			return Win32RemoteAPI.CeGetStoreInformation(info);
		}

		#endregion
	}

}
