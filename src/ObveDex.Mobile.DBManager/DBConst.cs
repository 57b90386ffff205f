using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager
{
    /// <summary>
    /// 作業種別
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// 種別のない通常のジョブ
        /// </summary>
        JobTypeNone = -1,

        /// <summary>
        /// TSForm2006
        /// </summary>
        TSForm2006 = 0,

        /// <summary>
        /// Muramasa
        /// </summary>
        Muramasa = 1,

        /// <summary>
        /// TSForm2006 形式のCSVを入出力するジョブ
        /// </summary>
        NTS_CSV = TSForm2006,

        /// <summary>
        /// TSForm2006 互換のジョブ
        /// </summary>
        TsFormaCompatible = TSForm2006,

        /// <summary>
        /// Muramasa 形式のCSVを入出力するジョブ
        /// </summary>
        Muramasa_CSV = Muramasa,

        /// <summary>
        /// 道路（路線）を扱うジョブ
        /// </summary>
        Norma = 2,

        /// <summary>
        /// 道路のジョブ（Norma）
        /// </summary>
        Road = Norma,

        /// <summary>
        /// 観測のジョブ
        /// </summary>
        Survey = 3,

        /// <summary>
        /// 観測の副ジョブ（成果データも出力する）
        /// </summary>
        Sub = 4
    }

    /// <summary>
    /// 回転方向
    /// </summary>
    public enum DirectionType
    {
        /// <summary>
        /// 右回転（時計回り）
        /// </summary>
        CW = 0,

        /// <summary>
        /// 左回転（反時計回り）
        /// </summary>
        CCW = 1,

        /// <summary>
        /// 左回転（CCW）
        /// </summary>
        Left = CCW
    }

    /// <summary>
    /// 計測ポイントタイプ定数
    /// 
    /// 座標計測/杭打ち計測で参照される。
    /// </summary>
    public static class PointTypeT
    {
        /// <summary>
        /// 未定義
        /// </summary>
        public const int Undefined = 0x00;

        /// <summary>
        /// 制御点
        /// </summary>
        public const int ControlPoint = 0x01;

        /// <summary>
        /// 水準点
        /// </summary>
        public const int BenchMarkPoint = 0x02;

        /// <summary>
        /// 要素点
        /// </summary>
        public const int ElementPoint = 0x04;

        /// <summary>
        /// 交点
        /// </summary>
        public const int IntersectionPoint = 0x08;

        /// <summary>
        /// 中間点
        /// </summary>
        public const int IntermediatePoint = 0x10;

        /// <summary>
        /// 測定点
        /// </summary>
        public const int MeasurePoint = 0x20;

        /// <summary>
        /// 杭打点
        /// </summary>
        public const int StakeoutPoint = 0x40;

        /// <summary>
        /// 見えない点
        /// </summary>
        public const int InvisiblePoint = 0x80;

        /// <summary>
        /// 計算点
        /// </summary>
        public const int CalculatedPoint = 0x100;

        /// <summary>
        /// 横断計測点
        /// </summary>
        public const int XSecCoordMsrPoint = 0x200;

        /// <summary>
        /// 放射計測計測点
        /// </summary>
        public const int XRadialMsrPoint = 0x400;

        /// <summary>
        /// 横断参照点
        /// </summary>
        public const int XSectionRefPoint = 0x800;

        /// <summary>
        /// 既設計測計測点
        /// </summary>
        public const int XSecRawMsrRefPoint = 0x1000;

        /// <summary>
        /// GNSS座標算出点
        /// </summary>
        public const int ControlPointGNSS = 0x2000;

    }

    /// <summary>
    /// 観測点タイプ定数
    /// </summary>
    public static class RawPointTypeT
    {
        public const int Undefined = 0x00;       // 未定義
        public const int ControlPoint = 0x01;    // 制御点
        public const int MeasurePoint = 0x20;    // 測定点
        /// <summary>
        /// Face bits lie above 0xFFFF, clear of the point-type bits used here, so a face can be
        /// OR-ed onto a type, e.g. 0x10020.
        /// </summary>
        public const int Face1 = 0x10000;        // 正
        public const int Face2 = 0x20000;        // 反
    }

    /// <summary>
    /// 機器設定
    /// </summary>
    public enum EquipmentType
    {
        /// <summary>
        /// Classes 1 to 4 are stored by their class number.
        /// </summary>
        None = 0,         // 未設定
        Class1 = 1,         // 1級
        Class2 = 2,         // 2級
        Class3 = 3,         // 3級
        Class4 = 4,         // 4級
        RTK_GNSS = 5,         // RTK-GNSS
    }

    /// <summary>
    /// データ取得区分
    /// </summary>
    public enum DataSource
    {
        Undefined = 0,          // 未定義
        ManuallyInput = 1,      // 手入力
        Upload = 2,             // アップロード
        Design = 3,             // 設計データ読込
        AutomaticallyInput = 4, // 自動入力
        Measure = 5,            // 計測
        Resection = 6,          // 後方交会
        Gnss = 7,               // GNSS
    }

    /// <summary>
    /// 出来形管理項目種別
    /// </summary>
    public enum FormCtrlItemType
    {
        Height = 0,   // 高さ
        SlopeLength = 1,   // 法長
        Width = 2,   // 幅
        Length = 3,   // 長さ
        Thickness = 4,   // 厚さ
        Depth = 5,   // 深さ
        XSectArea = 6,   // 断面積
        Area = 7,   // 面積
        TwoPoint = 8,   // 2点間
    }

    /// <summary>
    /// 出来形管理ユーザー項目種別
    /// </summary>
    public enum FormCtrlItemUserType
    {
        Height = 0,   // 高さ
        HeightComposedPnt = 1,   // 高さ(合成点)
        Width = 2,   // 幅
        SlopeLength = 3,   // 法長
        Depth = 4,   // 深さ
    }

    /// <summary>
    /// 出来形管理コード点種別
    /// </summary>
    public enum FormCtrlPntType
    {
        ShoulderToe = 0,   // 肩/つま先
        ToeShoulder = 1,   // つま先/肩
        InnerOuter = 2,   // 内側/外側
        LeftRight = 3,   // 左/右
        TargetPnt = 4,   // 対象
        UpperLower = 5,   // 上側/下側
        LowerUpper = 6,   // 下側/上側
        None = 7    // なし
    }

    /// <summary>
    /// 法面種別
    /// </summary>
    public enum SlopeType
    {
        Center = 0,  // センター
        Main = Center,  // 中心の構成点の勾配
        PercentWidth = 1,  // X%/幅
        RateHeight = 2,  // 法率/高さ
        WidthHeight = 3,  // 幅/高さ
        Width2D = 4,  // 幅（2次元）
        WidthRate = 5   // 幅/法率
    }

    /// <summary>
    /// 作業区分
    /// </summary>
    public enum FormCtrlWorkType
    {
        RE_CutWork = 0,   // 切土
        RE_FillWork = 1   // 盛土
    }

    /// <summary>
    /// 中心線座標算出方法
    /// </summary>
    public enum HorizontalMethod
    {
        IPCoord = 0,   // IP座標
        IPAngDist = 1,   // IP角度距離
        BearingDist = 2,   // 方向角及び距離
        Element = 3,   // 要素
        Function = 4,   // 要素をIPから未計算（取込直後、中心線計算で要素にする）

    }

    /// <summary>
    /// IP種別
    /// </summary>
    public enum IPType
    {
        Normal = 0,   // 通常
        Hairpin = 1,   // ヘアピン曲線
    }

    /// <summary>
    /// 位置
    /// </summary>
    public enum LocationType
    {
        Unknown = 0,    // 未定義
        Left = 1,   // 左
        Center = 2,   // 中
        Right = 3,    // 右
        CenterComposedPoint = Center,    // 中心の構成点
        YAxis = 4,    // Y軸(縦の基準線)の構成点
    }

    /// <summary>
    /// 線形要素種別
    /// </summary>
    public enum LineElementType
    {
        StraightLine = 0,  // 直線
        CurveLine = 1,  // 円弧
        ClothoidCurveLine = 2,   // クロソイド
        Straight = StraightLine,   // 直線
        CircularCurve = CurveLine,   // 円弧
        Clothoid = ClothoidCurveLine   // クロソイド
    }

    /// <summary>
    /// 入力状態
    /// </summary>
    public enum InputStat
    {
        Unfixed = 0,   // 未確定
        Fixed = 1,   // 確定
        CenterDone = 2,   // 中心計算済
        ElementDone = 3,   // 要素計算済
        Done = 4,   // 計算済
        Undone = 5    // 未計算
    }

    /// <summary>
    /// 横断属性コード
    /// </summary>
    public static class XSectAttributesT
    {
        /// <summary>
        /// Bit flags. DesignedData uses a high bit so it does not collide with the stake bits.
        /// </summary>
        public const int None = 0x00;
        public const int NumberStake = 0x01;
        public const int PlusStake = 0x02;
        public const int SubPitchStake = 0x04;
        public const int InputStake = 0x100;
        public const int DesignedData = 0x40000000;
    }

    /// <summary>
    /// 中間点コード
    /// </summary>
    public static class IntermediatePntAttributesT
    {
        /// <summary>
        /// Bit flags, so several stake kinds can be combined.
        /// </summary>
        public const Int32 None = 0x00;     // 未定義
        public const Int32 NumberStake = 0x01;     // 番号杭
        public const Int32 PlusStake = 0x02;     // 追加杭
        public const Int32 SubPitchStake = 0x04;     // 補助ピッチ杭
        public const Int32 BrakeStake = 0x08;     // ブレーク杭
    }

    /// <summary>
    /// 端点区分
    /// </summary>
    public static class BuildFormAttributesT
    {
        /// <summary>
        /// Begin, Change and End are the edge kinds; XSectChg is an extra flag outside the mask.
        /// </summary>
        public const int None = 0x00; // 未定義
        public const int Begin = 0x01; // 開始
        public const int Change = 0x02; // 変化
        public const int End = 0x04; // 終了
        public const int XSectChg = 0x10; // 断面変更
        /// <summary>
        /// 0x07 = Begin | Change | End. AND with it to get the edge kind without XSectChg.
        /// </summary>
        public const int EdgeTypeMask = 0x07; // 端点区分マスク
    }

    /// <summary>
    /// 構造物タイプ
    /// </summary>
    public enum StructureType
    {
        Road = 0,
        River = 1,
        Pavior = 2,
        PaviorRiver = 3,
        LayingUnderground = 4,
        Others = 5,
        NS = 6,    // 河川堤防(新設)
        NH = 7,    // 河川堤防(補強)
    }

    /// <summary>
    /// 構成要素タイプ
    /// </summary>
    public enum ComponentType
    {
        RoadbedFill = 0,
        RoadbedCut = 1,
        SlopeFill = 2,
        SlopeCut = 3,
        BermFill = 4,
        BermCut = 5,
        Other = 6,
        Roadbed = 7,
        Slope = 8,
        Berm = 9
    }

    /// <summary>
    /// 縦断変化点タイプ
    /// </summary>
    public enum VerticalPviType
    {
        StartPoint = 0,         // 始点
        IntermediatePoint = 1,  // 中間点
        EndPoint = 2            // 終点
    }

    /// <summary>
    /// 既設物設定種別
    /// </summary>
    public enum RefType
    {
        Ref_2D = 0,      // 2次平面点
        Ref_3D = 1,      // 3次元空間点
        Ref_BM = 2       // 水準点
    }

    /// <summary>
    /// 器械設置方法
    /// </summary>
    public enum SetupWay
    {
        Undefined = 0,
        Local = 1,
        Known = 2,
        Resection = 3,
        BaseLine = 4,
        Quick = 5,
        BaseXYZ = 6,
        Localized = 7,
        Unlocalized = 8
    }

    /// <summary>
    /// 測点表示種別
    /// </summary>
    public enum StationType
    {
        NO = 0,
        SP = 1,
        STA = 2,
        Cumulative = 3
    }

    /// <summary>
    /// 道路デフォルト値
    /// </summary>
    public static class DefaultValueRoad
    {
        /// <summary>
        /// Prefix for station names. Pitch is the default spacing between number stakes.
        /// </summary>
        public const string PrefixNo = "NO.";
        public const double Pitch = 20.0;
    }

    /// <summary>
    /// 天候コード名
    /// </summary>
    public enum WeatherCode
    {
        Undefined = 0,
        Fine = 1,
        Cloudy = 2,
        Rain = 3,
        Snow = 4
    }

    /// <summary>
    /// 風速目盛コード名
    /// </summary>
    public enum WindScale
    {
        Undefined = 0,
        Calm = 1,
        GentleBreeze = 2,
        ModerateBreeze = 3,
        FreshBreeze = 4,
        ModerateGale = 5
    }

    /// <summary>
    /// 横断計測点種別
    /// </summary>
    public static class XMsrPointTypeT
    {
        /// <summary>
        /// Bit flags, so one measured point may have several roles.
        /// </summary>
        public const Int32 CenterPoint = 0x01;  // 中心点
        public const Int32 PrevPoint = 0x02;  // 前点
        public const Int32 WidthPoint = 0x04;  // 幅杭
        public const Int32 ChangePoint = 0x08;  // 変化点
        public const Int32 TPPoint = 0x10;  // 基準点
        public const Int32 BMPoint = 0x20;  // 水準点
        public const Int32 PoleData = 0x40;  // ポールデータ
    }

    /// <summary>
    /// ツールキット結果コード
    /// </summary>
    public enum TKStatus
    {
        /// <summary>
        /// 失敗
        /// </summary>
        Unsuccess = 0,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 1
    }

    /// <summary>
    /// 記録機能
    /// </summary>
    public enum RecordedFunction
    {
        /// <summary>
        /// 未定義
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// 基本測量アプリ
        /// </summary>
        BasicMeasure = 1,

        /// <summary>
        /// 出来形管理アプリ
        /// </summary>
        FormControl = 2,

        /// <summary>
        /// 横断計測アプリ
        /// </summary>
        XSecCoordMeasure = 3,

        /// <summary>
        /// 既設計測アプリ
        /// </summary>
        ExistingMeasure = 4,

        /// <summary>
        /// 杭打ち計測アプリ
        /// </summary>
        Stakeout = 5,

        /// <summary>
        /// 道路杭打ち計測アプリ
        /// </summary>
        StakeoutRoad = 6,

        /// <summary>
        /// 器械設置
        /// </summary>
        StationSetup = 7,

        /// <summary>
        /// 放射計測アプリ
        /// </summary>
        XRadialMeasure = 8,

        /// <summary>
        /// その他
        /// </summary>
        Other = 9,

        /// <summary>
        /// リモート点
        /// </summary>
        RemoteRDM = 10
    }

    /// <summary>
    /// ツールキット入力コード
    /// </summary>
    [Flags]
    public enum TkInputCode
    {
        /// <summary>
        /// 斜距離
        /// </summary>
        SD = 0x01,

        /// <summary>
        /// 鉛直角
        /// </summary>
        VA = 0x02,

        /// <summary>
        /// 水平角
        /// </summary>
        HA = 0x04
    }

    /// <summary>
    /// How the toolkit survey is laid out.
    /// </summary>
    public enum TkSurveyType
    {
        /// <summary>
        /// 多角方式
        /// </summary>
        Traverse = 0,

        /// <summary>
        /// 多角 + 放射方式
        /// </summary>
        Brder = 1,

        /// <summary>
        /// 放射方式
        /// </summary>
        Radial = 2
    }

    public enum TkPointType
    {
        Normal = 0,
        Offset = 1,
        Check = 2
    }

    /// <summary>
    /// Common key fields of raw measurement rows. CoordID is null until a coordinate is linked.
    /// </summary>
    public interface IDbRawBaseProp
    {
        Int32 PointID { get; set; }         // 計測点ID

        DateTime MsrDate { get; set; }      // 計測日時

        Nullable<Int32> CoordID { get; set; }       // 座標値ID

        Int32 StationID { get; set; }       // 器械点ID
    }

    /// <summary>
    /// Distance-measurement settings kept with a total-station measurement.
    /// </summary>
    public interface ITSMsrDistDetail
    {
        Int32 Accuracy { get; set; }
        Int32 TargetType { get; set; }
        Distance Ht { get; set; }
        Distance PrismConst { get; set; }
    }



}
