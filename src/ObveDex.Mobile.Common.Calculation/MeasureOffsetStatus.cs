using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary> オフセット計測計算状態コード </summary>
    public enum MeasureOffsetStatus
    {
        /// <summary>
        /// Success here is -8, not 0. Test against General rather than checking the sign or zero.
        /// </summary>
        ErrorBadOffset = -10,				// 不正なオフセット
        ErrorSlopeDistanceZero = -9,		// 斜距離がゼロ

        General = -8,						// 成功
    }
}
