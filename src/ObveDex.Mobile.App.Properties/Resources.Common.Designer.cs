namespace ObveDex.Mobile.App.Properties {
    internal partial class Resources {
        
        internal static string CommonCoordinate_Y {
            get {
                return ResourceManager.GetString("CommonCoordinate_Y", resourceCulture);
            }
        }
        
        internal static string CommonCoordinate_Z {
            get {
                return ResourceManager.GetString("CommonCoordinate_Z", resourceCulture);
            }
        }
        
        internal static string CommonCoordType {
            get {
                return ResourceManager.GetString("CommonCoordType", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_BM {
            get {
                return ResourceManager.GetString("CommonCoordType_BM", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_CC {
            get {
                return ResourceManager.GetString("CommonCoordType_CC", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_CP {
            get {
                return ResourceManager.GetString("CommonCoordType_CP", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_CP_DesignData {
            get {
                return ResourceManager.GetString("CommonCoordType_CP_DesignData", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_CP_GNSS {
            get {
                return ResourceManager.GetString("CommonCoordType_CP_GNSS", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_EM {
            get {
                return ResourceManager.GetString("CommonCoordType_EM", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_SO {
            get {
                return ResourceManager.GetString("CommonCoordType_SO", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_SS {
            get {
                return ResourceManager.GetString("CommonCoordType_SS", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_SS_GNSS {
            get {
                return ResourceManager.GetString("CommonCoordType_SS_GNSS", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_SS_TS {
            get {
                return ResourceManager.GetString("CommonCoordType_SS_TS", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_StakeoutList {
            get {
                return ResourceManager.GetString("CommonCoordType_StakeoutList", resourceCulture);
            }
        }
        
        internal static string CommonCoordType_UDF {
            get {
                return ResourceManager.GetString("CommonCoordType_UDF", resourceCulture);
            }
        }
        
        internal static string CommonDateTime_Create {
            get {
                return ResourceManager.GetString("CommonDateTime_Create", resourceCulture);
            }
        }
        
        internal static string CommonDateTime_Update {
            get {
                return ResourceManager.GetString("CommonDateTime_Update", resourceCulture);
            }
        }
        
        internal static string CommonDetail_AddPointName {
            get {
                return ResourceManager.GetString("CommonDetail_AddPointName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_All {
            get {
                return ResourceManager.GetString("CommonDetail_All", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Attribute {
            get {
                return ResourceManager.GetString("CommonDetail_Attribute", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Build {
            get {
                return ResourceManager.GetString("CommonDetail_Build", resourceCulture);
            }
        }
        
        internal static string CommonDetail_ByMeasureMsred {
            get {
                return ResourceManager.GetString("CommonDetail_ByMeasureMsred", resourceCulture);
            }
        }
        
        internal static string CommonDetail_ByMeasureUnMsr {
            get {
                return ResourceManager.GetString("CommonDetail_ByMeasureUnMsr", resourceCulture);
            }
        }
        
        internal static string CommonDetail_CalcResult {
            get {
                return ResourceManager.GetString("CommonDetail_CalcResult", resourceCulture);
            }
        }
        
        internal static string CommonDetail_CenterCoord {
            get {
                return ResourceManager.GetString("CommonDetail_CenterCoord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_CenterHeight {
            get {
                return ResourceManager.GetString("CommonDetail_CenterHeight", resourceCulture);
            }
        }
        
        internal static string Commondetail_Class {
            get {
                return ResourceManager.GetString("Commondetail_Class", resourceCulture);
            }
        }
        
        internal static string CommonDetail_CoordinateSystemNo {
            get {
                return ResourceManager.GetString("CommonDetail_CoordinateSystemNo", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Day {
            get {
                return ResourceManager.GetString("CommonDetail_Day", resourceCulture);
            }
        }
        
        internal static string CommonDetail_DegreetUnit {
            get {
                return ResourceManager.GetString("CommonDetail_DegreetUnit", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Elevation {
            get {
                return ResourceManager.GetString("CommonDetail_Elevation", resourceCulture);
            }
        }
        
        internal static string CommonDetail_EndPoint {
            get {
                return ResourceManager.GetString("CommonDetail_EndPoint", resourceCulture);
            }
        }
        
        internal static string CommonDetail_GeoidCorrect {
            get {
                return ResourceManager.GetString("CommonDetail_GeoidCorrect", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Initialze {
            get {
                return ResourceManager.GetString("CommonDetail_Initialze", resourceCulture);
            }
        }
        
        internal static string CommonDetail_InputMethod {
            get {
                return ResourceManager.GetString("CommonDetail_InputMethod", resourceCulture);
            }
        }
        
        internal static string CommonDetail_LessThanUnit {
            get {
                return ResourceManager.GetString("CommonDetail_LessThanUnit", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureCoord {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureCoord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureDate {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureDate", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasurePointName {
            get {
                return ResourceManager.GetString("CommonDetail_MeasurePointName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureTime {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureTime", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureWay {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureWay", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureWayContinious {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureWayContinious", resourceCulture);
            }
        }
        
        internal static string CommonDetail_MeasureWayNormal {
            get {
                return ResourceManager.GetString("CommonDetail_MeasureWayNormal", resourceCulture);
            }
        }
        
        internal static string CommonDetail_NoRecord {
            get {
                return ResourceManager.GetString("CommonDetail_NoRecord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Note {
            get {
                return ResourceManager.GetString("CommonDetail_Note", resourceCulture);
            }
        }
        
        internal static string CommonDetail_OFF {
            get {
                return ResourceManager.GetString("CommonDetail_OFF", resourceCulture);
            }
        }
        
        internal static string CommonDetail_ON {
            get {
                return ResourceManager.GetString("CommonDetail_ON", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Password {
            get {
                return ResourceManager.GetString("CommonDetail_Password", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PlanCoord {
            get {
                return ResourceManager.GetString("CommonDetail_PlanCoord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PointFirst {
            get {
                return ResourceManager.GetString("CommonDetail_PointFirst", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PointName {
            get {
                return ResourceManager.GetString("CommonDetail_PointName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PointSecond {
            get {
                return ResourceManager.GetString("CommonDetail_PointSecond", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PrismConst {
            get {
                return ResourceManager.GetString("CommonDetail_PrismConst", resourceCulture);
            }
        }
        
        internal static string CommonDetail_PrismConstUnit {
            get {
                return ResourceManager.GetString("CommonDetail_PrismConstUnit", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Range {
            get {
                return ResourceManager.GetString("CommonDetail_Range", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Record {
            get {
                return ResourceManager.GetString("CommonDetail_Record", resourceCulture);
            }
        }
        
        internal static string CommonDetail_SelectedCoord {
            get {
                return ResourceManager.GetString("CommonDetail_SelectedCoord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StakeoutCompleted {
            get {
                return ResourceManager.GetString("CommonDetail_StakeoutCompleted", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StakeoutPointAll {
            get {
                return ResourceManager.GetString("CommonDetail_StakeoutPointAll", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StakeoutPointMeasured {
            get {
                return ResourceManager.GetString("CommonDetail_StakeoutPointMeasured", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StakeoutPointNotMeasured {
            get {
                return ResourceManager.GetString("CommonDetail_StakeoutPointNotMeasured", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StakeoutUnComplet {
            get {
                return ResourceManager.GetString("CommonDetail_StakeoutUnComplet", resourceCulture);
            }
        }
        
        internal static string CommonDetail_StartPoint {
            get {
                return ResourceManager.GetString("CommonDetail_StartPoint", resourceCulture);
            }
        }
        
        internal static string CommonDetail_TargetCoord {
            get {
                return ResourceManager.GetString("CommonDetail_TargetCoord", resourceCulture);
            }
        }
        
        internal static string CommonDetail_UserID {
            get {
                return ResourceManager.GetString("CommonDetail_UserID", resourceCulture);
            }
        }
        
        internal static string CommonDetail_UserName {
            get {
                return ResourceManager.GetString("CommonDetail_UserName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_UserXSectionName {
            get {
                return ResourceManager.GetString("CommonDetail_UserXSectionName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_ValueCalc {
            get {
                return ResourceManager.GetString("CommonDetail_ValueCalc", resourceCulture);
            }
        }
        
        internal static string CommonDetail_ValueInput {
            get {
                return ResourceManager.GetString("CommonDetail_ValueInput", resourceCulture);
            }
        }
        
        internal static string CommonDetail_Version {
            get {
                return ResourceManager.GetString("CommonDetail_Version", resourceCulture);
            }
        }
        
        internal static string CommonDetail_XSectionName {
            get {
                return ResourceManager.GetString("CommonDetail_XSectionName", resourceCulture);
            }
        }
        
        internal static string CommonDetail_XSectionSpanSettings {
            get {
                return ResourceManager.GetString("CommonDetail_XSectionSpanSettings", resourceCulture);
            }
        }
        
        internal static string CommonDetailTimeRemaining_Hours {
            get {
                return ResourceManager.GetString("CommonDetailTimeRemaining_Hours", resourceCulture);
            }
        }
        
        internal static string CommonDetailTimeRemaining_Minutes {
            get {
                return ResourceManager.GetString("CommonDetailTimeRemaining_Minutes", resourceCulture);
            }
        }
        
        internal static string CommonDetailTimeRemaining_Seconds {
            get {
                return ResourceManager.GetString("CommonDetailTimeRemaining_Seconds", resourceCulture);
            }
        }
        
        internal static string CommonDistance_HD {
            get {
                return ResourceManager.GetString("CommonDistance_HD", resourceCulture);
            }
        }
        
        internal static string CommonDistance_SD {
            get {
                return ResourceManager.GetString("CommonDistance_SD", resourceCulture);
            }
        }
        
        internal static string CommonExpand_Sqlite {
            get {
                return ResourceManager.GetString("CommonExpand_Sqlite", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_AntennaHeight {
            get {
                return ResourceManager.GetString("CommonGNSS_AntennaHeight", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_AntennaOffset {
            get {
                return ResourceManager.GetString("CommonGNSS_AntennaOffset", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_AntennaTotalHeight {
            get {
                return ResourceManager.GetString("CommonGNSS_AntennaTotalHeight", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_AntennaType {
            get {
                return ResourceManager.GetString("CommonGNSS_AntennaType", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_DelayCorr {
            get {
                return ResourceManager.GetString("CommonGNSS_DelayCorr", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_HDOP {
            get {
                return ResourceManager.GetString("CommonGNSS_HDOP", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_HorizontalPrecision {
            get {
                return ResourceManager.GetString("CommonGNSS_HorizontalPrecision", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_MinSVs {
            get {
                return ResourceManager.GetString("CommonGNSS_MinSVs", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_PDOP {
            get {
                return ResourceManager.GetString("CommonGNSS_PDOP", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_SolutionTypeDifferential {
            get {
                return ResourceManager.GetString("CommonGNSS_SolutionTypeDifferential", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_SolutionTypeFixed {
            get {
                return ResourceManager.GetString("CommonGNSS_SolutionTypeFixed", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_SolutionTypeFloat {
            get {
                return ResourceManager.GetString("CommonGNSS_SolutionTypeFloat", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_SVs {
            get {
                return ResourceManager.GetString("CommonGNSS_SVs", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_TypeGNSS {
            get {
                return ResourceManager.GetString("CommonGNSS_TypeGNSS", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_TypeRTK {
            get {
                return ResourceManager.GetString("CommonGNSS_TypeRTK", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_VDOP {
            get {
                return ResourceManager.GetString("CommonGNSS_VDOP", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_VerticalMask {
            get {
                return ResourceManager.GetString("CommonGNSS_VerticalMask", resourceCulture);
            }
        }
        
        internal static string CommonGNSS_VerticalPrecision {
            get {
                return ResourceManager.GetString("CommonGNSS_VerticalPrecision", resourceCulture);
            }
        }
        
        internal static string CommonGNSSMessage_RtkReset {
            get {
                return ResourceManager.GetString("CommonGNSSMessage_RtkReset", resourceCulture);
            }
        }
        
        internal static string CommonGNSSMessage_RtkResetDone {
            get {
                return ResourceManager.GetString("CommonGNSSMessage_RtkResetDone", resourceCulture);
            }
        }
        
        internal static string CommonHeight_Target {
            get {
                return ResourceManager.GetString("CommonHeight_Target", resourceCulture);
            }
        }
        
        internal static string CommonItem_Detail {
            get {
                return ResourceManager.GetString("CommonItem_Detail", resourceCulture);
            }
        }
        
        internal static string CommonItem_Input {
            get {
                return ResourceManager.GetString("CommonItem_Input", resourceCulture);
            }
        }
        
        internal static string CommonItem_KnownPointSelect {
            get {
                return ResourceManager.GetString("CommonItem_KnownPointSelect", resourceCulture);
            }
        }
        
        internal static string CommonItem_List {
            get {
                return ResourceManager.GetString("CommonItem_List", resourceCulture);
            }
        }
        
        internal static string CommonItem_Map {
            get {
                return ResourceManager.GetString("CommonItem_Map", resourceCulture);
            }
        }
        
        internal static string CommonItem_Select {
            get {
                return ResourceManager.GetString("CommonItem_Select", resourceCulture);
            }
        }
        
        internal static string CommonItem_XSection {
            get {
                return ResourceManager.GetString("CommonItem_XSection", resourceCulture);
            }
        }
        
        internal static string CommonItem_XSectionMsrMap {
            get {
                return ResourceManager.GetString("CommonItem_XSectionMsrMap", resourceCulture);
            }
        }
        
        internal static string CommonItem_XSectionResult {
            get {
                return ResourceManager.GetString("CommonItem_XSectionResult", resourceCulture);
            }
        }
        
        internal static string CommonItem_XSectionUser {
            get {
                return ResourceManager.GetString("CommonItem_XSectionUser", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Add {
            get {
                return ResourceManager.GetString("CommonMenuItem_Add", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Application {
            get {
                return ResourceManager.GetString("CommonMenuItem_Application", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Application_LANDRiV {
            get {
                return ResourceManager.GetString("CommonMenuItem_Application_LANDRiV", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Backup {
            get {
                return ResourceManager.GetString("CommonMenuItem_Backup", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_CoordSelect {
            get {
                return ResourceManager.GetString("CommonMenuItem_CoordSelect", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_CoordSelectControlJob {
            get {
                return ResourceManager.GetString("CommonMenuItem_CoordSelectControlJob", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Delete {
            get {
                return ResourceManager.GetString("CommonMenuItem_Delete", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Deletes {
            get {
                return ResourceManager.GetString("CommonMenuItem_Deletes", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Detail {
            get {
                return ResourceManager.GetString("CommonMenuItem_Detail", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Edit {
            get {
                return ResourceManager.GetString("CommonMenuItem_Edit", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ElementCoordSelect {
            get {
                return ResourceManager.GetString("CommonMenuItem_ElementCoordSelect", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Exit {
            get {
                return ResourceManager.GetString("CommonMenuItem_Exit", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ExitAsk {
            get {
                return ResourceManager.GetString("CommonMenuItem_ExitAsk", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Help {
            get {
                return ResourceManager.GetString("CommonMenuItem_Help", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_InputNew {
            get {
                return ResourceManager.GetString("CommonMenuItem_InputNew", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Insert {
            get {
                return ResourceManager.GetString("CommonMenuItem_Insert", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_JobRename {
            get {
                return ResourceManager.GetString("CommonMenuItem_JobRename", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ListPoint {
            get {
                return ResourceManager.GetString("CommonMenuItem_ListPoint", resourceCulture);
            }
        }
        
        internal static string CommonmenuItem_MeasureXSection {
            get {
                return ResourceManager.GetString("CommonmenuItem_MeasureXSection", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_New {
            get {
                return ResourceManager.GetString("CommonMenuItem_New", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ReferenceJob {
            get {
                return ResourceManager.GetString("CommonMenuItem_ReferenceJob", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ReferencePointCoordinate {
            get {
                return ResourceManager.GetString("CommonMenuItem_ReferencePointCoordinate", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_ReferencePointMeasure {
            get {
                return ResourceManager.GetString("CommonMenuItem_ReferencePointMeasure", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_SinglePoint {
            get {
                return ResourceManager.GetString("CommonMenuItem_SinglePoint", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_Tracking {
            get {
                return ResourceManager.GetString("CommonMenuItem_Tracking", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_XSectionNext {
            get {
                return ResourceManager.GetString("CommonMenuItem_XSectionNext", resourceCulture);
            }
        }
        
        internal static string CommonMenuItem_XSectionPrev {
            get {
                return ResourceManager.GetString("CommonMenuItem_XSectionPrev", resourceCulture);
            }
        }
        
        internal static string CommonMessage_AlreadySamePoint {
            get {
                return ResourceManager.GetString("CommonMessage_AlreadySamePoint", resourceCulture);
            }
        }
        
        internal static string CommonMessage_BatteryEmpty {
            get {
                return ResourceManager.GetString("CommonMessage_BatteryEmpty", resourceCulture);
            }
        }
        
        internal static string CommonMessage_BatteryLow {
            get {
                return ResourceManager.GetString("CommonMessage_BatteryLow", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CalcPointOver100Points {
            get {
                return ResourceManager.GetString("CommonMessage_CalcPointOver100Points", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CalculationFailed {
            get {
                return ResourceManager.GetString("CommonMessage_CalculationFailed", resourceCulture);
            }
        }
        
        internal static string CommonMessage_Cancelling {
            get {
                return ResourceManager.GetString("CommonMessage_Cancelling", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CannotCalcXSection {
            get {
                return ResourceManager.GetString("CommonMessage_CannotCalcXSection", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CannotCalcXSectionBecauseOfBend {
            get {
                return ResourceManager.GetString("CommonMessage_CannotCalcXSectionBecauseOfBend", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CannotFindBuildForm {
            get {
                return ResourceManager.GetString("CommonMessage_CannotFindBuildForm", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CheckInputData {
            get {
                return ResourceManager.GetString("CommonMessage_CheckInputData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CumulativeBeforeBP {
            get {
                return ResourceManager.GetString("CommonMessage_CumulativeBeforeBP", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CumulativeOverEP {
            get {
                return ResourceManager.GetString("CommonMessage_CumulativeOverEP", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CumulativeOverRange {
            get {
                return ResourceManager.GetString("CommonMessage_CumulativeOverRange", resourceCulture);
            }
        }
        
        internal static string CommonMessage_CumulativeSamePoint {
            get {
                return ResourceManager.GetString("CommonMessage_CumulativeSamePoint", resourceCulture);
            }
        }
        
        internal static string CommonMessage_DataEmptyReturnMenu {
            get {
                return ResourceManager.GetString("CommonMessage_DataEmptyReturnMenu", resourceCulture);
            }
        }
        
        internal static string CommonMessage_DeleteConfirm {
            get {
                return ResourceManager.GetString("CommonMessage_DeleteConfirm", resourceCulture);
            }
        }
        
        internal static string CommonMessage_DeleteData {
            get {
                return ResourceManager.GetString("CommonMessage_DeleteData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ExceptNumData {
            get {
                return ResourceManager.GetString("CommonMessage_ExceptNumData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_FailedRecordCoord {
            get {
                return ResourceManager.GetString("CommonMessage_FailedRecordCoord", resourceCulture);
            }
        }
        
        internal static string CommonMessage_FailedRotate {
            get {
                return ResourceManager.GetString("CommonMessage_FailedRotate", resourceCulture);
            }
        }
        
        internal static string CommonMessage_FileNotFound {
            get {
                return ResourceManager.GetString("CommonMessage_FileNotFound", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InputAngleData {
            get {
                return ResourceManager.GetString("CommonMessage_InputAngleData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InputData {
            get {
                return ResourceManager.GetString("CommonMessage_InputData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InputPointName {
            get {
                return ResourceManager.GetString("CommonMessage_InputPointName", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InstBSSameName {
            get {
                return ResourceManager.GetString("CommonMessage_InstBSSameName", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InstSameName {
            get {
                return ResourceManager.GetString("CommonMessage_InstSameName", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InvalidInput {
            get {
                return ResourceManager.GetString("CommonMessage_InvalidInput", resourceCulture);
            }
        }
        
        internal static string CommonMessage_InvalidStringInput {
            get {
                return ResourceManager.GetString("CommonMessage_InvalidStringInput", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NegaEnabelTop {
            get {
                return ResourceManager.GetString("CommonMessage_NegaEnabelTop", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NegaInputMultiTimes {
            get {
                return ResourceManager.GetString("CommonMessage_NegaInputMultiTimes", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NoAddDist {
            get {
                return ResourceManager.GetString("CommonMessage_NoAddDist", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NoMeasurePoint {
            get {
                return ResourceManager.GetString("CommonMessage_NoMeasurePoint", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NoNumber {
            get {
                return ResourceManager.GetString("CommonMessage_NoNumber", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NoReferencePoint {
            get {
                return ResourceManager.GetString("CommonMessage_NoReferencePoint", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NotCalc {
            get {
                return ResourceManager.GetString("CommonMessage_NotCalc", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NotCoordData {
            get {
                return ResourceManager.GetString("CommonMessage_NotCoordData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NotHgtData_NotGo {
            get {
                return ResourceManager.GetString("CommonMessage_NotHgtData_NotGo", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NotOpenJob {
            get {
                return ResourceManager.GetString("CommonMessage_NotOpenJob", resourceCulture);
            }
        }
        
        internal static string CommonMessage_NoXSectionData {
            get {
                return ResourceManager.GetString("CommonMessage_NoXSectionData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_Over {
            get {
                return ResourceManager.GetString("CommonMessage_Over", resourceCulture);
            }
        }
        
        internal static string CommonMessage_OverLength {
            get {
                return ResourceManager.GetString("CommonMessage_OverLength", resourceCulture);
            }
        }
        
        internal static string CommonMessage_OverPitch {
            get {
                return ResourceManager.GetString("CommonMessage_OverPitch", resourceCulture);
            }
        }
        
        internal static string CommonMessage_OverRange {
            get {
                return ResourceManager.GetString("CommonMessage_OverRange", resourceCulture);
            }
        }
        
        internal static string CommonMessage_OverRange2 {
            get {
                return ResourceManager.GetString("CommonMessage_OverRange2", resourceCulture);
            }
        }
        
        internal static string CommonMessage_PathNotFound {
            get {
                return ResourceManager.GetString("CommonMessage_PathNotFound", resourceCulture);
            }
        }
        
        internal static string CommonMessage_PeriodInputMultiTimes {
            get {
                return ResourceManager.GetString("CommonMessage_PeriodInputMultiTimes", resourceCulture);
            }
        }
        
        internal static string CommonMessage_PlusEnabelTop {
            get {
                return ResourceManager.GetString("CommonMessage_PlusEnabelTop", resourceCulture);
            }
        }
        
        internal static string CommonMessage_PlusInputMultiTimes {
            get {
                return ResourceManager.GetString("CommonMessage_PlusInputMultiTimes", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ProgressConnecting {
            get {
                return ResourceManager.GetString("CommonMessage_ProgressConnecting", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ProgressCreating {
            get {
                return ResourceManager.GetString("CommonMessage_ProgressCreating", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ProgressDeleting {
            get {
                return ResourceManager.GetString("CommonMessage_ProgressDeleting", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ProgressDoing {
            get {
                return ResourceManager.GetString("CommonMessage_ProgressDoing", resourceCulture);
            }
        }
        
        internal static string CommonMessage_ProgressSearching {
            get {
                return ResourceManager.GetString("CommonMessage_ProgressSearching", resourceCulture);
            }
        }
        
        internal static string CommonMessage_RecordAngleData {
            get {
                return ResourceManager.GetString("CommonMessage_RecordAngleData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_RecordData {
            get {
                return ResourceManager.GetString("CommonMessage_RecordData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_RecordLog {
            get {
                return ResourceManager.GetString("CommonMessage_RecordLog", resourceCulture);
            }
        }
        
        internal static string CommonMessage_RecordRawData {
            get {
                return ResourceManager.GetString("CommonMessage_RecordRawData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_RotationFailed {
            get {
                return ResourceManager.GetString("CommonMessage_RotationFailed", resourceCulture);
            }
        }
        
        internal static string CommonMessage_SaveLogOnly {
            get {
                return ResourceManager.GetString("CommonMessage_SaveLogOnly", resourceCulture);
            }
        }
        
        internal static string CommonMessage_SelectBasePoint {
            get {
                return ResourceManager.GetString("CommonMessage_SelectBasePoint", resourceCulture);
            }
        }
        
        internal static string CommonMessage_SelectData {
            get {
                return ResourceManager.GetString("CommonMessage_SelectData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_SelectDeleteData {
            get {
                return ResourceManager.GetString("CommonMessage_SelectDeleteData", resourceCulture);
            }
        }
        
        internal static string CommonMessage_SelectSurveyPoint {
            get {
                return ResourceManager.GetString("CommonMessage_SelectSurveyPoint", resourceCulture);
            }
        }
    }
}
