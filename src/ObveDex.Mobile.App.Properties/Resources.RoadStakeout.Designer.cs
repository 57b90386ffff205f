namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {

        internal static string RoadManagerRoad_EndRadius {
            get {
                return ResourceManager.GetString("RoadManagerRoad_EndRadius", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_Hairpin {
            get {
                return ResourceManager.GetString("RoadManagerRoad_Hairpin", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_IA {
            get {
                return ResourceManager.GetString("RoadManagerRoad_IA", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_IPLength {
            get {
                return ResourceManager.GetString("RoadManagerRoad_IPLength", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_IPName {
            get {
                return ResourceManager.GetString("RoadManagerRoad_IPName", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_Line {
            get {
                return ResourceManager.GetString("RoadManagerRoad_Line", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_LineLength {
            get {
                return ResourceManager.GetString("RoadManagerRoad_LineLength", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_Name {
            get {
                return ResourceManager.GetString("RoadManagerRoad_Name", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_PrePrimePoint {
            get {
                return ResourceManager.GetString("RoadManagerRoad_PrePrimePoint", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_RefIP {
            get {
                return ResourceManager.GetString("RoadManagerRoad_RefIP", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_SegmentLength {
            get {
                return ResourceManager.GetString("RoadManagerRoad_SegmentLength", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_StartPointName {
            get {
                return ResourceManager.GetString("RoadManagerRoad_StartPointName", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_StartPrimePoint {
            get {
                return ResourceManager.GetString("RoadManagerRoad_StartPrimePoint", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_StartRadius {
            get {
                return ResourceManager.GetString("RoadManagerRoad_StartRadius", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_StartRadiusR1 {
            get {
                return ResourceManager.GetString("RoadManagerRoad_StartRadiusR1", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_TangentAngle {
            get {
                return ResourceManager.GetString("RoadManagerRoad_TangentAngle", resourceCulture);
            }
        }
        
        internal static string RoadManagerRoad_Type {
            get {
                return ResourceManager.GetString("RoadManagerRoad_Type", resourceCulture);
            }
        }
        
        internal static string RoadManagerVertical_Type {
            get {
                return ResourceManager.GetString("RoadManagerVertical_Type", resourceCulture);
            }
        }
        
        internal static string RoadManagerVertical_VRate {
            get {
                return ResourceManager.GetString("RoadManagerVertical_VRate", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_BuildForm {
            get {
                return ResourceManager.GetString("RoadManagerXSection_BuildForm", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_CL {
            get {
                return ResourceManager.GetString("RoadManagerXSection_CL", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_DirectionAngle {
            get {
                return ResourceManager.GetString("RoadManagerXSection_DirectionAngle", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_DirectionAngleRefPtTitle {
            get {
                return ResourceManager.GetString("RoadManagerXSection_DirectionAngleRefPtTitle", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_FH {
            get {
                return ResourceManager.GetString("RoadManagerXSection_FH", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_Length {
            get {
                return ResourceManager.GetString("RoadManagerXSection_Length", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_Line {
            get {
                return ResourceManager.GetString("RoadManagerXSection_Line", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_Name {
            get {
                return ResourceManager.GetString("RoadManagerXSection_Name", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_Select {
            get {
                return ResourceManager.GetString("RoadManagerXSection_Select", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_XEditGroupBoxAdd {
            get {
                return ResourceManager.GetString("RoadManagerXSection_XEditGroupBoxAdd", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_XEditGroupBoxEdit {
            get {
                return ResourceManager.GetString("RoadManagerXSection_XEditGroupBoxEdit", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_XEditGroupBoxInsert {
            get {
                return ResourceManager.GetString("RoadManagerXSection_XEditGroupBoxInsert", resourceCulture);
            }
        }
        
        internal static string RoadManagerXSection_XSectTypeName {
            get {
                return ResourceManager.GetString("RoadManagerXSection_XSectTypeName", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_AlreadyExistPlusSameCumulative {
            get {
                return ResourceManager.GetString("RoadPlanMessage_AlreadyExistPlusSameCumulative", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_AlreadyExistPlusStake {
            get {
                return ResourceManager.GetString("RoadPlanMessage_AlreadyExistPlusStake", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotCalcEggClothoid {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotCalcEggClothoid", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotCreatePlus {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotCreatePlus", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotCreatePlusNoCreateCenterLine {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotCreatePlusNoCreateCenterLine", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotDeleteBeginning {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotDeleteBeginning", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotInsertBeginning {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotInsertBeginning", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotSetPlusEnd {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotSetPlusEnd", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotSetPlusReverseStartEnd {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotSetPlusReverseStartEnd", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotSetPlusStart {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotSetPlusStart", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_CannotSetSameStartEnd {
            get {
                return ResourceManager.GetString("RoadPlanMessage_CannotSetSameStartEnd", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_InputCumulative {
            get {
                return ResourceManager.GetString("RoadPlanMessage_InputCumulative", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_InputCurveWhenHairpin {
            get {
                return ResourceManager.GetString("RoadPlanMessage_InputCurveWhenHairpin", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_InvalidClothoidPrm {
            get {
                return ResourceManager.GetString("RoadPlanMessage_InvalidClothoidPrm", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_InvalidRadius {
            get {
                return ResourceManager.GetString("RoadPlanMessage_InvalidRadius", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_SelectEndPoint {
            get {
                return ResourceManager.GetString("RoadPlanMessage_SelectEndPoint", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_SelectIPPoint {
            get {
                return ResourceManager.GetString("RoadPlanMessage_SelectIPPoint", resourceCulture);
            }
        }
        
        internal static string RoadPlanMessage_SelectStartPoint {
            get {
                return ResourceManager.GetString("RoadPlanMessage_SelectStartPoint", resourceCulture);
            }
        }
        
        internal static string RoadPlanSubMenu_CenterLineData {
            get {
                return ResourceManager.GetString("RoadPlanSubMenu_CenterLineData", resourceCulture);
            }
        }
        
        internal static string RoadPlanSubMenu_VerticalData {
            get {
                return ResourceManager.GetString("RoadPlanSubMenu_VerticalData", resourceCulture);
            }
        }
        
        internal static string RoadPlanSubMenu_XSectionData {
            get {
                return ResourceManager.GetString("RoadPlanSubMenu_XSectionData", resourceCulture);
            }
        }
        
        internal static string RoadPlanVeirtical_Curve {
            get {
                return ResourceManager.GetString("RoadPlanVeirtical_Curve", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_AddDist {
            get {
                return ResourceManager.GetString("RoadPlanVertical_AddDist", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_CurveLength {
            get {
                return ResourceManager.GetString("RoadPlanVertical_CurveLength", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_Elevation {
            get {
                return ResourceManager.GetString("RoadPlanVertical_Elevation", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_FrontSlope {
            get {
                return ResourceManager.GetString("RoadPlanVertical_FrontSlope", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_PointName {
            get {
                return ResourceManager.GetString("RoadPlanVertical_PointName", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_Radius {
            get {
                return ResourceManager.GetString("RoadPlanVertical_Radius", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_RearSlope {
            get {
                return ResourceManager.GetString("RoadPlanVertical_RearSlope", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_StationNo {
            get {
                return ResourceManager.GetString("RoadPlanVertical_StationNo", resourceCulture);
            }
        }
        
        internal static string RoadPlanVertical_Title {
            get {
                return ResourceManager.GetString("RoadPlanVertical_Title", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_CrossNext {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_CrossNext", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_CrossPrev {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_CrossPrev", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_CrossPrevCurve {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_CrossPrevCurve", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_ExistCrossNext {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_ExistCrossNext", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_ExistCrossPrev {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_ExistCrossPrev", resourceCulture);
            }
        }
        
        internal static string RoadPlanVerticalMessage_NotPermitVerticalStartEndCurve {
            get {
                return ResourceManager.GetString("RoadPlanVerticalMessage_NotPermitVerticalStartEndCurve", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_ConnectXSection {
            get {
                return ResourceManager.GetString("RoadPlanXSection_ConnectXSection", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_CopyXSection {
            get {
                return ResourceManager.GetString("RoadPlanXSection_CopyXSection", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_CopyXSectionName {
            get {
                return ResourceManager.GetString("RoadPlanXSection_CopyXSectionName", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_InputPosition {
            get {
                return ResourceManager.GetString("RoadPlanXSection_InputPosition", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_InputPositionLeft {
            get {
                return ResourceManager.GetString("RoadPlanXSection_InputPositionLeft", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_InputPositionRight {
            get {
                return ResourceManager.GetString("RoadPlanXSection_InputPositionRight", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_MenuItemOffset {
            get {
                return ResourceManager.GetString("RoadPlanXSection_MenuItemOffset", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_Title {
            get {
                return ResourceManager.GetString("RoadPlanXSection_Title", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_TitleInput {
            get {
                return ResourceManager.GetString("RoadPlanXSection_TitleInput", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSection_TitleOffset {
            get {
                return ResourceManager.GetString("RoadPlanXSection_TitleOffset", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSectionMessage_InputRefXSection {
            get {
                return ResourceManager.GetString("RoadPlanXSectionMessage_InputRefXSection", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSectionMessage_SameCumulativeDistExistsHere {
            get {
                return ResourceManager.GetString("RoadPlanXSectionMessage_SameCumulativeDistExistsHere", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSectionTab_DetailInfo {
            get {
                return ResourceManager.GetString("RoadPlanXSectionTab_DetailInfo", resourceCulture);
            }
        }
        
        internal static string RoadPlanXSectionTab_Element {
            get {
                return ResourceManager.GetString("RoadPlanXSectionTab_Element", resourceCulture);
            }
        }
        
        internal static string RoadRef_Height {
            get {
                return ResourceManager.GetString("RoadRef_Height", resourceCulture);
            }
        }
        
        internal static string RoadRef_Width {
            get {
                return ResourceManager.GetString("RoadRef_Width", resourceCulture);
            }
        }
        
        internal static string SettingsCorrection_Meteorological {
            get {
                return ResourceManager.GetString("SettingsCorrection_Meteorological", resourceCulture);
            }
        }
        
        internal static string SettingsCorrection_Pressure {
            get {
                return ResourceManager.GetString("SettingsCorrection_Pressure", resourceCulture);
            }
        }
        
        internal static string SettingsCorrection_Temperature {
            get {
                return ResourceManager.GetString("SettingsCorrection_Temperature", resourceCulture);
            }
        }
        
        internal static string SettingsInstrument_Firmware {
            get {
                return ResourceManager.GetString("SettingsInstrument_Firmware", resourceCulture);
            }
        }
        
        internal static string SettingsInstrument_ModelName {
            get {
                return ResourceManager.GetString("SettingsInstrument_ModelName", resourceCulture);
            }
        }
        
        internal static string SettingsInstrument_SerialNo {
            get {
                return ResourceManager.GetString("SettingsInstrument_SerialNo", resourceCulture);
            }
        }
        
        internal static string SettingsObserver_Name {
            get {
                return ResourceManager.GetString("SettingsObserver_Name", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode {
            get {
                return ResourceManager.GetString("SettingsWeatherCode", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode_Cloudy {
            get {
                return ResourceManager.GetString("SettingsWeatherCode_Cloudy", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode_Fine {
            get {
                return ResourceManager.GetString("SettingsWeatherCode_Fine", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode_Rain {
            get {
                return ResourceManager.GetString("SettingsWeatherCode_Rain", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode_Snow {
            get {
                return ResourceManager.GetString("SettingsWeatherCode_Snow", resourceCulture);
            }
        }
        
        internal static string SettingsWeatherCode_Undefined {
            get {
                return ResourceManager.GetString("SettingsWeatherCode_Undefined", resourceCulture);
            }
        }
        
        internal static string SettingsWindCode {
            get {
                return ResourceManager.GetString("SettingsWindCode", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_Calm {
            get {
                return ResourceManager.GetString("SettingsWindScale_Calm", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_FreshBreeze {
            get {
                return ResourceManager.GetString("SettingsWindScale_FreshBreeze", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_GentleBreeze {
            get {
                return ResourceManager.GetString("SettingsWindScale_GentleBreeze", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_ModerateBreeze {
            get {
                return ResourceManager.GetString("SettingsWindScale_ModerateBreeze", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_ModerateGale {
            get {
                return ResourceManager.GetString("SettingsWindScale_ModerateGale", resourceCulture);
            }
        }
        
        internal static string SettingsWindScale_Undefined {
            get {
                return ResourceManager.GetString("SettingsWindScale_Undefined", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_chime {
            get {
                return ResourceManager.GetStream("SKY_chime", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_cnt {
            get {
                return ResourceManager.GetStream("SKY_cnt", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_end {
            get {
                return ResourceManager.GetStream("SKY_end", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_epo {
            get {
                return ResourceManager.GetStream("SKY_epo", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_fix {
            get {
                return ResourceManager.GetStream("SKY_fix", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_flt {
            get {
                return ResourceManager.GetStream("SKY_flt", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_msg {
            get {
                return ResourceManager.GetStream("SKY_msg", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_oul {
            get {
                return ResourceManager.GetStream("SKY_oul", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_pic {
            get {
                return ResourceManager.GetStream("SKY_pic", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_rec {
            get {
                return ResourceManager.GetStream("SKY_rec", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_stt {
            get {
                return ResourceManager.GetStream("SKY_stt", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_tilterr {
            get {
                return ResourceManager.GetStream("SKY_tilterr", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_tiltoff {
            get {
                return ResourceManager.GetStream("SKY_tiltoff", resourceCulture);
            }
        }
        
        internal static System.IO.UnmanagedMemoryStream SKY_tilton {
            get {
                return ResourceManager.GetStream("SKY_tilton", resourceCulture);
            }
        }
        
        internal static string Stakeout_Down {
            get {
                return ResourceManager.GetString("Stakeout_Down", resourceCulture);
            }
        }
        
        internal static string Stakeout_Left {
            get {
                return ResourceManager.GetString("Stakeout_Left", resourceCulture);
            }
        }
        
        internal static string Stakeout_Right {
            get {
                return ResourceManager.GetString("Stakeout_Right", resourceCulture);
            }
        }
        
        internal static string Stakeout_Up {
            get {
                return ResourceManager.GetString("Stakeout_Up", resourceCulture);
            }
        }
        
        internal static string StakeoutCoordListMenuItem_Delete {
            get {
                return ResourceManager.GetString("StakeoutCoordListMenuItem_Delete", resourceCulture);
            }
        }
        
        internal static string StakeoutCoordListMenuItem_StakeoutList {
            get {
                return ResourceManager.GetString("StakeoutCoordListMenuItem_StakeoutList", resourceCulture);
            }
        }
        
        internal static string StakeoutCoordListMessage_DeleteItem {
            get {
                return ResourceManager.GetString("StakeoutCoordListMessage_DeleteItem", resourceCulture);
            }
        }
        
        internal static string StakeoutCoordListMessage_DeleteMeasuredItem {
            get {
                return ResourceManager.GetString("StakeoutCoordListMessage_DeleteMeasuredItem", resourceCulture);
            }
        }
        
        internal static string StakeoutCornaer_PointDistance {
            get {
                return ResourceManager.GetString("StakeoutCornaer_PointDistance", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_CornerLength {
            get {
                return ResourceManager.GetString("StakeoutCorner_CornerLength", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_CornerLineCurveStyle {
            get {
                return ResourceManager.GetString("StakeoutCorner_CornerLineCurveStyle", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_CornerType {
            get {
                return ResourceManager.GetString("StakeoutCorner_CornerType", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def3Point1 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def3Point1", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def3Point2 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def3Point2", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def3Point3 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def3Point3", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def4Point1 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def4Point1", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def4Point2 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def4Point2", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def4Point3 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def4Point3", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Def4Point4 {
            get {
                return ResourceManager.GetString("StakeoutCorner_Def4Point4", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PerpendicularLength {
            get {
                return ResourceManager.GetString("StakeoutCorner_PerpendicularLength", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Point3Definition {
            get {
                return ResourceManager.GetString("StakeoutCorner_Point3Definition", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_Point4Definition {
            get {
                return ResourceManager.GetString("StakeoutCorner_Point4Definition", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointDefinition {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointDefinition", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointDistance1 {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointDistance1", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointDistance2 {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointDistance2", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointName {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointName", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointNameEnd {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointNameEnd", resourceCulture);
            }
        }
        
        internal static string StakeoutCorner_PointNameStart {
            get {
                return ResourceManager.GetString("StakeoutCorner_PointNameStart", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_CircleCoord {
            get {
                return ResourceManager.GetString("StakeoutDivision_CircleCoord", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_DivisionNum {
            get {
                return ResourceManager.GetString("StakeoutDivision_DivisionNum", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_DivisionPitch {
            get {
                return ResourceManager.GetString("StakeoutDivision_DivisionPitch", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_DivisionWay {
            get {
                return ResourceManager.GetString("StakeoutDivision_DivisionWay", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_OutsidePoint {
            get {
                return ResourceManager.GetString("StakeoutDivision_OutsidePoint", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_PointName {
            get {
                return ResourceManager.GetString("StakeoutDivision_PointName", resourceCulture);
            }
        }
        
        internal static string StakeoutDivision_PointNameOutside {
            get {
                return ResourceManager.GetString("StakeoutDivision_PointNameOutside", resourceCulture);
            }
        }
        
        internal static string StakeoutDivisionTitle {
            get {
                return ResourceManager.GetString("StakeoutDivisionTitle", resourceCulture);
            }
        }
        
        internal static string StakeoutMessage_SameInstCoord {
            get {
                return ResourceManager.GetString("StakeoutMessage_SameInstCoord", resourceCulture);
            }
        }
        
        internal static string StakeoutMessage_ToleranceXYOver {
            get {
                return ResourceManager.GetString("StakeoutMessage_ToleranceXYOver", resourceCulture);
            }
        }
        
        internal static string StakeoutMessage_ToleranceXYZOver {
            get {
                return ResourceManager.GetString("StakeoutMessage_ToleranceXYZOver", resourceCulture);
            }
        }
        
        internal static string StakeoutMessage_ToleranceZOver {
            get {
                return ResourceManager.GetString("StakeoutMessage_ToleranceZOver", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_CurvePrmTitle {
            get {
                return ResourceManager.GetString("StakeoutOffset_CurvePrmTitle", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_CurvePrmWay_Finish_HA {
            get {
                return ResourceManager.GetString("StakeoutOffset_CurvePrmWay_Finish_HA", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_CurvePrmWay_Radius_HA {
            get {
                return ResourceManager.GetString("StakeoutOffset_CurvePrmWay_Radius_HA", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_CurvePrmWay_Radius_Length {
            get {
                return ResourceManager.GetString("StakeoutOffset_CurvePrmWay_Radius_Length", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_CurvePrmWay_StartFinish_Radius {
            get {
                return ResourceManager.GetString("StakeoutOffset_CurvePrmWay_StartFinish_Radius", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_DiffHeightInput {
            get {
                return ResourceManager.GetString("StakeoutOffset_DiffHeightInput", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_HA_X {
            get {
                return ResourceManager.GetString("StakeoutOffset_HA_X", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_OffsetPrmTitle {
            get {
                return ResourceManager.GetString("StakeoutOffset_OffsetPrmTitle", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_P1HeightConst {
            get {
                return ResourceManager.GetString("StakeoutOffset_P1HeightConst", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_VOffsetPrmTitle {
            get {
                return ResourceManager.GetString("StakeoutOffset_VOffsetPrmTitle", resourceCulture);
            }
        }
        
        internal static string StakeoutOffset_WidthRL {
            get {
                return ResourceManager.GetString("StakeoutOffset_WidthRL", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveHorizontal {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveHorizontal", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveLongerThanRadius {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveLongerThanRadius", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveMaxArcLength {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveMaxArcLength", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveResultsHearPinError {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveResultsHearPinError", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveResultsHearPinQuestion {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveResultsHearPinQuestion", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveResultsIHOver120 {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveResultsIHOver120", resourceCulture);
            }
        }
        
        internal static string StakeoutOffsetMessage_CurveResultsShiftPt2 {
            get {
                return ResourceManager.GetString("StakeoutOffsetMessage_CurveResultsShiftPt2", resourceCulture);
            }
        }
        
        internal static string StakeoutResult_DiffCoord {
            get {
                return ResourceManager.GetString("StakeoutResult_DiffCoord", resourceCulture);
            }
        }
        
        internal static string StakeoutResult_Title {
            get {
                return ResourceManager.GetString("StakeoutResult_Title", resourceCulture);
            }
        }
        
        internal static string StakeoutRoad_PointLeft {
            get {
                return ResourceManager.GetString("StakeoutRoad_PointLeft", resourceCulture);
            }
        }
    }
}
