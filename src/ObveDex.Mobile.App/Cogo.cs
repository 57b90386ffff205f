/*
 * Builds the COGO menu tree for the mobile app and sends each menu entry to a wizard dialog. The
 * constructor fills AppMenu with four top-level entries, or six when the road package is present;
 * the intersection and coordinate-conversion entries hold child menus. Each leaf ExecFunc casts
 * the sender to AppInstanceData and copies its DataCenter and StationSetup into a new data object.
 * It then checks that a job is selected, resets the data and shows a page-manager dialog,
 * returning that dialog's DialogResult. Static helpers supply registry key paths under the Cogo
 * root, layer names, an end confirmation and a combo-box list.
 */
using ObveDex.Mobile.AppUnit.Dataoperation;
using ObveDex.Mobile.Base.Common;
using ObveDex.Mobile.Base.SharedData;
using ObveDex.Mobile.AppCmn.DataEdit;
using ObveDex.Mobile.AppCmnLog.CommonLog;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Base.Cad;
using ObveDex.Mobile.Base.Cad.Command.Read;
using ObveDex.Mobile.AppCmnRoad.RoadManager;

namespace ObveDex.Mobile.App
{  
    /// <summary>
    /// COGO関連コマンドを登録
    /// </summary>
    public class Cogo : RootModule
    {
        /// <summary>
        /// 使用されるレジストリキーのルートパス
        /// </summary>
        static string m_Root = "Cogo";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Cogo()
        {
            int itemCount;
            // Read once here and used both to size the array and to decide whether entries 4 and 5
            // are filled, so those two uses always agree.
            bool packageRoad = AppPackageTool.CheckPackageRoad();

            // 6 leaves room for the two road entries at indices 4 and 5; without the road package
            // only indices 0 to 3 exist.
            itemCount = packageRoad ? 6 : 4;
            base.AppMenu = new AppMenuItem[itemCount];

            //交点計算
            base.AppMenu[0] = new AppMenuItem();
            base.AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.CogoCurrentAngle);
            base.AppMenu[0].Title = Properties.Resources.TitleIntersection;
            base.AppMenu[0].MenuItemString = MyMenuDefine.cogcomb.ToString();
            // This parent entry has a help topic and a ChildMenu but no ExecFunc, so choosing it
            // opens its children rather than running a calculation.
            base.AppMenu[0].HelpContents = "cogo_int";
            // Exactly five slots, and indices 0 to 4 are each filled below; resizing this array
            // means adding or removing a matching block.
            base.AppMenu[0].ChildMenu = new AppMenuItem[5];


            //四角計算
            base.AppMenu[0].ChildMenu[0] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.Pkc_4pint);
            base.AppMenu[0].ChildMenu[0].Title = Properties.Resources.TitleIntersection4P;
            // The delegate is bound to a private wrapper that passes a fixed CogoType to
            // CogoModule; the same pattern repeats for the other intersection children.
            base.AppMenu[0].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Intersection4P);
            base.AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.cogpc4.ToString();

            //２線交点計算
            base.AppMenu[0].ChildMenu[1] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.Pkc_2lint);
            base.AppMenu[0].ChildMenu[1].Title = Properties.Resources.TitleIntersection2L;
            base.AppMenu[0].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(Intersection2L);
            base.AppMenu[0].ChildMenu[1].MenuItemString = MyMenuDefine.cogpc2.ToString();
   
            //Line to Circleing
            base.AppMenu[0].ChildMenu[2] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.Pkc_Lcint);
            base.AppMenu[0].ChildMenu[2].Title = Properties.Resources.TitleIntersectionCL;
            base.AppMenu[0].ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(IntersectionCL);
            base.AppMenu[0].ChildMenu[2].MenuItemString = MyMenuDefine.cogplc.ToString();

            //Circle to Circleing
            base.AppMenu[0].ChildMenu[3] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[3].LargeIcon = AppResources.LoadIcon(IconType.Pkc_Ccint);
            base.AppMenu[0].ChildMenu[3].Title = Properties.Resources.TitleIntersectionCC;
            base.AppMenu[0].ChildMenu[3].ExecFunc = new AppMenuItem.ExecFunction(IntersectionCC);
            base.AppMenu[0].ChildMenu[3].MenuItemString = MyMenuDefine.cogpcc.ToString();

            //推線計算
            base.AppMenu[0].ChildMenu[4] = new AppMenuItem();
            base.AppMenu[0].ChildMenu[4].LargeIcon = AppResources.LoadIcon(IconType.Pkc_2point);
            base.AppMenu[0].ChildMenu[4].Title = Properties.Resources.TitleIntersectionPT;
            base.AppMenu[0].ChildMenu[4].ExecFunc = new AppMenuItem.ExecFunction(IntersectionPT);
            base.AppMenu[0].ChildMenu[4].MenuItemString = MyMenuDefine.cogptp.ToString();

            //offsetPoint
            base.AppMenu[1] = new AppMenuItem();
            base.AppMenu[1].LargeIcon = AppResources.LoadIcon(IconType.CogoOffsetPoint);
            base.AppMenu[1].Title = Properties.Resources.TitleOffsetPoint;
            // Unlike entries 0 and 3, this top-level entry runs directly, with no child menu.
            base.AppMenu[1].ExecFunc = new AppMenuItem.ExecFunction(OffsetPoint);
            base.AppMenu[1].MenuItemString = MyMenuDefine.cogpoff.ToString();

            //area
            base.AppMenu[2] = new AppMenuItem();
            base.AppMenu[2].LargeIcon = AppResources.LoadIcon(IconType.CogoArea);
            base.AppMenu[2].Title = Properties.Resources.TitleArea;
            base.AppMenu[2].ExecFunc = new AppMenuItem.ExecFunction(Area);
            base.AppMenu[2].MenuItemString = MyMenuDefine.cogpar.ToString();

            //座標値と方位角・距離の変換
            base.AppMenu[3] = new AppMenuItem();
            base.AppMenu[3].LargeIcon = AppResources.LoadIcon(IconType.PkcX);
            base.AppMenu[3].Title = Properties.Resources.TitleRawCoordExchange;
            base.AppMenu[3].MenuItemString = MyMenuDefine.cogrand.ToString();
            base.AppMenu[3].HelpContents = "cogo_exchg";
            // Two children follow, for coordinates to angle and distance and for the reverse.
            base.AppMenu[3].ChildMenu = new AppMenuItem[2];

            //座標値から方位角と距離を求める
            base.AppMenu[3].ChildMenu[0] = new AppMenuItem();
            base.AppMenu[3].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.Pkc_HDangle);
            base.AppMenu[3].ChildMenu[0].Title = Properties.Resources.TitleCoord2Raw;
            base.AppMenu[3].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Coord2Raw);
            base.AppMenu[3].ChildMenu[0].MenuItemString = MyMenuDefine.cograi.ToString();

            //方位角と距離から座標値を求める
            base.AppMenu[3].ChildMenu[1] = new AppMenuItem();
            base.AppMenu[3].ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.Pkc_Xydist);
            base.AppMenu[3].ChildMenu[1].Title = Properties.Resources.TitleRaw2Coord;
            base.AppMenu[3].ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(Raw2Coord);
            base.AppMenu[3].ChildMenu[1].MenuItemString = MyMenuDefine.cograc.ToString();

            // Entries 4 and 5 are created only under the same flag that chose the array length of
            // 6. Changing one condition without the other leaves null slots or throws
            // IndexOutOfRangeException.
            if (packageRoad)
            {
                //リファレンスポイント計算		
                base.AppMenu[4] = new AppMenuItem();
                base.AppMenu[4].LargeIcon = AppResources.LoadIcon(IconType.RoadXy2sta);
                base.AppMenu[4].Title = Properties.Resources.TitleRoadRefPoint;
                // Bound to an instance method, so it needs the Cogo object that built the menu.
                base.AppMenu[4].ExecFunc = new AppMenuItem.ExecFunction(this.CalcAsBuild);
                base.AppMenu[4].MenuItemString = MyMenuDefine.cograef.ToString();

                //道路幅杭計算
                base.AppMenu[5] = new AppMenuItem();
                base.AppMenu[5].LargeIcon = AppResources.LoadIcon(IconType.StkRoadW);
                base.AppMenu[5].Title = Properties.Resources.TitleRoadWidthStake;
                // The method group resolves to the one-argument instance overload; the static
                // overload takes a second ref parameter and cannot match this delegate.
                base.AppMenu[5].ExecFunc = new AppMenuItem.ExecFunction(CalcRoadOffset);
                base.AppMenu[5].MenuItemString = MyMenuDefine.cogrdw.ToString();
            }
        }

        /// <summary>
        /// 四角計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult Intersection4P(Object sender)
        {
            // Every wrapper from here through Raw2Coord differs only in the CogoType it hands to
            // CogoModule, which does the job check and shows the dialog.
            return CogoModule(sender, CogoType.CrossPoint_4Point);
        }

        /// <summary>
        /// ２線交点計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult Intersection2L(Object sender)
        {
            return CogoModule(sender, CogoType.CrossPoint_LineLine);
        }

        /// <summary>
        /// 線と円の交点計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult IntersectionCL(Object sender)
        {
            return CogoModule(sender, CogoType.CrossPoint_LineCircle);
        }

        /// <summary>
        /// 円と円の交点計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult IntersectionCC(Object sender)
        {
            return CogoModule(sender, CogoType.CrossPoint_CircleCircle);
        }

        /// <summary>
        /// 線上の直交点座標値計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult IntersectionPT(Object sender)
        {
            return CogoModule(sender, CogoType.CrossPoint_Line_Perpendicurars);
        }

        /// <summary>
        /// オフセット点計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult OffsetPoint(Object sender)
        {
            return CogoModule(sender, CogoType.Offset);
        }

        /// <summary>
        /// 面積、周長計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult Area(Object sender)
        {
            return CogoModule(sender, CogoType.Areas);
        }

        /// <summary>
        /// 座標値から方位角と距離を求める
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult Coord2Raw(Object sender)
        {
            // Coordinates are converted to azimuth and distance.
            return CogoModule(sender, CogoType.AngleDistance_Angle);
        }

        /// <summary>
        /// 方位角と距離から座標値を求める
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult Raw2Coord(Object sender)
        {
            // Azimuth and distance are converted to coordinates.
            return CogoModule(sender, CogoType.AngleDistance_Coord);
        }

        /// <summary>
        /// 施工基線計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CalcAsBuild(Object sender)
        {
            // The sender must be an AppInstanceData; any other object throws InvalidCastException
            // here, before any check runs.
            AppInstanceData appInstanceData = (AppInstanceData)sender;
            CogoRoadData data = new CogoRoadData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            // The road-job check happens inside CogoCalcAsBuild, not here.
            return CogoCalcAsBuild(data);
        }

        /// <summary>
        /// 道路幅杭計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CalcRoadOffset(Object sender)
        {
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            // Uses CogoRoadOffsetData, not CogoRoadData, so the road-offset pages can store their
            // output coordinate on it.
            CogoRoadOffsetData data = new CogoRoadOffsetData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;

            // This menu path passes inputCoordinate as false, unlike the public static overload
            // below.
            return CogoCalcRoadOffset(data);
        }

        /// <summary>
        /// 道路幅杭計算
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="coord">道路幅杭出力座標値</param>
        /// <returns>ＯＫの存否</returns>
        public static bool CalcRoadOffset(Object sender, ref SurveyCoordinate coord)
        {
            // Public entry for other modules. It returns true only when the dialog ends with OK,
            // and then hands back the computed coordinate through coord.
            AppInstanceData appInstanceData = (AppInstanceData)sender;

            CogoRoadOffsetData data = new CogoRoadOffsetData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;
            // Checked before building the dialog; on false the method returns early and coord
            // keeps the caller's value.
            if (new JobManagerTool(data.DataCenter).CheckSelected_JobRoad() == false)
            {
                return false;
            }

            // True asks the page manager to show the coordinate input page, per the parameter's
            // doc.
            DialogResult result = CogoCalcRoadOffsetMain(data, true);
            if (result == DialogResult.OK)
            {
                // Assigned only on OK, so on Cancel or any other result the caller's coord is left
                // as passed in.
                coord = data.RoadOffsetCoord;
            }

            return result == DialogResult.OK;
        }


        #region レジストリキー
        /// <summary>
        /// Path.Combine joins the root and the name with the platform directory separator; for
        /// example, "CoordP1" gives "Cogo\CoordP1" on Windows.
        /// </summary>
        private static string GetRegKey(string keyName)
        {
            return System.IO.Path.Combine(m_Root, keyName);
        }
        /// <summary>
        /// Each property builds its key string fresh on every read; all of them sit under the Cogo
        /// root.
        /// </summary>
        internal static string StackCoordP1 { get { return GetRegKey("CoordP1"); } }
        internal static string StackCoordP2 { get { return GetRegKey("CoordP2"); } }
        internal static string StackCoordP3 { get { return GetRegKey("CoordP3"); } }
        internal static string StackCoordP4 { get { return GetRegKey("CoordP4"); } }
        internal static string StackCoordC1 { get { return GetRegKey("CoordC1"); } }
        internal static string StackCoordC2 { get { return GetRegKey("CoordC2"); } }
        internal static string StackRadius1 { get { return GetRegKey("Radius1"); } }
        internal static string StackRadius2 { get { return GetRegKey("Radius2"); } }
        internal static string StackAngle { get { return GetRegKey("Angle"); } }
        internal static string StackdHA { get { return GetRegKey("dHA"); } }
        internal static string StackLength { get { return GetRegKey("Length"); } }
        internal static string StackWidth { get { return GetRegKey("Width"); } }
        internal static string StackHeight { get { return GetRegKey("Height"); } }
        internal static string StackSlope { get { return GetRegKey("Slope"); } }

        internal static string StackCoordRef { get { return GetRegKey("CoordRef"); } }
        internal static string StackAngLineOffset { get { return GetRegKey("AngLineOffset"); } }
        /// <summary>
        /// The stored key is "DistLineOffset", not the property's own name.
        /// </summary>
        internal static string StackLDistLineOffset { get { return GetRegKey("DistLineOffset"); } }
        #endregion

        /// <summary>
        /// Fixed layer names returned as constant strings, with no registry root applied.
        /// </summary>
        internal static string LayerName { get { return "CogoLayer"; } }
        internal static string LayerNameDB { get { return "CogoLayerDB"; } }
        /// <summary>
        /// Unlike GetRegKey, this path starts with "App", giving "App\Cogo" on Windows.
        /// </summary>
        internal static string RegRoot { get { return System.IO.Path.Combine("App", m_Root); } }

        internal static bool AskEndModule()
        {
            // Only a Yes answer ends the module; No, or any other result from the message box,
            // returns false.
            if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The returned list always holds exactly one item, the new-point entry. Clear on a freshly
        /// created list changes nothing.
        /// </summary>
        internal static List<string> GetComoboBoxList()
        {
            List<string> itemList = new List<string>();
            itemList.Clear();
            itemList.Add(AppResources.ComboBox_NewPoint);

            return itemList;
        }

        /// <summary>
        /// COGO機能共通モジュール
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="type">COGO機能タイプ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CogoModule(Object sender, CogoType type)
        {
            // Same cast as the road handlers; a sender of another type throws here.
            AppInstanceData appInstanceData = (AppInstanceData)sender;
            CogoData data = new CogoData();
            data.DataCenter = appInstanceData.DataCenter;
            data.StationSetup = appInstanceData.StationSetup;
            // Checks the general job selection (CheckSelected_JobInfo), whereas the road functions
            // check CheckSelected_JobRoad. On false, Cancel is returned and no dialog is shown.
            if (new JobManagerTool(data.DataCenter).CheckSelected_JobInfo() == false)
            {
                //SelectedJobがnullだったら、戻る。
                return DialogResult.Cancel;
            }
            else
            {
                //SelectedJobがnullでなかったら、メインを読み出す。
                return CogoModuleMain(data, type);
            }
        }

        /// <summary>
        ///  COGOモジュール本体
        /// </summary>
        /// <param name="data">COGOデータ</param>
        /// <param name="type">COGO機能タイプ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CogoModuleMain(CogoData data, CogoType type)
        {
            // The function type is set before Clear and before the dialog is built, so
            // CogoPageManage sees which calculation to run.
            data.CogoType = type;
            // Reset on every entry so that a flag left by an earlier session does not carry into
            // this one.
            data.StationSetup.CoordCheckDone = false;
            data.Clear();
            // The using block disposes the page manager once the modal dialog returns, and its
            // result is passed straight back.
            using (CogoPageManage pm = new CogoPageManage(data))
            {
                return pm.ShowDialog();
            }
        }

        /// <summary>
        /// 施工基線計算
        /// </summary>
        /// <param name="data">道路データ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CogoCalcAsBuild(CogoRoadData data)
        {
            // Unlike CogoModule, the road path requires a selected road job.
            if (new JobManagerTool(data.DataCenter).CheckSelected_JobRoad() == false)
            {
                //SelectedJobがnullだったら、戻る。
                return DialogResult.Cancel;
            }
            else
            {
                //SelectedJobがnullでなかったら、メインを読み出す。
                return CalcAsBuildMain(data);
            }
        }

        /// <summary>
        /// 施工基線計算
        /// </summary>
        /// <param name="data">道路データ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private DialogResult CalcAsBuildMain(CogoRoadData data)
        {
            // Defaults to Cancel, so an early return, or an exception caught below, yields Cancel.
            DialogResult result = DialogResult.Cancel;

            try
            {
                // Same reset as in CogoModuleMain, done before the start and end points are looked
                // up.
                data.StationSetup.CoordCheckDone = false;
                data.Clear();

                BaseCalcAsBuildModule calcAsBuildModule = new BaseCalcAsBuildModule(data.DataCenter);
                // If no default BP/EP pair can be found, the dialog is never shown and Cancel is
                // returned.
                if (calcAsBuildModule.FindDefaultBPEP() == false)
                {
                    return DialogResult.Cancel;
                }

                // Copies the start and end coordinates and their cumulative distances into data,
                // so the pages start from them.
                data.CoordBP = calcAsBuildModule.CoordBP;
                data.CoordEP = calcAsBuildModule.CoordEP;
                data.CumulativeBP = calcAsBuildModule.CumulativeBP;
                data.CumulativeEP = calcAsBuildModule.CumulativeEP;

                using (CogoRoadPageManage pm = new CogoRoadPageManage(data))
                {
                    result = pm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user instead of propagating, and result keeps its
                // current value.
                ExceptionMessage.Show(ex);
            }

            return result;
        }

        /// <summary>
        /// 道路幅杭計算
        /// </summary>
        /// <param name="data">道路幅杭計算用データ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private static DialogResult CogoCalcRoadOffset(CogoRoadOffsetData data)
        {
            // Static so that the static public overload and this menu path share the same chain of
            // methods.
            if (new JobManagerTool(data.DataCenter).CheckSelected_JobRoad() == false)
            {
                //SelectedJobがnullだったら、戻る。
                return DialogResult.Cancel;
            }
            else
            {
                //SelectedJobがnullでなかったら、メインを読み出す。
                return CogoCalcRoadOffsetMain(data, false);
            }
        }

        /// <summary>
        /// 道路幅杭計算
        /// </summary>
        /// <param name="data">道路幅杭計算用データ</param>
        /// <param name="inputCoordinate">座標値入力ページを表示する、しないフラグ</param>
        /// <returns>ＯＫの場合は、DialogResult.OK　それ以外は、DialogResultの値</returns>
        private static DialogResult CogoCalcRoadOffsetMain(CogoRoadOffsetData data, bool inputCoordinate)
        {
            // Starts as Cancel, for the same reason as in CalcAsBuildMain.
            DialogResult result = DialogResult.Cancel;

            try
            {
                // Reset before the lookup, matching CalcAsBuildMain.
                data.StationSetup.CoordCheckDone = false;
                data.Clear();

                BaseCalcAsBuildModule calcAsBuildModule = new BaseCalcAsBuildModule(data.DataCenter);
                // A missing default BP/EP returns Cancel; through the public overload this becomes
                // false, with coord left unchanged.
                if (calcAsBuildModule.FindDefaultBPEP() == false)
                {
                    return DialogResult.Cancel;
                }

                // The same four values as in CalcAsBuildMain are copied into the offset data.
                data.CoordBP = calcAsBuildModule.CoordBP;
                data.CoordEP = calcAsBuildModule.CoordEP;
                data.CumulativeBP = calcAsBuildModule.CumulativeBP;
                data.CumulativeEP = calcAsBuildModule.CumulativeEP;

                // The two-argument constructor passes the inputCoordinate flag on to the page
                // manager.
                using (CogoRoadPageManage pm = new CogoRoadPageManage(data, inputCoordinate))
                {
                    result = pm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Caught exceptions are displayed rather than thrown; through the public overload
                // this path ends with a return of false.
                ExceptionMessage.Show(ex);
            }

            return result;
        }
    }
}
