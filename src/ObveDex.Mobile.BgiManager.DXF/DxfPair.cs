/*
 * Holds one DXF group: an integer group code and the trimmed value line that follows it.
 */
using System;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // DXFファイルのペア
    //--------------------------------------------------------------------------
    internal class DxfPair
    {
        /// <summary>
        /// -1 marks a pair whose code has not been set. The parameterless constructor starts with
        /// it.
        /// </summary>
        public const int InvalidGroupeCode = -1;

        public DxfPair()
        {
            Code = InvalidGroupeCode;
            Data = null;
        }
        public DxfPair(int code, string data)
        {
            Code = code;
            Data = data;
        }
        public int Code { get; set; }
        public String Data { get; set; }
    }
}
