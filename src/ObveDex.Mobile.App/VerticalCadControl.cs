/*
 * Draws a vertical profile into one CAD layer. Each change point becomes a point entity at
 * (height, cumulative distance), and consecutive points are joined by dotted tangent lines. The
 * design line from the first point to the last is drawn as short red segments, with heights from
 * RoadCalculator.CalcElevation. SetupData can be called again at any time, because it clears and
 * rebuilds the layer before zooming to the drawing.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 縦断図のCADコントロール。横(E)に累加距離、縦(N)に計画高をとり、縦断変化点を結ぶ勾配線(点線)と
	/// 縦断曲線を含む計画線を描く。縦方向は上下表示倍率(SetDisplayRate)で伸びる。
	/// </summary>
	public class VerticalCadControl : CadControl
	{
		private const string Const_VerticalLayerName = "Vertical";

		/// <summary>計画線を分割する数</summary>
		private const int ProfileSteps = 200;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VerticalCadControl()
		{
			SetExtentMargin(15);
			// 上下表示倍率ボタンが最初に示す x5 で開く(ボタン側は同じ値を選び直しても倍率を送らない)
			SetDisplayRate(500);
		}

		/// <summary>
		/// ジョブの縦断変化点から縦断図を描き直して全体を表示する。変化点が無ければ何も描かない。
		/// </summary>
		public void SetupData(DataCenter dc)
		{
			// Deleting and re-adding the layer keeps repeated calls from stacking old entities
			// under the new ones.
			DeleteLayer(Const_VerticalLayerName);
			AddLayer(new CadLayer(Const_VerticalLayerName, 0, CadEntity.LineStyle.Continuous, true));

			List<DbPVIPnt> pvis = (dc != null && dc.PVIPntList != null) ? new List<DbPVIPnt>(dc.PVIPntList) : new List<DbPVIPnt>();
			// The job's list is copied before sorting, so its own order is untouched. The tangent
			// lines below then join neighbours in order of cumulative distance.
			pvis.Sort(delegate(DbPVIPnt p, DbPVIPnt q) { return ((double)p.CumulativeDist).CompareTo((double)q.CumulativeDist); });

			for (int i = 0; i < pvis.Count; i++)
			{
				Coordinate pvi = new Coordinate(pvis[i].Height, pvis[i].CumulativeDist);
				CadPointEntity point = new CadPointEntity(pvi, string.Empty);
				point.Layer = Const_VerticalLayerName;
				point.DataHandle = pvis[i].PVIPntID;
				AddEntity(point);
				if (i > 0)
				{
					CadLineEntity tangent = new CadLineEntity(new Coordinate(pvis[i - 1].Height, pvis[i - 1].CumulativeDist), pvi);
					tangent.Layer = Const_VerticalLayerName;
					tangent.LineStyle = CadEntity.LineStyle.Dotted;
					AddEntity(tangent);
				}
			}

			// A single change point gives no span to sample. For example, a span from 0 to 400 is
			// sampled every 2 units by the 200 steps, and i = 200 lands exactly on the end point.
			if (pvis.Count > 1)
			{
				double start = pvis[0].CumulativeDist;
				double end = pvis[pvis.Count - 1].CumulativeDist;
				Coordinate prev = new Coordinate(RoadCalculator.CalcElevation(start, pvis, false), start);
				for (int i = 1; i <= ProfileSteps; i++)
				{
					double dist = start + (end - start) * i / ProfileSteps;
					Coordinate next = new Coordinate(RoadCalculator.CalcElevation(dist, pvis, false), dist);
					CadLineEntity profile = new CadLineEntity(prev, next);
					profile.Layer = Const_VerticalLayerName;
					profile.ColorNumber = (int)BaseColor.Red;
					profile.LineWidth = 2;
					AddEntity(profile);
					prev = next;
				}
			}

			ZoomExtent();
		}
	}
}
