/*
 * Resolves a supplied point name to positions on the road's centre line. A name is first matched
 * against element points in the coordinate control list, retrying with a trailing signed added
 * distance split off, and the matched point's coordinate is projected onto the horizontal
 * alignment to get a cumulative distance. Failing that, the name is parsed as a station number
 * plus added distance and turned into a cumulative distance through NumberPoint against the brake
 * list. The duplicate search repeats that station calculation under growing prefixes of the brake
 * list to collect each distinct cumulative distance the name can mean, sorted ascending.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 路線に関するユーティリティクラス
    /// </summary>
    public class RoadUtility
    {
        /// <summary>
        /// 渡された提供側の点名のうち、DBに保持されている中心線上の点と重複している点があるかどうか判定する
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="pointName">提供側の点名</param>
        /// <returns>渡された提供側の点名のうち、DBに保持されている中心線上の点と重複している点がある場合、True</returns>
        public static bool CheckNumberPointOnCenterLineDuplicate(DataCenter dc, string pointName)
        {
            // Only two or more candidate positions count as a duplicate; a null result (no match)
            // and a single position both return false.
            List<RoadPosition> nmPnt = GetNumberPointOnCenterLineDuplicate(dc, pointName);
            if (nmPnt != null)
            {
                if (nmPnt.Count > 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 渡された提供側の点名からDBに保持されている中心線上の点リストを返す（重複している場合複数戻ってくる代表点名を返す。）
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="pointName">提供側の点名</param>
        /// <returns>
        /// 渡された提供側の点名のうち、DBに保持されている中心線上の点と重複している点のlistを返す。(重複している場合複数戻ってくる点）
        /// 重複がなければ、一つの要素で返してくる。
        /// 保持されている中心線上の点がない場合は、Nullで返す。
        /// </returns>
        public static List<RoadPosition> GetNumberPointOnCenterLineDuplicate(DataCenter dc, string pointName)
        {
            // A null or empty name ends the search at once with null, the same value as no match.
            if (string.IsNullOrEmpty(pointName))
                return null;

            NumberPoint nmPnt = null;
            List<RoadPosition> rPntList = new List<RoadPosition>();

            // Any exception in the lookups is swallowed; positions already added to rPntList
            // survive and are still returned, sorted.
            try
            {
                RoadPointName roadData = new RoadPointName();

                //代表点検索
                nmPnt = GetNumberPoint_FromDB(dc, pointName);
                // A name that matches an element point yields a single entry; otherwise the name
                // is treated as station text.
                if (nmPnt == null)
                {
                    // This result only gates the search: null here ends it, and the NumberPoint
                    // itself is discarded when nmPnt is replaced below.
                    nmPnt = GetNumberPoint_FromStationInput(dc, pointName, Distance.DataEmpty);
                    //計算対象の代表値無し
                    if (nmPnt == null)
                        return null;

                    //入力された名前を名称と距離に分割、路線情報のポイントか再度チェック
                    roadData.CreateRoadData_FromPointName(pointName);
                    if (!roadData.CumulativeDist.HasValue)
                        return null;

                    // A station without an added distance is computed at the station itself, with
                    // 0 added.
                    if (!roadData.AddDist.HasValue)
                        roadData.AddDist = 0.0;

                    // カウーマリー計算 
                    RoadPosition rPnt = null;
                    // This first calculation runs with no brake list; its position is kept only
                    // when CalcCumulativeDist succeeds and SearchNearestDist returns null for the
                    // resulting cumulative distance.
                    nmPnt = new NumberPoint(dc.Horizontal, null);

                    // 入力された数から計算された追加距離が、ゼロの場合 && 代表点側で24断面の中心座標が更新がされていない 
                    if (nmPnt.CalcCumulativeDist((int)roadData.StationNO, roadData.AddDist))
                    {
                        if (NumberPoint.SearchNearestDist(nmPnt.CumulativeDist, dc.BrakeList) == null)
                        {
                            rPnt = RoadCalc.CalcCoordinate(dc, nmPnt.CumulativeDist, 0.0);
                            if (rPnt != null)
                                rPntList.Add(rPnt);
                        }
                    }

                    //暫定直線区間の時、6.25m毎に、代表値を作る場合がある。
                    //区画線区間且つ、B or A or B＋A距離の項目で代表値が生成されていないか、チェック  

                    List<DbBrake> breakList = new List<DbBrake>();
                    // Each pass adds one more brake, so pass i calculates with brakes 0 to i; the
                    // same station name can therefore land on a different cumulative distance
                    // under each prefix of the list.
                    for (int i = 0; i < dc.BrakeList.Count; i++)
                    {
                        breakList.Add(dc.BrakeList[i]);

                        nmPnt = new NumberPoint(dc.Horizontal, breakList);
                        //代表値計算（6.25m毎になるので、再度カウーマリー値を入力して再計算してもらう。）                      
                        if (nmPnt.CalcCumulativeDist((int)roadData.StationNO, roadData.AddDist))
                        {
                            DbBrake nextBreak = null;

                            // A candidate must lie before the next brake in the full list; the
                            // last pass has no next brake and accepts any result. For example,
                            // with the next brake at 150, a result of 160 is rejected.
                            if (i + 1 < dc.BrakeList.Count)
                                nextBreak = dc.BrakeList[i + 1];

                            //更新された代表値 が、次の測点のカウンマリー値より大きくなってた場合は無効の代表値。
                            if ((nextBreak == null) ||
                                (nextBreak.CumulativeDist > nmPnt.CumulativeDist))
                            {
                                // A distance that RoundCalc.Compare reports equal to one already
                                // collected, including the brake-free result above, is skipped so
                                // each position appears once.
                                if (rPntList.Find(po => RoundCalc.Compare(po.CumulativeDist, nmPnt.CumulativeDist) == 0) == null)
                                {
                                    rPnt = RoadCalc.CalcCoordinate(dc, nmPnt.CumulativeDist, 0.0);
                                    if (rPnt != null)
                                        rPntList.Add(rPnt);
                                }
                            }
                        }
                    }
                }
                else //座標系マネージャに登録されている代表値
                {
                    // An element point found by name gives one position, added as CalcCoordinate
                    // returns it.
                    RoadPosition rPnt = RoadCalc.CalcCoordinate(dc, nmPnt.CumulativeDist, 0.0);
                    rPntList.Add(rPnt);
                }
            }
            catch
            {
                //点名分割可能か試し、エラーなら無視
            }

            // No candidate gives null rather than an empty list, matching the early returns above.
            if (rPntList.Count == 0)
                return null;

            // カウーマリー値順でリストを並び替える。
            rPntList.Sort(CompareByCumulativeDist);

            return rPntList;
        }

        /// <summary>
        /// DBから受けとった 路線情報の点 をカウマリーの値で比較して、ソートする
        /// </summary>
        /// <param name="lhs">比較対象の点</param>
        /// <param name="rhs">比較対象の点</param>
        /// <returns>比較結果</returns>
        public static int CompareByCumulativeDist(RoadPosition lhs, RoadPosition rhs)
        {
            // Null entries sort before any position and two nulls compare equal, so Sort never
            // dereferences a null.
            if (lhs == null)
            {
                if (rhs != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (rhs == null)
                {
                    return 1;
                }
            }
            // Ascending by cumulative distance: positions at 140 and 120 end up ordered 120, 140.
            if (lhs.CumulativeDist < rhs.CumulativeDist)
            {
                return -1;
            }
            else if (lhs.CumulativeDist > rhs.CumulativeDist)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 渡された提供側の点名からDBに保持されている中心線上の点を返す。
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="pointName">提供側の点名</param>
        /// <returns>渡された提供側の点名から中心線上の座標を返す。
        /// 座標計算不可能だったり、該当点がない場合は、Nullで返す。</returns>
        public static NumberPoint GetNumberPointOnCenterLine(DataCenter dc, string pointName)
        {
            if (string.IsNullOrEmpty(pointName))
                return null;

            NumberPoint nmPnt = null;
            // Lookup order matches the duplicate search: element point by name first, then station
            // text. If either lookup throws, nmPnt is still null at that moment, so the method
            // returns null.
            try
            {
                nmPnt = GetNumberPoint_FromDB(dc, pointName);
                if (nmPnt == null)
                {
                    nmPnt = GetNumberPoint_FromStationInput(dc, pointName, Distance.DataEmpty);
                    if (nmPnt == null)
                        return null;
                }
            }
            catch
            {
                //点名分割可能か試し、エラーなら無視
            }
            return nmPnt;
        }


        /// <summary>
        /// 路線の形式を入力して、座標計算する
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="pointName">提供側の点名</param>
        /// <param name="addData">追加距離を入力</param>
        /// <returns>路線情報の形式 から 座標を算出する</returns>
        private static NumberPoint GetNumberPoint_FromStationInput(DataCenter dc, string pointName, Distance addData)
        {
            NumberPoint nmPnt = null;

            //カウンマリ値測点に接頭辞や路線番号を付けたものかどうか
            string prefix = RoadInfoPrmIO.GetPrefix(dc);

            Distance addDist = 0.0;
            // The name must be longer than the prefix; a name no longer than the prefix returns
            // null without being parsed.
            if (pointName.Length > prefix.Length) //prefixが入っている場合
            {
                RoadPointName roadData = new RoadPointName();

                roadData.CreateRoadData_FromPointName(pointName);

                if (roadData.Success)
                {
                    // The added distance parsed from the name is the base; a caller-supplied
                    // addData is added on top only when it has a value.
                    if (roadData.AddDist.HasValue)
                    {
                        addDist = roadData.AddDist;
                    }
                    if (addData.HasValue)
                    {
                        addDist = addDist + addData;
                    }

                    //カウーマリー計算 
                    nmPnt = new NumberPoint(dc.Horizontal, dc.BrakeList);
                    // 入力された数から計算された追加距離が、ゼロの場合 ;
                    if (nmPnt.CalcCumulativeDist((int)roadData.StationNO, addDist))
                    {
                        //接頭辞＋通常測点で代表値を求められた場合、代表値前粋測点より大きくなってはおかしい。
                        //製品に登録されていない型式の場合、代表値が求められるので、上記の場合は無効とする。
                        foreach (DbBrake brk in dc.BrakeList)
                        {
                            // Results whose parsed cumulative distance falls inside any brake's
                            // span are dropped. Each end is station number times IntervalMain plus
                            // its added distance; with IntervalMain 20, before 5 + 3 and after 7 +
                            // 0, the span runs from 103 up to but excluding 140, so a parsed 120
                            // gives null.
                            if ((brk.BeforStationNO * dc.Horizontal.IntervalMain + brk.BeforAddDist) <= roadData.CumulativeDist)
                            {
                                if (roadData.CumulativeDist < (brk.AfterStationNO * dc.Horizontal.IntervalMain + brk.AfterAddDist))
                                {
                                    nmPnt = null;
                                }
                            }
                        }
                    }
                }
            }

            return nmPnt;
        }

        /// <summary>
        /// 路線の形式を入力して、座標計算する
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="pointName">提供側の点名</param>
        /// <returns>路線情報の形式 から 座標を算出する</returns>
        private static NumberPoint GetNumberPoint_FromDB(DataCenter dc, string pointName)
        {
            NumberPoint nmPnt = null;

            //中心線系の点でヒットする可能性が高いので、こちらを先に
            nmPnt = SearchElementPnt(dc, pointName, Distance.DataEmpty);
            // The whole name is tried first; only when it matches nothing is a trailing signed
            // distance split off and the remaining name searched with that distance.
            if (nmPnt == null)
            {
                Distance addDist = Distance.DataEmpty;
                DivideAddDist(ref pointName, ref addDist);

                nmPnt = SearchElementPnt(dc, pointName, addDist);
            }
            return nmPnt;
        }


        /// <summary>
        /// 代表値の点名から追加距離を分離する。
        /// </summary>
        /// <param name="stationName">側点点名</param>
        /// <param name="addDist">追加距離</param>
        private static void DivideAddDist(ref string stationName, ref Distance addDist)
        {
            // The name is reversed so the regex finds the last + or - of the original. For
            // BC1+12.5 the reversed text is 5.21+1CB, the match is at 4, strAdd becomes +12.5 and
            // stationName becomes BC1.
            string strRev = PointNameUtility.StrRev(stationName);

            //逆に左から見て最初に＋or-か調べる
            Match match = Regex.Match(strRev, @"[+-]");
            string strAdd = string.Empty;
            if (match.Success)
            {
                strAdd = strRev.Substring(0, match.Index + 1);
                strAdd = PointNameUtility.StrRev(strAdd);
            }

            // With no sign, or when the tail does not parse as a distance, both ref arguments are
            // left unchanged, since Distance.Parse throws before either is assigned.
            if (strAdd != string.Empty)
            {
                try
                {
                    addDist = Distance.Parse(strAdd, ConstantData.DistanceUnit);
                    stationName = strRev.Substring(match.Index + 1, strRev.Length - strAdd.Length);
                    stationName = PointNameUtility.StrRev(stationName);
                }
                catch { }
            }
        }

        /// <summary>
        /// 代表値の点名から追加距離を分離する。
        /// </summary>
        /// <param name="dc">DataCenter</param>
        /// <param name="stationName">側点点名</param>
        /// <param name="addDist">追加距離</param>
        /// <returns>座標計算上の結果</returns>
        private static NumberPoint SearchElementPnt(DataCenter dc, string stationName, Distance addDist)
        {
            NumberPoint nmPnt = null;
            List<DbElementPnt> elementPnts = SearchDbByName(dc, stationName);
            // Only the first element point with the name is used.
            if ((elementPnts != null) && (elementPnts.Count > 0))
            {
                //　点座標から代表値を算出する
                Distance epsilon = 0.01;
                // The search range is the alignment's span widened by 0.01 at each end; an
                // alignment starting at 100 with length 500 is searched from 99.99 to 600.01.
                Distance startCumulativeDist = dc.Horizontal.CumulativeDist - epsilon;
                Distance endCumulativeDist = dc.Horizontal.CumulativeDist + dc.Horizontal.Length + epsilon;
                RoadPositionInfo info = RoadCalculator.SearchPoint(elementPnts[0].CoordValue,
                    startCumulativeDist,
                    endCumulativeDist,
                    dc.CoordinateControlList.ListEM,
                    dc.CoordinateControlList.ListGM,
                    dc.AlignmentValid);

                if (info != null)
                {
                    Distance cumulativeDist = info.CumulativeDist;

                    //代表値座標＋距離が遷移区間への距離値ならば、再計算
                    DbBrake brk = NumberPoint.SearchNearestOverDist(cumulativeDist, dc.BrakeList);
                    // When the brake from SearchNearestOverDist lies strictly between the
                    // projected distance and that distance plus addDist, the sum goes to
                    // CalcCumulativeDistForSP without being pinned by SetCumulativeDist. For a
                    // point at 200 with +30, a brake at 215 takes this path, while a brake at 250
                    // takes the else path and pins 230. A negative addDist never satisfies the
                    // test.
                    if ((brk != null) && (addDist != Distance.DataEmpty))
                    {
                        if ((cumulativeDist < brk.CumulativeDist) &&
                            (brk.CumulativeDist < cumulativeDist + addDist))
                        {
                            nmPnt = new NumberPoint(dc.Horizontal, dc.BrakeList);
                            nmPnt.CalcCumulativeDistForSP(cumulativeDist + addDist, dc.Horizontal.IntervalMain);
                        }
                        else
                        {
                            cumulativeDist = cumulativeDist + addDist;
                            nmPnt = new NumberPoint(dc.Horizontal, dc.BrakeList);
                            nmPnt.CalcCumulativeDistForSP(cumulativeDist, dc.Horizontal.IntervalMain);
                            //クロス点の距離を代表値とする
                            nmPnt.SetCumulativeDist(cumulativeDist);
                        }
                    }
                    else
                    {
                        // Without a brake or an added distance, the projected distance, plus
                        // addDist when given, is pinned as the result.
                        if (addDist != Distance.DataEmpty)
                        {
                            cumulativeDist = cumulativeDist + addDist;
                        }
                        nmPnt = new NumberPoint(dc.Horizontal, dc.BrakeList);
                        nmPnt.CalcCumulativeDistForSP(cumulativeDist, dc.Horizontal.IntervalMain);
                        //クロス点の距離を代表値とする
                        nmPnt.SetCumulativeDist(cumulativeDist);
                    }
                }
            }

            return nmPnt;
        }

        /// <summary>
        /// ヒットした点名リストを見つける。
        /// </summary>
        /// <param name="dc">dataCenter</param>
        /// <param name="stationName">点名</param>
        /// <returns>在した点名リストを見つける。</returns>
        private static List<DbElementPnt> SearchDbByName(DataCenter dc, string stationName)
        {
            // Null only when ListEM is null; otherwise all exact name matches, possibly none.
            if (dc.CoordinateControlList.ListEM != null)
            {
                return dc.CoordinateControlList.ListEM.FindAll(
                    elmPnt =>
                    {
                        return ComparePointName(elmPnt, stationName);
                    }
                );
            }
            return null;
        }


        /// <summary>
        /// 点名が一致するか判定する
        /// </summary>
        /// <param name="elmPnt">要素点</param>
        /// <param name="name">点名</param>
        /// <returns>一致する場合、True</returns>
        private static bool ComparePointName(DbElementPnt elmPnt, string name)
        {
            // Exact, case-sensitive comparison; an element point without a PointCtrl never
            // matches.
            return elmPnt != null && elmPnt.PointCtrl != null && elmPnt.PointCtrl.PointName == name;
        }
    }
}
