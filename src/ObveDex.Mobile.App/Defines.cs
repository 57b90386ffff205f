namespace ObveDex.Mobile.App 
{
    /// <summary>
    /// 座標計算の方法
    /// </summary>
    enum CogoWay
    {
        /// <summary>
        /// Selects whether the point is computed from coordinates or from an angle.
        /// </summary>
        Coordinate,//座標で計算
        Angle,//角度で計算
    }

    /// <summary>
    /// Chooses how an angle is given, either as HA or as dHA.
    /// </summary>
    enum AngleWay
    {
        HA,//HA
        dHA,//dHA
    }

    /// <summary>
    /// 座標計算の種類
    /// </summary>
    enum CogoType
    {
        /// <summary>
        /// Values are set explicitly from zero, so they can be stored or compared as integers;
        /// appending new kinds after RoadOffset keeps existing numbers valid.
        /// </summary>
        CrossPoint = 0, //交差点
        Offset = 1,//オフセット計算
        Areas = 2, //面積計算 
        Road = 3, //道路幅杭
        CrossPoint_4Point = 4,//交点(４点)
        CrossPoint_LineLine = 5,//交点(２線同士の直線交点)
        CrossPoint_LineCircle = 6,//交点(線と円の円周の交差点)
        CrossPoint_CircleCircle = 7,//交点(２円同士の円周の交差点)
        CrossPoint_Line_Perpendicurars = 8,//交点（垂線と交点)
        AngleDistance_Angle = 9,//angle/distance to point
        AngleDistance_Coord = 10,//angle/distance to point
        RoadOffset = 11,
    }
    /// <summary>
    /// 縦断（高さ）の選定
    /// </summary>
    enum DefSelectWayHeight
    {
        Height,
        Slope,
    }

    /// <summary>
    /// 道路幅杭の選定
    /// </summary>
    enum CogoRoadType
    {
        CrossPoint = 0, //交差点
    }
}
