/*
 * Result, option and status types shared by the calculation routines: corner cut-off points and
 * circle data, division points, 3D polygon area with its triangles, resection known points, and
 * point-to-line and point-to-polygon relations. The types carry values only and hold no logic.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>円情報</summary>
    public struct CircleInfo
    {
        /// <summary>中心座標</summary>
        public Coordinate center;
        /// <summary>半径</summary>
        public Distance Radius;
        /// <summary>弧長</summary>
        public Distance ArcLength;
    }

    /// <summary>隅切り(曲線)結果</summary>
    public struct CornerCutOffCurveResult
    {
        /// <summary>隅切り点</summary>
        public Coordinate[] CornerCutOffPtArray;
        /// <summary>円情報</summary>
        public CircleInfo circleInfo;
    }

    /// <summary>隅切り(曲線)種別</summary>
    public enum CornerCutOffCurveType
    {
        /// <summary>
        /// Selects one of two ways a curved corner cut-off is specified; the result's CircleInfo
        /// carries the centre, radius and arc length.
        /// </summary>
        CutOffLength = 0,
        Radius = 1
    }

    /// <summary>隅切り(直線)結果</summary>
    public struct CornerCutOffLineResult
    {
        /// <summary>隅切り点</summary>
        public Coordinate[] CornerCutOffPtArray;
    }

    /// <summary>隅切り(直線)種別</summary>
    public enum CornerCutOffLineType
    {
        /// <summary>
        /// The three selectors for a straight corner cut-off; the result holds only the cut-off
        /// points.
        /// </summary>
        CutOffLength = 0,
        PointDistance = 1,
        PerpendicularLine = 2
    }

    /// <summary>分割結果</summary>
    public struct DivisionResult
    {
        /// <summary>分割点</summary>
        public Coordinate[] DivisionPtArray;
    }

    /// <summary>3次元面積結果</summary>
    public struct PolygonArea3DResult
    {
        /// <summary>面積</summary>
        public Distance PolygonArea;
        /// <summary>三角形数</summary>
        public int TriangleNum;
        /// <summary>三角形の頂点</summary>
        public Coordinate[,] TrianglePt;
        /// <summary>重心点</summary>
        public Coordinate[] BarycentricPt;
        /// <summary>三角形が揃っているか</summary>
        public bool FullTriangle;
    }

    /// <summary>面積計算ステータス</summary>
    public enum PolygonAreaStatus
    {
        /// <summary>
        /// Every error member is negative and General is zero, so a sign test separates failure
        /// from success.
        /// </summary>
        ErrorInvalidCoord = -10,
        ErrorZHasNotValue = -9,
        ErrorSameCoord = -8,
        ErrorInvalidCoordNum = -7,
        ErrorInvalidCrossLine = -6,
        ErrorLineIsOverBorder = -5,
        ErrorOverMaximamCrossLine = -4,
        ErrorPtIsOverBorder = -3,
        ErrorTriangleIsnotFull = -2,
        General = 0
    }

    /// <summary>後方交会の既知点</summary>
    public struct ResectionKnowsPt
    {
        /// <summary>
        /// Each known point holds its coordinate with ha, va, sd and th as typed values, hd and vd
        /// as plain doubles, and its residual record.
        /// </summary>
        public Coordinate coordinate;
        public Angle ha;
        public Angle va;
        public Distance sd;
        public Distance th;
        public double hd;
        public double vd;
        public ResectionResidual resectionRegidual;
    }

    /// <summary>点と線の位置関係</summary>
    public enum StatusLineCoord
    {
        /// <summary>
        /// INVALID_DATA is kept apart from the three geometric outcomes, so invalid input is never
        /// read as a position.
        /// </summary>
        INVALID_DATA = -2,
        OUTSIDE_LINE = -1,
        INSIDE_LINE = 0,
        ON_LINESIDEPOINT = 1
    }

    /// <summary>点と多角形の位置関係</summary>
    public enum StatusPolygonCoord
    {
        /// <summary>
        /// JUST_ON_LINE sits at zero, between outside (-1) and inside (1), so a result's sign
        /// orders outside, on the boundary and inside. INVALID_DATA (-2) lies below all three.
        /// </summary>
        INVALID_DATA = -2,
        OUTSIDE_POLYGON = -1,
        JUST_ON_LINE = 0,
        INSIDE_POLYGON = 1
    }
}
