namespace ObveDex.Mobile.App.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string DekigataMeasurePointName {
            get {
                return ResourceManager.GetString("DekigataMeasurePointName", resourceCulture);
            }
        }
        
        internal static string DekigataTitle {
            get {
                return ResourceManager.GetString("DekigataTitle", resourceCulture);
            }
        }
        
        internal static string DekigataUnMeasuredExist {
            get {
                return ResourceManager.GetString("DekigataUnMeasuredExist", resourceCulture);
            }
        }
        
        internal static string DekigataUnMeasuredNotExist {
            get {
                return ResourceManager.GetString("DekigataUnMeasuredNotExist", resourceCulture);
            }
        }
        
        internal static string DirectionLeft {
            get {
                return ResourceManager.GetString("DirectionLeft", resourceCulture);
            }
        }
        
        internal static string DirectionRight {
            get {
                return ResourceManager.GetString("DirectionRight", resourceCulture);
            }
        }
        
        internal static string ElementNameClothoid {
            get {
                return ResourceManager.GetString("ElementNameClothoid", resourceCulture);
            }
        }
        
        internal static string ElementNameCurve {
            get {
                return ResourceManager.GetString("ElementNameCurve", resourceCulture);
            }
        }
        
        internal static string ElementNameLine {
            get {
                return ResourceManager.GetString("ElementNameLine", resourceCulture);
            }
        }
        
        internal static string FCode {
            get {
                return ResourceManager.GetString("FCode", resourceCulture);
            }
        }
        
        internal static string InputElement {
            get {
                return ResourceManager.GetString("InputElement", resourceCulture);
            }
        }
        
        internal static string MeasureDate {
            get {
                return ResourceManager.GetString("MeasureDate", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistSameCoordValue {
            get {
                return ResourceManager.GetString("MessageAlreadyExistSameCoordValue", resourceCulture);
            }
        }
        
        internal static string MessageAlreadyExistSameName {
            get {
                return ResourceManager.GetString("MessageAlreadyExistSameName", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputDataBeforeBP {
            get {
                return ResourceManager.GetString("MessageCheckInputDataBeforeBP", resourceCulture);
            }
        }
        
        internal static string MessageCheckInputDataOverEP {
            get {
                return ResourceManager.GetString("MessageCheckInputDataOverEP", resourceCulture);
            }
        }
        
        internal static string MessageConfirmAddCpmposedPnt {
            get {
                return ResourceManager.GetString("MessageConfirmAddCpmposedPnt", resourceCulture);
            }
        }
        
        internal static string MessageConfirmFinishCenterLine {
            get {
                return ResourceManager.GetString("MessageConfirmFinishCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageConfirmFinishCenterLineCheckBox {
            get {
                return ResourceManager.GetString("MessageConfirmFinishCenterLineCheckBox", resourceCulture);
            }
        }
        
        internal static string MessageConfirmOverWriteSameCoordinate {
            get {
                return ResourceManager.GetString("MessageConfirmOverWriteSameCoordinate", resourceCulture);
            }
        }
        
        internal static string MessageConfirmUpdateCpmposedPnt {
            get {
                return ResourceManager.GetString("MessageConfirmUpdateCpmposedPnt", resourceCulture);
            }
        }
        
        internal static string MessageDeleteConfirmFormat {
            get {
                return ResourceManager.GetString("MessageDeleteConfirmFormat", resourceCulture);
            }
        }
        
        internal static string MessageFailDelete {
            get {
                return ResourceManager.GetString("MessageFailDelete", resourceCulture);
            }
        }
        
        internal static string MessageFailEdit {
            get {
                return ResourceManager.GetString("MessageFailEdit", resourceCulture);
            }
        }
        
        internal static string MessageFileRecord {
            get {
                return ResourceManager.GetString("MessageFileRecord", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcCurveOverlapError {
            get {
                return ResourceManager.GetString("MessageIPCalcCurveOverlapError", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcHairpinConvexClothoidError {
            get {
                return ResourceManager.GetString("MessageIPCalcHairpinConvexClothoidError", resourceCulture);
            }
        }
        
        internal static string MessageIPCalcOverlapError {
            get {
                return ResourceManager.GetString("MessageIPCalcOverlapError", resourceCulture);
            }
        }
        
        internal static string MessageNotCenterLine {
            get {
                return ResourceManager.GetString("MessageNotCenterLine", resourceCulture);
            }
        }
        
        internal static string MessageOneOrMoreComposedPntsNecessary {
            get {
                return ResourceManager.GetString("MessageOneOrMoreComposedPntsNecessary", resourceCulture);
            }
        }
        
        internal static string MessageRoadIncludeSameCoordinateValue {
            get {
                return ResourceManager.GetString("MessageRoadIncludeSameCoordinateValue", resourceCulture);
            }
        }
        
        internal static string MessageRoadIncludeSameName {
            get {
                return ResourceManager.GetString("MessageRoadIncludeSameName", resourceCulture);
            }
        }
        
        internal static string MessageUninputItemExists {
            get {
                return ResourceManager.GetString("MessageUninputItemExists", resourceCulture);
            }
        }
        
        internal static string MessageWarning {
            get {
                return ResourceManager.GetString("MessageWarning", resourceCulture);
            }
        }
        
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        internal static string PointTypeElementPoint {
            get {
                return ResourceManager.GetString("PointTypeElementPoint", resourceCulture);
            }
        }
        
        internal static string PointTypeMeasurePoint {
            get {
                return ResourceManager.GetString("PointTypeMeasurePoint", resourceCulture);
            }
        }
        
        internal static string RoadClothoid {
            get {
                return ResourceManager.GetString("RoadClothoid", resourceCulture);
            }
        }
        
        internal static string RoadCurve {
            get {
                return ResourceManager.GetString("RoadCurve", resourceCulture);
            }
        }
        
        internal static string RoadLine {
            get {
                return ResourceManager.GetString("RoadLine", resourceCulture);
            }
        }
        
        internal static string XEditFormName {
            get {
                return ResourceManager.GetString("XEditFormName", resourceCulture);
            }
        }
        
        internal static string XEditLabelElementH {
            get {
                return ResourceManager.GetString("XEditLabelElementH", resourceCulture);
            }
        }
        
        internal static string XEditLabelElementW {
            get {
                return ResourceManager.GetString("XEditLabelElementW", resourceCulture);
            }
        }
        
        internal static string XEditLabelGD {
            get {
                return ResourceManager.GetString("XEditLabelGD", resourceCulture);
            }
        }
        
        internal static string XeditLabelHeightFromCL {
            get {
                return ResourceManager.GetString("XeditLabelHeightFromCL", resourceCulture);
            }
        }
        
        internal static string XEditLabelVP {
            get {
                return ResourceManager.GetString("XEditLabelVP", resourceCulture);
            }
        }
        
        internal static string XEditLabelWidthFromCL {
            get {
                return ResourceManager.GetString("XEditLabelWidthFromCL", resourceCulture);
            }
        }
        
        internal static string XEditLabelXSection {
            get {
                return ResourceManager.GetString("XEditLabelXSection", resourceCulture);
            }
        }
        
        internal static string XEditPleaseSelectIt {
            get {
                return ResourceManager.GetString("XEditPleaseSelectIt", resourceCulture);
            }
        }
        
        internal static string XSectionHeight {
            get {
                return ResourceManager.GetString("XSectionHeight", resourceCulture);
            }
        }
        
        internal static string XSectionLength {
            get {
                return ResourceManager.GetString("XSectionLength", resourceCulture);
            }
        }
        
        internal static string XSectionLine {
            get {
                return ResourceManager.GetString("XSectionLine", resourceCulture);
            }
        }
        
        internal static string XSectionName {
            get {
                return ResourceManager.GetString("XSectionName", resourceCulture);
            }
        }
        
        internal static string XSectionSlopeHD {
            get {
                return ResourceManager.GetString("XSectionSlopeHD", resourceCulture);
            }
        }
        
    }
}
