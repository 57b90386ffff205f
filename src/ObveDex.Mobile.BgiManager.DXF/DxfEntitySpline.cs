/*
 * Reads a SPLINE entity's group codes into control points, knots, weights, degree and flags,
 * checks them, and turns the curve into polyline vertices by sampling it as a NURBS. ReadBodyImpl
 * gathers the raw data. ValidateSplineParameters rejects inconsistent input and fills unit weights
 * for non-rational curves. AdjustmentZ decides between 2D and 3D and fills missing Z values.
 * Interpolate then feeds InterpolateNurbs, which evaluates BSplineBasis at evenly spaced
 * parameters on each knot span and drops nearly collinear samples. The result lands in the
 * inherited Vertices list, and Polyline3D is set in Flags only for 3D curves.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    /// DXF エンティティのSPLINE を表すオブジェクト。
    /// </summary>
    internal class DxfEntitySpline : DxfEntityPolyline
    {
        /// <summary>
        /// SPLINE 曲線を分割する角度。
        /// </summary>
        private const double LimitAngle = 3;

        /// <summary>
        /// SPLINE 曲線を分割する角度の余弦。
        /// </summary>
        private readonly double AngleReso = Math.Cos(LimitAngle * Math.PI / 180);

        #region ctor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DxfEntitySpline()
        { }

        /// <summary>
        /// 指定された値をメンバーとして持つ <see cref="DxfEntitySpline"/> オブジェクトを生成。
        /// </summary>
        /// <param name="rhs"> 複製元の <see cref="DxfEntitySpline"/>。</param>
        public DxfEntitySpline(DxfEntitySpline rhs) : base(rhs)
        { }

        #endregion ctor

        #region Interface of DxfEntityBase

        /// <summary>
        /// DXF ファイルのエンティティ セクションで使用される名前。
        /// </summary>
        public override DxfEntityType SourceType => DxfEntityType.SPLINE;

        /// <summary>
        /// エンティティの本体を読み取る。
        /// </summary>
        protected override void ReadBodyImpl(DxfReader dr, DxfInfo info)
        {
            // Inherited polyline state is reset first so that the vertices produced below are the
            // only ones, and so that the Polyline3D bit can come only from AdjustmentZ.
            Flags = DxfPolylineFlags.None;
            Vertices.Clear();
            polylineHeight_ = Value3D.EmptyValue;

            // Raw curve data is collected here and turned into vertices only after the whole
            // entity has been read, because validation needs the final counts of points, knots and
            // weights.
            var controlPoints = new List<Value3D>();
            var knots = new List<double>();
            var weights = new List<double>();

            // cp builds one control point across several pairs. hasX, hasY and hasZ record which
            // of its components have arrived, inFieldFill marks a point in progress, and n holds
            // the degree from code 71.
            var cp = Value3D.Empty;
            var splineFlags = DxfSplineFlags.None;
            var inFieldFill = false;
            var hasX = false;
            var hasY = false;
            var hasZ = false;
            var n = 0;

            DxfPair pair;
            while ((pair = ReadPairInEntity(dr)) != null)
            {
                // フィールド・フィル終了後のグループコード10 または 13 等は、新規座標として読み取る
                if (inFieldFill)
                {
                    // While a point is in progress, further 10, 20 or 30 codes complete it. A
                    // component that is already present raises InvalidCoordinateOrder, so the
                    // sequence 10, 20, 10 fails instead of starting a second point.
                    if (pair.Code == 10 || pair.Code == 20 || pair.Code == 30)
                    {
                        // XYZ重複チェック
                        if (pair.Code == 10 && hasX || pair.Code == 20 && hasY || pair.Code == 30 && hasZ)
                            throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidCoordinateOrder, dr.LineNumber);

                        // 座標格納
                        switch (pair.Code)
                        {
                            case 10: cp.X = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber); hasX = true; break;
                            case 20: cp.Y = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber); hasY = true; break;
                            case 30: cp.Z = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber); hasZ = true; break;
                        }

                        // A point is stored as soon as X, Y and Z are all present. The state is
                        // then cleared so that the next 10, 20 or 30 opens a new point through the
                        // switch below.
                        if (hasX & hasY & hasZ)
                        {
                            controlPoints.Add(cp);
                            cp = Value3D.Empty;

                            // 全フラグのクリア
                            inFieldFill = false;
                            hasZ = hasY = hasX = false;
                            continue;
                        }
                        continue;
                    }
                    else
                    {
                        // Any other code ends the point in progress. The point is kept as 2D if X
                        // and Y are present, otherwise the order is rejected. The current pair
                        // then falls through to the switch and is still processed.
                        if (hasX & hasY)
                        {
                            controlPoints.Add(cp);
                            cp = Value3D.Empty;

                            // 全フラグのクリア
                            inFieldFill = false;
                            hasZ = hasY = hasX = false;
                        }
                        else
                        {
                            throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidCoordinateOrder, dr.LineNumber);
                        }
                    }
                }

                // フィールド・フィル中のグループコード 11, 21, 31 等は、ここから読み取る
                switch (pair.Code)
                {
                    // This is reached only when no point is in progress, so each of these codes
                    // opens a new control point in whichever order X, Y or Z arrives first.
                    case 10:
                        cp.X = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        inFieldFill = true;
                        hasX = true;
                        break;

                    case 20:
                        cp.Y = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        inFieldFill = true;
                        hasY = true;
                        break;

                    case 30:
                        cp.Z = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        inFieldFill = true;
                        hasZ = true;
                        break;

                    // Knots and weights are appended in file order, and their counts are checked
                    // against the control points only after reading.
                    case 40:
                        knots.Add(DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber));
                        break;

                    case 41:
                        weights.Add(DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber));
                        break;

                    case 70: // フラグ
                        splineFlags = (DxfSplineFlags)DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                        break;

                    case 71: // スプライン次数
                        n = DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                        break;

                    default:
                        GetCommonParams(pair, info, dr.LineNumber);
                        break;
                }
            }

            // 最後の座標が X, Y のみで終わった場合も格納する
            if (inFieldFill && hasX & hasY)
            {
                // A trailing point with X and Y but no Z is kept. A trailing point missing X or Y
                // is dropped without an error.
                controlPoints.Add(cp);
            }

            // スプライン曲線のパラメータが不正な場合例外を発生する
            if (!ValidateSplineParameters(n, controlPoints, knots, weights, splineFlags))
            {
                // Validation also replaces the weights of non-rational curves, so it has to run
                // before interpolation.
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.InvalidSplineParams, LineOfSignature);
            }

            // AdjustmentZ has to run before Interpolate, because it fills missing Z values in the
            // list in place and its result picks the 2D or 3D path.
            var tZ = AdjustmentZ(controlPoints);
            Interpolate(n, controlPoints, knots, weights, tZ);
        }

        /// <summary>
        /// スプライン曲線のパラメータをチェック。
        /// </summary>
        /// <param name="n"> スプライン曲線の次数。</param>
        /// <param name="points"> コントロールポイント リスト。</param>
        /// <param name="knots"> ノッチ値 リスト。</param>
        /// <param name="weights"> ウエイトファクタ リスト。</param>
        /// <param name="splineFlags"> SPLINE曲線種別。</param>
        /// <returns> 正しいパラメータ返却時に 'true'、他は 'false'。</returns>
        private bool ValidateSplineParameters(
            int n, List<Value3D> points, List<double> knots, List<double> weights, DxfSplineFlags splineFlags)
        {
            // 次数は 0 以上、knots は controlPoints + n + 1要素必要
            if (n < 0 || points.Count < n + 1 || knots.Count != points.Count + n + 1)
            {
                // Example: degree 3 with 4 control points needs exactly 4 + 3 + 1 = 8 knots. Seven
                // or nine knots, fewer than 4 points, or a negative degree all fail.
                return false;
            }

            // スプライン曲線のノードが小さくなる事はないはずなので、
            // ノードに小さくなるようなデータを受け取っていれば弾く
            for (int i = 0; i < knots.Count - 1; i++)
            {
                // Equal neighbouring knots are allowed, which is how repeated end knots are
                // written; only a decrease fails.
                if (knots[i + 1] < knots[i])
                {
                    return false;
                }
            }

            // Only the Rational bit matters here, and a rational curve needs exactly one weight
            // per control point.
            if ((splineFlags & DxfSplineFlags.Rational) == DxfSplineFlags.Rational)
            {// 'weights'に値がセットされているかチェック
                if (weights.Count != points.Count)
                {
                    return false;
                }
            }
            else
            {// 全ての 'weights' に '1' をセット
                // For non-rational curves, any weights read from code 41 are discarded in the
                // caller's list and every point gets weight 1, so the evaluation reduces to a
                // plain B-spline.
                weights.Clear();
                for (int i = 0; i < points.Count; i++)
                {
                    weights.Add(1);
                }
            }
            return true;
        }

        /// <summary>
        /// 2D/3D SPLINE曲線の種類かを判定する処理。<br/>
        /// 3Dの場合、Z値が無い座標は一つ前の座標を当てる。
        /// </summary>
        /// <param name="points"> 座標群。</param>
        /// <returns> 3D SPLINE曲線の場合に 'true'。</returns>
        private bool AdjustmentZ(List<Value3D> points)
        {
            // The curve counts as 3D if at least one control point has a Z value.
            var ptr = points.FindIndex(cp => cp.HasZ);
            if (ptr >= 0)
            {// 3D SPLINEの場合

                // Points before the first one with Z take that first Z, and later points without Z
                // take the Z of the nearest preceding point that has one. Example: Z values (none,
                // 5, none, 7, none) become (5, 5, 5, 7, 7).
                var zValue = points[ptr].Z;
                for (int i = 0; i < points.Count; i++)
                {
                    if (points[i].HasZ)
                    {
                        zValue = points[i].Z;
                    }
                    else
                    {
                        points[i] = new Value3D(points[i].X, points[i].Y, zValue);
                    }
                }
                // Only the 3D case sets Polyline3D; a 2D spline leaves Flags as they were cleared
                // at the start of reading.
                Flags |= DxfPolylineFlags.Polyline3D;
                return true;
            }
            return false;

        }

        /// <summary>
        /// 補間処理。
        /// </summary>
        /// <param name="n"> スプライン曲線の次数。</param>
        /// <param name="points"> コントロールポイント リスト。</param>
        /// <param name="knots"> ノッチ値 リスト。</param>
        /// <param name="weights"> ウエイトファクタ リスト。</param>
        /// <param name="is3D"> 3D SPLINE曲線の場合に 'ture'。</param>
        private void Interpolate(int n, List<Value3D> points, List<double> knots, List<double> weights, bool is3D)
        {
            var cps = new List<NurbsCP>();
            List<Value3D> tPts;

            // For 2D curves, Z is evaluated as 0 and then replaced by Value3D.EmptyValue in the
            // output, so the vertices carry no Z.
            if (!is3D)
            {// 2DのSPLINE曲線の場合'Z'は0を指定し、補完処理

                for (int i = 0; i < points.Count; i++)
                {
                    cps.Add(new NurbsCP(points[i].X, points[i].Y, 0, weights[i]));
                }

                tPts = InterpolateNurbs(n, cps, knots);
                for (int i = 0; i < tPts.Count; i++)
                {
                    tPts[i] = new Value3D(tPts[i].X, tPts[i].Y, Value3D.EmptyValue);
                }

            }
            else
            {// 3DのSPLINE曲線の場合'Z'有り、補完処理

                for (int i = 0; i < points.Count; i++)
                {
                    cps.Add(new NurbsCP(points[i].X, points[i].Y, points[i].Z, weights[i]));
                }
                tPts = InterpolateNurbs(n, cps, knots);
            }

            // 補間した座標群を 'Vertices' に格納
            foreach (var pt in tPts)
            {
                // Each kept sample becomes one vertex, in increasing parameter order.
                Vertices.Add(new DxfVertex(pt));
            }
        }

        /// <summary>
        /// NURBS曲線 補完処理を行うメソッド。
        /// </summary>
        /// <param name="n"> スプライン曲線の次数。</param>
        /// <param name="cps"> 制御点 リスト。</param>
        /// <param name="knots"> ノッチ値 リスト。</param>
        /// <returns> 補間した座標。</returns>
        private List<Value3D> InterpolateNurbs(int n, List<NurbsCP> cps, List<double> knots)
        {
            // This is the number of samples per knot span. Degree 1 needs only the span starts
            // because its segments are straight, and higher degrees use 64 per degree, e.g. 192
            // for a cubic. Degree 0 gives 0, so only the last span's start is sampled.
            var div = (n == 1) ? 1 : (n * 64); // 点と点の線形補間をするための分割数
            List<Value3D> tPts = new List<Value3D>();

            // Spans run over the valid parameter range from knots[n] to knots[count - n - 1].
            // Because the knot count equals the point count + n + 1, the last span index is the
            // point count - 1. Example: 4 points, degree 3 and 8 knots give span 3 only.
            for (int i = n; i < knots.Count - n - 1; i++) // 各ノットをループ
            {
                var tK = knots[i + 1] - knots[i];
                // Each span is sampled at j = 0 to div - 1, and the last span also takes j = div
                // so the curve's end point is included. A zero-length span from a repeated knot
                // yields only its start sample.
                for (int j = 0; (j < div || (i == cps.Count - 1 && j == div)) && (j == 0 || tK > 0); j++) // 各点をループ
                {
                    // The parameter for sample j is knots[i] + j × span / div. Example: span 0.5,
                    // div 192 and j 96 give knots[i] + 0.25.
                    var tN = (tK / div) * j + knots[i];
                    var tFx = 0D;
                    var tFy = 0D;
                    var tFz = 0D;
                    var tFw = 0D;

                    // On span i, only the basis functions of points i - n through i can be
                    // non-zero, so only those n + 1 points are summed.
                    for (int k = i - n; k <= i; k++)
                    {
                        // tM is weight × basis. Summing tM × coordinate and dividing by the sum of
                        // tM gives the rational curve point.
                        var tM = cps[k].W * BSplineBasis(k, n, tN, knots);
                        if (tM != 0)
                        {
                            // 各点にベクトルを加算しデカルト座標を求める
                            tFx += tM * cps[k].X;
                            tFy += tM * cps[k].Y;
                            tFz += tM * cps[k].Z;

                            // ウエイトを加算する
                            tFw += tM;
                        }
                    }

                    // NURBS曲線の補間を行う
                    if (tFw != 0)
                    {
                        // This is reached only when the weighted basis values summed to something
                        // non-zero; otherwise the sample is skipped.
                        Value3D tPt;
                        tPt = new Value3D(tFx / tFw, tFy / tFw, tFz / tFw);

                        // The first two samples are always kept, since the turn test needs two
                        // earlier points.
                        if (tPts.Count < 2)
                        {
                            // 三次元ベクトルの計算が2点以上要るためのベクトル情報が算出できない場合、
                            // 補間をスキップする
                            tPts.Add(tPt);
                        }
                        else
                        {
                            // 直前の線分と新しい線分のなす角が LimitAngle 未満の場合、
                            // 直前の点は不要として削除する
                            var tAB_X = tPt.X - tPts[tPts.Count - 1].X;
                            // AB runs from the last kept point to the new sample, and OB runs from
                            // the point before it to the last kept point.
                            var tAB_Y = tPt.Y - tPts[tPts.Count - 1].Y;
                            var tAB_Z = tPt.Z - tPts[tPts.Count - 1].Z;

                            var tOB_X = tPts[tPts.Count - 1].X - tPts[tPts.Count - 2].X;
                            var tOB_Y = tPts[tPts.Count - 1].Y - tPts[tPts.Count - 2].Y;
                            var tOB_Z = tPts[tPts.Count - 1].Z - tPts[tPts.Count - 2].Z;

                            // The cosine of the angle between OB and AB is compared with
                            // AngleReso, the cosine of LimitAngle (3°, about 0.99863). A larger
                            // cosine means the path turns by less than 3° at the last point, so
                            // that point is dropped. A zero-length segment makes the ratio NaN,
                            // the comparison false, and the point stays.
                            if ((tAB_X * tOB_X + tAB_Y * tOB_Y + tAB_Z * tOB_Z) /
                                (Math.Sqrt(tAB_X * tAB_X + tAB_Y * tAB_Y + tAB_Z * tAB_Z) * Math.Sqrt(tOB_X * tOB_X + tOB_Y * tOB_Y + tOB_Z * tOB_Z)) > AngleReso)
                            {
                                // After the removal, the next test measures against the merged,
                                // longer segment, so a gentle arc can shrink to few vertices.
                                tPts.RemoveAt(tPts.Count - 1);
                            }

                            tPts.Add(tPt);
                        }
                    }
                }
            }

            return tPts;
        }

        /// <summary>
        /// NURBS計算用のB-Spline基底関数。
        /// NURBS曲線は、漸化式の 'k' を 'n' に変更し、
        /// さらに 'MiMinを用いた重み付き平均の和であるスカラー量' => 'Ci X MiMin' とするもの。
        /// 計算量の削減のため少数部削除 式の置き換え（Xi+(X-Xi)/(Xi+n-Xi)*(Ni,n-1(X)) = ((X-Xi)/(Xi+n-Xi))*(Ni,n-1(X)) + ((Xi+n+1-X)/(Xi+n+1-Xi+1))*(Ni,n-1(X))））。
        /// ノット値 = Xi。
        /// </summary>
        /// <param name="i"> コントロールポイントのインデックス。</param>
        /// <param name="n"> スプライン曲線の次数。</param>
        /// <param name="t"> LOOP時のノット値（(AB * N)/(NodeStep * Division) + V）。</param>
        /// <param name="knots"> ノット値 リスト。</param>
        /// <returns> スカラー量（Nip'(t)）。</returns>
        private double BSplineBasis(int i, int n, double t, List<double> knots)
        {
            // 次数0の基底関数：tがノードに含まれていた場合は1それ以外は0
            var basis = new double[n + 1];
            // These are degree-0 values for the n + 1 knot intervals starting at knots[i]. Both
            // interval ends count, so a t lying exactly on a knot sets both neighbouring entries
            // to 1.
            for (int j = 0; j <= n; j++)
            {
                basis[j] = (knots[i + j] <= t && t <= knots[i + j + 1]) ? 1 : 0;
            }

            // 漸化式により次数を1ずつ上げて求める
            for (int d = 1; d <= n; d++)
            {
                // This is the Cox–de Boor recursion done in place. After pass d, basis[j] holds
                // the degree-d function of point i + j, so after n passes basis[0] is the degree-n
                // function of point i.
                for (int j = 0; j <= n - d; j++)
                {
                    var k = i + j;

                    var tA = knots[k + d] - knots[k];
                    // A zero denominator from repeated knots makes that term 0 instead of dividing
                    // by zero.
                    var tLeft = tA == 0 ? 0 : ((t - knots[k]) * basis[j] / tA);

                    var tB = knots[k + d + 1] - knots[k + 1];
                    var tRight = tB == 0 ? 0 : ((knots[k + d + 1] - t) * basis[j + 1] / tB);

                    // Overwriting basis[j] is safe because the next iteration reads only basis[j +
                    // 1] and basis[j + 2], which still hold the previous degree.
                    basis[j] = tLeft + tRight;
                }
            }

            // Example: degree 1, knots 0, 1, 2, i = 0 and t = 0.5. Degree 0 gives [1, 0], and pass
            // 1 gives (0.5 - 0) × 1 / 1 + (2 - 0.5) × 0 / 1 = 0.5.
            return basis[0];
        }

        /// <summary>
        /// 座標・X値、Y値、Z値、ウエイトを保持するための構造体。
        /// Value3DにW値を加え、フィールドをpublicにし構造体で扱えるように整理した構造体になる。
        /// </summary>
        private struct NurbsCP
        {
            public double X { get; set; }

            public double Y { get; set; }

            public double Z { get; set; }

            /// <summary>
            /// W multiplies this point's basis value; when all weights equal 1, the curve is a
            /// non-rational B-spline.
            /// </summary>
            public double W { get; set; }

            /// <summary>
            /// 構造体の初期化処理。
            /// </summary>
            /// <param name="x"> X値。</param>
            /// <param name="y"> Y値。</param>
            /// <param name="z"> Z値。</param>
            /// <param name="w"> ウエイト。</param>
            public NurbsCP(double x, double y, double z, double w) : this()
            {
                X = x;
                Y = y;
                Z = z;
                W = w;
            }
        }

        /// <summary>
        /// スプライン曲線種別フラグ。
        /// </summary>
        [Flags]
        private enum DxfSplineFlags
        {
            /// <summary>
            /// 未定義。
            /// </summary>
            None = 0,

            /// <summary>
            /// closed b-spline。
            /// </summary>
            Closed = 1,

            /// <summary>
            /// periodic b-spline。
            /// </summary>
            Periodic = 2,

            /// <summary>
            /// rational spline。
            /// </summary>
            Rational = 4,

            /// <summary>
            /// planar。
            /// </summary>
            Planar = 8,

            /// <summary>
            /// linear (planar bit is also set)。
            /// </summary>
            Linear = 16

        }

        #endregion Interface of DxfEntityBase
    }
}
