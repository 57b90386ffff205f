/*
 * Exercises a DataCenter on a fresh job database: a coordinate added through CoordinateControl is
 * stored and reaches the draw hook, a pick among same-named points returns the one the combo was
 * set from, RoadCalc converts between coordinates and station and offset on a straight-then-arc
 * alignment, and LogWriter appends across a close and reopen. xUnit builds a new instance for each
 * test, so each one gets its own DataCenter and database, and Dispose closes the connection before
 * the base cleanup.
 */
using System;
using System.IO;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The data center of a job: its coordinate list (stored, read back, drawn through the chain
	/// MainWindow hooks), the road calculation on the job's alignment, and the job log.
	/// </summary>
	public class DataCenterTests : TestBase
	{
		private readonly DataCenter m_Dc = new DataCenter();

		public DataCenterTests()
			: base("Dc", quiet: false)
		{
			m_Dc.DBConnection = CreateDB("job.moj");
		}

		public override void Dispose()
		{
			m_Dc.DBConnection.Close();
			base.Dispose();
		}

		[Fact]
		public void Coordinate_AddedThroughTheList_IsStoredReadBackAndDrawnOnItsLayer()
		{
			// As MainWindow hooks it: the coordinate list draws through the road CAD control.
			var cad = new RoadCadControl();
			cad.InitializeCoordinateLayer(m_Dc);
			// The handler is attached before the add, since the single entity asserted below comes
			// from that add.
			m_Dc.CoordinateControlList.OnDrawCadControl += cad.DrawCoordinate;

			CoordinateControl.AddToDB_Coordinate(m_Dc, new SurveyCoordinate(100.0, 200.0, 10.0, "P1") { Type = PointTypeT.MeasurePoint });

			CadEntity drawn = Assert.Single(m_Dc.CoordinateControlList.CadEntities);
			Assert.Equal("CoordinateUDF", drawn.Layer);

			// Reloading the lists from the database shows the point was stored and not only drawn;
			// the MeasurePoint named P1 comes back in ListUDF.
			m_Dc.CoordinateControlList.InitialCoordinate(m_Dc, false);
			DbCoordinate read = Assert.Single(m_Dc.CoordinateControlList.ListUDF);
			Assert.Equal("P1", read.PointCtrl.PointName);
			Assert.Equal(200.0, (double)read.CoordValue.E, 6);
		}

		[Fact]
		public void PointPickedInTheCogoCombo_IsTheStoredCoordinate_TheMapChosenOneAmongSameNames()
		{
			SurveyCoordinate first = new SurveyCoordinate(1.0, 2.0, 0.0, "P1");
			SurveyCoordinate second = new SurveyCoordinate(3.0, 4.0, 0.0, "P1");
			CoordinateControl.AddToDB_Coordinate(m_Dc, first);
			CoordinateControl.AddToDB_Coordinate(m_Dc, second);
			var module = new CoordSelectModule(m_Dc) { ComboBox = new ObveDex.Mobile.UIParts.ComboBoxString(new System.ComponentModel.Container()) };

			// Both points are named P1, so the name alone cannot tell them apart; the combo is
			// filled from the second, and the pick must return its CoordID and its E of 4.0.
			module.SetComboBoxItems(second);
			SurveyCoordinate picked = module.SelectedIndexChanged();

			Assert.Equal(second.CoordID, picked.CoordID);
			Assert.Equal(4.0, (double)picked.Coordinate.E, 6);
		}

		[Fact]
		public void StationAndOffset_AreComputedOnTheJobsAlignment()
		{
			AddCurvedRoad(m_Dc);
			// A quarter arc of radius 100 is π/2 × 100 ≈ 157.08 m, so halfway along it, 45 degrees
			// in, the expected station is 100 + arc / 2 ≈ 178.54.
			double arc = Math.PI / 2 * 100;

			RoadPosition onStraight = RoadCalc.CalcAsBuilt(m_Dc, new Coordinate(50.0, 5.0), false);
			Assert.Equal(50.0, (double)onStraight.CumulativeDist, 3);
			Assert.Equal(5.0, (double)onStraight.OffsetDist, 3);

			// 45 degrees into the arc, 10 m towards its centre (100, 100).
			double s = Math.Sqrt(0.5);
			// Radius 100 less 10 towards the centre leaves 90, so the point is (100 + 90·√0.5, 100
			// − 90·√0.5) ≈ (163.64, 36.36).
			RoadPosition onArc = RoadCalc.CalcAsBuilt(m_Dc, new Coordinate(100 + 90 * s, 100 - 90 * s), false);
			Assert.Equal(100 + arc / 2, (double)onArc.CumulativeDist, 3);
			Assert.Equal(10.0, (double)onArc.OffsetDist, 3);

			RoadPosition back = RoadCalc.CalcCoordinate(m_Dc, onArc.CumulativeDist, 10.0);
			Assert.Equal(100 + 90 * s, (double)back.OffsetCoord.N, 3);
			Assert.Equal(100 - 90 * s, (double)back.OffsetCoord.E, 3);

			// A point before the start of the alignment has no station, and the call gives null
			// for it.
			Assert.Null(RoadCalc.CalcAsBuilt(m_Dc, new Coordinate(-50.0, 5.0), false));
		}

		[Fact]
		public void JobLog_GetsARecord_IsClosedAndReopenedForMore()
		{
			string path = Path.Combine(m_Dir, "job.log");
			m_Dc.LogWriter = LogWriter.Create(path);
			var first = new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation);
			first.LogStart(1);
			first.LogOutValue(2, "first");
			first.LogEnd();
			m_Dc.LogWriter.Close();

			m_Dc.LogWriter = LogWriter.Create(path);
			new LogRecord(m_Dc.LogWriter, m_Dc.CurrentStation).LogOutValue(3, "second");
			m_Dc.LogWriter.Close();

			string text = File.ReadAllText(path);
			Assert.True(text.IndexOf("first", StringComparison.Ordinal) < text.IndexOf("second", StringComparison.Ordinal));
			// IndexOf gives -1 for a missing text, so the order check alone would also pass if the
			// reopen overwrote the file; the count of four lines shows both records are there.
			Assert.Equal(4, File.ReadAllLines(path).Length);
		}
	}
}
