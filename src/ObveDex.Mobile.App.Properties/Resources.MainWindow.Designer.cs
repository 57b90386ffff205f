namespace ObveDex.Mobile.App.Properties
{
    internal partial class Resources {

        internal static string AuthorizationSuccessMessage1 {
            get {
                return ResourceManager.GetString("AuthorizationSuccessMessage1", resourceCulture);
            }
        }

        internal static string AuthorizationSuccessMessage2 {
            get {
                return ResourceManager.GetString("AuthorizationSuccessMessage2", resourceCulture);
            }
        }

        internal static string Button_Start {
            get {
                return ResourceManager.GetString("Button_Start", resourceCulture);
            }
        }

        internal static string Category_Cogo {
            get {
                return ResourceManager.GetString("Category_Cogo", resourceCulture);
            }
        }

        internal static string Category_Job {
            get {
                return ResourceManager.GetString("Category_Job", resourceCulture);
            }
        }

        internal static string Category_Observation {
            get {
                return ResourceManager.GetString("Category_Observation", resourceCulture);
            }
        }

        internal static string Category_StakeOut {
            get {
                return ResourceManager.GetString("Category_StakeOut", resourceCulture);
            }
        }

        internal static string Category_StationSetup {
            get {
                return ResourceManager.GetString("Category_StationSetup", resourceCulture);
            }
        }

        internal static string Category_Utility {
            get {
                return ResourceManager.GetString("Category_Utility", resourceCulture);
            }
        }

        internal static string EndMessage {
            get {
                return ResourceManager.GetString("EndMessage", resourceCulture);
            }
        }

        internal static string ErrorAuthorizationFailure {
            get {
                return ResourceManager.GetString("ErrorAuthorizationFailure", resourceCulture);
            }
        }

        internal static string ErrorAuthorizationNoPassCode {
            get {
                return ResourceManager.GetString("ErrorAuthorizationNoPassCode", resourceCulture);
            }
        }
        
        internal static string ErrorCommOpen {
            get {
                return ResourceManager.GetString("ErrorCommOpen", resourceCulture);
            }
        }
        
        internal static string ErrorDoubleBooting {
            get {
                return ResourceManager.GetString("ErrorDoubleBooting", resourceCulture);
            }
        }

        internal static string ErrorMyMenuAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorMyMenuAlreadyExist", resourceCulture);
            }
        }

        internal static string ErrorMyMenuNoItem {
            get {
                return ResourceManager.GetString("ErrorMyMenuNoItem", resourceCulture);
            }
        }

        internal static string ErrorMyMenuOverItem {
            get {
                return ResourceManager.GetString("ErrorMyMenuOverItem", resourceCulture);
            }
        }

        internal static string ErrorNoSurpport {
            get {
                return ResourceManager.GetString("ErrorNoSurpport", resourceCulture);
            }
        }

        internal static string ErrorSystem {
            get {
                return ResourceManager.GetString("ErrorSystem", resourceCulture);
            }
        }

        internal static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string InfoWorkAfterReboot {
            get {
                return ResourceManager.GetString("InfoWorkAfterReboot", resourceCulture);
            }
        }

        internal static System.Drawing.Icon InstSync {
            get {
                object obj = ResourceManager.GetObject("InstSync", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string JobInfo {
            get {
                return ResourceManager.GetString("JobInfo", resourceCulture);
            }
        }

        internal static string JobInfo_DataNum {
            get {
                return ResourceManager.GetString("JobInfo_DataNum", resourceCulture);
            }
        }

        internal static string JobInfo_Item {
            get {
                return ResourceManager.GetString("JobInfo_Item", resourceCulture);
            }
        }

        internal static string JobInfo_JobName {
            get {
                return ResourceManager.GetString("JobInfo_JobName", resourceCulture);
            }
        }

        internal static string JobInfo_JobType {
            get {
                return ResourceManager.GetString("JobInfo_JobType", resourceCulture);
            }
        }

        internal static string JobInfo_JobTypeFormCtrl {
            get {
                return ResourceManager.GetString("JobInfo_JobTypeFormCtrl", resourceCulture);
            }
        }

        internal static string JobInfo_JobTypeNormal {
            get {
                return ResourceManager.GetString("JobInfo_JobTypeNormal", resourceCulture);
            }
        }

        internal static string JobInfo_RoadInfo {
            get {
                return ResourceManager.GetString("JobInfo_RoadInfo", resourceCulture);
            }
        }

        internal static string JobInfo_RoadName {
            get {
                return ResourceManager.GetString("JobInfo_RoadName", resourceCulture);
            }
        }

        internal static string JobInfo_StructureType {
            get {
                return ResourceManager.GetString("JobInfo_StructureType", resourceCulture);
            }
        }

        internal static string JobInfo_XSectType {
            get {
                return ResourceManager.GetString("JobInfo_XSectType", resourceCulture);
            }
        }

        internal static string Mes_FTPLogFaile {
            get {
                return ResourceManager.GetString("Mes_FTPLogFaile", resourceCulture);
            }
        }

        internal static string Mes_FTPLogSuccess {
            get {
                return ResourceManager.GetString("Mes_FTPLogSuccess", resourceCulture);
            }
        }
        
        internal static string MyMenuFileFilter {
            get {
                return ResourceManager.GetString("MyMenuFileFilter", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap BellerioLogo {
            get {
                object obj = ResourceManager.GetObject("BellerioLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BellerioLogoVGA {
            get {
                object obj = ResourceManager.GetObject("BellerioLogoVGA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OemLogo {
            get {
                object obj = ResourceManager.GetObject("OemLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OemLogoPC {
            get {
                object obj = ResourceManager.GetObject("OemLogoPC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));

            }

        }
        internal static string PackageBasic {
            get {
                return ResourceManager.GetString("PackageBasic", resourceCulture);
            }
        }

        internal static string PackageBasicFormctrl {
            get {
                return ResourceManager.GetString("PackageBasicFormctrl", resourceCulture);
            }
        }

        internal static string PackageBasicFormctrlTsuikai {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlTsuikai", resourceCulture);
            }
        }

        internal static string PackageBasicFormctrlV4 {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlV4", resourceCulture);
            }
        }

        internal static string PackageBasicFormctrlV4Tsuikai {
            get {
                return ResourceManager.GetString("PackageBasicFormctrlV4Tsuikai", resourceCulture);
            }
        }

        internal static string PackageFormctrl {
            get {
                return ResourceManager.GetString("PackageFormctrl", resourceCulture);
            }
        }

        internal static string PackageTsuikai {
            get {
                return ResourceManager.GetString("PackageTsuikai", resourceCulture);
            }
        }
        
        internal static System.Drawing.Icon Print {
            get {
                object obj = ResourceManager.GetObject("Print", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Prop {
            get {
                object obj = ResourceManager.GetObject("Prop", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string QueMes_TSC2ClearSurvey {
            get {
                return ResourceManager.GetString("QueMes_TSC2ClearSurvey", resourceCulture);
            }
        }

        internal static string TitleAddNewXSection {
            get {
                return ResourceManager.GetString("TitleAddNewXSection", resourceCulture);
            }
        }

        internal static string TitleAppSettings {
            get {
                return ResourceManager.GetString("TitleAppSettings", resourceCulture);
            }
        }

        internal static string TitleCalibration {
            get {
                return ResourceManager.GetString("TitleCalibration", resourceCulture);
            }
        }
        
        internal static string TitleCalibrationAutoFocus {
            get {
                return ResourceManager.GetString("TitleCalibrationAutoFocus", resourceCulture);
            }
        }
        
        internal static string TitleCalibrationAutoLock {
            get {
                return ResourceManager.GetString("TitleCalibrationAutoLock", resourceCulture);
            }
        }

        internal static string TitleCalibrationBubble {
            get {
                return ResourceManager.GetString("TitleCalibrationBubble", resourceCulture);
            }
        }

        internal static string TitleCalibrationZero {
            get {
                return ResourceManager.GetString("TitleCalibrationZero", resourceCulture);
            }
        }

        internal static string TitleCommSettings {
            get {
                return ResourceManager.GetString("TitleCommSettings", resourceCulture);
            }
        }

        internal static string TitleCoordinateData {
            get {
                return ResourceManager.GetString("TitleCoordinateData", resourceCulture);
            }
        }

        internal static string TitleCoordinateEdit {
            get {
                return ResourceManager.GetString("TitleCoordinateEdit", resourceCulture);
            }
        }

        internal static string TitleDataBackGroundImage {
            get {
                return ResourceManager.GetString("TitleDataBackGroundImage", resourceCulture);
            }
        }

        internal static string TitleDataIn {
            get {
                return ResourceManager.GetString("TitleDataIn", resourceCulture);
            }
        }

        internal static string TitleDataIO {
            get {
                return ResourceManager.GetString("TitleDataIO", resourceCulture);
            }
        }

        internal static string TitleDataOut {
            get {
                return ResourceManager.GetString("TitleDataOut", resourceCulture);
            }
        }

        internal static string TitleDebug {
            get {
                return ResourceManager.GetString("TitleDebug", resourceCulture);
            }
        }

        internal static string TitleDesignCenterData {
            get {
                return ResourceManager.GetString("TitleDesignCenterData", resourceCulture);
            }
        }

        internal static string TitleDesignData {
            get {
                return ResourceManager.GetString("TitleDesignData", resourceCulture);
            }
        }

        internal static string TitleDesignVerticalData {
            get {
                return ResourceManager.GetString("TitleDesignVerticalData", resourceCulture);
            }
        }

        internal static string TitleDesignXSectionData {
            get {
                return ResourceManager.GetString("TitleDesignXSectionData", resourceCulture);
            }
        }

        internal static string TitleEditExistingXSection {
            get {
                return ResourceManager.GetString("TitleEditExistingXSection", resourceCulture);
            }
        }

        internal static string TitleFormCtrlSettings {
            get {
                return ResourceManager.GetString("TitleFormCtrlSettings", resourceCulture);
            }
        }

        internal static string TitleHardSettings {
            get {
                return ResourceManager.GetString("TitleHardSettings", resourceCulture);
            }
        }

        internal static string TitleInitialCalibration {
            get {
                return ResourceManager.GetString("TitleInitialCalibration", resourceCulture);
            }
        }

        internal static string TitleInitialSettings {
            get {
                return ResourceManager.GetString("TitleInitialSettings", resourceCulture);
            }
        }

        internal static string TitleInputCenterLineSubMenu {
            get {
                return ResourceManager.GetString("TitleInputCenterLineSubMenu", resourceCulture);
            }
        }

        internal static string TitleJobConvert {
            get {
                return ResourceManager.GetString("TitleJobConvert", resourceCulture);
            }
        }

        internal static string TitleJobManager {
            get {
                return ResourceManager.GetString("TitleJobManager", resourceCulture);
            }
        }

        internal static string TitleLog {
            get {
                return ResourceManager.GetString("TitleLog", resourceCulture);
            }
        }

        internal static string TitleMainMenue {
            get {
                return ResourceManager.GetString("TitleMainMenue", resourceCulture);
            }
        }

        internal static string TitleObservationCollectionData {
            get {
                return ResourceManager.GetString("TitleObservationCollectionData", resourceCulture);
            }
        }

        internal static string TitleObservationData {
            get {
                return ResourceManager.GetString("TitleObservationData", resourceCulture);
            }
        }

        internal static string TitleObservationFormControlData {
            get {
                return ResourceManager.GetString("TitleObservationFormControlData", resourceCulture);
            }
        }

        internal static string TitleObservationFormCtrl_ControlData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_ControlData", resourceCulture);
            }
        }

        internal static string TitleObservationFormCtrl_RegioData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_RegioData", resourceCulture);
            }
        }

        internal static string TitleObservationFormCtrl_UserData {
            get {
                return ResourceManager.GetString("TitleObservationFormCtrl_UserData", resourceCulture);
            }
        }

        internal static string TitleObservationGridMeasureData {
            get {
                return ResourceManager.GetString("TitleObservationGridMeasureData", resourceCulture);
            }
        }

        internal static string TitleObservationTsuikaiData {
            get {
                return ResourceManager.GetString("TitleObservationTsuikaiData", resourceCulture);
            }
        }

        internal static string TitleObservationXSecCoordData {
            get {
                return ResourceManager.GetString("TitleObservationXSecCoordData", resourceCulture);
            }
        }

        internal static string TitleObservationXSecRoadData {
            get {
                return ResourceManager.GetString("TitleObservationXSecRoadData", resourceCulture);
            }
        }

        internal static string TitleObservationXSectionData {
            get {
                return ResourceManager.GetString("TitleObservationXSectionData", resourceCulture);
            }
        }

        internal static string TitleObservationXSecWLData {
            get {
                return ResourceManager.GetString("TitleObservationXSecWLData", resourceCulture);
            }
        }

        internal static string TitlePhoto {
            get {
                return ResourceManager.GetString("TitlePhoto", resourceCulture);
            }
        }

        internal static string TitleRegCode {
            get {
                return ResourceManager.GetString("TitleRegCode", resourceCulture);
            }
        }

        internal static string TitleRegString {
            get {
                return ResourceManager.GetString("TitleRegString", resourceCulture);
            }
        }
        
        internal static string TitleRoadManager {
            get {
                return ResourceManager.GetString("TitleRoadManager", resourceCulture);
            }
        }

        internal static string TitleSlopeSettings {
            get {
                return ResourceManager.GetString("TitleSlopeSettings", resourceCulture);
            }
        }

        internal static string TitleStakeoutSettings {
            get {
                return ResourceManager.GetString("TitleStakeoutSettings", resourceCulture);
            }
        }

        internal static string TitleStationKnownLine {
            get {
                return ResourceManager.GetString("TitleStationKnownLine", resourceCulture);
            }
        }

        internal static string TitleSynch {
            get {
                return ResourceManager.GetString("TitleSynch", resourceCulture);
            }
        }

        internal static string TitleSynchSettings {
            get {
                return ResourceManager.GetString("TitleSynchSettings", resourceCulture);
            }
        }

        internal static string TitleTsuikaiSettings {
            get {
                return ResourceManager.GetString("TitleTsuikaiSettings", resourceCulture);
            }
        }

        internal static string TitleXSecCoordSettings {
            get {
                return ResourceManager.GetString("TitleXSecCoordSettings", resourceCulture);
            }
        }

        internal static string TitleXSectionPlaneMap {
            get {
                return ResourceManager.GetString("TitleXSectionPlaneMap", resourceCulture);
            }
        }

        internal static string WarMes_BTSync {
            get {
                return ResourceManager.GetString("WarMes_BTSync", resourceCulture);
            }
        }
        
        internal static string WarMes_BTSyncRS232C {
            get {
                return ResourceManager.GetString("WarMes_BTSyncRS232C", resourceCulture);
            }
        }
        
        internal static string WarMes_FTPNotExistFile {
            get {
                return ResourceManager.GetString("WarMes_FTPNotExistFile", resourceCulture);
            }
        }
        
        internal static string WarMes_NotMyMenuFormat {
            get {
                return ResourceManager.GetString("WarMes_NotMyMenuFormat", resourceCulture);
            }
        }
        
        internal static string WarMes_NotUseNetwork {
            get {
                return ResourceManager.GetString("WarMes_NotUseNetwork", resourceCulture);
            }
        }

        internal static string WarMes_TSC2RotateFailed {
            get {
                return ResourceManager.GetString("WarMes_TSC2RotateFailed", resourceCulture);
            }
        }

        internal static string WarMes_TSC2SelectCoord {
            get {
                return ResourceManager.GetString("WarMes_TSC2SelectCoord", resourceCulture);
            }
        }
    }
}
