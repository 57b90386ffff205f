/*
 * Packs a six-character serial, a 20-bit program ID and an 8-bit program version into 64 bits,
 * turns them into a 20-digit decimal passcode, and can reverse that packing. GeneratePassCode
 * compresses the serial to six bits per character and merges in the ID and version. Encord then
 * reverses the byte order and scrambles the upper four bytes with a bit-pair swap, a bit rotation
 * and a byte rotation. The amount of scrambling comes from the XOR of the nibbles of the lower
 * four bytes, which are never altered, so Decode can recompute it from the passcode and undo each
 * step in reverse order. Both directions must use the same eight permutation strings given to the
 * constructor.
 */
using System;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// パスコードの暗号化・逆変換
	/// </summary>
	public class Encript
	{
		/// <summary>
		/// シュリンク前のシリアルのバイト数
		/// </summary>
		const int LenSerial = 6;

		/// <summary>
		/// Eight strings, each a permutation of the digits 0 to 7; Encord and Decode pick one by
		/// the shuffle value modulo 8.
		/// </summary>
		string[] m_ShufflePattern;

		/// <summary>
		/// シュッフリング・パターンを指定する暗号化インスタンスを作る。
		/// </summary>
		/// <param name="shufflePattern">string型の配列で８要素。ビットNoの順序データ</param>
		public Encript(string[] shufflePattern)
		{
			byte[] BitMask = {0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01};
			if(shufflePattern.Length != 8){
				throw new Exception("Arrey must be 8 items");
			}
		
			for(int i=0; i<8; i++) unchecked{
				string value = shufflePattern[i];
				if(value.Length != 8){
					throw new Exception("Length of string must be 8 characters");
				}

				// Each digit clears its bit from mask, so mask reaches zero only when all eight
				// digits 0 to 7 appear. A repeated digit leaves a bit set and throws. A digit 8 or
				// 9 indexes past BitMask, and a non-digit fails int.Parse.
				byte mask = (byte)0xff;
				for(int j=0; j<8; j++){
					int index = int.Parse(value[j].ToString());
					mask &= (byte)~BitMask[index];
				}
				if(mask != 0){
					throw new Exception("String must use all 0 to 7 character");
				}

			}
			m_ShufflePattern  = shufflePattern;
		}

		/// <summary>
		/// パスコードの生成
		/// </summary>
		/// <param name="serialString">パスワードに使用するシリアル番号</param>
		/// <param name="programID">プログラムID</param>
		/// <param name="programVersion">プログラムのバージョン</param>
		/// <returns></returns>
		public string GeneratePassCode(string serialString,
			int programID, int programVersion)
		{
			// One byte longer than the serial, so the last byte stays zero and ends the string for
			// CountAsciiLength and for the compress loop.
			byte[] asciiString = new byte[LenSerial + 1];
			ulong passCode;

			// Out-of-range input yields an empty string rather than an exception: the ID must fit
			// in 20 bits (0 to 0xFFFFF) and the version in 8 bits.
			if(serialString.Length > LenSerial || programID < 0 || 0xfffff < programID 
				|| 0xff < programVersion || programVersion < 0){
				return "";
			}

			// シリアル番号、プログラムID、プログラムバージョンを
			// 固めて、１つのパスワードコードに変換する。
			// 1.シリアルはLenSerial(6)文字以内で、各文字を６ビットにして連結して使用
			// 2.プログラムIDは２０ビット、バージョンは８ビットを使用
			//
			// シリアル番号の文字列を取得
			StringToAscii( string.Format( "{0:6}",serialString ), asciiString ) ;
			// 途中結果圧縮用
			int sizeBytes = 0;
			byte[] compressBuff = new byte[10];
			compressBuff.Initialize();
			// シリアルは、アスキーコードの可変長文字列なので
			// 上詰めのバイナリに変換する。最大６文字。
			CompressAscii( asciiString, compressBuff, out sizeBytes );
			// Six characters take 36 bits, which round up to 5 bytes. A shorter serial gives fewer
			// bytes (five characters give 4) and throws here, so only exactly six nonzero
			// characters succeed.
			if(sizeBytes != 5){
				throw new Exception();
			}
			
			// Swapping nibbles moves the serial's last four bits to the low nibble of byte 4. This
			// frees the high nibble for the low four ID bits OR'd in below; the second swap puts
			// the serial bits back on top.
			compressBuff[4]  = (byte)(compressBuff[4] << 4 | compressBuff[4] >> 4);
			// プログラムIDとプログラムバージョンを格納
			const int MaskProgramID = 0xfffff;
			const int MaskProgramVersion = 0xff;
			const int UnusedBit = 4;
			// Shifting left by four lines the ID up with that free nibble. For ID 0x12345 this
			// gives 0x123450, stored little-endian as 50 34 12 00. Byte 4 gains 5 in its high
			// nibble, bytes 5 and 6 get 34 and 12, and byte 7 stays zero for the version.
			int wkProgram = (programID & MaskProgramID) << UnusedBit;
			byte[] wkBuff = new byte[4];
			IntToByte((uint) wkProgram, wkBuff, 0);
			for(int i=0; i<4; i++ ){
				compressBuff[4 + i] |= wkBuff[i];
			}

			compressBuff[4] = (byte)(compressBuff[4] << 4 | compressBuff[4] >> 4);
			// Final layout: bytes 0-3 and the high nibble of byte 4 hold the 36 serial bits, the
			// low nibble of byte 4 and bytes 5-6 hold the ID, and byte 7 holds the version.
			compressBuff[7] = (byte)(programVersion & MaskProgramVersion);

			// シュフリング、及びシリンク
			Encord( compressBuff, 8, out passCode);

			// D20 pads to twenty digits, enough for any ulong, so every passcode has the same
			// length.
			string result = string.Format("{0:D20}", passCode);

			return result;

		}

		/// <summary>
		/// パスコードの逆変換
		/// </summary>
		/// <param name="passCode">逆変換するパスワード文字列</param>
		/// <param name="serialString">取得するシリアル文字列</param>
		/// <param name="programID">取得するプログラムID</param>
		/// <param name="programVersion">取得するプログラムバージョン</param>
		/// <returns></returns>
		public bool ReverseFromPassCode(string passCode,
			ref string serialString, ref int programID, ref int programVersion)
		{
			// 逆変換
			ulong passContainer = ulong.Parse(passCode);
			// ulong.Parse above throws for text that is not a number within ulong range, before
			// any decoding starts.
			byte[] compressBuff = new byte[8];
			int	sizeByte = 0;
			compressBuff.Initialize();
			Decode( passContainer, compressBuff, out sizeByte );
			if(sizeByte != 8){
				throw new Exception();
			}

			//-------------------------------------要素と文字列の生成
			// GeneratePassCodeの逆のことをやっている。
			// 
			// プログラムバージョン番号を取得
			const int UnusedBit = 4;
			const int MaskProgramVersion = 0xFF;
			const int MaskProgramID = 0xFFFFF0;
			programVersion = ((int)compressBuff[7]) & MaskProgramVersion;
			// Swapping byte 4 restores the layout used when the ID was merged in. A little-endian
			// read of bytes 4-7 then gives 0x0712345T for the earlier example (T being the serial
			// nibble). The mask drops the version byte and T, and the shift yields 0x12345.
			compressBuff[4] = (byte)(compressBuff[4]<<4 | compressBuff[4]>>4);
			
			uint iWk = 0;
			ByteToInt( compressBuff, 4, out iWk);
			programID = ((int)iWk & MaskProgramID)>>UnusedBit;
			// 代入する下位ビット４ビットをクリア
			compressBuff[4] = (byte)(compressBuff[4]<<4 | compressBuff[4]>>4);
			// Swapped back so the serial bits sit in the high nibble, then the ID bits are cleared
			// so only serial bits remain in bytes 0-4.
			compressBuff[4] = (byte)(compressBuff[4] & 0xf0);
			byte[] asciiString = new byte[8];
			// Five bytes are 40 bits, read as 40/6 = 6 characters; asciiString's two spare zero
			// bytes end the string after the sixth.
			DecompressToAscii( compressBuff, 5, asciiString);
			string str = "";
			AsciiToString( asciiString, out str );
			serialString = str;
			
			return true;
		}

		/// <summary>
		/// Keeps only the low eight bits of each char; outBuf must have room for the whole string.
		/// </summary>
		static void StringToAscii(string inStr, byte[] outBuf)
		{
			for(int i=0; i<inStr.Length; i++){
				outBuf[i] = (byte)inStr[i];
			}
		}

		static void AsciiToString(byte[] inAscii, out string result)
		{
			result = "";
			int length = CountAsciiLength( inAscii );
			for(int i=0; i < length; i++){
				result += ((char)inAscii[i]).ToString();
			}
		}

		/// <summary>
		/// ６bit ascii の圧縮
		/// </summary>
		/// <param name="asciiString">アスキー文字列</param>
		/// <param name="compressBuff"></param>
		/// <param name="sizeByte"></param>
		static void CompressAscii(byte[] asciiString, byte[] compressBuff, out int sizeByte)
		{
			ushort[]	ClearMask = {0x3ff,0x81ff,0xC0ff,0xe08f,0xf03f,0xf81f,0xfc0f,0xfe07};
			int length = CountAsciiLength(asciiString);
			// The bit count rounded up to whole bytes: 6 characters give 36 bits, which is 4 full
			// bytes plus 1 for the remaining 4 bits, so 5.
			sizeByte = (length*6/8) + ((length*6%8) != 0 ? 1: 0);
			compressBuff.Initialize();
			int bitIndex = 0;
			int compIndex = 0;
			for(int compress=0; asciiString[compress] != 0; compress++){
				// Subtracting 32 maps codes 32 to 95 onto 0 to 63, and shifting by two puts those
				// six bits at the top of a byte. The byte cast drops anything higher, so codes
				// outside that range do not come back unchanged. The next shift places the byte in
				// a big-endian 16-bit window over the current and next output bytes, offset by
				// bitIndex.
				ushort value = (ushort)((asciiString[compress]-32) << 2);
				value  = (ushort)((byte)value << (8-bitIndex));
				ushort prev = (ushort)(compressBuff[compIndex]<<8 | compressBuff[compIndex+1]);
				// The window is masked with the entry for the current bit offset before the new
				// bits are OR'd in.
				prev &= ClearMask[bitIndex];
				prev |= value;
				compressBuff[compIndex] = (byte) (prev >> 8);
				compressBuff[compIndex+1] = (byte) (prev & 0xff);

				// bitIndex cycles 0, 6, 4, 2, 0, moving to the next byte each time it reaches 8,
				// so characters pack with no gaps.
				bitIndex += 6;
				if(bitIndex >= 8){
					compIndex ++;
					bitIndex -= 8;
				}
			}
		}

		/// <summary>
		/// ６ bitデータのＡＳＣⅡ変換
		/// </summary>
		/// <param name="compressBuff"></param>
		/// <param name="sizeByte"></param>
		/// <param name="asciiString"></param>
		static void DecompressToAscii(byte[] compressBuff, int sizeByte, byte[] asciiString)
		{
			int bitIndex = 0;
			int sizeBits = sizeByte *8;
			int compIndex = 0;
			int asciiIndex = 0;
			while(asciiIndex < sizeBits/6){
				byte cc;
				// Reading the window big-endian and shifting right by 10 - bitIndex brings the six
				// bits at this offset to the bottom. Adding 32 undoes the compression offset, so
				// no output byte is zero.
				cc = (byte)((ushort)(((ushort)(compressBuff[compIndex]<<8) | (ushort)(compressBuff[compIndex+1]&0xff)) >>(10-bitIndex)) & 0x3f);
				byte ascii = (byte)(cc + 32);
				asciiString[asciiIndex] = ascii;

				bitIndex += 6;
				if(bitIndex >= 8){
					compIndex ++;
					bitIndex -= 8;
				}
				asciiIndex++;

			}
			compressBuff[asciiIndex] = (byte)0x0;
		}
		
		void Encord(byte[] compressBuff, int sizeByte, out ulong encodeBinary)
		{
			// The input is copied in reverse, so inputBuff bytes 0-3 hold the version, ID and
			// serial-tail bytes and bytes 4-7 the first four serial bytes; only bytes 4-7 are
			// scrambled.
			byte[] inputBuff = new byte[255]; 
			for(int i = 0; i < sizeByte; i++){
				inputBuff[sizeByte -i -1] = compressBuff[i];
			}
			// シャッフル値の算出
			uint parity = 0;
			ByteToInt(inputBuff, 0, out parity);
			// The XOR of the eight nibbles of the unscrambled lower four bytes, so it ranges from
			// 0 to 15 and Decode can rebuild it. For example, parity 0x00000013 gives 1 ^ 3 = 2.
			uint shuffle = ((parity & 0xf0000000)>>28)^((parity & 0x0f000000)>>24)^((parity & 0x00f00000)>>20)^((parity & 0x000f0000)>>16)^((parity & 0x0000f000)>>12)^((parity & 0x00000f00)>>8)^((parity & 0x000000f0)>>4)^((parity & 0x0000000f));

			// Scramble order: swap bit pairs with pattern shuffle % 8, rotate the 32 bits left by
			// shuffle % 8, then rotate the four bytes left shuffle times.
			for(int i = 0; i < sizeByte-4; i ++){
				BitShaffle( ref inputBuff[i+4], this.m_ShufflePattern[shuffle % 8]);
			}

			for(int i = 0; i < shuffle % 8; i++){
				BitRotate(inputBuff, 4, sizeByte - 4, true);
			}

			for(int i = 0; i < shuffle; i++){
				ByteRotate(inputBuff, 4, sizeByte - 4, true);
			}
			// Little-endian read, so inputBuff[0] becomes the least significant byte of the
			// passcode number.
			ByteToInt(inputBuff, 0, out encodeBinary);
		}

		void Decode(ulong encodeBinary, byte[] compressBuff, out int pSizeByte)
		{
			// Writing the number back little-endian recreates Encord's buffer exactly, including
			// the untouched lower four bytes that shuffle is computed from.
			IntToByte(encodeBinary, compressBuff, 0);
			int sizeByte = 8;

			uint parity = 0;
			ByteToInt(compressBuff, 0, out parity);
			uint shuffle = ((parity & 0xf0000000)>>28)^((parity & 0x0f000000)>>24)^((parity & 0x00f00000)>>20)^((parity & 0x000f0000)>>16)^((parity & 0x0000f000)>>12)^((parity & 0x00000f00)>>8)^((parity & 0x000000f0)>>4)^((parity & 0x0000000f));

			// The steps run in the opposite order with the rotations reversed. BitShaffle needs no
			// inverse, because swapping the same disjoint bit pairs twice restores the byte.
			for(int i = 0; i < shuffle; i++){
				ByteRotate(compressBuff, 4, sizeByte - 4, false);
			}

			for(int i = 0; i < shuffle % 8; i++){
				BitRotate(compressBuff, 4, sizeByte - 4, false);
			}

			for(int i = 0; i < sizeByte - 4; i ++){
				BitShaffle( ref compressBuff[i+4], this.m_ShufflePattern[shuffle % 8]);
			}

			// Reversing all 8 bytes undoes Encord's reversed copy, returning the layout
			// GeneratePassCode built.
			for(int i = 0; i < sizeByte/2; i ++){
				byte w = compressBuff[i];
				compressBuff[i] = compressBuff[sizeByte - i -1];
				compressBuff[sizeByte - i -1] = w;
			}
			pSizeByte = sizeByte;
		}

		static void BitShaffle(ref byte exchangeByte, string pShiftOrder)
		{
			byte[]  bitMask = {0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01};
			// Each pair of adjacent pattern characters names two bit positions (0 being the most
			// significant) whose bits are exchanged. With a permutation string the four pairs are
			// disjoint. Both bits are read before either is written, so this is a true swap.
			for(int i=0; i<4; i++){
				byte first = (byte)byte.Parse("" + pShiftOrder[i*2]);
				byte second = (byte)byte.Parse("" + pShiftOrder[i*2+1]);

				bool firstBit = (exchangeByte & bitMask[first]) != 0;
				bool secondBit = (exchangeByte & bitMask[second]) != 0;

				if(firstBit){
					exchangeByte = (byte)(exchangeByte | bitMask[second]);
				} else {
					exchangeByte = (byte)(exchangeByte & ~bitMask[second]);
				}
				if(secondBit){
					exchangeByte = (byte)(exchangeByte | bitMask[first]);
				} else {
					exchangeByte = (byte)(exchangeByte & ~bitMask[first]);
				}
				
			}
		}

		static void BitRotate(byte[] sourceBuffer, int baseIndex, int byteSize, bool rotOrder)
		{
			bool carry = false;
			// True treats the bytes from baseIndex as one big-endian number and rotates it left
			// one bit. Each byte's top bit carries into the low bit of the byte before it, and
			// baseIndex's top bit wraps to the last byte. False is the matching right rotation.
			if(rotOrder){
				for(int i=0; i<byteSize; i++){
					int index = baseIndex + byteSize - 1 - i;
					bool temp = carry;
					carry = (sourceBuffer[index] & 0x80) != 0;
					sourceBuffer[index] = (byte)(sourceBuffer[index] << 1);
					if(temp){
						sourceBuffer[index] |= 0x01;
					}
				}
				if(carry){
					sourceBuffer[baseIndex+byteSize-1] |= 0x01;
				}
			} else {
				for(int i=0; i<byteSize; i++){
					int index = baseIndex + i;
					bool temp = carry;
					carry = (sourceBuffer[index] & 0x01) != 0;
					sourceBuffer[index] = (byte)(sourceBuffer[index] >> 1);
					if(temp){
						sourceBuffer[index] |= 0x80;
					}
				}

				if(carry){
					sourceBuffer[baseIndex] |= 0x80;
				}
			}
		}
		static void ByteRotate(byte[] sourceBuffer, int baseIndex, int byteSize, bool rotOrder)
		{
			// True moves every byte one place toward baseIndex and wraps the first byte to the
			// end; false does the reverse, so one call of each cancels out.
			if(rotOrder){
				byte carry = sourceBuffer[baseIndex];
				for(int i=0; i<byteSize-1; i++){
					sourceBuffer[baseIndex+i] = sourceBuffer[baseIndex+i+1];
				}
				sourceBuffer[baseIndex+byteSize-1] = carry;
			} else {
				byte carry = sourceBuffer[baseIndex+byteSize-1];
				for(int i=byteSize-1; i > 0; i--){
					sourceBuffer[baseIndex+i] = sourceBuffer[baseIndex+i-1];
				}
				sourceBuffer[baseIndex] = carry;
			}
		}

		static int CountAsciiLength(byte[] ascBuf)
		{
			int length;
			// Stops at the first zero byte; with no zero byte the whole buffer length is returned.
			for(length=0; length<ascBuf.Length; length++){
				if(ascBuf[length] == 0){
					break;
				}
			}
			return length;
		}

		// データを byte配列とint,ushort,uint,ulongとの間で変換する
		static void IntToByte(ushort i, byte[] buf, int bufIndex)
		{
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			return;
		}

		static void IntToByte(uint i, byte[] buf, int bufIndex)
		{
			// All these conversions are little-endian, with the lowest byte at bufIndex. The ulong
			// pair turns the 8-byte buffer into the passcode number and back.
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			buf[bufIndex+2] = (byte)((i >> 16) & 0xff);
			buf[bufIndex+3] = (byte)((i >> 24) & 0xff);
			return;
		}
		static void IntToByte(ulong i, byte[] buf, int bufIndex)
		{
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			buf[bufIndex+2] = (byte)((i >> 16) & 0xff);
			buf[bufIndex+3] = (byte)((i >> 24) & 0xff);
			buf[bufIndex+4] = (byte)((i >> 32) & 0xff);
			buf[bufIndex+5] = (byte)((i >> 40) & 0xff);
			buf[bufIndex+6] = (byte)((i >> 48) & 0xff);
			buf[bufIndex+7] = (byte)((i >> 56) & 0xff);
		}
		static void ByteToInt(byte[] buf, int bufIndex, out ushort i)
		{
			i = (ushort)(
				buf[bufIndex] |
				(buf[bufIndex+1] << 8));
			return;
		}
		static void ByteToInt(byte[] buf, int bufIndex, out uint i)
		{
			i = (uint)(
				buf[bufIndex] |
				(buf[bufIndex+1] << 8) |
				(buf[bufIndex+2] << 16) |
				(buf[bufIndex+3] << 24));
		}
		static void ByteToInt(byte[] buf, int bufIndex, out ulong i)
		{
			i = (ulong)buf[bufIndex] |
				((ulong)buf[bufIndex+1] << 8) |
				((ulong)buf[bufIndex+2] << 16) |
				((ulong)buf[bufIndex+3] << 24) |
				((ulong)buf[bufIndex+4] << 32) |
				((ulong)buf[bufIndex+5] << 40) |
				((ulong)buf[bufIndex+6] << 48) |
				((ulong)buf[bufIndex+7] << 56);
		}
		static void IntToByte(short i, byte[] buf, int bufIndex)
		{
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			return;
		}

		static void IntToByte(int i, byte[] buf, int bufIndex)
		{
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			buf[bufIndex+2] = (byte)((i >> 16) & 0xff);
			buf[bufIndex+3] = (byte)((i >> 24) & 0xff);
			return;
		}
		static void IntToByte(long i, byte[] buf, int bufIndex)
		{
			buf[bufIndex] = (byte)(i & 0xff);
			buf[bufIndex+1] = (byte)((i >> 8) & 0xff);
			buf[bufIndex+2] = (byte)((i >> 16) & 0xff);
			buf[bufIndex+3] = (byte)((i >> 24) & 0xff);
			buf[bufIndex+4] = (byte)((i >> 32) & 0xff);
			buf[bufIndex+5] = (byte)((i >> 40) & 0xff);
			buf[bufIndex+6] = (byte)((i >> 48) & 0xff);
			buf[bufIndex+7] = (byte)((i >> 56) & 0xff);
		}
		static void ByteToInt(byte[] buf, int bufIndex, out short i)
		{
			i = (short)(
				buf[bufIndex] |
				(buf[bufIndex+1] << 8));
			return;
		}
		static void ByteToInt(byte[] buf, int bufIndex, out int i)
		{
			i = (int)(
				buf[bufIndex] |
				(buf[bufIndex+1] << 8) |
				(buf[bufIndex+2] << 16) |
				(buf[bufIndex+3] << 24));
		}
		static void ByteToInt(byte[] buf, int bufIndex, out long i)
		{
			i = (long)buf[bufIndex] |
				((long)buf[bufIndex+1] << 8) |
				((long)buf[bufIndex+2] << 16) |
				((long)buf[bufIndex+3] << 24) |
				((long)buf[bufIndex+4] << 32) |
				((long)buf[bufIndex+5] << 40) |
				((long)buf[bufIndex+6] << 48) |
				((long)buf[bufIndex+7] << 56);
		}
	}

}
