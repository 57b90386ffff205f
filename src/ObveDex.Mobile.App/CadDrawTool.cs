/*
 * Static helpers that check a two-corner viewport and apply it to a CAD control, and that test
 * whether a survey point lies inside such a viewport. A viewport counts as usable only when its
 * first two corners are not equal in 2D. Each of the other methods relies on that check before it
 * zooms or tests containment.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// CAD描画ツール
  /// </summary>
  public class CadDrawTool
  {
    /// <summary>
    /// CAD描画部品に表示範囲をセットする
    /// </summary>
    /// <param name="cadControl">CAD描画部品</param>
    /// <param name="viewPort">ビューポート(ビューの表示領域)</param>
    public static void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort)
    {
      // ビューポート(ビューの表示領域)
      ZoomWindowByViewPort(cadControl, viewPort, true);
    }

    /// <summary>
    /// CAD描画部品に表示範囲をセットする
    /// </summary>
    /// <param name="cadControl">CAD描画部品</param>
    /// <param name="viewPort">ビューポート(ビューの表示領域)</param>
    /// <param name="cadVisibleDepend">描画部品のVisibleに影響されるなら true</param>
    public static void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort, bool cadVisibleDepend)
    {
      // Null
      if (cadControl == null || viewPort == null)
      {
        return;
      }

      // When cadVisibleDepend is true, a hidden control is left as it is. When it is false, the
      // zoom is applied whatever the control's visibility.
      if (cadVisibleDepend)
      {
        if (cadControl.Visible == true) // Hideなら ZoomWindow しない
        {
          if (CadDrawTool.IsViewPortUseful(viewPort) == true)
          {
            cadControl.ZoomWindow(viewPort);
          }
        }
      }
      else
      {
        if (CadDrawTool.IsViewPortUseful(viewPort) == true)
        {
          cadControl.ZoomWindow(viewPort);
        }
      }
    }

    /// <summary>
    /// ビューポートの整合性確認
    /// </summary>
    /// <param name="viewPort"></param>
    /// <returns></returns>
    public static bool IsViewPortUseful(Coordinate[] viewPort)
    {
      // Null
      if (viewPort == null)
      {
        return false;
      }

      // Only the first two entries are considered; any further entries are ignored.
      if (2 <= viewPort.Length)
      {
        // ビューの大きさが0で無ければ True
        if (!RoundCalc.Equals2D(viewPort[0], viewPort[1]))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// coordinateはViewPortの中ならならtrue
    /// </summary>
    public static bool IsViewPortInside(SurveyCoordinate coord, ref Coordinate[] viewPort)
    {
      // Null
      if (coord == null)
      {
        return false;
      }

      // Null
      if (viewPort == null)
      {
        return false;
      }

      if (coord.IsEmpty() == false)
      {
        if (CadDrawTool.IsViewPortUseful(viewPort) == true)
        {
          // Entry 0 is treated as the minimum corner and entry 1 as the maximum. If the corners
          // are reversed, no point can pass all four comparisons.
          Coordinate viewMin = viewPort[0];
          Coordinate viewMax = viewPort[1];
          if (viewMin.N <= coord.Coordinate.N)
          {
            if (coord.Coordinate.N <= viewMax.N)
            {
              if (viewMin.E <= coord.Coordinate.E)
              {
                if (coord.Coordinate.E <= viewMax.E)
                {
                  return true;// InViewPort
                }
              }
            }
          }
        }
      }

      // 本関数ではここで意図的に ref の代入処理を行っています。
      if (viewPort != null)
      {
        // Once the null checks have passed, every path that returns false also nulls the caller's
        // variable: an empty point, an unusable viewport, or a point outside. A later call that
        // passes the same variable will then return false at the viewPort null check.
        viewPort = null;
      }

      return false;
    }
  }
}
