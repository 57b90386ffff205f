/*
 * Reduces a grid of angle readings to per-pair sums and differences and to per-direction spreads.
 * Rows are read in consecutive pairs, columns are directions, and column 0 is the reference
 * direction. CalcTsuikaiH_Radian converts each Angle to integer tenths of an arc second through
 * GetSecondAngleWithResolution, optionally snapped to 5 or 10 seconds, and passes that grid to
 * CalcTsuikaiH. CalcTsuikaiH works in four stages: angles relative to column 0, openings from each
 * column's minimum, sum and difference of rows 2k and 2k+1, then max minus min of those per
 * column. Missing readings are null and give null results instead of failing.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>対回[H]結果保持構造体</summary>
    public struct TsuikaiHResult
    {
        /// <summary>相対角度</summary>
        public Int32?[,] SrcAngle;

        /// <summary>倍角差</summary>
        public Int32?[] BaikatuSa;

        /// <summary>観測差</summary>
        public Int32?[] KansokuSa;

        /// <summary>倍角</summary>
        public Int32?[,] Baikaku;

        /// <summary>較差</summary>
        public Int32?[,] Kakusa;
    }

    /// <summary>対回ステータス列挙子</summary>
    public enum TsuikaiStatus
    {
        /// <summary>計算不可能</summary>
        ErrorRLisNotAlternative = 0,
        /// <summary>成功</summary>
        General = 1
    }
    /// <summary>対回計算</summary>
    public class CalcTsuikai
    {
        /// <summary>
        /// Radian size of one arc second; dividing a radian angle by it gives seconds.
        /// </summary>
        const double OneSecond = 4.84813681109536e-06;

        /// <summary>対回[H]計算</summary>
        /// <returns>計算結果</returns>
        /// <param name="angleArray">対回計算用のデータ</param>
        /// <param name="DMSResolution">秒単位の最小値(0,1=0.1秒、2=5秒、その他=10秒)</param>
        /// <param name="result">計算結果</param>
        public static TsuikaiStatus CalcTsuikaiH_Radian(Angle[,] angleArray, int DMSResolution, out TsuikaiHResult result)
        {
            // An out parameter must be assigned before any return; CalcTsuikaiH assigns result
            // again.
            result = new TsuikaiHResult();

            // Same shape as the input; a cell whose Angle has no value stays null, and
            // CalcTsuikaiH skips null cells.
            Int32?[,] secondArray = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            for (int cntVert = 0; cntVert < angleArray.GetLength(0); cntVert++)
            {
                for (int cntHoriz = 0; cntHoriz < angleArray.GetLength(1); cntHoriz++)
                {
                    secondArray[cntVert, cntHoriz] = null;
                    if (angleArray[cntVert, cntHoriz].HasValue)
                    {
                        secondArray[cntVert, cntHoriz] = GetSecondAngleWithResolution(angleArray[cntVert, cntHoriz], DMSResolution);
                    }
                }

            }
            // Status and result come entirely from CalcTsuikaiH; this wrapper only converts units.
            return CalcTsuikaiH(secondArray, out result);
        }

        /// <returns>決められた分解単位での秒数</returns>
        /// <param name="radianAngle">角度（ラジアン）</param>
        /// <param name="DMSResolution">秒単位の最小値(0,1=0.1秒、2=5秒、その他=10秒)</param>
        public static int GetSecondAngleWithResolution(Angle radianAngle, int DMSResolution)
        {
            // Rounds the angle in DMS form with a 0.5 step, converts it to seconds, scales by 10
            // and rounds to whole tenths of a second. Math.Round on a decimal with no mode rounds
            // halves to even, so 12.5 tenths becomes 12 and 13.5 becomes 14.
            int sencond = (int)Math.Round((decimal)((double)(radianAngle.Round(AngleUnit.DMS, 0.5) / (Angle)OneSecond) * 10.0), 0);
            int retSecond = 0;
            int odderSecond = 0;
            // Resolutions 0 and 1 return the tenths value unchanged.
            if (DMSResolution == 0 || DMSResolution == 1)
            {
                retSecond = sencond;
            }
            else
            {
                int scaleSecond = DMSResolution == 2 ? 5 : 10; //2→5秒 それ以外→10秒
                // Integer division truncates and drops the tenths digit, so 12374 becomes 1237
                // seconds.
                sencond = sencond / 10; //1秒単位
                odderSecond = sencond % scaleSecond;
                // Rounds to the nearest multiple of scaleSecond and goes up once the remainder
                // reaches (scaleSecond + 1) / 2, which is 3 for 5 s and 5 for 10 s. With 10 s,
                // 1237 has remainder 7 and becomes 1240. With 5 s, its remainder 2 is below 3, so
                // it becomes 1235.
                retSecond = (odderSecond >= (scaleSecond + 1) / 2) ? (sencond + (scaleSecond - odderSecond)) : (sencond - odderSecond);
                // Converts back to tenths so every resolution returns the same unit; 1240 seconds
                // becomes 12400.
                retSecond = retSecond * 10;
            }
            return retSecond;
        }
        /// <summary>対回[H]計算</summary>
        /// <returns>計算結果</returns>
        /// <param name="angleArray">対回計算用のデータ</param>
        /// <param name="result">計算結果</param>
        public static TsuikaiStatus CalcTsuikaiH(Int32?[,] angleArray, out TsuikaiHResult result)
        {
            // Input cells are tenths of an arc second, so a full turn is 360*60*60*10 = 12960000.
            // At least one column is required, because each per-direction array is sized
            // GetLength(1) - 1 and a negative size throws.
            result = new TsuikaiHResult();
            result.SrcAngle = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            // One row per consecutive pair of input rows and one column per direction after column
            // 0. With an odd row count the last row has no partner and the integer division drops
            // it.
            result.Baikaku = new Int32?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            result.Kakusa = new Int32?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            result.BaikatuSa = new Int32?[angleArray.GetLength(1) - 1];
            result.KansokuSa = new Int32?[angleArray.GetLength(1) - 1];


            for (int cVert = 0; cVert < angleArray.GetLength(0) / 2; cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1) - 1; cHoz++)
                {
                    result.Baikaku[cVert, cHoz] = null;
                    result.Kakusa[cVert, cHoz] = null;
                    if (cVert == 0)
                    {
                        result.BaikatuSa[cHoz] = null;
                        result.KansokuSa[cHoz] = null;
                    }
                }
            }

            /*******************************************
             * P1 相対角度を求める。
             * 
             * 1-1 入力ＲＬ配列を相対表示にするため、各値からＲ０の値を引く。
             * 1-2 マイナスになったら、360度加える。
             * 1-3 相対角度を度分秒に分解する。
             * **********************************************/

            Int32?[,] tmpParam_Result = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            Int32?[,] tmpParam_Degree = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            Int32?[,] tmpParam_Minute = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            Int32?[,] tmpParam_Second = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];

            for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1); cHoz++)
                {
                    tmpParam_Result[cVert, cHoz] = null;
                    tmpParam_Degree[cVert, cHoz] = null;
                    tmpParam_Minute[cVert, cHoz] = null;
                    tmpParam_Second[cVert, cHoz] = null;
                }
            }

            for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1); cHoz++)
                {
                    // A present column-0 reading becomes 0 because it is the reference. Every
                    // other cell needs both its own reading and its row's column-0 reading.
                    if (cHoz == 0)
                    {
                        if (angleArray[cVert, cHoz] != null)
                        {
                            tmpParam_Result[cVert, cHoz] = 0;
                        }
                    }
                    else
                    {
                        if (angleArray[cVert, cHoz] != null && angleArray[cVert, 0] != null)
                        {
                            tmpParam_Result[cVert, cHoz] = angleArray[cVert, cHoz] - angleArray[cVert, 0];
                            // Wraps a negative difference into one turn. A reading of 10° against
                            // a reference of 350° gives -340°, and adding 360° gives 20°.
                            if (tmpParam_Result[cVert, cHoz] < 0)
                            {
                                tmpParam_Result[cVert, cHoz] = tmpParam_Result[cVert, cHoz] + 360 * 60 * 60 * 10;
                            }
                        }
                    }

                    //Step1.3
                    if (tmpParam_Result[cVert, cHoz] != null)
                    {
                        // Splits tenths into whole degrees (36000 tenths each), whole minutes (600
                        // tenths each) and the tenths of a second left within the minute. For
                        // example, 1089200 gives 30°, 15' and 200, which is 20.0".
                        tmpParam_Degree[cVert, cHoz] = tmpParam_Result[cVert, cHoz] / 36000;
                        tmpParam_Minute[cVert, cHoz] = (tmpParam_Result[cVert, cHoz] - tmpParam_Degree[cVert, cHoz] * 60 * 60 * 10) / 600;
                        tmpParam_Second[cVert, cHoz] = (tmpParam_Result[cVert, cHoz] % 600);
                    }
                }

            }

            /*******************************************
             * ２ 開きを求める
             * 
             * ２－１ 列ごとに相対角度の最小値と最大値を求める。
             * ２－２ 最大値と最小値が180度を超えて離れている場合は、
             *         180度未満の値に360度加える。
             * ２－３ 最小値を基準に、度分秒のまま差を求める。
             * **********************************************/

            Int32?[,] tmpParam_kai_Result = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            Int32?[,] tmpParam_kai_Degree = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];
            Int32?[,] tmpParam_kai_Minute = new Int32?[angleArray.GetLength(0), angleArray.GetLength(1)];

            for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1); cHoz++)
                {
                    tmpParam_kai_Result[cVert, cHoz] = null;
                    tmpParam_kai_Degree[cVert, cHoz] = null;
                    tmpParam_kai_Minute[cVert, cHoz] = null;
                }
            }

            // One slot per direction after column 0; index cHoz maps to input column cHoz + 1.
            Int32?[] tmpParam_RMin = new Int32?[angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_RMax = new Int32?[angleArray.GetLength(1) - 1];
            for (int cHoz = 0; cHoz < angleArray.GetLength(1) - 1; cHoz++)
            {
                tmpParam_RMin[cHoz] = null;
                tmpParam_RMax[cHoz] = null;
            }

            // For each direction, the first non-null row seeds both extremes, then every row from
            // row 1 onward is compared. A column with no readings keeps a null minimum and
            // maximum.
            for (int cHoz = 0; cHoz < angleArray.GetLength(1) - 1; cHoz++)
            {
                for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
                {
                    if (tmpParam_Result[cVert, cHoz + 1] != null)
                    {
                        tmpParam_RMin[cHoz] = tmpParam_Result[cVert, cHoz + 1];
                        tmpParam_RMax[cHoz] = tmpParam_Result[cVert, cHoz + 1];
                        break;
                    }
                }
                for (int cVert = 1; cVert < angleArray.GetLength(0); cVert++)
                {
                    if (tmpParam_Result[cVert, cHoz + 1] != null)
                    {
                        if (tmpParam_Result[cVert, cHoz + 1] < tmpParam_RMin[cHoz])
                        {
                            tmpParam_RMin[cHoz] = tmpParam_Result[cVert, cHoz + 1];
                        }
                    }
                    if (tmpParam_Result[cVert, cHoz + 1] != null)
                    {
                        if (tmpParam_Result[cVert, cHoz + 1] > tmpParam_RMax[cHoz])
                        {
                            tmpParam_RMax[cHoz] = tmpParam_Result[cVert, cHoz + 1];
                        }
                    }
                }
            }

            for (int cHoz = 0; cHoz < angleArray.GetLength(1) - 1; cHoz++)
            {
                // A spread over 180° means the readings straddle 0/360, as with 359°59' and 0°01'.
                // Adding a turn to the values under 180° makes them contiguous (0°01' becomes
                // 360°01'). Degree also gets +360 so it stays consistent with Result.
                if (tmpParam_RMax[cHoz] != null && tmpParam_RMin[cHoz] != null &&
                    Math.Abs(tmpParam_RMax[cHoz].Value - tmpParam_RMin[cHoz].Value) > 180 * 60 * 60 * 10)
                {
                    for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
                    {
                        // A lifted comparison with a null cell is false, so empty cells are left
                        // alone.
                        if (tmpParam_Result[cVert, cHoz + 1] < 180 * 60 * 60 * 10)
                        {
                            tmpParam_Result[cVert, cHoz + 1] = tmpParam_Result[cVert, cHoz + 1] + 360 * 60 * 60 * 10;
                            tmpParam_Degree[cVert, cHoz + 1] = tmpParam_Degree[cVert, cHoz + 1] + 360;
                        }
                    }
                    // The minimum is recomputed from the shifted values. The old minimum was under
                    // 180°, so it was one of the values just moved up a turn.
                    tmpParam_RMin[cHoz] = null;
                    for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
                    {
                        if (tmpParam_Result[cVert, cHoz + 1] != null &&
                            (tmpParam_RMin[cHoz] == null || tmpParam_Result[cVert, cHoz + 1] < tmpParam_RMin[cHoz]))
                        {
                            tmpParam_RMin[cHoz] = tmpParam_Result[cVert, cHoz + 1];
                        }
                    }
                }
            }

            for (int cVert = 0; cVert < angleArray.GetLength(0); cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1); cHoz++)
                {
                    if (cHoz == 0)
                    {
                        if (tmpParam_Result[cVert, cHoz] != null)
                        {
                            tmpParam_kai_Result[cVert, cHoz] = 0;
                            tmpParam_kai_Degree[cVert, cHoz] = 0;
                            tmpParam_kai_Minute[cVert, cHoz] = 0;
                        }
                    }
                    else
                    {
                        // The opening is computed piecewise: degree and minute differences against
                        // the column minimum, plus this cell's own seconds, so the minimum's
                        // seconds are not subtracted. With a minimum of 30°15'20.0" (1089200),
                        // that cell gives 200 and a cell of 30°15'40.0" gives 400.
                        if (tmpParam_Result[cVert, cHoz] != null && tmpParam_RMin[cHoz - 1] != null)
                        {
                            tmpParam_kai_Degree[cVert, cHoz] = tmpParam_RMin[cHoz - 1] / 36000;
                            tmpParam_kai_Minute[cVert, cHoz] = (tmpParam_RMin[cHoz - 1] - tmpParam_kai_Degree[cVert, cHoz] * 60 * 60 * 10) / 600;
                            tmpParam_kai_Result[cVert, cHoz] =
                                (tmpParam_Degree[cVert, cHoz] - tmpParam_kai_Degree[cVert, cHoz]).Value * 3600 * 10 +
                                (tmpParam_Minute[cVert, cHoz] - tmpParam_kai_Minute[cVert, cHoz]) * 60 * 10 +
                                tmpParam_Second[cVert, cHoz];
                        }
                    }
                }
            }

            // A single row has no pair, so the method returns here. result still holds the
            // all-null arrays allocated at the start, including SrcAngle.
            if (angleArray.GetLength(0) == 1)
            {
                return TsuikaiStatus.General;
            }
            Int32?[,] tmpParam_KaiSa_Result = new Int32?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            Int32?[,] tmpParam_KaiSa_Degree = new Int32?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_HSA_Result = new Int32?[angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_HSA_Degree = new Int32?[angleArray.GetLength(1) - 1];
            for (int cVert = 0; cVert < angleArray.GetLength(0) / 2; cVert++)
            {
                for (int cHoz = 0; cHoz < angleArray.GetLength(1) - 1; cHoz++)
                {
                    tmpParam_KaiSa_Result[cVert, cHoz] = null;
                    tmpParam_KaiSa_Degree[cVert, cHoz] = null;
                    tmpParam_HSA_Result[cHoz] = null;
                    tmpParam_HSA_Degree[cHoz] = null;
                }
            }

            /*******************************************
            * ３ 倍角と較差を求める
            * 
            * ３－１ 正反の開きの和を倍角とする
            * ３－２ 正反の開きの差を較差とする
            * **********************************************/

            for (int cntK1 = 0; cntK1 < angleArray.GetLength(0) / 2; cntK1++)
            {
                for (int cntK2 = 0; cntK2 < angleArray.GetLength(1) - 1; cntK2++)
                {
                    // Rows 2k and 2k+1 form a pair, and both openings must exist. Baikaku is their
                    // sum and Kakusa is the first minus the second, so openings 200 and 400 give
                    // 600 and -200.
                    if (tmpParam_kai_Result[cntK1 * 2, cntK2 + 1] != null &&
                        tmpParam_kai_Result[cntK1 * 2 + 1, cntK2 + 1] != null)
                    {
                        tmpParam_KaiSa_Result[cntK1, cntK2] = tmpParam_kai_Result[cntK1 * 2, cntK2 + 1] + tmpParam_kai_Result[cntK1 * 2 + 1, cntK2 + 1];
                        tmpParam_KaiSa_Degree[cntK1, cntK2] = tmpParam_kai_Result[cntK1 * 2, cntK2 + 1] - tmpParam_kai_Result[cntK1 * 2 + 1, cntK2 + 1];
                    }
                    
                }
            }

            /*******************************************
            * ４ 倍角差と観測差を求める
            * 
            * ４－１ 列ごとに倍角と較差の最大値と最小値を求める
            * ４－２ 最大値と最小値の差を倍角差、観測差とする
            * 　　　　（値が２つ未満の列は求めない）
            * **********************************************/

            Int32?[] tmpParam_KaiSa_Max = new Int32?[angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_KaiSa_Min = new Int32?[angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_KansokuSa_Max = new Int32?[angleArray.GetLength(1) - 1];
            Int32?[] tmpParam_KansokuSa_Min = new Int32?[angleArray.GetLength(1) - 1];

            for (int cntK2 = 0; cntK2 < angleArray.GetLength(1) - 1; cntK2++)
            {
                tmpParam_KaiSa_Max[cntK2] = null;
                tmpParam_KaiSa_Min[cntK2] = null;
                tmpParam_KansokuSa_Max[cntK2] = null;
                tmpParam_KansokuSa_Min[cntK2] = null;
            }

            // Counts the pairs that have a Baikaku value in each direction. Kakusa is set in the
            // same step, so it is non-null exactly where Baikaku is.
            int[] tmpValue = new int[angleArray.GetLength(1) - 1];
            for (int cntK2 = 0; cntK2 < angleArray.GetLength(1) - 1; cntK2++)
            {
                for (int cVert = 0; cVert < angleArray.GetLength(0) / 2; cVert++)
                {
                    if (tmpParam_KaiSa_Result[cVert, cntK2] != null)
                    {
                        tmpValue[cntK2]++;
                    }
                }
                // A spread needs at least two pairs, so a column with zero or one pair stays null.
                if (tmpValue[cntK2] == 0 || tmpValue[cntK2] == 1)
                {
                    tmpParam_HSA_Result[cntK2] = null;
                    tmpParam_HSA_Degree[cntK2] = null;
                }
                else
                {
                    for (int cVert = 0; cVert < angleArray.GetLength(0) / 2; cVert++)
                    {
                        if (tmpParam_KaiSa_Result[cVert, cntK2] != null)
                        {
                            tmpParam_KaiSa_Max[cntK2] = tmpParam_KaiSa_Result[cVert, cntK2];
                            tmpParam_KaiSa_Min[cntK2] = tmpParam_KaiSa_Result[cVert, cntK2];
                            tmpParam_KansokuSa_Max[cntK2] = tmpParam_KaiSa_Degree[cVert, cntK2];
                            tmpParam_KansokuSa_Min[cntK2] = tmpParam_KaiSa_Degree[cVert, cntK2];
                            break;
                        }
                    }
                    for (int cVert = 0; cVert < angleArray.GetLength(0) / 2; cVert++)
                    {
                        if (tmpParam_KaiSa_Result[cVert, cntK2] != null)
                        {
                            if (tmpParam_KaiSa_Result[cVert, cntK2] > tmpParam_KaiSa_Max[cntK2])
                            {
                                tmpParam_KaiSa_Max[cntK2] = tmpParam_KaiSa_Result[cVert, cntK2];
                            }
                            if (tmpParam_KaiSa_Result[cVert, cntK2] < tmpParam_KaiSa_Min[cntK2])
                            {
                                tmpParam_KaiSa_Min[cntK2] = tmpParam_KaiSa_Result[cVert, cntK2];
                            }
                            if (tmpParam_KaiSa_Degree[cVert, cntK2] > tmpParam_KansokuSa_Max[cntK2])
                            {
                                tmpParam_KansokuSa_Max[cntK2] = tmpParam_KaiSa_Degree[cVert, cntK2];
                            }
                            if (tmpParam_KaiSa_Degree[cVert, cntK2] < tmpParam_KansokuSa_Min[cntK2])
                            {
                                tmpParam_KansokuSa_Min[cntK2] = tmpParam_KaiSa_Degree[cVert, cntK2];
                            }
                        }
                    }
                    // The spread is maximum minus minimum. Baikaku values 600, 640 and 610 give
                    // 40, which is 4.0 seconds.
                    tmpParam_HSA_Result[cntK2] = tmpParam_KaiSa_Max[cntK2] - tmpParam_KaiSa_Min[cntK2];
                    tmpParam_HSA_Degree[cntK2] = tmpParam_KansokuSa_Max[cntK2] - tmpParam_KansokuSa_Min[cntK2];
                }
            }

            // Reached only with two or more rows. SrcAngle then holds the relative angles after
            // any 360° shift from the boundary step.
            result.SrcAngle = tmpParam_Result;
            result.Baikaku = tmpParam_KaiSa_Result;
            result.Kakusa = tmpParam_KaiSa_Degree;
            result.BaikatuSa = tmpParam_HSA_Result;
            result.KansokuSa = tmpParam_HSA_Degree;

            return TsuikaiStatus.General;

        }

        public static void TestProgram()
        {
        }
    }
}
