/*
 * Reads a DXF file as pairs of lines, a group code and then its value, and lets callers push pairs
 * back so they can look ahead. ReadPair returns pushed-back pairs first, newest first. Otherwise
 * it reads two lines, skips code 999 comment groups, and returns null at end of file. LineNumber
 * tracks the last line read: a push-back subtracts two and a pop adds two, so error line numbers
 * stay in step.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // DXFファイルリーダ
    //--------------------------------------------------------------------------
    internal class DxfReader : IDisposable
    {
        private StreamReader reader_;
        /// <summary>
        /// This is a last-in-first-out stack, so pairs come back in the reverse order from the one
        /// they were pushed.
        /// </summary>
        private Stack<DxfPair> unreadStack_ = new Stack<DxfPair>();

        public DxfReader(string path)
        {
            reader_    = new StreamReader(path);
            LineNumber = 0;
            // Length is the file's byte length. The section loaders divide Position by it to work
            // out progress.
            Length     = reader_.BaseStream.Length;
        }
        public DxfReader(string path, Encoding encoding)
        {
            reader_    = new StreamReader(path, encoding);
            LineNumber = 0;
            Length     = reader_.BaseStream.Length;
        }
        public void Dispose()
        {
            if (unreadStack_ != null)
            {
                unreadStack_.Clear();
                unreadStack_ = null;
            }
            if (reader_ != null)
            {
                reader_.Dispose();
                reader_ = null;
            }
        }
        public int LineNumber { get; private set; }
        public long Length { get; private set; }

        public long Position
        {
            // StreamReader reads ahead in buffered blocks, so the stream position can be ahead of
            // the pair just returned.
            get { return reader_.BaseStream.Position; }
        }
        public DxfPair ReadPair()
        {
            DxfPair result;
            if (unreadStack_.Count > 0)
            {
                result = unreadStack_.Pop();
                LineNumber += 2;
            }
            else
            {
                // Repeats while the pair has group code 999, which DXF uses for comments, so
                // callers never receive them.
                do
                {
                    result = null;
                    // Peek returns -1 at end of stream. In that case the method returns null
                    // instead of a pair.
                    if (reader_.Peek() >= 0)
                    {
                        int  code = ReadGroupCode();    // This must succeeded
                        // A code line with no value line after it is reported as an error, not
                        // treated as a normal end of file.
                        if (reader_.Peek() < 0)
                            throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingPairValue, LineNumber);
                        String data = ReadAssociatedValue();
                        result = new DxfPair(code, data);
                    }
                }
                while (result != null && result.Code == 999);
            }
            return result;
        }
        public void UnreadPair(DxfPair pair)
        {
            // A push-back is ignored for null or when fewer than two lines have been read. Callers
            // can therefore pass back the null they got at a terminator without checking it.
            if (LineNumber >= 2 && pair != null)
            {
                unreadStack_.Push(pair);
                LineNumber -= 2;
            }
        }
        private int ReadGroupCode()
        {
            LineNumber++;
            // Trim handles codes that are padded with spaces, such as "  0", so they still parse.
            String line = reader_.ReadLine().Trim();
            return ParseGroupCode(line);
        }
        private String ReadAssociatedValue()
        {
            LineNumber++;
            return reader_.ReadLine().Trim();
        }
        private int ParseGroupCode(String strCode)
        {
            try
            {
                return Int32.Parse(strCode);    // If Int32.Parse fails, exception throws
            }
            catch
            {
                // Any parse failure, for example an empty or non-numeric line, becomes an
                // InvalidGroupCode error at the current line.
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidGroupCode, LineNumber);
            }
        }
    }
}
