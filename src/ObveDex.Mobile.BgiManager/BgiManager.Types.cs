/*
 * Declares the progress callback type, which DxfInfo calls with a percentage, and the list of
 * source shape kinds.
 */
namespace ObveDex.Mobile.BgiManager
{
    //----------------------------------------------------------------------
    // 進捗状況デリゲート
    //----------------------------------------------------------------------
    public delegate void ImportProgressDelegate(int percent);

    //----------------------------------------------------------------------
    // 図形データ種別
    //----------------------------------------------------------------------
    public enum SrcEntityType
    {
        /// <summary>
        /// Because None = 0 comes first, the other names start at 1: ARC is 1 and SPLINE is 9. In
        /// DxfEntityType, by contrast, ARC is 0.
        /// </summary>
        None = 0,
        ARC,
        CIRCLE,
        INSERT,
        LINE,
        POINT,
        POLYLINE,
        TEXT,
        LWPOLYLINE,
        SPLINE,
    }
}
