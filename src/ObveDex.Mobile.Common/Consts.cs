namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Coordinate range is ±9,999,999.999. The length limits are in characters.
    /// </summary>
    public static class Limitations
    {
        /// <summary> 座標値 N/E最小値</summary>
        public const double MinCoordinateNE = -9999999.999;
        /// <summary> 座標値 N/E最大値</summary>
        public const double MaxCoordinateNE = 9999999.999;
        /// <summary> 座標値 Z最小値</summary>
        public const double MinCoordinateZ = -9999999.999;
        /// <summary> 座標値 Z最大値</summary>
        public const double MaxCoordinateZ = 9999999.999;
        /// <summary> 点名長</summary>
        public const int PointNameLength = 32;
        /// <summary> 最大コード長</summary>
        public const int CodeLength = 32;
        /// <summary> 任意入力データ長</summary>
        public const int StringLength = 32;
    }

    /// <summary>気圧単位の指定</summary>
    public enum PressureUnit
    {
        HechtPascal = 0,  //ヘクトパスカル(hPa)
        MillimeterHg = 1,  //ﾐﾘﾒｰﾄﾙ 水銀柱(mmHg)
        InchHg = 2,  //ｲﾝﾁ 水銀柱(inHg)
    }

    /// <summary>温度単位の指定</summary>
    public enum TemperatureUnit
    {
        //温度表示単位
        Celsius = 0,  //セルシウス(℃)
        Fahrenheit = 1   //ファーレンハイト(F)
    }

    /// <summary>点の表示形式</summary>
    public enum PointDspStyle
    {
        /// <summary>加算距離なし</summary>
        NO_AddDist = 0,

        /// <summary>累積距離</summary>
        CumulativeDist = 1,
        /// <summary>SP.累積距離</summary>
        SP_CumulativeDist = 2,
        /// <summary>SK3桁</summary>
        SK_3digit = 3,
        /// <summary>SK2桁</summary>
        SK_2digit = 4,
        /// <summary>絶対距離</summary>
        Absolute = 5
    }

    /// <summary>距離単位</summary>
    public enum DistanceUnit
    {
        Meter = 0,  //メートル
        IFeet = 1,  //フィート
        UFeet = 2  //フィート(USサーベイフィート)
    }

    /// <summary>角度単位</summary>
    public enum AngleUnit
    {
        /// <summary>
        /// Numeric values are stored, so their order must not change.
        /// </summary>
        DMS = 0,  //dms
        Degree = 1,  //degree
        Gon = 2,  //gon
        Mil = 3,  //mil
        Radian = 4 //radian
    }
}
