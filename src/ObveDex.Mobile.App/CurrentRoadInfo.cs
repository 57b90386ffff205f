/*
 * Read-only view of the road currently selected in a data center. The constructor throws
 * DCException when no road is selected. The start and end points are computed once from the first
 * and last geometry elements stored for that road. The other properties read the data center's
 * Horizontal on every access, so they follow later changes to it.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App {
	/// <summary>	道路情報	</summary>
	class CurrentRoadInfo {
		/// <summary>
		/// Kept so the properties below always reflect the data center's current Horizontal rather
		/// than a copy.
		/// </summary>
		private BaseDataCenter	m_dc;

		private SurveyCoordinate	m_startPoint;
		private SurveyCoordinate	m_endPoint;

		/// <summary>	コンストラクタ	</summary>
		/// <param name="dc">	データセンター	</param>
		public CurrentRoadInfo(BaseDataCenter dc){
			m_dc = dc;
			if( dc.Horizontal != null ){
				var gmlist = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);

				// With no geometry elements, the constructor still succeeds, but StartPoint and
				// EndPoint stay unset.
				if( gmlist != null && gmlist.Count > 0 ){
					// For three elements, the start comes from gmlist[0].StartPntID and the end
					// from gmlist[2].EndPntID.
					m_startPoint = CoordinateControl.ConvertToSurveyCoordinate(DbElementPnt.SearchDB(m_dc.DBConnection, gmlist[0].StartPntID));
					m_endPoint = CoordinateControl.ConvertToSurveyCoordinate(DbElementPnt.SearchDB(m_dc.DBConnection, gmlist[gmlist.Count - 1].EndPntID));
					return;
				}
			}
			else{
				throw new DCException(Properties.Resources.MessageWar_SelectRoad);
			}
		}

		/// <summary>	路線ID	</summary>
		public int HorizontalID{
			get { return m_dc.Horizontal.HorizontalID; }
		}

		/// <summary>	路線名	</summary>
		public string Name{
			get { return m_dc.Horizontal.Name; }
		}

		/// <summary>	路線始点累加距離	</summary>
		public Distance StartCumulativeDist{
			get { return m_dc.Horizontal.CumulativeDist; }
		}

		/// <summary>	路線終点累加距離	</summary>
		public Distance EndCumulativeDist{
			// End distance is the start distance plus the road length, for example 100 + 250 =
			// 350.
			get{ return m_dc.Horizontal.CumulativeDist + m_dc.Horizontal.Length; }
		}

		/// <summary>	路線始点正接角	</summary>
		public Angle TangentAngle{
			get { return m_dc.Horizontal.TangentAngle; }
		}

		/// <summary>	路線の長さ	</summary>
		public Distance Length{
			get{ return m_dc.Horizontal.Length; }
		}

		/// <summary>	路線のピッチ	</summary>
		public Distance Pitch{
			get{ return m_dc.Horizontal.IntervalMain; }
		}
		/// <summary>
		/// Secondary interval, read from IntervalSub, alongside the main interval that Pitch
		/// returns.
		/// </summary>
		public Distance SubPitch{
			get{ return m_dc.Horizontal.IntervalSub; }
		}

		/// <summary>	路線始点	</summary>
		public SurveyCoordinate StartPoint{
			get { return m_startPoint; }
		}

		/// <summary>	路線終点	</summary>
		public SurveyCoordinate EndPoint{
			get { return m_endPoint; }
		}

	}
}
