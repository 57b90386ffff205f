/*
 * Holds one set of angle and distance results; the constructor starts all six fields at the
 * DataEmpty value of their Angle or Distance type, and callers assign them directly afterwards.
 */
using Ntt = ObveDex.Mobile.App;
using Nc = ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	class AngleDistResult_Ha
	{
		public Nc.Angle Ha;
		public Nc.Distance HdP1ToP2;
		public Nc.Distance VdP1ToP2;
		public Nc.Angle XSectionSlopeRatio;
		public Nc.Angle XSectionSlope;
		public Nc.Distance SdP1ToP2;
		public AngleDistResult_Ha()
		{
			Ha = Nc.Angle.DataEmpty;
			HdP1ToP2 = Nc.Distance.DataEmpty;
			VdP1ToP2 = Nc.Distance.DataEmpty;
			XSectionSlopeRatio = Nc.Angle.DataEmpty;
			XSectionSlope = Nc.Angle.DataEmpty;
			SdP1ToP2 = Nc.Distance.DataEmpty;
		}
	}
}
