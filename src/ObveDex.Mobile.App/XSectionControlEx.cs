/*
 * Builds and fills cross-section (XSection) objects along a road alignment. A stored section is
 * read from the database, its centre coordinate and tangent angle are computed through
 * RoadCalculator, it is given a name, and its composed points are loaded one build form at a time.
 * For an arbitrary distance or a surveyed coordinate, CalcXSection first finds the road position
 * and then has CalcComposedPoint derive points from the cross-section list held by a
 * RoadCadComponent: an exact or single match copies that section, a position past either end
 * copies the end section, and a position between two sections interpolates same-code points from
 * both neighbours through XSectionControl.CalcMain, with SafetyCalc as a linear fallback when that
 * throws. The methods share no state beyond the XSection passed in, which they mutate in place,
 * and its centre coordinate and tangent angle must be set before points are added because point
 * coordinates are computed from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Extends XSectionControl with helpers. Apart from the constructor, every member shown is
    /// static and receives the data center and the target XSection as arguments.
    /// </summary>
    public class XSectionControlEx : XSectionControl
    {
        #region モジュール変数 /////////////////////////////////////
        /// <summary>
        /// ジオメトリへのポインタ
        /// </summary>
        protected DataCenter m_Instance;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        public XSectionControlEx(DataCenter instance)
        {
            // Keeps the data center reference exactly as passed in; no null check is made here.
            this.m_Instance = instance;
        }

        #region XSection /////////////////////////////////////

        /// <summary>
        /// 設定XSectionの設定(計測点チェック使用しない)
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">用地幅杭</param>
        /// <param name="xSection">対象横断杭</param>
        /// <param name="buildForm">構成線リスト</param>
        public static void SetSelectedXSectionData_WithoutMeasuredCheck(DataCenter instance, XSection xSec, DbXSection xSection, List<DbBuildForm> buildForm)
        {
            // The record is read first because SetXSectionFromDbXSectionID clears ComposedPoints,
            // so points loaded before it would be lost. Only the ID of xSection is used. buildForm
            // must not be null: it is iterated inside that call and counted in the loop below.
            SetXSectionFromDbXSectionID(instance, xSec, xSection.XSectionID, buildForm);

            // Each build form's points are appended in list order, so a build form that appears
            // twice in the list contributes its points twice.
            for (int index = 0; index < buildForm.Count; ++index)
            {
                SetComposedPoint_WithoutMeasuredCheck(instance, xSec, buildForm[index]);
            }
        }

        /// <summary>
        /// XSectionIDよりXSectionの取得
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">横断選択情報</param>
        /// <param name="xSectionID">横断杭ID</param>
        /// <param name="buildForm">構成線リスト</param>
        private static void SetXSectionFromDbXSectionID(DataCenter instance, XSection xSec, int xSectionID, List<DbBuildForm> buildForm)
        {
            //-----------------------------
            // モジュール変数の初期化
            //-----------------------------
            xSec.DbXSection.ReadFromDB(instance.DBConnection, xSectionID);
            // xSec.BuildForm now refers to the caller's list object itself rather than a copy, so
            // a later Clear or Sort through either reference affects both.
            xSec.BuildForm = buildForm;

            // XSectChg ends true only when the stored record has its change flag set and at least
            // one build form passes CheckAttributesXSectChg. For example, flag true with forms A
            // (false) and B (true) gives true, while flag false gives false and, by short-circuit,
            // never queries the database.
            bool isChange = false;
            foreach (DbBuildForm xf in buildForm)
            {
                if (xSec.DbXSection.XSectChg == true && xf.CheckAttributesXSectChg(instance.DBConnection))
                {
                    isChange = true;
                }
            }
            xSec.XSectChg = isChange;

            List<DbPVIPnt> pviPntList = null;
            // With no vertical alignment (VerticalID 0), a null PVI list is passed, so
            // RoadCalculator gets no profile to take elevations from.
            if (instance.Vertical.VerticalID != 0)
            {
                pviPntList = instance.PVIPntList;
            }

            // Road position at the section's cumulative distance with zero lateral offset. The
            // XSectChg value just computed is passed, so the calculation follows the section's
            // changed or unchanged state.
            RoadPositionInfo road = RoadCalculator.CalcCoordinate(
                xSec.CumulativDist,
                (Distance)0d,
                instance.CoordinateControlList.ListEM,
                instance.CoordinateControlList.ListGM,
                pviPntList,
                instance.AlignmentValid,
                xSec.XSectChg);

            xSec.CenterCoordinate = road.CenterCoord;
            // XSection.IsTangentPureAngle decides, from the alignment validity, whether the pure
            // tangent angle or the tangent line angle becomes the section direction.
            xSec.TangentLineAngle = xSec.IsTangentPureAngle(instance.AlignmentValid) ? road.TangentPureAngle : road.TangentLineAngle;
            xSec.AlignmentValid = instance.AlignmentValid;

            // Must come after the centre coordinate and tangent angle are assigned, because
            // SetDirectionAngle reads both.
            SetDirectionAngle(instance, xSec);

            //-----------------------------
            // STA.設定
            //-----------------------------
            NumberPoint numberPoint = new NumberPoint(instance.Horizontal, instance.BrakeList);
            // Station number and added distance come from the record's stored cumulative distance.
            // Both are used below, once in the fallback name and once in StationNo and
            // AddDistance.
            numberPoint.CalcStationNo(xSec.DbXSection.CumulativeDist);
            // Looks for a named element point at this distance in ListEMDist; null means no
            // element name exists there.
            CoordinateControlList.ElementPnt element = XSectionControl.FindXSectionName(xSec.CumulativDist, instance.CoordinateControlList.ListEMDist);
            // Name priority runs as follows: the alternate name when the section is in its changed
            // state and the alternate is non-empty; then the stored name; then, if no element
            // exists at this distance, the station text; otherwise the element name. For example,
            // with both stored names empty and an element "X" found, the section is named "X".
            if (xSec.XSectChg == true && !string.IsNullOrEmpty(xSec.DbXSection.XSectionName2))
            {
                //カレントの名称が入力されていら代替名称を使用する
                xSec.Name = xSec.DbXSection.XSectionName2;
            }
            else if (!string.IsNullOrEmpty(xSec.DbXSection.XSectionName))
            {
                xSec.Name = xSec.DbXSection.XSectionName;
            }
            else if (element == null)
            {
                // The station text is formatted by NumberPoint with the road prefix returned by
                // RoadInfoPrmIO for this data center.
                xSec.Name = numberPoint.ToString(RoadInfoPrmIO.GetPrefix(instance));
            }
            else
            {
                xSec.Name = element.Name;
            }

            //-----------------------------
            // 構成点のセット
            //-----------------------------
            xSec.StationNo = numberPoint.StationNO;
            // StationNo and AddDistance are kept alongside the name, so callers can show both the
            // name and the numeric station.
            xSec.AddDistance = numberPoint.AddDist;
            // An existing list is emptied rather than replaced, so anyone holding that list sees
            // it cleared. The build-form loops that run after this method append the points.
            if (xSec.ComposedPoints == null)
            {
                xSec.ComposedPoints = new List<ComposedPoint>();
            }
            if (xSec.ComposedPoints.Count > 0)
            {
                xSec.ComposedPoints.Clear();
            }
        }

        /// <summary>
        /// 基準計算方向を取得
        /// </summary>
        /// <param name="xSec"></param>
        private static void SetDirectionAngle(DataCenter instance, XSection xSec)
        {
            // ディレクション計算は線形がない場合のみ
            if (instance.AlignmentValid)
            {
                // Direction is derived only when no valid alignment exists. With a valid
                // alignment, DirectionAngle keeps whatever value it already had.
                return;
            }

            // Without a target point ID there is nothing to measure the direction against, so the
            // method returns and leaves DirectionAngle unchanged.
            int? pntId = xSec.TargetPntID;
            if (!pntId.HasValue)
            {
                return;
            }

            // 基準計算方向を求める
            var refPoint = DbXSectionRefPnt.SearchDB(instance.DBConnection, pntId.Value);
            // When no reference-point record exists for the ID, the method also returns without
            // changing the direction.
            if (refPoint == null)
            {
                return;
            }

            // The reference line runs from the section centre to the reference point, and its
            // angle is taken at the line's full length.
            StraightLine refLine = new StraightLine();
            refLine.CalcLineParameters(xSec.CenterCoordinate, refPoint.CoordValue);
            Angle refLineAngle = refLine.CalcTangentLineAngle(xSec.CenterCoordinate, refPoint.CoordValue, refLine.Length);

            // The angle of the reference line relative to the section's tangent, normalised by
            // Angle.Normalization; the variable holds an Angle.
            var radius = refLineAngle - xSec.TangentLineAngle;
            radius = Angle.Normalization(radius);

            // A relative angle in (π, 2π] is turned by π and normalised again, which moves it into
            // the other half-turn; for example, 1.5π becomes 2.5π before normalisation. Any other
            // value is stored as it is.
            if (Math.PI < (double)radius && (double)radius <= Math.PI * 2)
            {
                xSec.DirectionAngle = Angle.Normalization(radius + (Angle)Math.PI);
            }
            else
            {
                xSec.DirectionAngle = Angle.Normalization(radius);
            }
        }

        /// <summary>
        /// 横断杭計測点の設定(計測点チェック必要)
        /// </summary>
        /// <param name="xSec">横断選択情報</param>
        /// <param name="listMsrPnt">対象施工計測点リスト</param>
        public static void SetSelectedXSectionMeasuredEx(XSection xSec, List<FormControlMeasurePoint> listMsrPnt)
        {
            // Each composed point is flagged according to whether some form-control measure point
            // targets its ComposedPntID. ComposedPoints must already be filled and must not be
            // null.
            for (int index = 0; index < xSec.ComposedPoints.Count; ++index)
            {
                ComposedPoint pnt = xSec.ComposedPoints[index];
                //-----------------------------
                // 計測の有無のセット
                //-----------------------------
                pnt.MeasuredFormCtrl = FindMeasurePointControlByComposedPoint(pnt.ComposedPntID, listMsrPnt);
            }
        }

        /// <summary>
        /// 計測点の有無
        /// </summary>
        /// <param name="composedPntID">構成点ID</param>
        /// <param name="listMsrPnt">対象施工計測点リスト</param>
        /// <returns>true:計測点あり/ false:計測点なし</returns>
        private static bool FindMeasurePointControlByComposedPoint(int composedPntID, List<FormControlMeasurePoint> listMsrPnt)
        {
            // A null list means there are no measure points, so every composed point is flagged
            // false.
            if (listMsrPnt != null)
            {
                foreach (FormControlMeasurePoint item in listMsrPnt)
                {
                    // Entries without a target point ID are skipped rather than compared. The
                    // first entry whose ID matches ends the search.
                    if (item.DbFormControlMeasurePnt.TargetPointID != null)
                    {
                        if (item.DbFormControlMeasurePnt.TargetPointID.Value == composedPntID)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 設定XSectionの設定
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">用地幅杭</param>
        /// <param name="xSectionID">対象横断杭ID</param>
        /// <param name="buildForm">構成線リスト</param>
        public static void SetSelectedXSectionData(DataCenter instance, XSection xSec, int xSectionID, List<DbBuildForm> buildForm)
        {
            // When no build forms are supplied, the section's forms under the data center's
            // current XSectType are used instead, after a message is shown.
            if (buildForm == null)
            {
                // 切土構成が見つからないのでカレント横断から引っ張る
                MesBox.Show("データがないのでカレントの横断種別を使用します");
                buildForm = XSectionControl.GetBuildFormList(instance, xSectionID, instance.XSectType);
            }

            //-----------------------------
            // モジュール変数の初期化
            //-----------------------------
            SetXSectionFromDbXSectionID(instance, xSec, xSectionID, buildForm);

            // The build-form list, which may be the fallback list, stays on the section. Its
            // points are appended one form at a time after the reset above.
            xSec.BuildForm = buildForm;
            for (int j = 0; j < buildForm.Count; j++)
            {
                SetComposedPoint(instance, xSec, buildForm[j]);
            }
        }

        /// <summary>
        /// 標準横断用の用地幅杭へのセットに使用
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">用地幅杭</param>
        /// <param name="xSectionID">対象横断杭ID</param>
        /// <param name="buildFormID">構成線ID</param>
        public static void SetSelectedXSectionData(DataCenter instance, XSection xSec, int xSectionID, int buildFormID)
        {
            // All build forms of the section under the current XSectType. The requested ID only
            // filters which forms decide XSectChg; it does not decide which points are loaded.
            List<DbBuildForm> buildFormList = GetBuildFormList(instance, xSectionID, instance.XSectType);

            // A fresh list holding only the forms whose ID matches the request, which may contain
            // no forms at all.
            xSec.BuildForm = new List<DbBuildForm>();
            foreach (DbBuildForm buildForm in buildFormList)
            {
                if (buildForm.BuildFormID == buildFormID)
                {
                    xSec.BuildForm.Add(buildForm);
                }
            }

            // XSectChg is computed from the filtered forms alone. For example, take A (ID 1,
            // change attribute set), B (ID 2, not set) and a record whose change flag is set:
            // requesting 2 gives XSectChg false, and requesting 1 gives true.
            SetXSectionFromDbXSectionID(instance, xSec, xSectionID, xSec.BuildForm);

            // The final build forms and points come from every form in the full list whose change
            // attribute agrees with XSectChg, not only from the requested form. Continuing the
            // example, a request for 2 yields B's points and a request for 1 yields A's.
            if (xSec.XSectChg)
            {
                xSec.BuildForm.Clear();
                foreach (DbBuildForm buildForm in buildFormList)
                {
                    if (buildForm.CheckAttributesXSectChg(instance.DBConnection))
                    {
                        SetComposedPoint(instance, xSec, buildForm);
                        xSec.BuildForm.Add(buildForm);
                    }
                }
            }
            else
            {
                // An unchanged section takes the forms that fail CheckAttributesXSectChg, which in
                // the example is B.
                xSec.BuildForm.Clear();
                foreach (DbBuildForm buildForm in buildFormList)
                {
                    if (buildForm.CheckAttributesXSectChg(instance.DBConnection) == false)
                    {
                        SetComposedPoint(instance, xSec, buildForm);
                        xSec.BuildForm.Add(buildForm);
                    }
                }
            }

        }

        /// <summary>
        /// 構成線リストの構成点を求める(標準横断用)
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">横断選択情報</param>
        /// <param name="buildForm">選択構成線</param>
        private static void SetComposedPoint(DataCenter instance, XSection xSec, DbBuildForm buildForm)
        {
            // Does the same work as SetComposedPoint_WithoutMeasuredCheck; no measure-point flags
            // are set on this path.
            SetComposedPoint_WithoutMeasuredCheck(instance, xSec, buildForm);
        }

        /// <summary>
        /// 構成線リストの構成点を求める(標準横断用)
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">横断選択情報</param>
        /// <param name="buildform">選択構成線</param>
        private static void SetComposedPoint_WithoutMeasuredCheck(DataCenter instance, XSection xSec, DbBuildForm buildform)
        {
            //-----------------------------
            // モジュール変数の初期化
            //-----------------------------
            xSec.StructureType = instance.JobInfo.StructureType;
            // Structure type and alignment validity are copied onto the section on every call, so
            // once per build form.
            xSec.AlignmentValid = instance.AlignmentValid;

            // Points are loaded from the database by build form ID, in the order that call returns
            // them.
            List<DbComposedPnt> resultList = DbComposedPnt.GetComposedPntListFromDB(
                instance.DBConnection, buildform.BuildFormID);
            for (int j2 = 0; j2 < resultList.Count; j2++)
            {
                ComposedPoint composedPoint = new ComposedPoint(resultList[j2]);
                // Coordinates are computed from the section's centre and tangent, so
                // SetXSectionFromDbXSectionID must have run first.
                XSectionControl.CalcComposedPointCoordinate(xSec, resultList[j2], composedPoint, instance.AlignmentValid);

                // When the current XSectType has at least one template, the database version and
                // the first template drive ChangeComponentType for every point. With no templates,
                // points keep their stored type.
                if (instance.XSectType.DbTemplateList.Count > 0)
                {
                    ChangeComponentType(instance.DBConnection.GetDatabaseVersion(), instance.XSectType.DbTemplateList[0], composedPoint);
                }

                xSec.ComposedPoints.Add(composedPoint);
            }

            // The centre point is searched in the whole accumulated list, so when there are
            // several build forms the first centre point among all forms added so far wins.
            xSec.CenterComposedPoint = xSec.ComposedPoints.Find((ComposedPoint cp) =>
            {
                return cp.LocationType == LocationType.CenterComposedPoint;
            });
            if (xSec.CenterComposedPoint == null)
            {
                // When no centre point exists, a default ComposedPoint is set. Unlike
                // SetCenterComposedPoint, nothing on it is filled in here.
                xSec.CenterComposedPoint = new ComposedPoint();
            }
        }

        /// <summary>
        /// 指定した距離にある横断杭名称を返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="cumlativeDist">累積距離</param>
        /// <param name="stationNo">STA番号</param>
        /// <param name="addDistance">加算距離</param>
        /// <returns>空文字列or横断杭名称</returns>
        public static string GetXsectionName(DataCenter instance, Distance cumlativeDist, out int stationNo, out Distance addDistance)
        {
            // Outputs start at zero, so a failed station calculation returns an empty name with
            // station 0 and added distance 0.
            stationNo = 0;
            addDistance = (Distance)0d;
            NumberPoint no = new NumberPoint(instance.Horizontal, instance.BrakeList);
            if (no.CalcStationNo(cumlativeDist) == false)
            {
                return string.Empty;
            }
            stationNo = no.StationNO;
            addDistance = no.AddDist;
            // Station text formatted with the road prefix from RoadInfoPrmIO.
            return no.ToString(RoadInfoPrmIO.GetPrefix(instance));
        }

        /// <summary>
        /// 指定した距離にある横断杭名称を返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="stationNo">STA番号</param>
        /// <param name="addDist">加算距離</param>
        /// <returns>空文字列or横断杭名称</returns>
        public static string GetXsectionName(DataCenter instance, int stationNo, Distance addDist)
        {
            // A missing added distance counts as zero; station 5 with no added distance is treated
            // as station 5 plus 0.
            if (!addDist.HasValue)
            {
                addDist = (Distance)0d;
            }
            NumberPoint no = new NumberPoint(instance.Horizontal, instance.BrakeList);
            // The station is converted to a cumulative distance and the name is looked up at that
            // distance. A failed conversion yields an empty string.
            if (no.CalcCumulativeDist(stationNo, addDist))
            {
                // The instance is not passed on. The lookup overload builds its own
                // RoadCadComponent and, for a centre name, uses the DataCenter of a new
                // DataCenterComponent.
                return GetXsectionName(no.CumulativeDist);
            }
            return string.Empty;
        }
        /// <summary>
        /// 指定した距離にある横断杭名称を返す
        /// </summary>
        /// <param name="cumlativeDist">累積距離</param>
        /// <returns>空文字列or横断杭名称</returns>
        public static string GetXsectionName(Distance cumlativeDist)
        {
            // ロードCADコンポーネントが持っている横断情報から名称を探し、
            // 見つからなければ中心杭名称の作成を行う
            IContainer components = null;
            // The container exists only to host the RoadCadComponent for this lookup and is
            // disposed once the scan ends.
            components = new Container();
            RoadCadComponent rc = new RoadCadComponent(components);

            string output = string.Empty;
            // The first section whose cumulative distance equals the target under
            // RoundCalc.Compare supplies the name. For example, with sections at 100 and 120 and a
            // target of 120, the second section's name is returned.
            foreach (var item in rc.RoadCadControl.XSectionDataAll)
            {
                if (RoundCalc.Compare(item.XSection.CumulativDist, cumlativeDist) == 0)
                {
                    output = item.XSection.Name;
                    break;
                }
            }
            components.Dispose();

            // An empty result falls back to the centre-stake name at that distance. This happens
            // when no section matched and also when the matching section's name is empty.
            if (output == string.Empty)
            {
                output = XSectionControl.GetCenterName(new DataCenterComponent().DataCenter, cumlativeDist);
            }
            return output;
        }

        /// <summary>
        /// XSectionのコピー(新規作成ではなく)
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="input">入力されたXSection</param>
        /// <returns>XSection</returns>
        public static XSection CopyXSection(DataCenter instance, XSection input)
        {
            // The copy is rebuilt from the database by the input's section ID rather than by
            // copying fields, so its points are recomputed. It shares the input's BuildForm list
            // object, and a null BuildForm triggers the fallback path with its message.
            XSection output = new XSection();
            XSectionControlEx.SetSelectedXSectionData(instance, output, input.DbXSection.XSectionID, input.BuildForm);
            return output;
        }

        /// <summary>
        /// 引数で渡されたXSectionをジオメトリ内部のXSectionに変更
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="dbXSection">横断杭テーブル</param>
        /// <param name="mode">trueはSetSelectedXSectionDataをコールする、falseはコールしない</param>
        /// <param name="xsectType">XSection設計情報</param>
        /// <returns>XSection</returns>
        internal static List<XSection> DbXSectionToXSections(DataCenter instance, DbXSection dbXSection, bool mode, XSectType xsectType)
        {
            // The base class expands one stored record into the sections for the given XSectType.
            List<XSection> list = XSectionControl.XSectionByXSectType(instance, dbXSection, xsectType);
            // With mode true, each section is rebuilt with coordinates and composed points. With
            // mode false, the sections are returned exactly as the base class produced them.
            if (mode == true)
            {
                foreach (var item in list)
                {
                    XSectionControlEx.SetSelectedXSectionData(instance, item, item.DbXSection.XSectionID, item.BuildForm);
                }
            }
            return list;
        }

        /// <summary>
        /// 指定した横断杭を返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="buildFormID">検索対象ID</param>
        /// <returns>XSection</returns>
        public static XSection GetXSection(DataCenter instance, int buildFormID)
        {
            // The build form is looked up first to learn which section it belongs to; an unknown
            // ID returns null.
            DbBuildForm buildForm = DbBuildForm.SearchDB(instance.DBConnection, buildFormID);
            if (buildForm != null)
            {
                XSection ret = new XSection();
                // Uses the single-form overload, so XSectChg follows this build form's change
                // attribute.
                XSectionControlEx.SetSelectedXSectionData(instance, ret, buildForm.XSectionID, buildFormID);
                return ret;
            }
            return null;
        }

        /// <summary>
        /// ジオメトリ内部のXSection情報をマスタ設定を再構築して返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="mode">XSectionのセットをコールする</param>
        /// <param name="xsectType">横断設計種別</param>
        /// <returns>対象座標の横断基準高リスト</returns>
        private static List<XSection> GetXsectionList(DataCenter instance, bool mode, XSectType xsectType)
        {
            List<XSection> output = new List<XSection>();
            // A null record list produces an empty result rather than null.
            List<DbXSection> itemList = XSectionControl.GetDbXSectionList(instance);
            if (itemList != null)
            {
                for (int i = 0; i < itemList.Count; ++i)
                {
                    // この中でmodeがTRUEの場合SetSelectedXSectionDataがコールされてる
                    List<XSection> dbXsec = DbXSectionToXSections(instance, itemList[i], mode, xsectType);
                    output.AddRange(dbXsec);
                }
            }
            return output;
        }

        /// <summary>
        /// 指定された範囲内にある横断杭リストを返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="cumulativDistStart">累積距離(開始)</param>
        /// <param name="cumulativDistEnd">累積距離(終了)</param>
        /// <param name="attribute">属性条件(未使用の場合はゼロ)</param>
        /// <param name="xsectType">横断設計データ(内部で使用)</param>
        /// <returns>横断杭リスト</returns>
        public static List<XSection> GetXsectionList(DataCenter instance, Distance cumulativDistStart, Distance cumulativDistEnd, int attribute, XSectType xsectType)
        {
            // Both bounds and every section distance pass through RoundCalc.Round, so boundary
            // comparisons ignore differences that the rounding removes.
            Distance cumulativStart = RoundCalc.Round(cumulativDistStart);
            Distance cumulativEnd = RoundCalc.Round(cumulativDistEnd);

            List<XSection> output = new List<XSection>();

            // GetXsectionList内部でSetSelectedXSectionDataをコールしている
            List<XSection> xsectionList = GetXsectionList(instance, true, xsectType);

            // The list was fully computed, coordinates and points included, before this filter
            // runs, so the cost grows with the total number of sections rather than with the
            // number inside the range.
            for (int i = 0; i < xsectionList.Count; ++i)
            {
                Distance cumulativeDist = RoundCalc.Round(xsectionList[i].DbXSection.CumulativeDist);
                // The range is inclusive at both ends; a start of 100 and an end of 200 keep
                // sections at exactly 100 and 200.
                if ((double)cumulativStart <= (double)cumulativeDist && (double)cumulativeDist <= (double)cumulativEnd)
                {
                    // Attribute 0 turns the filter off. Otherwise a section is kept when it shares
                    // at least one bit with the filter; for example, filter 6 keeps Attributes 4
                    // and drops Attributes 1.
                    if (attribute == 0 || (xsectionList[i].Attributes & attribute) != 0)
                    {
                        output.Add(xsectionList[i]);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// 属性条件を見ず、設定されているすべての横断杭を座標計算や構成点設定なしで返す
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xsectType">横断設計データ</param>
        /// <returns>横断杭リスト</returns>
        public static List<XSection> GetXSectionListWithoutCoordinate(DataCenter instance, XSectType xsectType)
        {
            List<XSection> output = new List<XSection>();
            List<DbXSection> itemList = XSectionControl.GetDbXSectionList(instance);
            if (itemList != null)
            {
                for (int i = 0; i < itemList.Count; ++i)
                {
                    // mode false skips SetSelectedXSectionData, so no coordinates or composed
                    // points are computed.
                    List<XSection> dbXsec = DbXSectionToXSections(instance, itemList[i], false, xsectType);
                    output.AddRange(dbXsec);
                }
            }
            return output;
        }

        /// <summary>
        /// STA&追加距離より累積距離を求める
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="stationNo">STA番号</param>
        /// <param name="addDistance">追加距離</param>
        /// <param name="xSec">横断選択情報</param>
        /// <returns>累積距離が求まった場合はtrue</returns>
        private static bool CalcCumulativDist(DataCenter instance, int stationNo, Distance addDistance, XSection xSec)
        {
            // A missing added distance counts as zero before both lookups.
            if (!addDistance.HasValue)
            {
                addDistance = (Distance)0d;
            }
            // Name and distance are computed separately from the same station and added distance.
            // Success depends only on whether the distance has a value; an empty name does not
            // make it fail.
            xSec.Name = GetXsectionName(instance, stationNo, addDistance);
            xSec.CumulativDist = XSectionControl.GetCumulativeDist(instance, stationNo, addDistance);
            xSec.AlignmentValid = instance.AlignmentValid;

            return xSec.CumulativDist.HasValue;
        }

        /// <summary>
        /// 累積距離より横断杭を計算して取得する
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="cumulativeDist">カレント累積距離</param>
        /// <param name="xSec">作成する横断杭のデータ型(代替名称、カレント累積距離、計算モードを指定してください)</param>
        /// <param name="xsectType">横断設計データ(内部で使用)</param>
        /// <returns>0:正常/1:異常/2:屈曲区間</returns>
        public static CalcResultStatus CalcXSection(DataCenter instance, Distance cumulativeDist, XSection xSec, XSectType xsectType)
        {
            // Same PVI rule as above: without a vertical alignment, no profile list is passed.
            List<DbPVIPnt> pviPntList = null;
            if (instance.Vertical.VerticalID != 0)
            {
                pviPntList = instance.PVIPntList;
            }

            // The caller's XSectChg is passed through, so it must be set on xSec before this call.
            RoadPositionInfo road = RoadCalculator.CalcCoordinate(
                cumulativeDist,
                (Distance)0d,
                instance.CoordinateControlList.ListEM,
                instance.CoordinateControlList.ListGM,
                pviPntList,
                instance.AlignmentValid,
                xSec.XSectChg);

            // Naming, angles, centre coordinate and composed points are all filled in by
            // SetXSection.
            return SetXSection(instance, ref xSec, road, xsectType);
        }

        /// <summary>
        /// 座標と距離(範囲)より累積距離を求め、横断杭データを作成
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="coord">座標</param>
        /// <param name="cumulativeBP">累積距離(範囲始点)</param>
        /// <param name="cumulativeEP">累積距離(範囲終点)</param>
        /// <param name="xSec">横断選択情報</param>
        /// <returns>0:正常/1:異常/2:屈曲区間</returns>
        public static CalcResultStatus CalcXSection(DataCenter instance, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, XSection xSec)
        {
            // Any exception thrown while searching or building becomes Error, so callers never see
            // it. xSec may already be partly updated by then.
            try
            {
                RoadPositionInfo searchPoint = new RoadPositionInfo();
                if (!RoadCalcu_SearchPoint(instance, coord, cumulativeBP, cumulativeEP, out searchPoint))
                {
                    return CalcResultStatus.Error;
                }

                // XSection is a class, so changes made through xSec reach the caller even though
                // this overload does not take it by ref. The data center's current XSectType is
                // used.
                return SetXSection(instance, ref xSec, searchPoint, instance.XSectType);
            }
            catch
            {
                return CalcResultStatus.Error;
            }
        }

        /// <summary>
        /// 構成線名称を連結して返す
        /// </summary>
        /// <param name="xsection">横断杭データ</param>
        /// <returns>テンプレートID順に"-"で連結した構成線名称</returns>
        internal static string GetBuildFormName(XSection xsection)
        {
            string name = string.Empty;
            if (xsection.BuildForm != null)
            {
                // The sort reorders the section's own list, so every later user sees the new
                // build-form order. Names are then joined in template order; forms named A and B
                // give "A-B", and a null list gives an empty string.
                xsection.BuildForm.Sort(DbBuildForm.CompareTemplateID);
                for (int i = 0; i < xsection.BuildForm.Count; ++i)
                {
                    if (i != 0)
                    {
                        name += "-";
                    }
                    name += xsection.BuildForm[i].Name;
                }
            }
            return name;
        }

        /// <summary>
        /// 2横断間の横断勾配(%)を距離按分で求める
        /// </summary>
        /// <param name="comp0">構成点(始点)</param>
        /// <param name="comp1">構成点(終点)</param>
        /// <param name="center0">中心構成点(始点)</param>
        /// <param name="center1">中心構成点(終点)</param>
        /// <param name="dist0x">始点からの距離</param>
        /// <param name="dist01">始点から終点までの距離</param>
        /// <returns>勾配(%)</returns>
        private static Distance CalcProportionalVPercent(DbComposedPnt comp0, DbComposedPnt comp1, DbComposedPnt center0, DbComposedPnt center1, Distance dist0x, Distance dist01)
        {
            // Each end's cross slope is height over offset measured from that end's own centre
            // point, in percent. A zero offset counts as 0% instead of dividing.
            Distance offset = comp1.CLOffset - center1.CLOffset;
            Distance height = comp1.H - center1.H;
            // For example, an offset of 4 and a height of -0.08 give -2%.
            double percent1 = (double)(offset == (Distance)0d ? (Distance)0d : height / offset * (Distance)100d);

            offset = comp0.CLOffset - center0.CLOffset;
            height = comp0.H - center0.H;
            double percent0 = (double)(offset == (Distance)0d ? (Distance)0d : height / offset * (Distance)100d);

            // Linear blend of the two slopes by dist0x over dist01. For example, slopes of -2% and
            // -3% with dist0x 5 and dist01 20 give -2 + (-1 × 5 / 20) = -2.25%.
            return (Distance)(double)((Distance)percent0 + (Distance)(percent1 - percent0) * dist0x / dist01);
        }

        /// <summary>
        /// ロードCADコンポーネントが持つ全横断データを返す
        /// </summary>
        /// <returns>XSectionデータリスト</returns>
        public static List<XSectionData> GetGlobalXSectionDataList()
        {
            // Each call creates a new RoadCadComponent in a new container and returns that
            // component's XSectionDataAll list.
            RoadCadComponent rc = new RoadCadComponent(new Container());
            return rc.RoadCadControl.XSectionDataAll;
        }

        /// <summary>
        /// 座標と距離(範囲)より累積距離を求め、横断杭データを作成
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="coord">対象となる座標</param>
        /// <param name="cumulativeBP">累積距離検索開始点</param>
        /// <param name="cumulativeEP">累積距離検索終了点</param>
        /// <param name="xSec">作成する横断杭のデータ型(代替名称、カレント累積距離、計算モードを指定してください)</param>
        /// <returns>0:正常/1:異常/2:屈曲区間</returns>
        public static CalcResultStatus CalcXSection(DataCenter instance, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, ref XSection xSec)
        {
            // Behaves like the overload without ref, since the section is mutated through its
            // reference either way.
            try
            {
                RoadPositionInfo searchPoint = new RoadPositionInfo();
                if (!RoadCalcu_SearchPoint(instance, coord, cumulativeBP, cumulativeEP, out searchPoint))
                {
                    return CalcResultStatus.Error;
                }

                return SetXSection(instance, ref xSec, searchPoint, instance.XSectType); 
            }
            catch
            {
                return CalcResultStatus.Error;
            }
        }

        /// <summary>
        /// 座標と範囲指定による探索
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="coord">座標</param>
        /// <param name="cumulativeBP">累積距離検索開始点</param>
        /// <param name="cumulativeEP">累積距離検索終了点</param>
        /// <param name="searchPoint">検索結果格納用</param>
        /// <returns>RoadPositionInfoが正しく返された場合にTrue</returns>
        private static bool RoadCalcu_SearchPoint(DataCenter instance, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, out RoadPositionInfo searchPoint)
        {
            RoadPosition roadPosition = null;
            // An empty bound on either side makes the search run without a range. The search is
            // limited to the stretch only when both bounds are set.
            if (cumulativeBP == Distance.DataEmpty || cumulativeEP == Distance.DataEmpty)
            {
                roadPosition = RoadCalc.CalcAsBuilt(instance, coord, false);
            }
            else
            {
                roadPosition = RoadCalc.CalcAsBuilt(instance, coord, cumulativeBP, cumulativeEP, false);
            }

            // When no road position is found, an empty info object and false are returned, which
            // callers turn into Error.
            if (roadPosition == null)
            {
                searchPoint = new RoadPositionInfo();
                return false;
            }

            searchPoint = roadPosition.GetRoadPositionInfo();

            // A found position is accepted only when it carries a cumulative distance.
            return !(searchPoint.CumulativeDist == Distance.DataEmpty);
        }

        /// <summary>
        /// 横断杭のセット
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSec">用地幅杭オブジェクト</param>
        /// <param name="searchPoint">道路位置情報構造体</param>
        /// <param name="xsectType"></param>
        /// <returns>0:正常/1:異常/2:屈曲区間</returns>
        private static CalcResultStatus SetXSection(DataCenter instance, ref XSection xSec, RoadPositionInfo searchPoint, XSectType xsectType)
        {
            //--------------------------
            // xSecへの設定
            //--------------------------
            int stationNo = -1;
            // Both values are overwritten through the out parameters. When the station calculation
            // fails they become 0 and 0, and the name is empty.
            Distance addDistance = Distance.DataEmpty;
            xSec.Name = GetXsectionName(instance, searchPoint.CumulativeDist, out stationNo, out addDistance);
            xSec.CumulativDist = searchPoint.CumulativeDist;
            xSec.StationNo = stationNo;
            xSec.AddDistance = addDistance;
            // Cleared here. Of the cases in CalcComposedPoint, only an exact distance match sets
            // it again from the stored section.
            xSec.ControlSect = false;

            //--------------------------
            // 方向角を線形範囲より決める
            //--------------------------
            xSec.TangentLineAngle = xSec.IsTangentPureAngle(instance.AlignmentValid) ? searchPoint.TangentPureAngle : searchPoint.TangentLineAngle;
            xSec.AlignmentValid = instance.AlignmentValid;

            //--------------------------
            // 中心杭座標作成
            //--------------------------
            if (instance.Vertical.VerticalID != 0)
            {
                // With a vertical alignment, the centre height comes from the PVI profile at this
                // distance, honouring the changed-state flag. Otherwise the search result's own Z
                // is kept, as in the branch below.
                xSec.CenterCoordinate = new Coordinate(
                    (double)searchPoint.CenterCoord.N,
                    (double)searchPoint.CenterCoord.E,
                    (double)RoadCalculator.CalcElevation(searchPoint.CumulativeDist, instance.PVIPntList, xSec.XSectChg)
                );
            }
            else
            {
                xSec.CenterCoordinate = new Coordinate(
                    (double)searchPoint.CenterCoord.N,
                    (double)searchPoint.CenterCoord.E,
                    (double)searchPoint.CenterCoord.Z
                );
            }

            // 基準計算方向を取得
            SetDirectionAngle(instance, xSec);

            //--------------------------
            // 構成点の算出
            //--------------------------
            return CalcComposedPoint(instance, ref xSec, xsectType);
        }

        /// <summary>
        /// 構成点の設定
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSection">横断杭オブジェクト</param>
        /// <param name="xsectType">横断設計データ</param>
        /// <returns>0:正常/1:異常/2:屈曲区間</returns>
        private static CalcResultStatus CalcComposedPoint(BaseDataCenter instance, ref XSection xSection, XSectType xsectType)
        {
            // Any null argument returns Error before the section is touched.
            if (instance == null || xSection == null || xsectType == null)
            {
                return CalcResultStatus.Error;
            }

            // Rounded once here and used for every comparison below.
            Distance cumulativeDist = RoundCalc.Round(xSection.CumulativDist);

            //--- 以下リストを初期化 --- 
            xSection.ComposedPoints = new List<ComposedPoint>();
            // The per-build-form lists are emptied here and refilled only on the interpolation
            // path.
            xSection.ComposedPntListByBuildForm.Clear();

            xSection.StructureType = instance.JobInfo.StructureType;

            int index = -1;
            // 全横断データリスト取得
            List<XSectionData> xSecList = GetGlobalXSectionDataList();
            // A null list counts as Error, while an empty list counts as Successful and leaves the
            // section without composed points.
            if (xSecList == null)
            {
                return CalcResultStatus.Error;
            }
            if (xSecList.Count == 0)
            {
                return CalcResultStatus.Successful;
            }

            // The cases are tried in order: exact match, single section, beyond the last, before
            // the first, then between two sections. Only the exact match copies ControlSect from
            // the stored section.
            if (SearchIndexControlXSection(cumulativeDist, xSecList, out index))
            {
                // 測点位置が標準横断
                if (!GetControlXSection(instance, xSecList, index, true, ref xSection))
                {
                    return CalcResultStatus.Error;
                }
                return CalcResultStatus.Successful;
            }

            // With only one stored section, every distance copies that section.
            if (xSecList.Count == 1)
            {
                if (!GetControlXSectionOne(instance, xSecList, ref xSection))
                {
                    return CalcResultStatus.Error;
                }

                return CalcResultStatus.Successful;
            }

            XSectionData xSecN = GetXSectionData(xSecList, xSecList.Count - 1);
            if (xSecN == null)
            {
                return CalcResultStatus.Error;
            }
            // The last and first entries are treated as the largest and smallest distances, so the
            // list is expected to be ordered by cumulative distance. A distance past the last
            // entry copies the last section.
            if ((double)cumulativeDist > (double)xSecN.XSection.CumulativDist)
            {
                // 累積距離が最大横断より大きい時の処理
                if (!GetControlXSection(instance, xSecList, xSecList.Count - 1, false, ref xSection))
                {
                    return CalcResultStatus.Error;
                }
                return CalcResultStatus.Successful;
            }

            // A distance before the first entry copies the first section, again without taking its
            // ControlSect.
            if ((double)cumulativeDist < (double)xSecList[0].XSection.CumulativDist)
            {
                // 累積距離が最小横断より小さい時の処理
                if (!GetControlXSection(instance, xSecList, 0, false, ref xSection))
                {
                    return CalcResultStatus.Error;
                }
                return CalcResultStatus.Successful;
            }

            // 含まれる区間を見つけて計算する
            CalcResultStatus retStatus;
            // By this point the distance lies strictly between the first and last entries, so the
            // index found is from 1 to Count-1, and entries index-1 and index bracket the
            // distance.
            if (SearchIndexUserXSection(cumulativeDist, xSecList, out index))
            {
                // 計算中にエラーが出た場合は簡易的な算定を行う
                try
                {
                    retStatus = CalcUserXSection(instance, xSecList, index, ref xSection);
                }
                catch
                {
                    // When CalcUserXSection throws, SafetyCalc fills the points with a simpler
                    // estimate, but the status returned is still Error.
                    SafetyCalc(instance, xSection, index, xSecList, xsectType);
                    retStatus = CalcResultStatus.Error;
                }
            }
            else
            {
                // 含むことができなかった時にエラーになる
                return CalcResultStatus.Error;
            }

            return retStatus;
        }

        /// <summary>
        /// XSectionデータリスト内よりcumulativeDistが一致するindexを取得
        /// </summary>
        /// <param name="cumulativeDist">対象距離</param>
        /// <param name="xSecList">XSectionデータリスト</param>
        /// <param name="index">XSectionデータリストのインデックス</param>
        /// <returns>対象のインデックスがあればTrue</returns>
        private static bool SearchIndexControlXSection(Distance cumulativeDist, List<XSectionData> xSecList, out int index)
        {
            // Returns the first entry whose distance matches under RoundCalc.Compare. Entries with
            // a null XSection are skipped.
            index = -1;

            if (cumulativeDist == Distance.DataEmpty || xSecList == null)
            {
                return false;
            }

            for (int i = 0; i < xSecList.Count; i++)
            {
                XSection xSection = xSecList[i].XSection;

                if ((xSection != null) && (RoundCalc.Compare(cumulativeDist, xSection.CumulativDist) == 0))
                {
                    index = i;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// XSectionデータリスト内よりcumulativDistが含まれるindexを取得
        /// </summary>
        /// <param name="cumulativeDist">対象距離</param>
        /// <param name="xSecList">XSectionデータリスト</param>
        /// <param name="index">XSectionデータリストのインデックス</param>
        /// <returns>対象のインデックスがあればTrue</returns>
        private static bool SearchIndexUserXSection(Distance cumulativeDist, List<XSectionData> xSecList, out int index)
        {
            index = -1;

            if (cumulativeDist == Distance.DataEmpty || xSecList == null)
            {
                return false;
            }

            for (int i = 0; i < xSecList.Count; i++)
            {
                // Returns the first index above 0 whose distance exceeds the target. For example,
                // with distances 0, 50 and 100 and a target of 70, the index is 2, so the segment
                // runs from 50 to 100. At i = 0 the index is recorded but not returned.
                if ((double)cumulativeDist < (double)xSecList[i].XSection.CumulativDist)
                {
                    index = i;
                    if (i != 0)
                    {
                        return true;
                    }
                }
            }

            // When no entry above index 0 is larger and there are at least two sections, the index
            // falls back to 1 or to the last entry, depending on the first entry. A single section
            // returns false.
            if (xSecList.Count > 1)
            {
                if ((double)cumulativeDist < (double)xSecList[0].XSection.CumulativDist)
                {
                    index = 1;
                }
                else
                {
                    index = xSecList.Count - 1;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 横断杭が1本のみの場合の処理
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSecList">XSectionデータリスト</param>
        /// <param name="xSection">横断杭データ</param>
        /// <returns>処理が成功したらTrue</returns>
        private static bool GetControlXSectionOne(BaseDataCenter instance, List<XSectionData> xSecList, ref XSection xSection)
        {
            if (xSecList == null || xSection == null)
            {
                return false;
            }

            Distance xsectionCumulativDist = xSection.CumulativDist;
            // The section needs a cumulative distance; without one, nothing is copied.
            if (xsectionCumulativDist == Distance.DataEmpty)
            {
                return false;
            }

            // Copies entry 0 without taking its ControlSect.
            if (!GetControlXSection(instance, xSecList, 0, false, ref xSection))
            {
                return false;
            }

            if (xSection == null)
            {
                return false;
            }

            // Uses exact equality, not RoundCalc. With the single-entry list that
            // CalcComposedPoint passes in, idx is 0 or -1, so ControlSect ends false.
            int idx = xSecList.FindIndex(xsec => xsec.XSection.CumulativDist == xsectionCumulativDist);
            if (idx <= 0)
            {
                xSection.ControlSect = false;
            }

            return true;
        }

        /// <summary>
        /// 用地幅杭を算出
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSecList">XSectionデータリスト</param>
        /// <param name="i">算出する要素</param>
        /// <param name="xSection">横断杭データ</param>
        /// <returns>正常に計算した場合はsuccessfulとなる</returns>
        private static CalcResultStatus CalcUserXSection(BaseDataCenter instance, List<XSectionData> xSecList, int i, ref XSection xSection)
        {
            // N is the stored section after the target distance, and P is the section before it;
            // each must have a build-form list.
            XSectionData xSecDataN = GetXSectionData(xSecList, i);
            if (xSecDataN == null || xSecDataN.XSection == null || xSecDataN.XSection.BuildForm == null)
            {
                return CalcResultStatus.Error;
            }

            XSectionData xSecDataP = GetXSectionData(xSecList, i - 1);
            if (xSecDataP == null || xSecDataP.XSection == null || xSecDataP.XSection.BuildForm == null)
            {
                return CalcResultStatus.Error;
            }


            // 屈曲点を跨いでいるかを判定して計算を行う
            CalcResultStatus retStatus = CalcResultStatus.Successful;
            // A bend at either bracketing section marks the result Bend, but the interpolation
            // still runs and fills the points.
            if (XSectionControl.CheckBend(instance, xSecDataN.XSection.CumulativDist))
            {
                retStatus = CalcResultStatus.Bend;
            }
            else if (XSectionControl.CheckBend(instance, xSecDataP.XSection.CumulativDist))
            {
                retStatus = CalcResultStatus.Bend;
            }

            // Loops over N's build forms. A form with bit 1 set in its attributes is skipped
            // unless the job is a design-data job.
            List<DbBuildForm> buildForms = new List<DbBuildForm>();
            List<ComposedPoint> compList = new List<ComposedPoint>();

            // 検索区間にて横断形状を作成する
            foreach (DbBuildForm xf in xSecDataN.XSection.BuildForm)
            {
                // 設計データのジョブ以外では属性1を持つ構成線は計算しない
                if (instance.IsDesignDataJob() || (xf.Attributes & 1) == 0)
                {
                    // 構成点を取得
                    List<DbComposedPnt> compPointsEP = GetDbComposedPntList(xSecDataN, xf);

                    // compPointsEP holds this form's points in N, with heights relative to N's
                    // centre. A form with no points yields null, which makes the code match below
                    // fail and the method return Error.
                    List<ComposedPointData> compDatasN = new List<ComposedPointData>();
                    List<ComposedPointData> compDatasP = new List<ComposedPointData>();

                    // P's counterpart is found by template ID, otherwise as all same-named forms.
                    // When there is no counterpart, compDatasP stays empty and this form is
                    // skipped below.
                    if (!GetComposedPoints(xSecDataP, xf, ref compDatasP))
                    {
                        return CalcResultStatus.Error;
                    }

                    // P's points are trimmed to codes also present in N, and then N's points to
                    // codes present in P, so both sides end with the same code set. For example, P
                    // codes 1, 2, 3 and N codes 2, 3, 4 leave codes 2 and 3 on each side.
                    if (!SearchComposedPointDataList(compPointsEP, ref compDatasP))
                    {
                        return CalcResultStatus.Error;
                    }
                    if (!SearchDbComposedPntList(compDatasP, ref compPointsEP, ref compDatasN))
                    {
                        return CalcResultStatus.Error;
                    }

                    if (compDatasP.Count > 0)
                    {
                        // 計算
                        List<ComposedPointData> calculatedResults = new List<ComposedPointData>();
                        // CalcMain interpolates the matched point pairs at the target distance
                        // into calculatedResults.
                        XSectionControl.CalcMain(instance, compDatasP, compDatasN, xSecDataP.XSection, xSecDataN.XSection, xSection.CumulativDist, calculatedResults);

                        // 計算した結果
                        SetXSectionComposedPntListByBuildForm(calculatedResults, ref compList, ref xSection);
                        SetBuildForm(xSecDataP, compList, ref buildForms);
                    }
                }
            }

            // BuildForm's contents are replaced in place by P's forms that contributed points.
            xSection.BuildForm.Clear();
            xSection.BuildForm.AddRange(buildForms);

            // 構成点セット
            SetComposedPoints(instance, compList, ref xSection);
            // Points have received coordinates on this section; the centre point is then found or
            // synthesized.
            SetCenterComposedPoint(ref xSection);

            return retStatus;
        }

        /// <summary>
        /// 指定区間の構成点を算出
        /// </summary>
        /// <param name="xSecDataBP">XSectionデータ(始点)</param>
        /// <param name="buildFormEP">構成線線型(終点)</param>
        /// <param name="cmpDatasBP">計測点データ(始点)</param>
        /// <returns>成功したらTrue</returns>
        private static bool GetComposedPoints(XSectionData xSecDataBP, DbBuildForm buildFormEP, ref List<ComposedPointData> cmpDatasBP)
        {
            // A template-ID match takes precedence over a name match.
            DbBuildForm buildFormBP = FindBuildFormID(xSecDataBP, buildFormEP);
            if (buildFormBP == null)
            {
                // 始点にIDが見つからないなら名称で検索
                List<DbBuildForm> buildFormsBP = FindBuildFormName(xSecDataBP, buildFormEP);
                // When no form of the same name exists either, true is returned with the list
                // unchanged, so this form is skipped rather than treated as an error.
                if (buildFormsBP == null || buildFormsBP.Count == 0)
                {
                    //存在しなかった時もスルー
                    return true;
                }
                // Points of several same-named forms are appended together. A matched form without
                // points makes the whole call return false.
                if (!GetComposedPointDataList(xSecDataBP, buildFormsBP, ref cmpDatasBP))
                {
                    return false;
                }
            }
            else
            {
                // 始点にIDが見つかったら使用
                if (!GetComposedPointDataList(xSecDataBP, buildFormBP, ref cmpDatasBP))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// cmpDatasBPの中からcmpPointsEPと名称が一致するものだけを残す
        /// </summary>
        /// <param name="cmpPointsEP">構成点名称(終点)</param>
        /// <param name="cmpDatasBP">計測点データ(始点)</param>
        /// <returns></returns>
        private static bool SearchComposedPointDataList(List<DbComposedPnt> cmpPointsEP, ref List<ComposedPointData> cmpDatasBP)
        {
            List<ComposedPointData> cmpOut = null;
            // The match is on point code, not on name. On success the caller's list object is
            // refilled in place, so its reference stays valid.
            if (!FindNameComposedPointData(cmpDatasBP, cmpPointsEP, out cmpOut))
            {
                return false;
            }

            if (cmpOut != null)
            {
                cmpDatasBP.Clear();
                cmpDatasBP.AddRange(cmpOut);
            }
            return true;
        }

        /// <summary>
        /// cmpPointsEPの中からcmpDatasBPの名称と一致するものだけを残し、cmpDatasEPを作成する
        /// </summary>
        /// <param name="cmpDatasBP">計測点データ(始点)</param>
        /// <param name="cmpPointsEP">構成点名称(終点)</param>
        /// <param name="cmpDatasEP">算定名称(終点)</param>
        /// <returns></returns>
        private static bool SearchDbComposedPntList(List<ComposedPointData> cmpDatasBP, ref List<DbComposedPnt> cmpPointsEP, ref List<ComposedPointData> cmpDatasEP)
        {

            // Both lists must exist; a null EP point list, such as for a form without points,
            // returns false.
            if (cmpPointsEP == null || cmpDatasEP == null)
            {
                return false;
            }

            List<DbComposedPnt> cmpOut = null;
            if (!FindNameDbComposedPnt(cmpDatasBP, cmpPointsEP, out cmpOut))
            {
                return false;
            }
            if (cmpOut != null)
            {
                // EP points are trimmed in place, and EP data is rebuilt from them, replacing the
                // caller's cmpDatasEP object through ref.
                cmpPointsEP.Clear();
                cmpPointsEP.AddRange(cmpOut);
                cmpDatasEP = XSectionControl.SetComposedPntData(cmpPointsEP);
            }

            return true;
        }

        /// <summary>
        /// 計算結果の構成点を格納
        /// </summary>
        /// <param name="compDataList">構成点リスト</param>
        /// <param name="compList">変換した構成点リスト</param>
        /// <param name="xSection">横断杭データ</param>
        /// <returns>成功したらTrue</returns>
        private static bool SetXSectionComposedPntListByBuildForm(List<ComposedPointData> compDataList, ref List<ComposedPoint> compList, ref XSection xSection)
        {
            if (compDataList == null || compList == null || xSection == null)
            {
                return false;
            }

            // Heights are converted by SetComposedPntHeight; a null result returns false and
            // leaves compList untouched.
            List<ComposedPoint> outputPointList = XSectionControl.SetComposedPntHeight(compDataList);

            if (outputPointList == null)
            {
                return false;
            }

            // コードが重複しない構成点のみ追加
            foreach (ComposedPoint cp in outputPointList)
            {
                // On duplicate codes, the first form wins. For example, if form 1 yields codes 10
                // and 11 and form 2 yields 11 and 12, compList holds 10, 11 (from form 1) and 12.
                if (compList.Find(cp1 => cp1.Code == cp.Code) == null)
                {
                    compList.Add(cp);
                }
            }

            if (xSection.ComposedPntListByBuildForm == null)
            {
                xSection.ComposedPntListByBuildForm = new List<List<ComposedPoint>>();
            }
            // The per-form list keeps the whole output, duplicates included, adding one entry per
            // call.
            xSection.ComposedPntListByBuildForm.Add(outputPointList);

            return true;
        }

        /// <summary>
        /// 構成点が含まれていたら始点にbuildFormを格納する
        /// </summary>
        /// <param name="xSecDataBP">XSectionデータ(始点)</param>
        /// <param name="compList">構成点リスト</param>
        /// <param name="buildForms">構成線線型(始点)</param>
        /// <returns>成功したらTrue</returns>
        private static bool SetBuildForm(XSectionData xSecDataBP, List<ComposedPoint> compList, ref List<DbBuildForm> buildForms)
        {
            if (xSecDataBP == null || xSecDataBP.XSection == null || compList == null)
            {
                return false;
            }

            // Each of P's forms is added once if any point in compList carries its BuildFormID.
            // Because compList accumulates across calls, earlier points are checked again, and the
            // duplicate test keeps each form only once.
            foreach (DbBuildForm buildForm in xSecDataBP.XSection.BuildForm)
            {
                List<ComposedPoint> find = compList.FindAll(pt => pt.BuildFormID == buildForm.BuildFormID);
                if (find != null && find.Count >= 1)
                {
                    if (buildForms == null)
                    {
                        buildForms = new List<DbBuildForm>();
                    }

                    List<DbBuildForm> have = buildForms.FindAll(bf => bf.BuildFormID == buildForm.BuildFormID);
                    if (have == null || have.Count == 0)
                    {
                        buildForms.Add(buildForm);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 指定したXSectionData要素を横断杭に格納(標準横断)
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="xSecList">XSectionデータリスト</param>
        /// <param name="index">XSectionデータリストのインデックス</param>
        /// <param name="mode">XSecList要素のControlSectを格納する場合にTrue</param>
        /// <param name="xSection">横断杭データ</param>
        /// <returns>成功したらTrue</returns>
        private static bool GetControlXSection(BaseDataCenter instance, List<XSectionData> xSecList, int index, bool mode, ref XSection xSection)
        {
            if (xSecList == null || xSection == null)
            {
                return false;
            }

            // An out-of-range index returns false and leaves the section unchanged.
            XSectionData xSecData = GetXSectionData(xSecList, index);
            if (xSecData == null)
            {
                return false;
            }

            // Copies of the source points, with heights made relative to the source section's
            // centre Z.
            List<DbComposedPnt> pntList = GetDbComposedPntList(xSecData);
            if (pntList != null)
            {
                foreach (DbComposedPnt pnt in pntList)
                {
                    ComposedPoint composedPoint = new ComposedPoint(pnt);
                    // Coordinates are recomputed from this section's centre and tangent.
                    // ComposedPoints must already exist, as CalcComposedPoint ensures.
                    XSectionControl.CalcComposedPointCoordinate(xSection, composedPoint, instance.AlignmentValid);
                    xSection.ComposedPoints.Add(composedPoint);
                }
            }

            SetCenterComposedPoint(ref xSection);
            // Callers pass true only for an exact distance match.
            if (mode)
            {
                xSection.ControlSect = xSecData.XSection.ControlSect;
            }

            // Build forms come from the XSectionData itself, not from the XSection inside it. IDs
            // already on the section are skipped.
            if (xSecData.BuildForm != null)
            {
                if (xSection.BuildForm == null)
                {
                    xSection.BuildForm = new List<DbBuildForm>();
                }
                foreach (DbBuildForm buildForm in xSecData.BuildForm)
                {
                    List<DbBuildForm> find = xSection.BuildForm.FindAll(bf => bf.BuildFormID == buildForm.BuildFormID);
                    if (find == null || find.Count == 0)
                    {
                        xSection.BuildForm.Add(buildForm);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// xSecDataX内のBuildFormからbuildFormと同じテンプレートIDのものを返す
        /// </summary>
        /// <param name="xSecDataX">XSectionデータ</param>
        /// <param name="buildForm">構成線線型</param>
        /// <returns>同じテンプレートIDの構成線</returns>
        private static DbBuildForm FindBuildFormID(XSectionData xSecDataX, DbBuildForm buildForm)
        {
            if (xSecDataX != null && xSecDataX.XSection != null && xSecDataX.XSection.BuildForm != null && buildForm != null)
            {
                // Returns the first form with the same TemplateID, or null if any input is
                // missing.
                return xSecDataX.XSection.BuildForm.Find(bf => bf.TemplateID == buildForm.TemplateID);
            }
            return null;
        }

        /// <summary>
        /// xSecDataX内のBuildFormからbuildFormと同名のものを返す
        /// </summary>
        /// <param name="xSecDataX">XSectionデータ</param>
        /// <param name="buildForm">構成線線型</param>
        /// <returns>同名の構成線リスト</returns>
        private static List<DbBuildForm> FindBuildFormName(XSectionData xSecDataX, DbBuildForm buildForm)
        {
            if (xSecDataX != null && xSecDataX.XSection != null && xSecDataX.XSection.BuildForm != null && buildForm != null)
            {
                // Returns every form with the same name, which may be an empty list.
                return xSecDataX.XSection.BuildForm.FindAll(bf => bf.Name == buildForm.Name);
            }
            return null;
        }

        /// <summary>
        /// xSectionListからindexの要素を返す
        /// </summary>
        /// <param name="xSectionList">XSectionデータリスト</param>
        /// <param name="index">XSectionデータリストのインデックス</param>
        /// <returns>XSectionデータ</returns>
        private static XSectionData GetXSectionData(List<XSectionData> xSectionList, int index)
        {
            // Out-of-range indexes return null, so callers can pass i-1 without checking the range
            // themselves.
            if (xSectionList != null && 0 <= index && index < xSectionList.Count)
            {
                return xSectionList[index];
            }
            return null;
        }

        /// <summary>
        /// xSecDataとbuildFormに該当する構成点リストを返す
        /// </summary>
        /// <param name="xSecData">XSectionデータ</param>
        /// <param name="buildForm">構成線線型</param>
        /// <returns>該当する構成点リスト</returns>
        private static List<DbComposedPnt> GetDbComposedPntList(XSectionData xSecData, DbBuildForm buildForm)
        {
            if (xSecData == null || buildForm == null)
            {
                return null;
            }

            List<DbComposedPnt> idPnt = GetDbComposedPntList(xSecData);
            List<DbComposedPnt> ret = null;
            if (idPnt != null)
            {
                for (int i = 0; i < idPnt.Count; ++i)
                {
                    DbComposedPnt pt = idPnt[i];
                    // Keeps the points whose BuildFormID matches. The result is null rather than
                    // empty when none match; for example, asking for form 5 when only form 7 has
                    // points gives null.
                    if (pt.BuildFormID == buildForm.BuildFormID)
                    {
                        if (ret == null)
                        {
                            ret = new List<DbComposedPnt>();
                        }
                        ret.Add(pt);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// xSecDataの構成点リストを返す
        /// </summary>
        /// <param name="xSecData">XSectionデータ</param>
        /// <returns>XSection内の構成点リスト</returns>
        private static List<DbComposedPnt> GetDbComposedPntList(XSectionData xSecData)
        {
            List<DbComposedPnt> output = null;
            // Returns null when the section has no composed points.
            if (xSecData != null && xSecData.XSection != null && xSecData.XSection.ComposedPoints != null)
            {
                foreach (ComposedPoint cp in xSecData.XSection.ComposedPoints)
                {
                    // 元の構成点を変更しないようコピーする
                    ComposedPoint cmp = new ComposedPoint(cp);

                    if (output == null)
                    {
                        output = new List<DbComposedPnt>();
                    }

                    // 中心杭からの相対高さにする
                    if (xSecData.XSection.CenterCoordinate.Z != Distance.DataEmpty)
                    {
                        // Heights become relative only when the centre Z is set; for example, H
                        // 105.2 with a centre Z of 100.0 becomes 5.2. When Z is empty, heights
                        // stay as stored.
                        cmp.ComposedPnt.H = cmp.ComposedPnt.H - xSecData.XSection.CenterCoordinate.Z;
                    }

                    output.Add(cmp.ComposedPnt);
                }
            }
            return output;
        }

        /// <summary>
        /// XSectionDataとDbBuildFormから引数を生成
        /// </summary>
        /// <param name="xSecData">XSectionデータ</param>
        /// <param name="buildForm1">構成線線型</param>
        /// <param name="cmpDatas0">XSectionData</param>
        /// <returns>成功したらTrue</returns>
        private static bool GetComposedPointDataList(XSectionData xSecData, DbBuildForm buildForm1, ref List<ComposedPointData> cmpDatas0)
        {
            // cmpDatas0 must already exist, because results are appended to it rather than
            // assigned.
            if (xSecData == null || buildForm1 == null || cmpDatas0 == null)
            {
                return false;
            }

            List<DbComposedPnt> compPoints = GetDbComposedPntList(xSecData, buildForm1);
            // A form without points returns false, which fails the whole interpolation for that
            // section.
            if (compPoints == null)
            {
                return false;
            }

            List<ComposedPointData> composedPointData = XSectionControl.SetComposedPntData(compPoints);
            if (composedPointData == null)
            {
                return false;
            }

            cmpDatas0.AddRange(composedPointData);
            return true;
        }

        /// <summary>
        /// XSectionDataとDbBuildFormから引数を生成
        /// </summary>
        /// <param name="xSecDataBP">XSectionデータ(始点)</param>
        /// <param name="buildFormsBP">構成線線型(始点)</param>
        /// <param name="cmpDatasBP">XSectionData(始点)</param>
        /// <returns>成功したらTrue</returns>
        private static bool GetComposedPointDataList(XSectionData xSecDataBP, List<DbBuildForm> buildFormsBP, ref List<ComposedPointData> cmpDatasBP)
        {
            if (xSecDataBP == null || buildFormsBP == null)
            {
                return false;
            }

            // Stops at the first failing form, leaving the earlier forms' data already appended.
            foreach (DbBuildForm b0 in buildFormsBP)
            {
                if (!GetComposedPointDataList(xSecDataBP, b0, ref cmpDatasBP))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// cmpDatasBPの中からcmpPointsEPの名称と一致するものが存在したらcmpOutに格納する
        /// </summary>
        /// <param name="cmpDatasBP">計測点データ(始点)</param>
        /// <param name="cmpPointsEP">構成点名称(終点)</param>
        /// <param name="cmpOut"></param>
        /// <returns>成功したらTrue</returns>
        private static bool FindNameComposedPointData(List<ComposedPointData> cmpDatasBP, List<DbComposedPnt> cmpPointsEP, out List<ComposedPointData> cmpOut)
        {
            // A new list is always assigned, even when false is returned.
            cmpOut = new List<ComposedPointData>();

            if (cmpPointsEP == null || cmpDatasBP == null)
            {
                return false;
            }

            foreach (ComposedPointData cp0 in cmpDatasBP)
            {
                // Keeps the start-side entries whose Code equals some end-side CPCode, preserving
                // start-side order.
                if (cmpPointsEP.Find(cp => cp.CPCode == cp0.Code) != null)
                {
                    cmpOut.Add(cp0);
                }
            }

            return true;
        }

        /// <summary>
        /// cmpPointsEPの中からcmpDatasBPの名称と一致するものが存在したらcmpOutに格納する
        /// </summary>
        /// <param name="cmpDatasBP">計測点データ(始点)</param>
        /// <param name="cmpPointsEP">構成点名称(終点)</param>
        /// <param name="cmpOut"></param>
        /// <returns>成功したらTrue</returns>
        private static bool FindNameDbComposedPnt(List<ComposedPointData> cmpDatasBP, List<DbComposedPnt> cmpPointsEP, out List<DbComposedPnt> cmpOut)
        {
            cmpOut = new List<DbComposedPnt>();

            if (cmpPointsEP == null || cmpDatasBP == null)
            {
                return false;
            }

            foreach (DbComposedPnt comp1 in cmpPointsEP)
            {
                // Keeps the end-side points whose CPCode appears on the start side, preserving
                // end-side order.
                if (cmpDatasBP.Find(cp => cp.Code == comp1.CPCode) != null)
                {
                    cmpOut.Add(comp1);
                }
            }

            return true;
        }

        /// <summary>
        /// 構成点リストをXSectionに格納する
        /// </summary>
        /// <param name="instance">ジオメトリへのポインタ</param>
        /// <param name="compList">構成点リスト.</param>
        /// <param name="xSection">横断杭データ</param>
        /// <returns>成功したらTrue</returns>
        private static bool SetComposedPoints(BaseDataCenter instance, List<ComposedPoint> compList, ref XSection xSection)
        {
            if (instance == null || compList == null || xSection == null)
            {
                return false;
            }

            foreach (ComposedPoint cp in compList)
            {
                // Interpolated points are marked as neither control points nor measured points.
                cp.Control = false;
                cp.MeasuredFormCtrl = false;
                
                XSectionControl.CalcComposedPointCoordinate(xSection, cp, instance.AlignmentValid);

                // Appended after any points already on the section.
                xSection.ComposedPoints.Add(cp);
            }
            return true;
        }

        /// <summary>
        /// 横断杭内より中心杭を格納する
        /// </summary>
        /// <param name="xSection">横断杭データ</param>
        private static void SetCenterComposedPoint(ref XSection xSection)
        {
            // The first centre point in the list is used. If none exists, one is synthesized at
            // offset 0, with the centre's Z as height and the centre coordinate as position.
            xSection.CenterComposedPoint = xSection.ComposedPoints.Find(cp => cp.LocationType == LocationType.CenterComposedPoint);
            if (xSection.CenterComposedPoint == null)
            {
                xSection.CenterComposedPoint = new ComposedPoint();
                xSection.CenterComposedPoint.CLLength = (Distance)0d;
                xSection.CenterComposedPoint.Height = xSection.CenterCoordinate.Z;
                xSection.CenterComposedPoint.LocationType = LocationType.CenterComposedPoint;
                xSection.CenterComposedPoint.SlopeType = SlopeType.Main;
                xSection.CenterComposedPoint.Coordinate = new Coordinate(
                    (double)xSection.CenterCoordinate.N,
                    (double)xSection.CenterCoordinate.E,
                    (double)xSection.CenterCoordinate.Z);
            }
        }

        /// <summary>
        /// 計算部によりエラーが出た場合に簡易的に構成点を算出する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsection"></param>
        /// <param name="i"></param>
        /// <param name="xsecList"></param>
        /// <param name="xsectType"></param>
        private static void SafetyCalc(BaseDataCenter instance, XSection xsection, int i, List<XSectionData> xsecList, XSectType xsectType)
        {
            // Points of both bracketing sections are read afresh from the database by section ID.
            // i is at least 1, as SearchIndexUserXSection guarantees on this path.
            List<DbComposedPnt> pointX = XSectionControl.GetComposedPointListFromXSectionID(instance, xsecList[i].XSection.DbXSection.XSectionID, xsectType);
            List<DbComposedPnt> pointP = XSectionControl.GetComposedPointListFromXSectionID(instance, xsecList[i - 1].XSection.DbXSection.XSectionID, xsectType);

            for (int j = 0; j < pointX.Count; ++j)
            {
                var cmpX = pointX[j];

                // Centre point of the same build form in the next section, looked up again for
                // each point.
                DbComposedPnt pointX0 = pointX.Find(cp => cp.LocationType == LocationType.CenterComposedPoint && cp.BuildFormID == cmpX.BuildFormID);
                DbComposedPnt pointP0 = null;
                DbComposedPnt cmpP = null;
                // Points without a same-code partner in the previous section are skipped.
                int idxP = pointP.FindIndex(cp => cp.CPCode == cmpX.CPCode);
                if (idxP >= 0)
                {
                    cmpP = pointP[idxP];
                    // The centre is taken from the same form first, then from any centre point,
                    // and finally from a synthetic centre at offset 0 and height 0.
                    pointP0 = pointP.Find(cp => cp.LocationType == LocationType.CenterComposedPoint && cp.BuildFormID == cmpP.BuildFormID);
                    if (pointP0 == null)
                    {
                        pointP0 = pointP.Find(cp => cp.LocationType == LocationType.CenterComposedPoint);
                        if (pointP0 == null)
                        {
                            pointP0 = new DbComposedPnt();
                            pointP0.LocationType = LocationType.CenterComposedPoint;
                            pointP0.CLOffset = pointP0.H = (Distance)0d;
                        }
                    }
                    if (pointX0 == null)
                    {
                        pointX0 = pointX.Find(cp => cp.LocationType == LocationType.CenterComposedPoint);
                        if (pointX0 == null)
                        {
                            pointX0 = new DbComposedPnt();
                            pointX0.LocationType = LocationType.CenterComposedPoint;
                            pointX0.CLOffset = pointX0.H = (Distance)0d;
                        }
                    }
                    double centerOffsetP = (double)pointP0.CLOffset;
                    double centerHeightP = (double)pointP0.H;
                    double centerOffsetX = (double)pointX0.CLOffset;
                    double centerHeightX = (double)pointX0.H;
                    double offsetP = (double)(cmpP.CLOffset - pointP0.CLOffset);
                    double offsetX = (double)(cmpX.CLOffset - pointX0.CLOffset);

                    // xm is the segment length and xn the target's distance from the previous
                    // section; sections at 100 and 120 with a target of 110 give xm 20 and xn 10.
                    double xm = (double)(xsecList[i].XSection.CumulativDist - xsecList[i - 1].XSection.CumulativDist);
                    double xn = (double)(xsection.CumulativDist - xsecList[i - 1].XSection.CumulativDist);

                    // Centre offset and height are interpolated linearly by xn over xm.
                    double centerOffset = centerOffsetP + (centerOffsetX - centerOffsetP) * xn / xm;
                    double centerHeight = centerHeightP + (centerHeightX - centerHeightP) * xn / xm;

                    double offsetDiff = offsetX - offsetP;
                    double proportionalPercent = (double)CalcProportionalVPercent(cmpP, cmpX, pointP0, pointX0, (Distance)xn, (Distance)xm);

                    // Starts from a copy of the previous section's point and takes its code from
                    // the next section's point.
                    ComposedPoint composedC = ComposedPoint.CopyComposedPoint(cmpP);

                    // The offset from the centre is interpolated, and the height comes from the
                    // interpolated slope. For example, offsets 3 and 5 at ratio 0.5 give 4; slopes
                    // of -2% and -4% give -3%, so the height is -0.12. The interpolated centre
                    // offset and height are then added.
                    composedC.CLLength = (Distance)(offsetP + offsetDiff * xn / xm);
                    composedC.Height = composedC.CLLength * (Distance)proportionalPercent / (Distance)100d;

                    composedC.CLLength += (Distance)centerOffset;
                    composedC.Height += (Distance)centerHeight;

                    composedC.Code = cmpX.CPCode;
                    composedC.Control = false;
                    composedC.MeasuredFormCtrl = false;

                    XSectionControl.CalcComposedPointCoordinate(xsection, composedC, instance.AlignmentValid);

                    // Appended to whatever ComposedPoints already holds, including any points
                    // added before the exception.
                    xsection.ComposedPoints.Add(composedC);
                }
            }
            // The centre point is resolved once, after all points are added.
            SetCenterComposedPoint(ref xsection);
        }
        #endregion
    }
}
