/*
 * Collects survey points and works out a rectangle that contains them all, then widens that
 * rectangle by a percentage margin so the drawing has some space around the points. Callers add
 * points with AddList, call FindDrawArea, and then read CoordStart (lowest N and E) and CoordEnd
 * (highest N and E). The point list is created on the first add and is kept across calls. Clear
 * empties the list but leaves the last computed corners in place.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// Autocad を描画するとき領域を探す
  /// </summary>
  public class CadDrawFindArea
  {
    /// <summary>調査リスト</summary>
    private List<Coordinate> m_List;

    /// <summary>開始</summary>
    private Coordinate m_Start;

    /// <summary>終了</summary>
    private Coordinate m_End;

    /// <summary>コンストラクタ</summary>
    public CadDrawFindArea()
    {
    }

    /// <summary>開始</summary>
    public Coordinate CoordStart
    {
      get { return m_Start; }
    }

    /// <summary>終了</summary>
    public Coordinate CoordEnd
    {
      get { return m_End; }
    }

    /// <summary>座標をリストに追加</summary>
    public void AddList(Coordinate coord)
    {
      if (m_List == null)
      {
        // The list is only created on the first add, so calling Clear on an instance that never
        // received a point does nothing.
        m_List = new List<Coordinate>();
      }

      m_List.Add(coord);
    }

    /// <summary>座標をリストに追加</summary>
    public void AddList(SurveyCoordinate coord)
    {
      if (m_List == null)
      {
        m_List = new List<Coordinate>();
      }

      // Only the plain Coordinate held by the survey coordinate is stored.
      m_List.Add(coord.Coordinate);
    }

    /// <summary>リストのクリア</summary>
    public void Clear()
    {
      if (m_List != null)
      {
        m_List.Clear();
      }
    }

    /// <summary>領域を探す</summary>
    public void FindDrawArea()
    {
      FindMin();
      FindMax();
      // With the default of 100 the margin is split between both sides, so the rectangle becomes
      // twice as wide and twice as tall around the same centre.
      SetSpace(100);
    }

    /// <summary>領域を探す</summary>
    /// <param name="per">0-100</param>
    public void FindDrawArea(int per)
    {
      FindMin();
      FindMax();
      SetSpace(per);
    }

    /// <summary>最小地を探す</summary>
    private void FindMin()
    {
      // With no list, or a list that was created and then cleared, the previous corners are kept.
      if (this.m_List == null || this.m_List.Count == 0)
      {
        return;
      }
      Distance n = m_List[0].N;
      Distance e = m_List[0].E;
      // The loop starts at 1 because element 0 supplies the starting values.
      for (int i = 1; i < m_List.Count; i++)
      {
        Min(m_List[i], ref n, ref e);
      }

      // N and E are tracked on their own, so the minimum corner can take its N from one point and
      // its E from another. Z is left empty because only the 2D extent matters here.
      this.m_Start = new Coordinate(n, e, Distance.DataEmpty);
    }

    /// <summary>最大を探す</summary>
    private void FindMax()
    {
      if (this.m_List == null || this.m_List.Count == 0)
      {
        return;
      }
      Distance n = this.m_List[0].N;
      Distance e = this.m_List[0].E;
      for (int i = 1; i < m_List.Count; i++)
      {
        Max(this.m_List[i], ref n, ref e);
      }

      this.m_End = new Coordinate(n, e, Distance.DataEmpty);
    }

    /// <summary>最小値</summary>
    /// <param name="input">入力</param>
    /// <param name="N">現在のN</param>
    /// <param name="E">現在のE</param>
    private void Min(Coordinate input, ref Distance N, ref Distance E)
    {
      if (N > input.N)
      {
        N = input.N;
      }

      if (E > input.E)
      {
        E = input.E;
      }
    }

    /// <summary>最大値</summary>
    /// <param name="input">入力</param>
    /// <param name="N">現在のN</param>
    /// <param name="E">現在のE</param>
    private void Max(Coordinate input, ref Distance N, ref Distance E)
    {
      if (N < input.N)
      {
        N = input.N;
      }

      if (E < input.E)
      {
        E = input.E;
      }
    }

    /// <summary>マージン設定</summary>
    /// <param name="per">percentage 0-100</param>
    private void SetSpace(int per)
    {
      Coordinate start = this.m_Start;
      Coordinate end = this.m_End;
      Distance dE = end.E - start.E;
      Distance dN = end.N - start.N;
      Distance newDE;
      Distance newDN;

      // Worked example: per = 100 gives plus = 2.0. If dN = 10, then newDN = (10 × 2.0 − 10) / 2 =
      // 5, so start N drops by 5 and end N rises by 5, and the height becomes 20. With per = 0,
      // plus is 1.0 and the corners do not change.
      double plus = (double)per / 100.0 + 1.0;
      newDN = dN * (Distance)plus - dN;
      newDN /= (Distance)2.0;
      newDE = dE * (Distance)plus - dE;
      newDE /= (Distance)2.0;
      this.m_Start = new Coordinate(
          start.N - newDN, start.E - newDE, Distance.DataEmpty);
      this.m_End = new Coordinate(
          end.N + newDN, end.E + newDE, Distance.DataEmpty);
    }
  }
}
