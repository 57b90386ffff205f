namespace ObveDex.Mobile.App.Properties {
    using System;
    
    
    /// <summary>
    ///   リソースのローカライズなどに使用する、型付けされたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスによって自動的に生成されました
    // バージョン 15.0.0.0. 
    //  メンバを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して ResGen
    //  を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObveDex.Mobile.App.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、現在のスレッドの CurrentUICulture プロパティをすべてのリソース ルックアップに対してオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] AF_Completed {
            get {
                object obj = ResourceManager.GetObject("AF_Completed", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] AF_Start {
            get {
                object obj = ResourceManager.GetObject("AF_Start", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Anchor {
            get {
                object obj = ResourceManager.GetObject("Anchor", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon AR {
            get {
                object obj = ResourceManager.GetObject("AR", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon AR_off {
            get {
                object obj = ResourceManager.GetObject("AR_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ArrowDown {
            get {
                object obj = ResourceManager.GetObject("ArrowDown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ArrowLeft {
            get {
                object obj = ResourceManager.GetObject("ArrowLeft", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ArrowRight {
            get {
                object obj = ResourceManager.GetObject("ArrowRight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ArrowUp {
            get {
                object obj = ResourceManager.GetObject("ArrowUp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ArrowUp1 {
            get {
                object obj = ResourceManager.GetObject("ArrowUp1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Attention {
            get {
                object obj = ResourceManager.GetObject("Attention", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Attribute {
            get {
                object obj = ResourceManager.GetObject("Attribute", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon AttributeVga {
            get {
                object obj = ResourceManager.GetObject("AttributeVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon AutoFocus {
            get {
                object obj = ResourceManager.GetObject("AutoFocus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Back {
            get {
                object obj = ResourceManager.GetObject("Back", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon BackgroundImage {
            get {
                object obj = ResourceManager.GetObject("BackgroundImage", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupName {
            get {
                return ResourceManager.GetString("BackupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt0 {
            get {
                object obj = ResourceManager.GetObject("Batt0", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt00 {
            get {
                object obj = ResourceManager.GetObject("Batt00", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt01 {
            get {
                object obj = ResourceManager.GetObject("Batt01", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt02 {
            get {
                object obj = ResourceManager.GetObject("Batt02", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt03 {
            get {
                object obj = ResourceManager.GetObject("Batt03", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt04 {
            get {
                object obj = ResourceManager.GetObject("Batt04", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt05 {
            get {
                object obj = ResourceManager.GetObject("Batt05", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt1 {
            get {
                object obj = ResourceManager.GetObject("Batt1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt2 {
            get {
                object obj = ResourceManager.GetObject("Batt2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt3 {
            get {
                object obj = ResourceManager.GetObject("Batt3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt4 {
            get {
                object obj = ResourceManager.GetObject("Batt4", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Batt5 {
            get {
                object obj = ResourceManager.GetObject("Batt5", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon BattAC {
            get {
                object obj = ResourceManager.GetObject("BattAC", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BatterRail_FixedXSection {
            get {
                object obj = ResourceManager.GetObject("BatterRail_FixedXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BatterRail_UserXSection {
            get {
                object obj = ResourceManager.GetObject("BatterRail_UserXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Bluetooth {
            get {
                object obj = ResourceManager.GetObject("Bluetooth", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Bubble {
            get {
                object obj = ResourceManager.GetObject("Bubble", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackX {
            get {
                object obj = ResourceManager.GetObject("BubbleBackX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackX_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleBackX_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackXY {
            get {
                object obj = ResourceManager.GetObject("BubbleBackXY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackXY_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleBackXY_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackY {
            get {
                object obj = ResourceManager.GetObject("BubbleBackY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleBackY_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleBackY_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleX {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleX_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleX_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleXY {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleXY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleXY_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleXY_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleY {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BubbleScaleY_Small {
            get {
                object obj = ResourceManager.GetObject("BubbleScaleY_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonLabel_Down {
            get {
                return ResourceManager.GetString("ButtonLabel_Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonLabel_Left {
            get {
                return ResourceManager.GetString("ButtonLabel_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonLabel_Right {
            get {
                return ResourceManager.GetString("ButtonLabel_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ButtonLabel_Up {
            get {
                return ResourceManager.GetString("ButtonLabel_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Cable {
            get {
                object obj = ResourceManager.GetObject("Cable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string CadButton_DisplayRate_Title {
            get {
                return ResourceManager.GetString("CadButton_DisplayRate_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string CadButton_PointName_Title {
            get {
                return ResourceManager.GetString("CadButton_PointName_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Calibration_AutoFocus {
            get {
                object obj = ResourceManager.GetObject("Calibration_AutoFocus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Calibration_AutoFocus_FX {
            get {
                object obj = ResourceManager.GetObject("Calibration_AutoFocus_FX", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calibration_InstHeight {
            get {
                object obj = ResourceManager.GetObject("Calibration_InstHeight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calibration_tilt {
            get {
                object obj = ResourceManager.GetObject("Calibration_tilt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Camera {
            get {
                object obj = ResourceManager.GetObject("Camera", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Caption_Confirm {
            get {
                return ResourceManager.GetString("Caption_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ChangedPoint {
            get {
                object obj = ResourceManager.GetObject("ChangedPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ChangedPointVga {
            get {
                object obj = ResourceManager.GetObject("ChangedPointVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CheckOff {
            get {
                object obj = ResourceManager.GetObject("CheckOff", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CheckOn {
            get {
                object obj = ResourceManager.GetObject("CheckOn", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Close {
            get {
                object obj = ResourceManager.GetObject("Close", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Clothoid {
            get {
                object obj = ResourceManager.GetObject("Clothoid", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Cogo_WidthStake {
            get {
                object obj = ResourceManager.GetObject("Cogo_WidthStake", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Colon {
            get {
                return ResourceManager.GetString("Colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_Measure {
            get {
                return ResourceManager.GetString("ComboBox_Measure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_MeasureCompleted {
            get {
                return ResourceManager.GetString("ComboBox_MeasureCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_MSRNotFinished {
            get {
                return ResourceManager.GetString("ComboBox_MSRNotFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_NewPoint {
            get {
                return ResourceManager.GetString("ComboBox_NewPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_NoLimit {
            get {
                return ResourceManager.GetString("ComboBox_NoLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ComboBox_RoadCoordPoint {
            get {
                return ResourceManager.GetString("ComboBox_RoadCoordPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe00 {
            get {
                object obj = ResourceManager.GetObject("compe00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe01 {
            get {
                object obj = ResourceManager.GetObject("compe01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe10 {
            get {
                object obj = ResourceManager.GetObject("compe10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe10_Small {
            get {
                object obj = ResourceManager.GetObject("compe10_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe11 {
            get {
                object obj = ResourceManager.GetObject("compe11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe11_Small {
            get {
                object obj = ResourceManager.GetObject("compe11_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe12 {
            get {
                object obj = ResourceManager.GetObject("compe12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap compe12_Small {
            get {
                object obj = ResourceManager.GetObject("compe12_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Connected {
            get {
                object obj = ResourceManager.GetObject("Connected", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ContextMenu {
            get {
                object obj = ResourceManager.GetObject("ContextMenu", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ContextMenu3 {
            get {
                object obj = ResourceManager.GetObject("ContextMenu3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ControlJob {
            get {
                object obj = ResourceManager.GetObject("ControlJob", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ControlJobVga {
            get {
                object obj = ResourceManager.GetObject("ControlJobVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Contrust {
            get {
                object obj = ResourceManager.GetObject("Contrust", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordBase {
            get {
                object obj = ResourceManager.GetObject("CoordBase", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordBaseVga {
            get {
                object obj = ResourceManager.GetObject("CoordBaseVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordBM {
            get {
                object obj = ResourceManager.GetObject("CoordBM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordBMVga {
            get {
                object obj = ResourceManager.GetObject("CoordBMVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordCalc {
            get {
                object obj = ResourceManager.GetObject("CoordCalc", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordCalcVga {
            get {
                object obj = ResourceManager.GetObject("CoordCalcVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dE {
            get {
                return ResourceManager.GetString("Coordinate_dE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dH {
            get {
                return ResourceManager.GetString("Coordinate_dH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dN {
            get {
                return ResourceManager.GetString("Coordinate_dN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dX {
            get {
                return ResourceManager.GetString("Coordinate_dX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dY {
            get {
                return ResourceManager.GetString("Coordinate_dY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_dZ {
            get {
                return ResourceManager.GetString("Coordinate_dZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_E {
            get {
                return ResourceManager.GetString("Coordinate_E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_H {
            get {
                return ResourceManager.GetString("Coordinate_H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_N {
            get {
                return ResourceManager.GetString("Coordinate_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_X {
            get {
                return ResourceManager.GetString("Coordinate_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_Y {
            get {
                return ResourceManager.GetString("Coordinate_Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Coordinate_Z {
            get {
                return ResourceManager.GetString("Coordinate_Z", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string CoordinateSystem_Math {
            get {
                return ResourceManager.GetString("CoordinateSystem_Math", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string CoordinateSystem_Survey {
            get {
                return ResourceManager.GetString("CoordinateSystem_Survey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordInput {
            get {
                object obj = ResourceManager.GetObject("CoordInput", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordObserve {
            get {
                object obj = ResourceManager.GetObject("CoordObserve", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordObserveVga {
            get {
                object obj = ResourceManager.GetObject("CoordObserveVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordPrime {
            get {
                object obj = ResourceManager.GetObject("CoordPrime", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordPrimeVga {
            get {
                object obj = ResourceManager.GetObject("CoordPrimeVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordSO {
            get {
                object obj = ResourceManager.GetObject("CoordSO", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordSOVga {
            get {
                object obj = ResourceManager.GetObject("CoordSOVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordTripod {
            get {
                object obj = ResourceManager.GetObject("CoordTripod", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordUndefined {
            get {
                object obj = ResourceManager.GetObject("CoordUndefined", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CoordUndefinedVga {
            get {
                object obj = ResourceManager.GetObject("CoordUndefinedVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Current {
            get {
                object obj = ResourceManager.GetObject("Current", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CurrentVga {
            get {
                object obj = ResourceManager.GetObject("CurrentVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Curve {
            get {
                object obj = ResourceManager.GetObject("Curve", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CurveVga {
            get {
                object obj = ResourceManager.GetObject("CurveVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DataExchange_Export {
            get {
                object obj = ResourceManager.GetObject("DataExchange_Export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DataExchange_Import {
            get {
                object obj = ResourceManager.GetObject("DataExchange_Import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Down {
            get {
                object obj = ResourceManager.GetObject("Down", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Length {
            get {
                return ResourceManager.GetString("Draw_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_P1 {
            get {
                return ResourceManager.GetString("Draw_P1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_P2 {
            get {
                return ResourceManager.GetString("Draw_P2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_P3 {
            get {
                return ResourceManager.GetString("Draw_P3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_P4 {
            get {
                return ResourceManager.GetString("Draw_P4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_P5 {
            get {
                return ResourceManager.GetString("Draw_P5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Radius {
            get {
                return ResourceManager.GetString("Draw_Radius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Draw_Width {
            get {
                return ResourceManager.GetString("Draw_Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Edit {
            get {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Enter {
            get {
                object obj = ResourceManager.GetObject("Enter", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string EQUBackupName {
            get {
                return ResourceManager.GetString("EQUBackupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_Dfault {
            get {
                return ResourceManager.GetString("ErrMes_Dfault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorBadGeometry {
            get {
                return ResourceManager.GetString("ErrMes_ErrorBadGeometry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorInvalidCoord {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorInvalidCoordNum {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCoordNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorInvalidCrossLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidCrossLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorInvalidObservedPt {
            get {
                return ResourceManager.GetString("ErrMes_ErrorInvalidObservedPt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorLineIsOverBorder {
            get {
                return ResourceManager.GetString("ErrMes_ErrorLineIsOverBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorOverMaximamCrossLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorOverMaximamCrossLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorParaLine {
            get {
                return ResourceManager.GetString("ErrMes_ErrorParaLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorParameter {
            get {
                return ResourceManager.GetString("ErrMes_ErrorParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorPtIsOverBorder {
            get {
                return ResourceManager.GetString("ErrMes_ErrorPtIsOverBorder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorSameCoord {
            get {
                return ResourceManager.GetString("ErrMes_ErrorSameCoord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_ErrorZHasNotValue {
            get {
                return ResourceManager.GetString("ErrMes_ErrorZHasNotValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_NotCrossPt {
            get {
                return ResourceManager.GetString("ErrMes_NotCrossPt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_NotInstrumentPt {
            get {
                return ResourceManager.GetString("ErrMes_NotInstrumentPt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_TimeoutBluetooth {
            get {
                return ResourceManager.GetString("ErrMes_TimeoutBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrMes_TimeoutComm {
            get {
                return ResourceManager.GetString("ErrMes_TimeoutComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Exposure_Minus {
            get {
                object obj = ResourceManager.GetObject("Exposure_Minus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Exposure_Plus {
            get {
                object obj = ResourceManager.GetObject("Exposure_Plus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Fail {
            get {
                object obj = ResourceManager.GetObject("Fail", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlEmpty {
            get {
                object obj = ResourceManager.GetObject("FCtrlEmpty", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlEmptyVga {
            get {
                object obj = ResourceManager.GetObject("FCtrlEmptyVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlGreen {
            get {
                object obj = ResourceManager.GetObject("FCtrlGreen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlGreenVga {
            get {
                object obj = ResourceManager.GetObject("FCtrlGreenVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlRed {
            get {
                object obj = ResourceManager.GetObject("FCtrlRed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlRedVga {
            get {
                object obj = ResourceManager.GetObject("FCtrlRedVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlYellow {
            get {
                object obj = ResourceManager.GetObject("FCtrlYellow", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FCtrlYellowVga {
            get {
                object obj = ResourceManager.GetObject("FCtrlYellowVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon File {
            get {
                object obj = ResourceManager.GetObject("File", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FileOpen {
            get {
                object obj = ResourceManager.GetObject("FileOpen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filer_List_Date {
            get {
                return ResourceManager.GetString("Filer_List_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filer_List_FileName {
            get {
                return ResourceManager.GetString("Filer_List_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filer_List_Kinds {
            get {
                return ResourceManager.GetString("Filer_List_Kinds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filer_List_Size {
            get {
                return ResourceManager.GetString("Filer_List_Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filer_MyComputer {
            get {
                return ResourceManager.GetString("Filer_MyComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Filter_AllFiles {
            get {
                return ResourceManager.GetString("Filter_AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Focus_Minus {
            get {
                object obj = ResourceManager.GetObject("Focus_Minus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Focus_Plus {
            get {
                object obj = ResourceManager.GetObject("Focus_Plus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon FolderVga {
            get {
                object obj = ResourceManager.GetObject("FolderVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Framerate {
            get {
                object obj = ResourceManager.GetObject("Framerate", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon GoBack_Disable {
            get {
                object obj = ResourceManager.GetObject("GoBack_Disable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon GoBack_Enable {
            get {
                object obj = ResourceManager.GetObject("GoBack_Enable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Grab {
            get {
                object obj = ResourceManager.GetObject("Grab", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridInterval {
            get {
                object obj = ResourceManager.GetObject("GridInterval", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridPrm_ThreePoint {
            get {
                object obj = ResourceManager.GetObject("GridPrm_ThreePoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridPrm_TwoPoint {
            get {
                object obj = ResourceManager.GetObject("GridPrm_TwoPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridWay_ThreePoint {
            get {
                object obj = ResourceManager.GetObject("GridWay_ThreePoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridWay_TwoPoint {
            get {
                object obj = ResourceManager.GetObject("GridWay_TwoPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GridWay_Video {
            get {
                object obj = ResourceManager.GetObject("GridWay_Video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Hand {
            get {
                object obj = ResourceManager.GetObject("Hand", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon HeadBlue {
            get {
                object obj = ResourceManager.GetObject("HeadBlue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon HeadGold {
            get {
                object obj = ResourceManager.GetObject("HeadGold", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon HeadGreen {
            get {
                object obj = ResourceManager.GetObject("HeadGreen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon HeadRed {
            get {
                object obj = ResourceManager.GetObject("HeadRed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string InfoMes_FileOutputComplete {
            get {
                return ResourceManager.GetString("InfoMes_FileOutputComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon LaserPointer {
            get {
                object obj = ResourceManager.GetObject("LaserPointer", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon LaserPointer1 {
            get {
                object obj = ResourceManager.GetObject("LaserPointer1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Layer {
            get {
                object obj = ResourceManager.GetObject("Layer", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Line {
            get {
                object obj = ResourceManager.GetObject("Line", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon LineVga {
            get {
                object obj = ResourceManager.GetObject("LineVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Lumiguide0 {
            get {
                object obj = ResourceManager.GetObject("Lumiguide0", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Lumiguide1 {
            get {
                object obj = ResourceManager.GetObject("Lumiguide1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Lumiguide1GR {
            get {
                object obj = ResourceManager.GetObject("Lumiguide1GR", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Lumiguide2 {
            get {
                object obj = ResourceManager.GetObject("Lumiguide2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_AppSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_AppSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_BatterRail {
            get {
                object obj = ResourceManager.GetObject("MainMenu_BatterRail", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Calibration {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Calibration", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Calibration_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Calibration_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Close {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Close", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Cogo {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Cogo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoArea {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoArea", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoCoord2Raw {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoCoord2Raw", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersection {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersection", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersection2L {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersection2L", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersection4P {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersection4P", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersectionCC {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersectionCC", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersectionCL {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersectionCL", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoIntersectionPT {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoIntersectionPT", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoOffsetPoint {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoOffsetPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoRaw2Coord {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoRaw2Coord", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoRawCoordExchange {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoRawCoordExchange", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoRoadRefPoint {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoRoadRefPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CogoWidthStake {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CogoWidthStake", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CommSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CommSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_CoordinateData {
            get {
                object obj = ResourceManager.GetObject("MainMenu_CoordinateData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DataIn {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DataIn", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DataIO {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DataIO", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DataOut {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DataOut", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DesignCenterData {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DesignCenterData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DesignData {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DesignData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DesignVerticalData {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DesignVerticalData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_DesignXSectionData {
            get {
                object obj = ResourceManager.GetObject("MainMenu_DesignXSectionData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_FormCtrlSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_FormCtrlSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Grid {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Grid", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_HardSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_HardSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_info {
            get {
                object obj = ResourceManager.GetObject("MainMenu_info", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_InitialSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_InitialSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_InstHeight {
            get {
                object obj = ResourceManager.GetObject("MainMenu_InstHeight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Job {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Job", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_JobConvert {
            get {
                object obj = ResourceManager.GetObject("MainMenu_JobConvert", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_JobManager {
            get {
                object obj = ResourceManager.GetObject("MainMenu_JobManager", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Log {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Log", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Photo {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Photo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Print {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Print", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RegCode {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RegCode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RegCode_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RegCode_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RegString {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RegString", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RegString_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RegString_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadBearDist {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadBearDist", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadBearDist_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadBearDist_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadElem {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadElem", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadElem_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadElem_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadIPAngDist {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadIPAngDist", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadIPAngDist_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadIPAngDist_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadIPCoord {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadIPCoord", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadIPCoord_en {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadIPCoord_en", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_RoadManager {
            get {
                object obj = ResourceManager.GetObject("MainMenu_RoadManager", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_SlopeSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_SlopeSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_SlopeSettings_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_SlopeSettings_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Stakeout {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Stakeout", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_StakeoutSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_StakeoutSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_StationSetup {
            get {
                object obj = ResourceManager.GetObject("MainMenu_StationSetup", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_StationSetup_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_StationSetup_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Survey {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Survey", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Survey_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Survey_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Sync {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Sync", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Synch {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Synch", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_TSMode {
            get {
                object obj = ResourceManager.GetObject("MainMenu_TSMode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_TSMode_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_TSMode_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_TsuikaiSettings {
            get {
                object obj = ResourceManager.GetObject("MainMenu_TsuikaiSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_TsuikaiSettings_Gray {
            get {
                object obj = ResourceManager.GetObject("MainMenu_TsuikaiSettings_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainMenu_Utility {
            get {
                object obj = ResourceManager.GetObject("MainMenu_Utility", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Map_Point {
            get {
                object obj = ResourceManager.GetObject("Map_Point", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapPan {
            get {
                object obj = ResourceManager.GetObject("MapPan", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapProperty {
            get {
                object obj = ResourceManager.GetObject("MapProperty", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapZoomExt {
            get {
                object obj = ResourceManager.GetObject("MapZoomExt", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapZoomIn {
            get {
                object obj = ResourceManager.GetObject("MapZoomIn", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapZoomOut {
            get {
                object obj = ResourceManager.GetObject("MapZoomOut", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MapZoomWnd {
            get {
                object obj = ResourceManager.GetObject("MapZoomWnd", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_Bubble {
            get {
                object obj = ResourceManager.GetObject("Menu_Bubble", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Menu_Bubble1 {
            get {
                object obj = ResourceManager.GetObject("Menu_Bubble1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrColon {
            get {
                object obj = ResourceManager.GetObject("MsrColon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrColonCorr {
            get {
                object obj = ResourceManager.GetObject("MsrColonCorr", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrColonSDAve {
            get {
                object obj = ResourceManager.GetObject("MsrColonSDAve", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrNonPrism {
            get {
                object obj = ResourceManager.GetObject("MsrNonPrism", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrPrism {
            get {
                object obj = ResourceManager.GetObject("MsrPrism", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrRunNonPrism {
            get {
                object obj = ResourceManager.GetObject("MsrRunNonPrism", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrRunPrism {
            get {
                object obj = ResourceManager.GetObject("MsrRunPrism", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MsrSigma {
            get {
                object obj = ResourceManager.GetObject("MsrSigma", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Name_DTM500 {
            get {
                return ResourceManager.GetString("Name_DTM500", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Name_DTM600 {
            get {
                return ResourceManager.GetString("Name_DTM600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Name_NST200 {
            get {
                return ResourceManager.GetString("Name_NST200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Name_NST300N {
            get {
                return ResourceManager.GetString("Name_NST300N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string Name_NST300NV {
            get {
                return ResourceManager.GetString("Name_NST300NV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string NameGF400 {
            get {
                return ResourceManager.GetString("NameGF400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string NameGF400N {
            get {
                return ResourceManager.GetString("NameGF400N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string NameOther {
            get {
                return ResourceManager.GetString("NameOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon NewPoint {
            get {
                object obj = ResourceManager.GetObject("NewPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon NewPoint3 {
            get {
                object obj = ResourceManager.GetObject("NewPoint3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationCollectionData {
            get {
                object obj = ResourceManager.GetObject("ObservationCollectionData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationCollectionData_Gray {
            get {
                object obj = ResourceManager.GetObject("ObservationCollectionData_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationData {
            get {
                object obj = ResourceManager.GetObject("ObservationData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationData_Gray {
            get {
                object obj = ResourceManager.GetObject("ObservationData_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationFormControl {
            get {
                object obj = ResourceManager.GetObject("ObservationFormControl", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationFormCtrl_ControlData {
            get {
                object obj = ResourceManager.GetObject("ObservationFormCtrl_ControlData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationFormCtrl_RegioData {
            get {
                object obj = ResourceManager.GetObject("ObservationFormCtrl_RegioData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationFormCtrl_UserData {
            get {
                object obj = ResourceManager.GetObject("ObservationFormCtrl_UserData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationQuickCode {
            get {
                object obj = ResourceManager.GetObject("ObservationQuickCode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationQuickCode_Gray {
            get {
                object obj = ResourceManager.GetObject("ObservationQuickCode_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationTsuikai {
            get {
                object obj = ResourceManager.GetObject("ObservationTsuikai", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationXSectionData {
            get {
                object obj = ResourceManager.GetObject("ObservationXSectionData", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ObservationXSectionData_Gray {
            get {
                object obj = ResourceManager.GetObject("ObservationXSectionData_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Ofs2PTarget {
            get {
                object obj = ResourceManager.GetObject("Ofs2PTarget", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsAngle {
            get {
                object obj = ResourceManager.GetObject("OfsAngle", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsAngle_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsAngle_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenter {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenter", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenter_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenter_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenterCalc {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenterCalc", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenterCalc_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenterCalc_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenterSight2 {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenterSight2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsColumnCenterSight2_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsColumnCenterSight2_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsHDInput {
            get {
                object obj = ResourceManager.GetObject("OfsHDInput", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsHDInput_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsHDInput_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsSDAdd {
            get {
                object obj = ResourceManager.GetObject("OfsSDAdd", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsSDAdd_Gray {
            get {
                object obj = ResourceManager.GetObject("OfsSDAdd_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OfsTapeInput {
            get {
                object obj = ResourceManager.GetObject("OfsTapeInput", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon OK {
            get {
                object obj = ResourceManager.GetObject("OK", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PDA {
            get {
                object obj = ResourceManager.GetObject("PDA", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] pi {
            get {
                object obj = ResourceManager.GetObject("pi", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Pic {
            get {
                object obj = ResourceManager.GetObject("Pic", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointBigCir {
            get {
                object obj = ResourceManager.GetObject("PointBigCir", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointBigRect {
            get {
                object obj = ResourceManager.GetObject("PointBigRect", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointBigTri {
            get {
                object obj = ResourceManager.GetObject("PointBigTri", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointGreen {
            get {
                object obj = ResourceManager.GetObject("PointGreen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointInfo {
            get {
                object obj = ResourceManager.GetObject("PointInfo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointRectGreen {
            get {
                object obj = ResourceManager.GetObject("PointRectGreen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointRectRed {
            get {
                object obj = ResourceManager.GetObject("PointRectRed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointRed {
            get {
                object obj = ResourceManager.GetObject("PointRed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointSkyBlue {
            get {
                object obj = ResourceManager.GetObject("PointSkyBlue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointTriGreen {
            get {
                object obj = ResourceManager.GetObject("PointTriGreen", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointTriRed {
            get {
                object obj = ResourceManager.GetObject("PointTriRed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PointYellow {
            get {
                object obj = ResourceManager.GetObject("PointYellow", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PolyLine {
            get {
                object obj = ResourceManager.GetObject("PolyLine", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Prism {
            get {
                object obj = ResourceManager.GetObject("Prism", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon PrismPrm {
            get {
                object obj = ResourceManager.GetObject("PrismPrm", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Property {
            get {
                object obj = ResourceManager.GetObject("Property", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string QueMes_OverWrite {
            get {
                return ResourceManager.GetString("QueMes_OverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon RemovableDevice {
            get {
                object obj = ResourceManager.GetObject("RemovableDevice", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Reticle {
            get {
                object obj = ResourceManager.GetObject("Reticle", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Reticle1 {
            get {
                object obj = ResourceManager.GetObject("Reticle1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Reticle2 {
            get {
                object obj = ResourceManager.GetObject("Reticle2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Reticle3 {
            get {
                object obj = ResourceManager.GetObject("Reticle3", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Reticle4 {
            get {
                object obj = ResourceManager.GetObject("Reticle4", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ReticleColor {
            get {
                object obj = ResourceManager.GetObject("ReticleColor", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string RoadPoint_Left {
            get {
                return ResourceManager.GetString("RoadPoint_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string RoadPoint_Right {
            get {
                return ResourceManager.GetString("RoadPoint_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Rotation {
            get {
                object obj = ResourceManager.GetObject("Rotation", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Scale {
            get {
                object obj = ResourceManager.GetObject("Scale", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Screw {
            get {
                object obj = ResourceManager.GetObject("Screw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Screw_CCW {
            get {
                object obj = ResourceManager.GetObject("Screw_CCW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Screw_CW {
            get {
                object obj = ResourceManager.GetObject("Screw_CW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewLeftL {
            get {
                object obj = ResourceManager.GetObject("ScrewLeftL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewLeftNone {
            get {
                object obj = ResourceManager.GetObject("ScrewLeftNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewLeftR {
            get {
                object obj = ResourceManager.GetObject("ScrewLeftR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewRightL {
            get {
                object obj = ResourceManager.GetObject("ScrewRightL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewRightNone {
            get {
                object obj = ResourceManager.GetObject("ScrewRightNone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ScrewRightR {
            get {
                object obj = ResourceManager.GetObject("ScrewRightR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ScrollDown {
            get {
                object obj = ResourceManager.GetObject("ScrollDown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ScrollDownWinCE {
            get {
                object obj = ResourceManager.GetObject("ScrollDownWinCE", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ScrollUp {
            get {
                object obj = ResourceManager.GetObject("ScrollUp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon ScrollUpWinCE {
            get {
                object obj = ResourceManager.GetObject("ScrollUpWinCE", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Search {
            get {
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SelectedPoint {
            get {
                object obj = ResourceManager.GetObject("SelectedPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SelectList {
            get {
                object obj = ResourceManager.GetObject("SelectList", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SelectMap {
            get {
                object obj = ResourceManager.GetObject("SelectMap", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Setting {
            get {
                object obj = ResourceManager.GetObject("Setting", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Setup {
            get {
                object obj = ResourceManager.GetObject("Setup", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Setup32 {
            get {
                object obj = ResourceManager.GetObject("Setup32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SigLevelFull {
            get {
                object obj = ResourceManager.GetObject("SigLevelFull", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SigLevelLow {
            get {
                object obj = ResourceManager.GetObject("SigLevelLow", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SmallInf {
            get {
                object obj = ResourceManager.GetObject("SmallInf", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Snap {
            get {
                object obj = ResourceManager.GetObject("Snap", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Snapshot {
            get {
                object obj = ResourceManager.GetObject("Snapshot", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromA {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromEnd {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromFarTS {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromFarTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromNearTS {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromNearTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromStart {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_FromZ {
            get {
                return ResourceManager.GetString("SortOrderTitle_FromZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_New {
            get {
                return ResourceManager.GetString("SortOrderTitle_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string SortOrderTitle_Old {
            get {
                return ResourceManager.GetString("SortOrderTitle_Old", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Spoken_losttarget {
            get {
                object obj = ResourceManager.GetObject("Spoken_losttarget", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeArrowDown {
            get {
                object obj = ResourceManager.GetObject("StakeArrowDown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeArrowLeft {
            get {
                object obj = ResourceManager.GetObject("StakeArrowLeft", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeArrowRight {
            get {
                object obj = ResourceManager.GetObject("StakeArrowRight", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeArrowUp {
            get {
                object obj = ResourceManager.GetObject("StakeArrowUp", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeotCoordListHelp {
            get {
                object obj = ResourceManager.GetObject("StakeotCoordListHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Stakeout_Back {
            get {
                object obj = ResourceManager.GetObject("Stakeout_Back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutCurve3pt {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutCurve3pt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutCurve4pt {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutCurve4pt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutCurveLength {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutCurveLength", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutCurveRadius {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutCurveRadius", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutLine3pt {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutLine3pt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutLine4pt {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutLine4pt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutLineLength {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutLineLength", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutLinePerpendicular {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutLinePerpendicular", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_CornerCutLinePointDistance {
            get {
                object obj = ResourceManager.GetObject("StakeOut_CornerCutLinePointDistance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_Division {
            get {
                object obj = ResourceManager.GetObject("StakeOut_Division", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Stakeout_Front {
            get {
                object obj = ResourceManager.GetObject("Stakeout_Front", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListElement {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListElement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListHelp {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderBack {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderFront {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderFront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderLeft {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderMeanderLB {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderMeanderLB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderMeanderLF {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderMeanderLF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderMeanderSB {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderMeanderSB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderMeanderSF {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderMeanderSF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListOrderRight {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListOrderRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOut_RoadListSubPitch {
            get {
                object obj = ResourceManager.GetObject("StakeOut_RoadListSubPitch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Stakeout00 {
            get {
                object obj = ResourceManager.GetObject("Stakeout00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Stakeout01 {
            get {
                object obj = ResourceManager.GetObject("Stakeout01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Stakeout10 {
            get {
                object obj = ResourceManager.GetObject("Stakeout10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutAngleDist {
            get {
                object obj = ResourceManager.GetObject("StakeoutAngleDist", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutAngleDist_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutAngleDist_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutAngleDist_Gray1 {
            get {
                object obj = ResourceManager.GetObject("StakeOutAngleDist_Gray1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutAngleDist1 {
            get {
                object obj = ResourceManager.GetObject("StakeOutAngleDist1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutAngleDistance {
            get {
                object obj = ResourceManager.GetObject("StakeOutAngleDistance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutAngleDistance_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeOutAngleDistance_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeoutArrow {
            get {
                object obj = ResourceManager.GetObject("StakeoutArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoord {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoord", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoord_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoord_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoordList {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoordList", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoordList_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoordList_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoordPoint {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoordPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCoordPoint_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutCoordPoint_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutCorner {
            get {
                object obj = ResourceManager.GetObject("StakeoutCorner", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutDivision {
            get {
                object obj = ResourceManager.GetObject("StakeoutDivision", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutFinished {
            get {
                object obj = ResourceManager.GetObject("StakeoutFinished", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutFinishedVga {
            get {
                object obj = ResourceManager.GetObject("StakeoutFinishedVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutOffset {
            get {
                object obj = ResourceManager.GetObject("StakeoutOffset", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRegistered {
            get {
                object obj = ResourceManager.GetObject("StakeoutRegistered", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRegisteredVga {
            get {
                object obj = ResourceManager.GetObject("StakeoutRegisteredVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRoad {
            get {
                object obj = ResourceManager.GetObject("StakeoutRoad", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutRoadControlXSection {
            get {
                object obj = ResourceManager.GetObject("StakeOutRoadControlXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutRoadControlXSection_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeOutRoadControlXSection_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRoadList {
            get {
                object obj = ResourceManager.GetObject("StakeoutRoadList", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRoadList_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutRoadList_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRoadPoint {
            get {
                object obj = ResourceManager.GetObject("StakeoutRoadPoint", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutRoadPoint_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeoutRoadPoint_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutRoadUserXSection {
            get {
                object obj = ResourceManager.GetObject("StakeOutRoadUserXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StakeOutRoadUserXSection_Gray {
            get {
                object obj = ResourceManager.GetObject("StakeOutRoadUserXSection_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutUnFinished {
            get {
                object obj = ResourceManager.GetObject("StakeoutUnFinished", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StakeoutUnFinishedVga {
            get {
                object obj = ResourceManager.GetObject("StakeoutUnFinishedVga", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBaseXYZ {
            get {
                object obj = ResourceManager.GetObject("StationBaseXYZ", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBaseXYZ_Gray {
            get {
                object obj = ResourceManager.GetObject("StationBaseXYZ_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBenchmark {
            get {
                object obj = ResourceManager.GetObject("StationBenchmark", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBenchmark_Gray {
            get {
                object obj = ResourceManager.GetObject("StationBenchmark_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBSCheck {
            get {
                object obj = ResourceManager.GetObject("StationBSCheck", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationBSCheck_Gray {
            get {
                object obj = ResourceManager.GetObject("StationBSCheck_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationKnown {
            get {
                object obj = ResourceManager.GetObject("StationKnown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationKnown_Gray {
            get {
                object obj = ResourceManager.GetObject("StationKnown_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationKnownLine {
            get {
                object obj = ResourceManager.GetObject("StationKnownLine", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationKnownLine_Gray {
            get {
                object obj = ResourceManager.GetObject("StationKnownLine_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationQuick {
            get {
                object obj = ResourceManager.GetObject("StationQuick", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationQuick_Gray {
            get {
                object obj = ResourceManager.GetObject("StationQuick_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationResectionPoints {
            get {
                object obj = ResourceManager.GetObject("StationResectionPoints", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationResectionPoints_Gray {
            get {
                object obj = ResourceManager.GetObject("StationResectionPoints_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationSetup {
            get {
                object obj = ResourceManager.GetObject("StationSetup", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationSetup_Gray {
            get {
                object obj = ResourceManager.GetObject("StationSetup_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationUnknown {
            get {
                object obj = ResourceManager.GetObject("StationUnknown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon StationUnknown_Gray {
            get {
                object obj = ResourceManager.GetObject("StationUnknown_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Success {
            get {
                object obj = ResourceManager.GetObject("Success", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Survey_Tsuikai {
            get {
                object obj = ResourceManager.GetObject("Survey_Tsuikai", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyAsBuilt {
            get {
                object obj = ResourceManager.GetObject("SurveyAsBuilt", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyAsBuilt_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyAsBuilt_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyBasicMeasure {
            get {
                object obj = ResourceManager.GetObject("SurveyBasicMeasure", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyBasicMeasure_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyBasicMeasure_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyFormCtrl {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrl", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyFormCtrl_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrl_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlControlXSection {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlControlXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlControlXSection_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlControlXSection_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlDepth {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlDepth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlHeight {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlHeight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlSlope {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlSlope", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlUserHeight {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlUserHeight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlUserXSection {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlUserXSection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlUserXSection_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlUserXSection_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyFormCtrlWidth {
            get {
                object obj = ResourceManager.GetObject("SurveyFormCtrlWidth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyInspectorCheck {
            get {
                object obj = ResourceManager.GetObject("SurveyInspectorCheck", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyInspectorCheck_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyInspectorCheck_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyOffsetCurve {
            get {
                object obj = ResourceManager.GetObject("SurveyOffsetCurve", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyOffsetCurve_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyOffsetCurve_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyOffsetLine {
            get {
                object obj = ResourceManager.GetObject("SurveyOffsetLine", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyOffsetLine_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyOffsetLine_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyRDM {
            get {
                object obj = ResourceManager.GetObject("SurveyRDM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyRDM_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyRDM_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyREM {
            get {
                object obj = ResourceManager.GetObject("SurveyREM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyREM_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyREM_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyRemote {
            get {
                object obj = ResourceManager.GetObject("SurveyRemote", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyRemote_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyRemote_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveySlope {
            get {
                object obj = ResourceManager.GetObject("SurveySlope", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveySlope_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveySlope_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyTsuikai {
            get {
                object obj = ResourceManager.GetObject("SurveyTsuikai", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyTsuikai_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyTsuikai_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_Radial {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_Radial", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_Radial_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_Radial_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_Road {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_Road", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_Road_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_Road_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SurveyXSection_RoadHelp {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_RoadHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_WH {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_WH", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SurveyXSection_WH_Gray {
            get {
                object obj = ResourceManager.GetObject("SurveyXSection_WH_Gray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SwitchView_Text {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Text", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon SwitchView_Video {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Video", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TabButton_List {
            get {
                return ResourceManager.GetString("TabButton_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TabButton_Map {
            get {
                return ResourceManager.GetString("TabButton_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Tap {
            get {
                object obj = ResourceManager.GetObject("Tap", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Targetpo {
            get {
                object obj = ResourceManager.GetObject("Targetpo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_AccuracyAccurate {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyAccurate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_AccuracyCoarse {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyCoarse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_AccuracyNormal {
            get {
                return ResourceManager.GetString("TargetSet_AccuracyNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_Contious {
            get {
                return ResourceManager.GetString("TargetSet_Contious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_NonePrism {
            get {
                return ResourceManager.GetString("TargetSet_NonePrism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_Prism {
            get {
                return ResourceManager.GetString("TargetSet_Prism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_Prism360 {
            get {
                return ResourceManager.GetString("TargetSet_Prism360", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_PrismConstUnit {
            get {
                return ResourceManager.GetString("TargetSet_PrismConstUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_PrismMT1000 {
            get {
                return ResourceManager.GetString("TargetSet_PrismMT1000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_PrismT360LED {
            get {
                return ResourceManager.GetString("TargetSet_PrismT360LED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_PrismT360SL_LED {
            get {
                return ResourceManager.GetString("TargetSet_PrismT360SL_LED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_RecordTypeCheck {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_RecordTypeManual {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_RecordTypeRecord {
            get {
                return ResourceManager.GetString("TargetSet_RecordTypeRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string TargetSet_RefSheet {
            get {
                return ResourceManager.GetString("TargetSet_RefSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Text {
            get {
                object obj = ResourceManager.GetObject("Text", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] tilt {
            get {
                object obj = ResourceManager.GetObject("tilt", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tilt_Moving {
            get {
                object obj = ResourceManager.GetObject("Tilt_Moving", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tilt_Off {
            get {
                object obj = ResourceManager.GetObject("Tilt_Off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tilt_Stable {
            get {
                object obj = ResourceManager.GetObject("Tilt_Stable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tilt_Stable1 {
            get {
                object obj = ResourceManager.GetObject("Tilt_Stable1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tracking {
            get {
                object obj = ResourceManager.GetObject("Tracking", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Tracking_Disable {
            get {
                object obj = ResourceManager.GetObject("Tracking_Disable", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TS_Mode {
            get {
                object obj = ResourceManager.GetObject("TS_Mode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TSBellerio {
            get {
                object obj = ResourceManager.GetObject("TSBellerio", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TSNP {
            get {
                object obj = ResourceManager.GetObject("TSNP", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TSBrimeto {
            get {
                object obj = ResourceManager.GetObject("TSBrimeto", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Turn {
            get {
                object obj = ResourceManager.GetObject("Turn", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Up {
            get {
                object obj = ResourceManager.GetObject("Up", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string USBBackupName {
            get {
                return ResourceManager.GetString("USBBackupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {byte[]} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] VeryNear {
            get {
                object obj = ResourceManager.GetObject("VeryNear", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_FileWriteFailed {
            get {
                return ResourceManager.GetString("WarMes_FileWriteFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InputFileName {
            get {
                return ResourceManager.GetString("WarMes_InputFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_InvalidStringInput {
            get {
                return ResourceManager.GetString("WarMes_InvalidStringInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_OverRange {
            get {
                return ResourceManager.GetString("WarMes_OverRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SlantPerOver {
            get {
                return ResourceManager.GetString("WarMes_SlantPerOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_SlantPerUnder {
            get {
                return ResourceManager.GetString("WarMes_SlantPerUnder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_TriangleIsNotFull {
            get {
                return ResourceManager.GetString("WarMes_TriangleIsNotFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarMes_USBMemoryNotInsert {
            get {
                return ResourceManager.GetString("WarMes_USBMemoryNotInsert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Icon} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon WhiteBalance {
            get {
                object obj = ResourceManager.GetObject("WhiteBalance", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap XSectCenterOfs {
            get {
                object obj = ResourceManager.GetObject("XSectCenterOfs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap XSectComposedPnt {
            get {
                object obj = ResourceManager.GetObject("XSectComposedPnt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   {System.Drawing.Bitmap} の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap XSectInput {
            get {
                object obj = ResourceManager.GetObject("XSectInput", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
