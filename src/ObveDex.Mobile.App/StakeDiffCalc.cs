/*
 * Works out how far the rover is from the stakeout point in the frame set by the line from the
 * rover to the instrument. Width is the signed sideways offset and Length the offset along that
 * line. The instrument and stakeout coordinates are set through the constructor or the write-only
 * setters. Each Calc call overwrites Width and Length. Only 2D N and E values are used.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// OffsetStakeoutクラス
  /// </summary>
  class StakeDiffCalc
  {
    /// <summary>幅</summary>
    private Distance m_Width = Distance.DataEmpty;

    /// <summary>長さ</summary>
    private Distance m_Length = Distance.DataEmpty;

    /// <summary>放射地</summary>
    private Coordinate m_Stakeout;

    /// <summary>器械点</summary>
    private Coordinate m_Instrument;

    /// <summary>
    /// StakeDiffCalcコンストラクタ<br/>
    /// ライン[器械点-放射地]<br/>
    /// を通る垂線<br/>
    /// と<br/>
    /// 直線[現在値]<br/>
    /// の交点から放射地までの距離を計算
    /// </summary>
    public StakeDiffCalc(Coordinate instrument, Coordinate stakeout)
    {
      // The coordinates are stored as given; CalcStakeout replaces them through the setters
      // whenever its station or target changes.
      m_Instrument = instrument;
      m_Stakeout = stakeout;
    }

    /// <summary>幅プロパティ</summary>
    public Distance Width
    {
      get
      {
        return m_Width;
      }
      set
      {
        m_Width = value;
      }
    }

    /// <summary> 長さプロパティ </summary>
    public Distance Length
    {
      get
      {
        return m_Length;
      }
      set
      {
        m_Length = value;
      }
    }

    /// <summary>放射プロパティ</summary>
    public Coordinate CoordStakeout
    {
      set
      {
        m_Stakeout = value;
      }
    }

    /// <summary>器械点</summary>
    public Coordinate Instrument
    {
      set
      {
        m_Instrument = value;
      }
    }

    #region 座標計算

    /// <summary>
    /// 放射情報計算
    /// </summary>
    /// <param name="target">ローバーのCoordinate</param>
    public void Calc(Coordinate target)
    {
      // Calc always uses the normal method, Normal, which is measured against the rover–instrument
      // line.
      Normal(target);     // 法線方式
    }

    /// <summary>
    /// 放射情報計算<br/>
    /// NS方式 x：North軸<br/>
    /// </summary>
    /// <param name="target">ローバーのCoordinate</param>
    private void XConst(Coordinate target)
    {
      double x = target.N;
      double y = target.E;
      double Sx, Sy;
      Sx = m_Stakeout.N;
      Sy = m_Stakeout.E;

      m_Width = (Distance)(x - Sx);
      m_Length = (Distance)(Sy - y);
    }

    /// <summary>
    /// 放射情報計算<br/>
    /// EW方式 x：East軸
    /// </summary>
    /// <param name="target">ローバーの位置</param>
    private void YConst(Coordinate target)
    {
      double x = target.N;
      double y = target.E;
      double Sx, Sy;
      Sx = m_Stakeout.N;
      Sy = m_Stakeout.E;

      m_Width = (Distance)(y - Sy);
      m_Length = (Distance)(x - Sx);
    }

    /// <summary>
    /// 放射情報計算<br/>
    /// 法線方式
    /// </summary>
    /// <param name="target">ローバーの位置</param>
    private void Normal(Coordinate target)
    {
      // 座標設定
      double Cx = m_Instrument.N;
      double Cy = m_Instrument.E;
      double Sx = m_Stakeout.N;
      double Sy = m_Stakeout.E;
      double Rx = target.N;
      double Ry = target.E;

      // L1 is the vector from the rover to the stakeout point, and L2 the vector from the rover to
      // the instrument.
      double Lx1 = Sx - Rx;
      double Ly1 = Sy - Ry;
      double Lx2 = Cx - Rx;
      double Ly2 = Cy - Ry;

      double length = Math.Sqrt(Lx2 * Lx2 + Ly2 * Ly2);
      // When the rover sits exactly on the instrument, L2 has no direction, so both results are
      // set to DataEmpty rather than divided by zero.
      if (length == 0.0)
      {
        m_Width = Distance.DataEmpty;
        m_Length = Distance.DataEmpty;
        return;
      }

      // 幅の計算 width
      m_Width = (Distance)(Lx1 * Ly2 - Ly1 * Lx2);
      // Width is the negated cross product divided by |L2|, which is the signed perpendicular
      // distance of the stakeout point from the rover–instrument line. Example: instrument (0,0),
      // rover (10,0), stakeout (7,2) as (N,E) give L1 = (−3,2) and L2 = (−10,0). The cross product
      // is 20, so Width = −2.
      m_Width = -m_Width / (Distance)length;

      // 長さの計算 length
      m_Length = (Distance)(Ly2 * Ly1 + Lx2 * Lx1);
      // Length is the dot product divided by |L2|, the part of rover→stakeout that points toward
      // the instrument. In the same example the dot product is 30, so Length = 3. A negative value
      // means the stakeout lies on the far side of the rover from the instrument.
      m_Length /= (Distance)length;
    }

    private void Signs(Coordinate target, out double x, out double y)
    {
      Line2D target2Instrument = new Line2D(m_Instrument, target);
      Coordinate ic = new Coordinate();
      BasicCalc2D.GetIntersectPT(target2Instrument, m_Stakeout, ref ic);
      Distance d = m_Instrument.CalcHorizontalDistance(ic);
      if (m_Instrument.CalcHorizontalDistance(target) > d)
      {
        x = 1.0;
      }
      else
      {
        x = -1.0;
      }

      Angle a;
      Distance h, v;
      BasicCalc2D.GetAngleDistFromCoord(m_Instrument, m_Stakeout, target, out a, out h, out v);
      a = a.Normalization();
      if (0.0 < a && a < Math.PI)
      {
        y = 1.0;
      }
      else
      {
        y = -1.0;
      }
    }
    #endregion
  }
}
