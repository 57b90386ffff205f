/*
 * Orders survey points into a chain. The first point is the one nearest to the TS coordinate, or
 * the one farthest from it, and each later point is the one horizontally nearest to the point
 * picked just before it. Both public methods delegate to SortCommon. SortCommon repeatedly asks
 * GetNextPointIndex for an index and moves that element with UpdateSurveyCoordList. The list
 * passed in is emptied as a side effect, so a caller that still needs it must pass a copy.
 */
using System.Collections.Generic;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class CalcCoordStkOrder
    {
        private enum SortWay
        {
            NearestFromTS,
            FarestFromTs,
        }
        private enum TargetDistType
        {
            Nearest,
            Farest,
        }

        /// <summary>
        /// 観測点を、TS位置を基準に近い順番に並び変える
        /// </summary>
        /// <param name="TsCoord">TS座標</param>
        /// <param name="SrcCoordList">並び変える観測点</param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SortFromNearstTs(Coordinate TsCoord, List<SurveyCoordinate> SrcCoordList)
        {
            return SortCommon(TsCoord, SrcCoordList, SortWay.NearestFromTS);
        }

        /// <summary>
        /// 観測点を、TS位置を基準に遠い順番に並び変える
        /// </summary>
        /// <param name="TsCoord">TS座標</param>
        /// <param name="SrcCoordList">並び変える観測点</param>
        /// <returns></returns>
        public static List<SurveyCoordinate> SortFromFarestTs(Coordinate TsCoord, List<SurveyCoordinate> SrcCoordList)
        {
            return SortCommon(TsCoord, SrcCoordList, SortWay.FarestFromTs);
        }

        #region Common Part
        private static List<SurveyCoordinate> SortCommon(Coordinate tsCoord, List<SurveyCoordinate> CoordList, SortWay way)
        {
            List<SurveyCoordinate> NewCoordList = new List<SurveyCoordinate>();
            // An empty input returns a new empty list before GetNextPointIndex runs, because that
            // method returns 0 on an empty list and CoordList[0] would throw.
            if (CoordList.Count == 0)
                return NewCoordList;

            //TS位置を基準に最も近い点（または最も遠い点）を求める
            int NewCoordIndex =  GetNextPointIndex(tsCoord, CoordList, (way == SortWay.NearestFromTS) ? TargetDistType.Nearest : TargetDistType.Farest);
            // The coordinate is read before UpdateSurveyCoordList removes the element, since the
            // index no longer points at it after RemoveAt.
            Coordinate NextCoord = CoordList[NewCoordIndex].Coordinate;

            //観測点を更新（新しい観測点リスト、古い観測点リストから削除）
            UpdateSurveyCoordList(CoordList, NewCoordList, NewCoordIndex);

            while (CoordList.Count != 0)
            {
                // After the first pick, the search is always for the nearest point, in both sort
                // ways. For example, in farthest mode with points A, B and C at 10, 2 and 8 from
                // the TS, A comes first, then whichever of B and C is nearer to A.
                int index = GetNextPointIndex(NextCoord, CoordList, TargetDistType.Nearest);
                NextCoord = CoordList[index].Coordinate;
                //観測点を更新（新しい観測点リスト、古い観測点リストから削除）
                UpdateSurveyCoordList(CoordList, NewCoordList, index);
            }

            return NewCoordList;
        }

        private static int GetNextPointIndex(Coordinate TarCoord, List<SurveyCoordinate> CoordList, TargetDistType type)
        {
            int index = 0;
            // Nearest starts from a large bound and Farest from zero. Strict comparisons keep the
            // earliest index on ties, so distances 5, 3, 3 give index 1 for Nearest. If no
            // distance beats the start value, index stays 0.
            Distance LengthTemp = (type == TargetDistType.Nearest) ? (double)9999999 : (double)0;
            int cnt = 0;
            foreach (SurveyCoordinate Srvcoord in CoordList)
            {
                Distance Length = TarCoord.CalcHorizontalDistance(Srvcoord.Coordinate);
                if (type == TargetDistType.Nearest)
                {
                    if (Length < LengthTemp)
                    {
                        LengthTemp = Length;
                        index = cnt;
                    }
                }
                if (type == TargetDistType.Farest)
                {
                    if (Length > LengthTemp)
                    {
                        LengthTemp = Length;
                        index = cnt;
                    }
                }
                cnt++;
            }
            return index;

        }

        private static void UpdateSurveyCoordList(List<SurveyCoordinate> SrcCoordList, List<SurveyCoordinate> DestCoordList, int index)
        {
            // Add comes before RemoveAt, because RemoveAt shifts the later elements down and the
            // index would then name a different point.
            DestCoordList.Add(SrcCoordList[index]);
            SrcCoordList.RemoveAt(index);
        }
        #endregion

    }
}
