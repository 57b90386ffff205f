/*
 * Draws the line through two COGO points and lengthens it, when needed, so that an intersection
 * point lying beyond either end still falls on the drawn segment.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Cogo結果図の直線作図(CogoResultsFormから使う)
	/// </summary>
	internal static class CogoDrawLine
	{
		/// <summary>
		/// p1-p2を通る直線を、p1・p2と交点pIntのすべてが入る長さで描く(交点が線分の外なら延長する)
		/// </summary>
		/// <param name="p1">直線上の点1</param>
		/// <param name="p2">直線上の点2</param>
		/// <param name="pInt">交点(未計算なら空)</param>
		/// <param name="cadDraw">作図先</param>
		internal static void DrawIntersectLine(SurveyCoordinate p1, SurveyCoordinate p2, SurveyCoordinate pInt, CadDraw cadDraw)
		{
			Coordinate start = p1.Coordinate;
			Coordinate end = p2.Coordinate;
			if (pInt != null && pInt.IsExist2D())
			{
				// 直線方向の位置(p1からの射影長)で端点を選ぶ
				double dn = (double)end.N - (double)start.N;
				double de = (double)end.E - (double)start.E;
				double t = dn * ((double)pInt.Coordinate.N - (double)start.N) + de * ((double)pInt.Coordinate.E - (double)start.E);
				if (t < 0)
				{
					start = pInt.Coordinate;
				}
				else if (t > dn * dn + de * de)
				{
					end = pInt.Coordinate;
				}
			}
			cadDraw.DrawPoint(p1);
			cadDraw.DrawPoint(p2);
			cadDraw.DrawLine(start, end);
		}
	}
}
