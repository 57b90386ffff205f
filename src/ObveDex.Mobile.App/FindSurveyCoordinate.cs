/*
 * Maps a point picked in the CAD view back to the survey data it was drawn from. Find hands the
 * point to FindCoordinate, which chooses one of the DataCenter coordinate lists by the point's
 * layer type and then searches that list for the record whose CoordID equals the point's
 * DataHandle. The matching record is converted by CoordinateControl.ConvertToSurveyCoordinate. A
 * point on any other layer, or one with no matching record, yields null.
 */
namespace ObveDex.Mobile.App
{
    using System.Collections.Generic;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.Common;

    /// <summary>
    /// 要素Noとmm単位の座標値の取得クラス
    /// </summary>
    public class FindSurveyCoordinate
    {
        /// <summary>
        /// Set once in the constructor; its CoordinateControlList is read on every lookup, so later
        /// calls see lists that changed after construction.
        /// </summary>
        private DataCenter m_DataCenter;
        public FindSurveyCoordinate(DataCenter instance)
        {
            m_DataCenter = instance;
        }
        /// <summary>
        /// 要素Noとmm単位の座標値の取得
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public SurveyCoordinate Find(CadPointEntity pt)
        {
            // Null covers both a layer outside the coordinate layers and a handle not present in
            // the chosen list; callers cannot tell the two apart.
            SurveyCoordinate resultCoordinate = FindCoordinate(pt);
            if (resultCoordinate != null)
            {
                return resultCoordinate;
            }
            //CRD以外のレイヤだったら、処理しない
            return null;
        }

        private SurveyCoordinate FindCoordinate(CadPointEntity data)
        {
            //CRD以外のレイヤだったら、処理しない
            switch (RoadCadControl.GetLayerTypeFromString(data.Layer))
            {
                // The layer name is turned into a LayerType, and each coordinate layer is paired
                // with its own list; the element type of that list fixes at compile time which
                // FindCoordinate overload runs.
                case RoadCadControl.LayerType.CoordinateCC:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListCC);
                case RoadCadControl.LayerType.CoordinateSS:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListSS);
                case RoadCadControl.LayerType.CoordinateUDF:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListUDF);
                case RoadCadControl.LayerType.CoordinateBM:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListBM);
                case RoadCadControl.LayerType.CoordinateCP:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListCP);
                case RoadCadControl.LayerType.CoordinateEM:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListEM);
                case RoadCadControl.LayerType.CoordinateMid:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListMid);
                case RoadCadControl.LayerType.CoordinateIP:
                    //要素Noとmm単位の座標値の取得
                    return FindCoordinate(data, m_DataCenter.CoordinateControlList.ListIP);
                // Non-coordinate layers land here and drop through to the null return below.
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbCoordinateな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List<DbCoordinate> input )
        {
            // FindIndex returns the first match, so when CoordID values are duplicated only the
            // earliest record is used; it returns -1 when nothing matches.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            // The lower bound rejects the -1 result. For example, a handle found at index 2 of a
            // five-item list passes and that record is converted, while a missing handle gives -1
            // and so null.
            if(0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbBenchMarkな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List<DbBenchMark> input )
        {
            // Same search as the DbCoordinate overload, applied to bench mark records.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            if (0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbControlPointな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List<DbControlPoint> input )
        {
            // Same search for control point records; an empty list makes FindIndex return -1 and
            // so null.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            if (0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbElementPntな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List<DbElementPnt> input )
        {
            // Same search for element point records.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            if (0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbIntermediatePntな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List< DbIntermediatePnt > input )
        {
            // Same search for intermediate point records.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            if (0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
        /// <summary>
        /// CadPointEntityに格納されているHandle情報からDbPIな各情報を特定して格納
        /// </summary>
        /// <param name="data"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate FindCoordinate( CadPointEntity data, List<DbPI> input )
        {
            // Same search for DbPI records.
            int ptr = input.FindIndex(coord => coord.CoordID == data.DataHandle);
            if (0 <= ptr && ptr < input.Count)
                return CoordinateControl.ConvertToSurveyCoordinate(input[ptr]);
            return null;
        }
    }
}
