/*
 * Holds the inputs for a road calculation: a station setup, a road type and a reference
 * coordinate, plus CoordBP and CoordEP inherited from BaseCalcAsBuiltData. Clear empties all three
 * coordinates in place. The default tab index is kept in the application registry store.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App {
	internal class CogoRoadData : BaseCalcAsBuiltData {
		StationSetup m_StationSetup = null;
		CogoRoadType m_CogoRoadType;
		SurveyCoordinate m_CoordRef = new SurveyCoordinate();

		public CogoRoadData() : base() {

		}
		public StationSetup StationSetup {
			get { return m_StationSetup; }
			set { m_StationSetup = value; }
		}
		public CogoRoadType CogoRoadType {
			get { return m_CogoRoadType; }
			set { m_CogoRoadType = value; }
		}
		public SurveyCoordinate CoordRef {
			get { return m_CoordRef; }
			set { m_CoordRef = value; }
		}
		public void Clear() {
			CoordRef.Empty();
			CoordBP.Empty();
			CoordEP.Empty();
		}
		public int ReadReg_DefaultTab() {
			// Passes 1 as the default for TabPage and casts the returned value to int.
			return (int)RegistryMgr.GetValue(@"App.Stack\Cogo\RoadTab",
				"TabPage", 1);
		}
		public void WriteReg_DefaultTab(int defaultTab) {
			RegistryMgr.SetValue(@"App.Stack\Cogo\RoadTab", "TabPage", defaultTab);
		}
	}
}
