namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    /// DXFファイルにおける AutoCAD 規格バージョンを表す。
    /// </summary>
    internal enum AutoCadVersion
    {
        /// <summary>AutoCAD R11/R12</summary>
        AC1009 = 1009,

        /// <summary>AutoCAD R13</summary>
        AC1012 = 1012,

        /// <summary>AutoCAD R14</summary>
        AC1014 = 1014,

        /// <summary>AutoCAD 2000/LT2000 リビジョン</summary>
        AC1015 = 1015,

        /// <summary>AutoCAD 2004/LT2004 リビジョン</summary>
        AC1018 = 1018,

        /// <summary>AutoCAD 2007/LT2007 リビジョン</summary>
        AC1021 = 1021,

        /// <summary>AutoCAD 2010/LT2010 リビジョン</summary>
        AC1024 = 1024,

        /// <summary>AutoCAD 2013/LT2013 リビジョン</summary>
        AC1027 = 1027,
    }

    /// <summary>
    /// DXFファイル中の角度の指定単位を表す。
    /// </summary>
    internal enum DxfAngleUnit
    {
        /// <summary>十進度表示</summary>
        Deg,

        /// <summary>度/分/秒表示</summary>
        DMS,

        /// <summary>グラード表示</summary>
        Gon,

        /// <summary>ラジアン表示</summary>
        Rad,
    }

    /// <summary>
    /// DXF規格で定義されているカラーコードを表す。
    /// </summary>
    internal enum DxfColorCode
    {
        /// <summary>ブロックの色を使用する。</summary>
        BYBLOCK = 0,

        /// <summary>標準の色 (白)</summary>
        DEFAULT = 7,

        /// <summary>レイヤーの色を使用する。</summary>
        BYLAYER = 256,
    }

    /// <summary>
    /// Same order as SrcEntityType, but ARC starts at 0, one lower than there.
    /// </summary>
    internal enum DxfEntityType
    {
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

    /// <summary>
    /// Indicates error code in Dxf file.
    /// </summary>
    public enum DxfErrorCode
    {
        /// <summary>no error</summary>
        Success = 0,

        /// <summary>invalid value of group code</summary>
        InvalidGroupCode = 1001,

        /// <summary>missing pair value in Dxf file</summary>
        MissingPairValue = 1002,

        /// <summary>invalid pair value</summary>
        InvalidPairValue = 1003,

        /// <summary>missing EOF</summary>
        MissingEOF = 1004,

        /// <summary>unexpected keyword</summary>
        UnexpectedKeyword = 1005,

        /// <summary>invalid coordinate order</summary>
        InvalidCoordinateOrder = 1006,

        /// <summary>expected "SECTION"</summary>
        ExpectedSECTION = 2001,

        /// <summary>missing section name after SECTION</summary>
        MissingSectionName = 2002,

        /// <summary>missing "ENDSEC"</summary>
        MissingENDSEC = 2003,

        /// <summary>expected "TABLE"</summary>
        ExpectedTABLE = 3001,

        /// <summary>missing table type after TABLE</summary>
        MissingTableType = 3002,

        /// <summary>missing "ENDTAB"</summary>
        MissingENDTAB = 3003,

        /// <summary>expected "LAYER"</summary>
        ExpectedLAYER = 3004,

        /// <summary>missing parameters in LAYER condition</summary>
        MissingParamsInLayer = 3005,

        /// <summary>expected "BLOCK"</summary>
        ExpectedBLOCK = 4001,

        /// <summary>missing "ENDBLK"</summary>
        MissingENDBLK = 4002,

        /// <summary>missing parameters in BLOCK condition</summary>
        MissingParamsInBlock = 4003,

        /// <summary>expected the signature of entities</summary>
        ExpectedEntityType = 5001,

        /// <summary>missing SEQEND for the entities</summary>
        MissingSEQEND = 5002,

        /// <summary>missing parameters in entites condition</summary>
        MissingParamsInEntity = 5003,

        /// <summary>invalid parameters of spline entity</summary>
        InvalidSplineParams = 5004,
    }

    /// <summary>
    /// DXFのレイヤーで使用するラインスタイルを表す。
    /// </summary>
    internal enum DxfLineStyle
    {
        /// <summary>ブロックの線種を使用する。</summary>
        BYBLOCK = 0,

        /// <summary>実線</summary>
        SOLID,

        /// <summary><c>___...___...___...___</c></summary>
        BORDER,

        /// <summary><c>____ _ ____ _ ____ _ _</c></summary>
        CENTER,

        /// <summary><c>____ _ _ ____ _ _ ____</c></summary>
        DASHDOT,

        /// <summary><c>____ ____ ____ ____ ____</c></summary>
        DASHED,

        /// <summary><c>____ , ____ , ____ , __</c></summary>
        DIVIDE,

        /// <summary><c>..............................</c></summary>
        DOT,

        /// <summary><c>_ _ _ _ _ _ _ _ _ _ _ _ _ _ _ _</c></summary>
        HIDDEN,

        /// <summary><c>_____ _____ ____ _____ _____ ___</c></summary>
        PHANTOM,

        /// <summary>レイヤーの線種を使用する。</summary>
        BYLAYER = 256,
    }

    /// <summary>
    /// 2次元ポリラインが保有するフラグを表す。
    /// </summary>
    [System.Flags]
    internal enum DxfPolylineFlags
    {
        /// <summary>何もチェックされていない。</summary>
        None = 0,

        /// <summary>ポリラインが閉じている。</summary>
        Closed = 1,

        /// <summary>曲線フィット頂点が追加された。</summary>
        HasCurveFitVertices = 2,

        /// <summary>スプラインフィット頂点が追加された。</summary>
        HasSplineFitVertices = 4,

        /// <summary>3D ポリライン。</summary>
        Polyline3D = 8,

        /// <summary>3D ポリゴンメッシュ。</summary>
        PolyMesh3D = 16,

        /// <summary>3D ポリゴンメッシュが N 方向に閉じている。</summary>
        PolyMesh3DClosedN = 32,

        /// <summary>ポリフェイスメッシュ。</summary>
        PolyFaceMesh = 64,

        /// <summary>線種パターンが頂点を通して連続して生成される。</summary>
        LinePatternContinuously = 128,
    }

    /// <summary>
    /// DXFテキストの水平方向配置方法を表す。
    /// </summary>
    internal enum DxfTextHAlign
    {
        /// <summary>左詰め</summary>
        Left,

        /// <summary>中央</summary>
        Center,

        /// <summary>右詰め</summary>
        Right,
    }

    /// <summary>
    /// DXFテキストの垂直方向配置方法を表す。
    /// </summary>
    internal enum DxfTextVAlign
    {
        /// <summary>ベースライン</summary>
        Baseline,

        /// <summary>下</summary>
        Bottom,

        /// <summary>中央</summary>
        Middle,

        /// <summary>上</summary>
        Top,
    }

    /// <summary>
    /// Vertexが持つフラグを表す。
    /// </summary>
    [System.Flags]
    internal enum DxfVertexFlags
    {
        /// <summary>何もチェックされていない</summary>
        None = 0,

        /// <summary>曲線フィットで作成された追加頂点</summary>
        CurvFitting = 1,

        /// <summary>曲線フィットの接線が定義されている</summary>
        CurvFitTangent = 2,

        /// <summary>スプライン補間</summary>
        SplineFitting = 8,

        /// <summary>スプラインフレームの制御点</summary>
        SplineFrameControl = 16,

        /// <summary>3D ポリライン Vertex</summary>
        Polyline3D = 32,

        /// <summary>3D ポリゴンメッシュ</summary>
        PolyMesh3D = 64,

        /// <summary>ポリフェイスメッシュ</summary>
        PolyFaceMesh = 128,
    }
}
