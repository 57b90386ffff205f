using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    /// DXF のエラーに関するユーティリティ。
    /// </summary>
    internal static class DxfErrorUtility
    {
        /// <summary>
        /// 行番号が無い場合の定数。
        /// </summary>
        public const int LINE_NUMBER_UNKNOWN = -1;

        /// <summary>
        /// 指定されたエラー コードのメッセージを取得。
        /// </summary>
        /// <param name="errorCode"> メッセージを取得するエラー コード。 </param>
        /// <returns> 指定されたエラー コードのメッセージ。 </returns>
        public static string GetMessage(DxfErrorCode errorCode)
        {
            // An error code with no table entry yields an empty message instead of throwing.
            return errorMessageTbl_.ContainsKey(errorCode) ? errorMessageTbl_[errorCode] : "";
        }

        /// <summary>
        /// 行番号なしで、<see cref="DxfException"/> オブジェクトを生成。
        /// </summary>
        /// <param name="errorCode"> エラー コード。</param>
        /// <returns> 生成した <see cref="DxfException"/> オブジェクト。</returns>
        public static DxfException CreateDxfException(DxfErrorCode errorCode)
        {
            return new DxfException(GetMessage(errorCode), errorCode);
        }

        /// <summary>
        /// 指定された行番号で、<see cref="DxfException"/> オブジェクトを生成。
        /// </summary>
        /// <param name="errorCode"> エラー コード。</param>
        /// <param name="lineNumber"> エラーが発生した行の行番号。 </param>
        /// <returns> 生成した <see cref="DxfException"/> オブジェクト。</returns>
        public static DxfException CreateDxfException(DxfErrorCode errorCode, int lineNumber)
        {
            return new DxfException(GetMessage(errorCode), errorCode, lineNumber);
        }

        /// <summary>
        /// エラー メッセージ テーブル。
        /// </summary>
        private static readonly Dictionary<DxfErrorCode, string> errorMessageTbl_ =
            new Dictionary<DxfErrorCode, string>()
            {
                {DxfErrorCode.Success, ""},
                {DxfErrorCode.InvalidGroupCode, "Invalid group code."},
                {DxfErrorCode.MissingPairValue, "There is no value associated with the group code."},
                {DxfErrorCode.InvalidPairValue, "Invalid value."},
                {DxfErrorCode.MissingEOF, "Missing 'EOF'." +
                    "At the end of the file, Group code '0' and 'EOF' is required."},
                {DxfErrorCode.UnexpectedKeyword, "Unexpected keyword."},
                {DxfErrorCode.InvalidCoordinateOrder,
                 "Invalid coordinate system. Coordinate values must have X and Y value in the order of 'XYZ' or 'YXZ'."},
                {DxfErrorCode.ExpectedSECTION, "Unexpected keyword." +
                    "Group code '0' and 'SECTION' is expected here."},
                {DxfErrorCode.MissingSectionName, "Unexpected group code." +
                    "Group code '2' and section name is expected  here."},
                {DxfErrorCode.MissingENDSEC, "Unexpected keyword." +
                    "Group code '0' and 'ENDSEC' is expected  here."},
                {DxfErrorCode.ExpectedTABLE, "Unexpected keyword." +
                    "Group code '0' and 'TABLE' is expected here."},
                {DxfErrorCode.MissingTableType, "Table name is missing in this table."},
                {DxfErrorCode.MissingENDTAB, "Unexpected keyword." +
                    "Group code '0' and 'ENDTAB' is expected here."},
                {DxfErrorCode.ExpectedLAYER, "Unexpected keyword." +
                    "Group code '0' and 'LAYER' is expected here."},
                {DxfErrorCode.MissingParamsInLayer, "Indispensable parameter is missing in this layer."},
                {DxfErrorCode.ExpectedBLOCK, "Unexpected keyword."+
                    "Group code '0' and 'BLOCK' is expected here."},
                {DxfErrorCode.MissingENDBLK, "Unexpected keyword." +
                    "Group code '0' and 'ENDBLK' is expected  here."},
                {DxfErrorCode.MissingParamsInBlock, "Indispensable parameter is missing in this block."},
                {DxfErrorCode.ExpectedEntityType, "Unexpected keyword." +
                    "Group code '0' and Entity type is expected here."},
                {DxfErrorCode.MissingSEQEND, "Unexpected keyword." +
                    "Group code '0' and 'SEQEND' is expected  here."},
                {DxfErrorCode.MissingParamsInEntity, "Indispensable parameter is missing in this entity."},
                {DxfErrorCode.InvalidSplineParams, "Parameters of the spline curve is incorrect."}
            };
    }

    /// <summary>
    /// DXF エンティティの読み取り中に発生した例外。
    /// </summary>
    public class DxfException : Exception
    {
        /// <summary>
        /// 指定されたメッセージとエラー コードで、 <see cref="DxfException"/> クラスの新しいインスタンスを初期化。
        /// </summary>
        /// <param name="message"> 例外を説明するエラー メッセージ。 </param>
        /// <param name="errorCode"> エラー コード。 </param>
        public DxfException(string message, DxfErrorCode errorCode) : base(message)
        {
            ErrorCode = errorCode;
            // Without a line number the exception stores LINE_NUMBER_UNKNOWN (-1), so callers can
            // tell it apart from a real line.
            LineNumber = DxfErrorUtility.LINE_NUMBER_UNKNOWN;
        }

        /// <summary>
        /// 指定されたメッセージ、エラー コード、行番号で、<see cref="DxfException"/> クラスの新しいインスタンスを初期化。
        /// </summary>
        /// <param name="message"> 例外を説明するエラー メッセージ。</param>
        /// <param name="errorCode"> エラー コード。 </param>
        /// <param name="lineNumber"> エラーが発生した行の行番号。 </param>
        public DxfException(string message, DxfErrorCode errorCode, int lineNumber) : base(message)
        {
            ErrorCode = errorCode;
            LineNumber = lineNumber;
        }

        /// <summary>
        /// エラー コード。
        /// </summary>
        public DxfErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// エラーが発生した行の行番号。
        /// </summary>
        public int LineNumber { get; private set; }
    }
}
