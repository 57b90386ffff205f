using System;
using System.Runtime.InteropServices;
using System.IO;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 効果音
	/// </summary>
	public class Sound
	{
		#region Dll Define
		/// <summary>
		/// 効果音出力
		/// </summary>
		[DllImport("Winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		private static extern int WCE_PlaySound(
			string szSound,
			IntPtr hMod,
			int flags);

		/// <summary>
		/// 効果音出力
		/// </summary>
		[DllImport("Winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
		private static extern int WCE_PlaySoundBytes(
			Byte[] bySound,
			IntPtr hMod,
			int flags);
		#endregion Dll Define

		#region Local Variable

		private string m_FileName = string.Empty;
		/// <summary>
		/// -1 is outside both enums' ranges and marks "not set". Play uses it to pick which
		/// constructor was used.
		/// </summary>
		private SystemSound m_SystemSound = (SystemSound)(-1);
		private CommonSound m_CommonSound = (CommonSound)(-1);
		/// <summary>
		/// Pins the buffer of the last asynchronous common sound until the next one replaces it.
		/// </summary>
		private static GCHandle s_SoundHandle;
        #endregion Local Variable

        #region Life Cycle
        /// <summary>
        /// 波形ファイルの
        /// フルパス
        /// </summary>
        /// <param name="fileName">
        /// 波形
        /// ファイルの
        /// フルパス
        /// </param>
        public Sound(string fileName)
        {
            m_FileName = fileName;
        }

        /// <summary>
        /// Windows効果音ラベル
        /// </summary>
        /// <param name="systemSound">
        /// Windows効果音
        /// </param>
        public Sound(SystemSound systemSound)
        {
            m_SystemSound = systemSound;
        }

        /// <summary>
        /// 共通の効果音
        /// </summary>
        /// <param name="cs">
        /// CommonSound
        /// </param>
        public Sound(CommonSound cs)
        {
            m_CommonSound = cs;
        }
        #endregion Life Cycle

        #region Method
        /// <summary>
        /// 効果音出力
        /// </summary>
        public void Play()
        {
            // Priority order is file first, then Windows sound, then the common sound. A Sound
            // built from a CommonSound reaches the last call with the other two fields still
            // unset.
            if (m_FileName != string.Empty)
            {
                Play(m_FileName);
                return;
            }

            if (m_SystemSound != (SystemSound)(-1))
            {
                Play(m_SystemSound);
                return;
            }

            Play(m_CommonSound);
        }
        /// <summary>
        /// 非同期再生
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public static void Play(string fileName)
        {
            // A missing or empty path is silently skipped, so no default system beep plays in its
            // place.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {//WAVファイルが存在する
                // SND_ASYNC returns at once. A later PlaySound call cuts this sound off.
                Sound.WCE_PlaySound(
                    fileName,
                    System.IntPtr.Zero,
                    (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME);
                return;
            }
        }

        /// <summary>
        /// Windows効果音
        /// </summary>
        /// <param name="systemSound">
        /// SystemSound
        /// </param>
        public static void Play(SystemSound systemSound)
        {
            //Windows効果音の存在確認
            if (systemSound != (SystemSound)(-1))
            {//存在する
                // The enum member's name, such as SystemAsterisk, is passed as the alias. Renaming
                // a member changes which sound is requested.
                Sound.WCE_PlaySound(systemSound.ToString(),
                    System.IntPtr.Zero,
                    (int)Flags.SND_ASYNC | (int)Flags.SND_ALIAS);
            }
        }

        /// <summary>
        /// 共通の効果音
        /// </summary>
        /// <param name="commonSound">
        /// CommonSound
        /// </param>
        public static void Play(CommonSound commonSound)
        {
            byte[] soundBytes;

            //CommonSoundの存在確認
            if ((commonSound != (CommonSound)(-1)) &&
                CommonSoundToByteArray(commonSound, out soundBytes))
            {//共通の効果音が存在する
                // With SND_MEMORY and SND_ASYNC, the byte array must stay alive until playback
                // ends. The arrays come from the resource properties.
                GCHandle previous = s_SoundHandle;
                s_SoundHandle = GCHandle.Alloc(soundBytes, GCHandleType.Pinned);
                WCE_PlaySoundBytes(
                            soundBytes,
                            IntPtr.Zero,
                            (Int32)Flags.SND_ASYNC | (Int32)Flags.SND_MEMORY);
                if (previous.IsAllocated)
                {
                    previous.Free();
                }
            }
        }

        /// <summary>
		/// 共通効果音をByte配列に変換
		/// </summary>
		/// <param name="commonSound">共通効果音</param>
		/// <param name="soundBytes">効果音データ</param>
		/// <returns>変換できたか</returns>
		private static bool CommonSoundToByteArray(CommonSound commonSound, out byte[] soundBytes)
		{
			// 配列作成
			switch (commonSound)
			{
				case CommonSound.Pic:
					// The array allocated here is replaced at once by the resource array. Only the
					// resource data gets played.
					soundBytes = new byte[Properties.Resources.Pic.Length];
					soundBytes = Properties.Resources.Pic;
					break;
				case CommonSound.Tap:
					soundBytes = new byte[Properties.Resources.Tap.Length];
					soundBytes = Properties.Resources.Tap;
					break;
				case CommonSound.Fail:
					soundBytes = new byte[Properties.Resources.Fail.Length];
					soundBytes = Properties.Resources.Fail;
					break;
				case CommonSound.Measure:
					soundBytes = new byte[Properties.Resources.pi.Length];
					soundBytes = Properties.Resources.pi;
					break;
				case CommonSound.Tilt:
					soundBytes = new byte[Properties.Resources.tilt.Length];
					soundBytes = Properties.Resources.tilt;
					break;
				case CommonSound.Stakeout:
					soundBytes = new byte[Properties.Resources.VeryNear.Length];
					soundBytes = Properties.Resources.VeryNear;
					break;
				// Unknown values, including the -1 "not set" marker, return false so that nothing
				// plays.
				default:
					soundBytes = new byte[0];
					return false;
			}

			return true;
		}

		/// <summary>
		/// 共通の効果音(Sync)
		/// </summary>
		/// <param name="commonSound">共通効果音</param>
		public static void PlaySync(CommonSound commonSound)
		{
			byte[] soundBytes;

			//CommonSoundの存在確認
			if ((commonSound != (CommonSound)(-1)) &&
				 CommonSoundToByteArray(commonSound, out soundBytes))
				{//共通の効果音が存在する
					// SND_SYNC blocks the calling thread until the sound finishes. Avoid calling
					// this on the UI thread with long sounds.
					WCE_PlaySoundBytes(
							soundBytes,
							IntPtr.Zero,
							(Int32)Flags.SND_SYNC | (Int32)Flags.SND_MEMORY);
				}

		}

        #endregion Method

        #region Public Define

		/// <summary>
		/// Windows効果音ラベル
		/// </summary>
		public enum SystemSound
		{
			SystemAsterisk = 0x0,
			SystemDefault = 0x1,
			SystemExclamation = 0x2,
			SystemHand = 0x3,
			SystemQuestion = 0x4,
			SystemStart = 0x5
		}
		/// <summary>
		/// 共通効果音ラベル
		/// </summary>
		public enum CommonSound
		{
			Pic = 0x0,
			Tap = 0x1,
			Fail = 0x2,
			Measure = 0x3,
			Tilt = 0x4,
			Stakeout = 0x5
		}

		private enum Flags
		{
			/// <summary>
			/// play synchronously (default)
			/// </summary>
			SND_SYNC = 0x0000,

			/// <summary>
			/// play asynchronously
			/// </summary>
			SND_ASYNC = 0x0001,

			/// <summary>
			/// silence (!default) if sound not found
			/// </summary>
			SND_NODEFAULT = 0x0002,

			/// <summary>
			/// pszSound points to a memory file
			/// </summary>
			SND_MEMORY = 0x0004,

			///<summary>
			/// loop the sound until next sndPlaySound
			/// </summary>
			SND_LOOP = 0x0008,

			///<summary>
			/// Don't stop any currently playing sound
			/// </summary>
			SND_NOSTOP = 0x0010,

			///<summary>
			/// don’t wait if the driver is busy.
			/// </summary>
			SND_NOWAIT = 0x00002000,

			///<summary>
			/// name is a registry alias
			/// </summary>
			SND_ALIAS = 0x00010000,

			///<summary>
			/// alias is a predefined id
			/// </summary>
			SND_ALIAS_ID = 0x00110000,

			///<summary>
			/// name is file name
			/// </summary>
			SND_FILENAME = 0x00020000,

			///<summary>
			/// name is resource name or atom
			/// </summary>
			SND_RESOURCE = 0x00040004
		}
		#endregion
	}
}
