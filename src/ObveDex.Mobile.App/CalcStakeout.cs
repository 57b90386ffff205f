/*
 * Works out stakeout guidance from total station readings. It keeps its own station and a target
 * coordinate, and from each reading gives the rover's width and length offsets, its height
 * difference, and its turning angle. Initialize must run whenever the station or the target
 * changes, because it points the StakeDiffCalc at the current instrument and target. It also
 * recomputes the bearing from the instrument to the target, and that bearing is the reference for
 * CalcDiffHA. CalcDiff updates Width, Length and DiffUpDown, which callers then read through the
 * properties.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// 放射情報計算
  /// </summary>
  public class CalcStakeout
  {
    /// <summary>CalcDiff</summary>
    private StakeDiffCalc m_StakeDiffCalc;

    /// <summary>セットアウト座標</summary>
    private Coordinate m_CoordStakeout;

    /// <summary>方向補正クラス</summary>
    private Station m_Station = new Station();

    /// <summary>補正</summary>
    private Distance m_DiffUpDown = Distance.DataEmpty;

    /// <summary>方向補正水平角</summary>
    private Angle m_Offset = (Angle)0.0;

    /// <summary>水平距離</summary>
    private Distance m_HolizontalDistance = Distance.DataEmpty;

    /// <summary>コンストラクタ</summary>
    public CalcStakeout(Station station, Coordinate coordStakeout)
    {
      // The station is filled before Initialize because Initialize reads the instrument coordinate
      // from m_Station.
      m_Station.Copy(station);
      Initialize(coordStakeout);
    }

    /// <summary>幅プロパティ</summary>
    public Distance Width
    {
      get
      {
        return m_StakeDiffCalc.Width;
      }
      set
      {
        m_StakeDiffCalc.Width = value;
      }
    }

    /// <summary>長さプロパティ</summary>
    public Distance Length
    {
      get
      {
        return m_StakeDiffCalc.Length;
      }
      set
      {
        m_StakeDiffCalc.Length = value;
      }
    }

    /// <summary>高さ差分取得</summary>
    public Distance DiffUpDown
    {
      get
      {
        return this.m_DiffUpDown;
      }
    }

    /// <summary>放射先</summary>
    public Coordinate CoordStakeout
    {
      get
      {
        return m_CoordStakeout;
      }
      set
      {
        m_CoordStakeout = value;
        // Setting the target always repeats Initialize, so the bearing and the StakeDiffCalc stay
        // in step with the new target.
        Initialize(value);
      }
    }

    /// <summary>方向補正水平角取得</summary>
    public Angle HorizontalAngle
    {
      get
      {
        return this.m_Offset;
      }
    }

    /// <summary>水平距離取得</summary>
    public Distance HolizontalDistance
    {
      get
      {
        if (this.m_Station != null)
        {
          if (this.m_Station.InstrumentCoordinate.N != Distance.DataEmpty)
          {
            if (this.m_Station.InstrumentCoordinate.E != Distance.DataEmpty)
            {
              // Returns DataEmpty whenever the instrument's N or E is empty, so a station without
              // a known position never yields a distance.
              return this.m_Station.InstrumentCoordinate.CalcHorizontalDistance(this.m_CoordStakeout);
            }
          }
        }
        return Distance.DataEmpty;
      }
    }

    /// <summary>HA→偏角</summary>
    public Angle CalcDiffHA(TSRawData tsRawData)
    {
      return CalcDiffHA(
        BasicCalc2D.TurnHAngle(tsRawData.HorizontalAngle), tsRawData.VerticalAngle, this.m_Offset);
    }

    /// <summary>HA→偏角</summary>
    /// <returns>-π＜θ≦πの値</returns>
    private Angle CalcDiffHA(Angle ha, Angle Va, Angle offset)
    {
      // 方向補正しているので、ハンドルを切る方向が逆転する
      if ((double)Va > Math.PI)
      {
        // When the vertical angle is above π, the horizontal reading is turned by π and normalised
        // before it is compared with the bearing.
        ha = (ha - (Angle)Math.PI).Normalization();
      }

      // Result lies in (−π, π]. Example: ha = 350°, offset = 10° gives 340°, which is above π, so
      // it becomes −20°. Example: ha = 10°, offset = 350° gives −340°, which becomes 20° after
      // adding 360° and is kept.
      Angle diffHA = ha - offset;
      if ((double)diffHA < 0.0)
      {
        diffHA += (Angle)(Math.PI * 2.0);
      }

      if ((0.0 <= (double)diffHA) && ((double)diffHA <= Math.PI))
      {
        // 0≦θ≦π
      }
      else
      {
        // π＜θ
        diffHA -= (Angle)(Math.PI * 2.0);
      }

      return diffHA;
    }

    /// <summary>放射差を計算する</summary>
    public void CalcDiff(TSRawData tsRawData)
    {
      // The rover position is computed from the raw reading first, so the width/length step and
      // the height step both use the same point.
      Coordinate cRoverRslt = m_Station.GetTargetCoordinate(tsRawData);
      m_StakeDiffCalc.Calc(cRoverRslt);
      // Positive when the target is higher than the rover.
      m_DiffUpDown = m_CoordStakeout.Z - cRoverRslt.Z;
    }

    /// <summary>方向補正クラスを再セット</summary>
    public void SetStation(Station station)
    {
      // Nothing is recomputed unless the instrument coordinate, the backsight angle or the
      // instrument height differs under their != operators. A station that differs only in other
      // fields is not copied in.
      if (station.InstrumentCoordinate != m_Station.InstrumentCoordinate ||
        station.BackSightAngle != m_Station.BackSightAngle ||
        station.InstrumentHeight != m_Station.InstrumentHeight)
      {
        // 再計算
        this.m_Station.Copy(station);
        Initialize(this.CoordStakeout);
      }
    }

    /// <summary>初期化</summary>
    private void Initialize(Coordinate coordStakeout)
    {
      m_CoordStakeout = coordStakeout;

      // 偏角計算
      if (m_StakeDiffCalc == null)
      {
        // The StakeDiffCalc is created on the first call and reused after that, with only its
        // instrument and target replaced.
        m_StakeDiffCalc = new StakeDiffCalc(m_Station.InstrumentCoordinate, m_CoordStakeout);
      }
      else
      {
        m_StakeDiffCalc.Instrument = m_Station.InstrumentCoordinate;
        m_StakeDiffCalc.CoordStakeout = m_CoordStakeout;
      }

      AngleDist angDist;
      BasicCalc2D.Status status = BasicCalc2D.GetAngleDistFromCoord(
        m_Station.InstrumentCoordinate, m_CoordStakeout, out angDist);

      // If the bearing cannot be computed, m_Offset becomes Angle.DataEmpty, and CalcDiffHA then
      // works from that empty value.
      if (status == BasicCalc2D.Status.Success)
      {
        m_Offset = angDist.HaVal;
      }
      else
      {
        m_Offset = Angle.DataEmpty;
      }
    }
  }
}
