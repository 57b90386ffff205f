namespace ObveDex.Mobile.App.Properties {
    internal partial class Resources {
        
        internal static string AngledHa {
            get {
                return ResourceManager.GetString("AngledHa", resourceCulture);
            }
        }
        
        internal static string AngleHa {
            get {
                return ResourceManager.GetString("AngleHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CogoRoad {
            get {
                object obj = ResourceManager.GetObject("CogoRoad", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DefinitionLine {
            get {
                return ResourceManager.GetString("DefinitionLine", resourceCulture);
            }
        }
        
        internal static string DefinitionLine1 {
            get {
                return ResourceManager.GetString("DefinitionLine1", resourceCulture);
            }
        }
        
        internal static string DefinitionLine2 {
            get {
                return ResourceManager.GetString("DefinitionLine2", resourceCulture);
            }
        }
        
        internal static string Draw_A1 {
            get {
                return ResourceManager.GetString("Draw_A1", resourceCulture);
            }
        }
        
        internal static string Draw_A3 {
            get {
                return ResourceManager.GetString("Draw_A3", resourceCulture);
            }
        }
        
        internal static string Draw_Ang {
            get {
                return ResourceManager.GetString("Draw_Ang", resourceCulture);
            }
        }
        
        internal static string Draw_CrossPoint {
            get {
                return ResourceManager.GetString("Draw_CrossPoint", resourceCulture);
            }
        }
        
        internal static string Draw_dHA {
            get {
                return ResourceManager.GetString("Draw_dHA", resourceCulture);
            }
        }
        
        internal static string Draw_HA {
            get {
                return ResourceManager.GetString("Draw_HA", resourceCulture);
            }
        }
        
        internal static string Draw_Ofs {
            get {
                return ResourceManager.GetString("Draw_Ofs", resourceCulture);
            }
        }
        
        internal static string Draw_Point {
            get {
                return ResourceManager.GetString("Draw_Point", resourceCulture);
            }
        }
        
        internal static string Draw_R1 {
            get {
                return ResourceManager.GetString("Draw_R1", resourceCulture);
            }
        }
        
        internal static string Draw_R2 {
            get {
                return ResourceManager.GetString("Draw_R2", resourceCulture);
            }
        }
        
        internal static string ErrMes_NotStartAsBuild {
            get {
                return ResourceManager.GetString("ErrMes_NotStartAsBuild", resourceCulture);
            }
        }
        
        internal static string HdFromP1ToP2 {
            get {
                return ResourceManager.GetString("HdFromP1ToP2", resourceCulture);
            }
        }
        
        internal static string HdFromP1ToP3 {
            get {
                return ResourceManager.GetString("HdFromP1ToP3", resourceCulture);
            }
        }
        
        internal static string Help_AngleDistance_dHA {
            get {
                return ResourceManager.GetString("Help_AngleDistance_dHA", resourceCulture);
            }
        }
        
        internal static string Help_AngleDistance_HA {
            get {
                return ResourceManager.GetString("Help_AngleDistance_HA", resourceCulture);
            }
        }
        
        internal static string Help_Area_SelectCoord {
            get {
                return ResourceManager.GetString("Help_Area_SelectCoord", resourceCulture);
            }
        }
        
        internal static string Help_CircleCircle {
            get {
                return ResourceManager.GetString("Help_CircleCircle", resourceCulture);
            }
        }
        
        internal static string Help_IntersectionOffset {
            get {
                return ResourceManager.GetString("Help_IntersectionOffset", resourceCulture);
            }
        }
        
        internal static string Help_LineAngle {
            get {
                return ResourceManager.GetString("Help_LineAngle", resourceCulture);
            }
        }
        
        internal static string Help_LineCircleP2 {
            get {
                return ResourceManager.GetString("Help_LineCircleP2", resourceCulture);
            }
        }
        
        internal static string Help_LineCircleP3 {
            get {
                return ResourceManager.GetString("Help_LineCircleP3", resourceCulture);
            }
        }
        
        internal static string Help_LineCoord {
            get {
                return ResourceManager.GetString("Help_LineCoord", resourceCulture);
            }
        }
        
        internal static string Help_LineCoord2 {
            get {
                return ResourceManager.GetString("Help_LineCoord2", resourceCulture);
            }
        }
        
        internal static string Help_LineCoord3 {
            get {
                return ResourceManager.GetString("Help_LineCoord3", resourceCulture);
            }
        }
        
        internal static string Help_LineLine {
            get {
                return ResourceManager.GetString("Help_LineLine", resourceCulture);
            }
        }
        
        internal static string Help_OffsetLength {
            get {
                return ResourceManager.GetString("Help_OffsetLength", resourceCulture);
            }
        }
        
        internal static string includeAngle {
            get {
                return ResourceManager.GetString("includeAngle", resourceCulture);
            }
        }
        
        internal static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Column {
            get {
                return ResourceManager.GetString("ListView_Column_Column", resourceCulture);
            }
        }
        
        internal static string ListView_Column_Results {
            get {
                return ResourceManager.GetString("ListView_Column_Results", resourceCulture);
            }
        }
        
        internal static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        internal static string Mes_CogoRoad {
            get {
                return ResourceManager.GetString("Mes_CogoRoad", resourceCulture);
            }
        }
        
        internal static string Mes_CogoRoadOffset {
            get {
                return ResourceManager.GetString("Mes_CogoRoadOffset", resourceCulture);
            }
        }
        
        internal static string Mes_RoadOffsetCoord {
            get {
                return ResourceManager.GetString("Mes_RoadOffsetCoord", resourceCulture);
            }
        }
        
        internal static string Point_Calc {
            get {
                return ResourceManager.GetString("Point_Calc", resourceCulture);
            }
        }
        
        internal static string QueMes_DeleteAllData {
            get {
                return ResourceManager.GetString("QueMes_DeleteAllData", resourceCulture);
            }
        }
        
        internal static string QueMes_DeletePntForArea {
            get {
                return ResourceManager.GetString("QueMes_DeletePntForArea", resourceCulture);
            }
        }
        
        internal static string QueMes_EndSurvey {
            get {
                return ResourceManager.GetString("QueMes_EndSurvey", resourceCulture);
            }
        }
        
        internal static string SdFromP1ToP21 {
            get {
                return ResourceManager.GetString("SdFromP1ToP21", resourceCulture);
            }
        }
        
        internal static string TitleArea {
            get {
                return ResourceManager.GetString("TitleArea", resourceCulture);
            }
        }
        
        internal static string TitleCalcResult {
            get {
                return ResourceManager.GetString("TitleCalcResult", resourceCulture);
            }
        }
        
        internal static string TitleCoord2Raw {
            get {
                return ResourceManager.GetString("TitleCoord2Raw", resourceCulture);
            }
        }
        
        internal static string TitleIntersection {
            get {
                return ResourceManager.GetString("TitleIntersection", resourceCulture);
            }
        }
        
        internal static string TitleIntersection2L {
            get {
                return ResourceManager.GetString("TitleIntersection2L", resourceCulture);
            }
        }
        
        internal static string TitleIntersection4P {
            get {
                return ResourceManager.GetString("TitleIntersection4P", resourceCulture);
            }
        }
        
        internal static string TitleIntersectionCC {
            get {
                return ResourceManager.GetString("TitleIntersectionCC", resourceCulture);
            }
        }
        
        internal static string TitleIntersectionCL {
            get {
                return ResourceManager.GetString("TitleIntersectionCL", resourceCulture);
            }
        }
        
        internal static string TitleIntersectionPT {
            get {
                return ResourceManager.GetString("TitleIntersectionPT", resourceCulture);
            }
        }
        
        internal static string TitleIntersectionResult {
            get {
                return ResourceManager.GetString("TitleIntersectionResult", resourceCulture);
            }
        }
        
        internal static string TitleOffsetPoint {
            get {
                return ResourceManager.GetString("TitleOffsetPoint", resourceCulture);
            }
        }
        
        internal static string TitleOffsetPointResult {
            get {
                return ResourceManager.GetString("TitleOffsetPointResult", resourceCulture);
            }
        }
        
        internal static string TitleRaw2Coord {
            get {
                return ResourceManager.GetString("TitleRaw2Coord", resourceCulture);
            }
        }
        
        internal static string TitleRawCoordExchange {
            get {
                return ResourceManager.GetString("TitleRawCoordExchange", resourceCulture);
            }
        }
        
        internal static string TitleRawCoordExchangeResult {
            get {
                return ResourceManager.GetString("TitleRawCoordExchangeResult", resourceCulture);
            }
        }
        
        internal static string TitleRoadRefPoint {
            get {
                return ResourceManager.GetString("TitleRoadRefPoint", resourceCulture);
            }
        }
        
        internal static string TitleRoadWidthStake {
            get {
                return ResourceManager.GetString("TitleRoadWidthStake", resourceCulture);
            }
        }
        
        internal static string UnitStr {
            get {
                return ResourceManager.GetString("UnitStr", resourceCulture);
            }
        }
        
        internal static string VdFromP1ToP21 {
            get {
                return ResourceManager.GetString("VdFromP1ToP21", resourceCulture);
            }
        }
        
        internal static string View_AngleA1 {
            get {
                return ResourceManager.GetString("View_AngleA1", resourceCulture);
            }
        }
        
        internal static string View_AngleA3 {
            get {
                return ResourceManager.GetString("View_AngleA3", resourceCulture);
            }
        }
        
        internal static string View_AngleColon {
            get {
                return ResourceManager.GetString("View_AngleColon", resourceCulture);
            }
        }
        
        internal static string View_AngledHA {
            get {
                return ResourceManager.GetString("View_AngledHA", resourceCulture);
            }
        }
        
        internal static string View_AngleHA {
            get {
                return ResourceManager.GetString("View_AngleHA", resourceCulture);
            }
        }
        
        internal static string View_Areas {
            get {
                return ResourceManager.GetString("View_Areas", resourceCulture);
            }
        }
        
        internal static string View_Button_Calc {
            get {
                return ResourceManager.GetString("View_Button_Calc", resourceCulture);
            }
        }
        
        internal static string View_Button_End {
            get {
                return ResourceManager.GetString("View_Button_End", resourceCulture);
            }
        }
        
        internal static string View_Button_Next {
            get {
                return ResourceManager.GetString("View_Button_Next", resourceCulture);
            }
        }
        
        internal static string View_CenterP1 {
            get {
                return ResourceManager.GetString("View_CenterP1", resourceCulture);
            }
        }
        
        internal static string View_CenterP2 {
            get {
                return ResourceManager.GetString("View_CenterP2", resourceCulture);
            }
        }
        
        internal static string View_CenterP3 {
            get {
                return ResourceManager.GetString("View_CenterP3", resourceCulture);
            }
        }
        
        internal static string View_CLLength {
            get {
                return ResourceManager.GetString("View_CLLength", resourceCulture);
            }
        }
        
        internal static string View_CLLengthColon {
            get {
                return ResourceManager.GetString("View_CLLengthColon", resourceCulture);
            }
        }
        
        internal static string View_CoordCenger {
            get {
                return ResourceManager.GetString("View_CoordCenger", resourceCulture);
            }
        }
        
        internal static string View_CoordP1 {
            get {
                return ResourceManager.GetString("View_CoordP1", resourceCulture);
            }
        }
        
        internal static string View_CoordP2 {
            get {
                return ResourceManager.GetString("View_CoordP2", resourceCulture);
            }
        }
        
        internal static string View_CoordP3 {
            get {
                return ResourceManager.GetString("View_CoordP3", resourceCulture);
            }
        }
        
        internal static string View_CoordP4 {
            get {
                return ResourceManager.GetString("View_CoordP4", resourceCulture);
            }
        }
        
        internal static string View_CumulativeDist {
            get {
                return ResourceManager.GetString("View_CumulativeDist", resourceCulture);
            }
        }
        
        internal static string View_Distance {
            get {
                return ResourceManager.GetString("View_Distance", resourceCulture);
            }
        }
        
        internal static string View_DistColon {
            get {
                return ResourceManager.GetString("View_DistColon", resourceCulture);
            }
        }
        
        internal static string View_Height {
            get {
                return ResourceManager.GetString("View_Height", resourceCulture);
            }
        }
        
        internal static string View_Labe_Angle {
            get {
                return ResourceManager.GetString("View_Labe_Angle", resourceCulture);
            }
        }
        
        internal static string View_Label_Distance {
            get {
                return ResourceManager.GetString("View_Label_Distance", resourceCulture);
            }
        }
        
        internal static string View_Length {
            get {
                return ResourceManager.GetString("View_Length", resourceCulture);
            }
        }
        
        internal static string View_OffsetSpece {
            get {
                return ResourceManager.GetString("View_OffsetSpece", resourceCulture);
            }
        }
        
        internal static string View_OriginP1 {
            get {
                return ResourceManager.GetString("View_OriginP1", resourceCulture);
            }
        }
        
        internal static string View_Point {
            get {
                return ResourceManager.GetString("View_Point", resourceCulture);
            }
        }
        
        internal static string View_PointName {
            get {
                return ResourceManager.GetString("View_PointName", resourceCulture);
            }
        }
        
        internal static string View_PointP1 {
            get {
                return ResourceManager.GetString("View_PointP1", resourceCulture);
            }
        }
        
        internal static string View_PointP2 {
            get {
                return ResourceManager.GetString("View_PointP2", resourceCulture);
            }
        }
        
        internal static string View_PointP3 {
            get {
                return ResourceManager.GetString("View_PointP3", resourceCulture);
            }
        }
        
        internal static string View_RadiusR {
            get {
                return ResourceManager.GetString("View_RadiusR", resourceCulture);
            }
        }
        
        internal static string View_RadiusR1 {
            get {
                return ResourceManager.GetString("View_RadiusR1", resourceCulture);
            }
        }
        
        internal static string View_RadiusR2 {
            get {
                return ResourceManager.GetString("View_RadiusR2", resourceCulture);
            }
        }
        
        internal static string View_Title_2Line {
            get {
                return ResourceManager.GetString("View_Title_2Line", resourceCulture);
            }
        }
        
        internal static string View_Title_CircleCircle {
            get {
                return ResourceManager.GetString("View_Title_CircleCircle", resourceCulture);
            }
        }
        
        internal static string View_Title_LineCircle {
            get {
                return ResourceManager.GetString("View_Title_LineCircle", resourceCulture);
            }
        }
        
        internal static string View_Title_LinePerpendicurars {
            get {
                return ResourceManager.GetString("View_Title_LinePerpendicurars", resourceCulture);
            }
        }
        
        internal static string View_Title_Offset {
            get {
                return ResourceManager.GetString("View_Title_Offset", resourceCulture);
            }
        }
        
        internal static string View_Width {
            get {
                return ResourceManager.GetString("View_Width", resourceCulture);
            }
        }
        
        internal static string View_WidthColon {
            get {
                return ResourceManager.GetString("View_WidthColon", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotAddToList {
            get {
                return ResourceManager.GetString("WarMes_CannotAddToList", resourceCulture);
            }
        }
        
        internal static string WarMes_CannotSelect100Pnt {
            get {
                return ResourceManager.GetString("WarMes_CannotSelect100Pnt", resourceCulture);
            }
        }
        
        internal static string WarMes_HaveCrossPbt {
            get {
                return ResourceManager.GetString("WarMes_HaveCrossPbt", resourceCulture);
            }
        }
        
        internal static string WarMes_NoCenterHeight {
            get {
                return ResourceManager.GetString("WarMes_NoCenterHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NoCenterPoint {
            get {
                return ResourceManager.GetString("WarMes_NoCenterPoint", resourceCulture);
            }
        }
        
        internal static string WarMes_NoHeight {
            get {
                return ResourceManager.GetString("WarMes_NoHeight", resourceCulture);
            }
        }
        
        internal static string WarMes_NotCoordData {
            get {
                return ResourceManager.GetString("WarMes_NotCoordData", resourceCulture);
            }
        }
        
        internal static string WarMes_RadiusZero {
            get {
                return ResourceManager.GetString("WarMes_RadiusZero", resourceCulture);
            }
        }
        
        internal static string WarMes_SameCoord {
            get {
                return ResourceManager.GetString("WarMes_SameCoord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectAtLeastThreePoints {
            get {
                return ResourceManager.GetString("WarMes_SelectAtLeastThreePoints", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectCenterCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectCenterCoord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectEndP2Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectEndP2Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectEndP4Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectEndP4Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectOriginCoord {
            get {
                return ResourceManager.GetString("WarMes_SelectOriginCoord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectP2Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectP2Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectP3Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectPerP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectPerP3Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectStartP1Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectStartP1Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectStartP3Coord {
            get {
                return ResourceManager.GetString("WarMes_SelectStartP3Coord", resourceCulture);
            }
        }
        
        internal static string WarMes_SelectSurround {
            get {
                return ResourceManager.GetString("WarMes_SelectSurround", resourceCulture);
            }
        }
        
        internal static string WarningNoCalc {
            get {
                return ResourceManager.GetString("WarningNoCalc", resourceCulture);
            }
        }
        
        internal static string XSectionSlope {
            get {
                return ResourceManager.GetString("XSectionSlope", resourceCulture);
            }
        }
        
        internal static string XSectionSlopeRatio {
            get {
                return ResourceManager.GetString("XSectionSlopeRatio", resourceCulture);
            }
        }
    }
}
