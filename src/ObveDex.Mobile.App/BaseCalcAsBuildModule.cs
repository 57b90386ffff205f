/*
 * Holds a BP/EP pair and turns it into cumulative distances along the road, adding checks and
 * lookups to the shared BP/EP data it derives from. FindDefaultBPEP takes the road's start and end
 * points, looks their coordinates up by ID, and then runs CheckSelectedData. CheckSelectedData
 * places both coordinates on the road with RoadCalc.CalcAsBuilt and stores the two cumulative
 * distances only when EP is not before BP. The static CheckSelectCoord overloads validate a single
 * chosen coordinate and show a warning for each rejected case unless told to stay quiet.
 */
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 按分設定クラス
    /// </summary>
    public class BaseCalcAsBuildModule : BaseCalcAsBuiltData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">データセンタ</param>
		public BaseCalcAsBuildModule(DataCenter instance)
		{
			// Road and coordinate lookups in the methods below go through this data center, so it
			// must be set before either method is called.
			DataCenter = instance;
		}

        /// <summary>
        /// 道路の開始点・終点をBP/EPとして検索する
        /// </summary>
        public bool FindDefaultBPEP()
        {
            // 道路設定のデータ
            CurrentRoadInfo roadInfo = new CurrentRoadInfo(DataCenter);
            // A missing start or end point stops the method before any lookup, so CoordBP and
            // CoordEP keep their previous values.
            if (roadInfo.StartPoint == null)
            {
                MesBox.Show(Properties.Resources.ErrMes_NotStart, MessageBoxIcon.Error);
                return false;
            }
            if (roadInfo.EndPoint == null)
            {
                MesBox.Show(Properties.Resources.ErrMes_NotStart, MessageBoxIcon.Error);
                return false;
            }

            // 追加座標検索
            CoordinateControl coordinateControl = new CoordinateControl(DataCenter);
            // Each road point carries only a coordinate ID, so the full SurveyCoordinate is
            // resolved from it here.
            CoordBP = coordinateControl.SearchCoordinateByID(roadInfo.StartPoint.CoordID);
            CoordEP = coordinateControl.SearchCoordinateByID(roadInfo.EndPoint.CoordID);

            // The result is not used, so true here only means both road points exist; the
            // cumulative distances change only if the calculation succeeds.
            CheckSelectedData();
            return true;
        }

        /// <summary>
        /// 選択した座標でAsBuild計算
        /// </summary>
        public bool CheckSelectedData()
        {
            // 道路計算
            RoadPosition posBP = RoadCalc.CalcAsBuilt(DataCenter, CoordBP.Coordinate, false);
            // A null position means the coordinate could not be placed on the road; returning here
            // leaves CumulativeBP and CumulativeEP untouched.
            if (posBP == null)
                return false;
            RoadPosition posEP = RoadCalc.CalcAsBuilt(DataCenter, CoordEP.Coordinate, false);
            if (posEP == null)
                return false;
            // EP must lie at or beyond BP along the road: BP at 120 and EP at 80 gives -40 and is
            // rejected, while equal distances pass.
            if (posEP.CumulativeDist - posBP.CumulativeDist < 0)
                return false;
            // 累距データの格納
            CumulativeBP = posBP.CumulativeDist;
            CumulativeEP = posEP.CumulativeDist;

            return true;
        }

        /// <summary>
        /// 選択座標チェック
        /// </summary>
        /// <param name="coord">チェック座標</param>
        /// <returns>True :問題なし  False:入力点に問題あり</returns>        
        public static bool CheckSelectCoord(SurveyCoordinate coord)
        {
            // Passing false makes an unnamed, empty selection show a warning as well.
            return CheckSelectCoord(coord, false);
        }

        /// <summary>
        /// 選択座標チェック（点名未入力は未チェック）
        /// </summary>
        /// <param name="coord">チェック座標</param>
        /// <param name="mode">点名未入力時の動作（False:エラー扱い True:エラーにしない）</param>
        /// <returns>True :問題なし  False:入力点に問題あり</returns>        
        public static bool CheckSelectCoord(SurveyCoordinate coord, bool mode)
        {
            // Three outcomes fail: no coordinate, no 2D data with an empty name, and no 2D data
            // with a name; each of them except the quiet mode case shows its own message.
            if (coord == null)
            {
                MesBox.Show(Properties.Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
                return false;
            }
            else if (!coord.IsExist2D())
            {
                // An empty name means nothing was selected, which mode may keep silent; a named
                // point without 2D data gets the separate no-coordinate-data warning.
                if (coord.PointName == string.Empty)
                {
                    if (mode)
                        return false;
                    else
                    {
                        MesBox.Show(Properties.Resources.WarMes_SelectPoint, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    MesBox.Show(Properties.Resources.WarMes_NotCoordData, MessageBoxIcon.Warning);
                    return false;
                }
            }
 
            // Any coordinate with 2D data passes, whatever its name.
            return true;
        }
    }
}
