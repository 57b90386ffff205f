using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The data center of a job: its coordinate list (stored, read back, drawn through the chain
	/// MainWindow hooks), the road calculation on the job's alignment, and the job log.
	/// </summary>
	public class DataCenterTests : IDisposable
	{
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ObveDexDc" + Guid.NewGuid().ToString("N"));
		private readonly DataCenter m_Dc = new DataCenter();

		public DataCenterTests()
		{
			Directory.CreateDirectory(m_Dir);
			m_Dc.DBConnection = DBConverter.CreateDB(Path.Combine(m_Dir, "job.moj"), DBConnection.DataBaseType.SQLight);
		}

		public void Dispose()
		{
			m_Dc.DBConnection.Close();
			Directory.Delete(m_Dir, true);
		}

		[Fact]
		public void Coordinate_AddedThroughTheList_IsStoredReadBackAndDrawnOnItsLayer()
		{
			// As MainWindow hooks it: the coordinate list draws through the road CAD control.
			var cad = new RoadCadControl();
			cad.InitializeCoordinateLayer(m_Dc);
			m_Dc.CoordinateControlList.OnDrawCadControl += cad.DrawCoordinate;

			CoordinateControl.AddToDB_Coordinate(m_Dc, new SurveyCoordinate(100.0, 200.0, 10.0, "P1") { Type = PointTypeT.MeasurePoint });

			CadEntity drawn = Assert.Single(m_Dc.CoordinateControlList.CadEntities);
			Assert.Equal("CoordinateUDF", drawn.Layer);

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

			module.SetComboBoxItems(second);
			SurveyCoordinate picked = module.SelectedIndexChanged();

			Assert.Equal(second.CoordID, picked.CoordID);
			Assert.Equal(4.0, (double)picked.Coordinate.E, 6);
		}

		[Fact]
		public void StationAndOffset_AreComputedOnTheJobsAlignment()
		{
			// A straight of 100 m northwards, then a right-hand arc of radius 100 m over a quarter turn.
			int a = AddPoint("BP", 0, 0), b = AddPoint("KA1", 100, 0), c = AddPoint("KE1", 200, 100);
			double arc = Math.PI / 2 * 100;
			AddRows(new TblElementPnt(), ElementPnt(a, 0), ElementPnt(b, 100), ElementPnt(c, 100 + arc));
			AddRows(new TblGmElement(), Element(LineElementType.StraightLine, a, b, 0, 100, 0), Element(LineElementType.CurveLine, b, c, 100, arc, 100));
			m_Dc.Horizontal = new DbHorizontal { HorizontalID = 1, Name = "R1", CumulativeDist = 0.0, Length = 100 + arc };
			m_Dc.CoordinateControlList.InitialCoordinate(m_Dc, false);

			RoadPosition onStraight = RoadCalc.CalcAsBuilt(m_Dc, new Coordinate(50.0, 5.0), false);
			Assert.Equal(50.0, (double)onStraight.CumulativeDist, 3);
			Assert.Equal(5.0, (double)onStraight.OffsetDist, 3);

			// 45 degrees into the arc, 10 m towards its centre (100, 100).
			double s = Math.Sqrt(0.5);
			RoadPosition onArc = RoadCalc.CalcAsBuilt(m_Dc, new Coordinate(100 + 90 * s, 100 - 90 * s), false);
			Assert.Equal(100 + arc / 2, (double)onArc.CumulativeDist, 3);
			Assert.Equal(10.0, (double)onArc.OffsetDist, 3);

			RoadPosition back = RoadCalc.CalcCoordinate(m_Dc, onArc.CumulativeDist, 10.0);
			Assert.Equal(100 + 90 * s, (double)back.OffsetCoord.N, 3);
			Assert.Equal(100 - 90 * s, (double)back.OffsetCoord.E, 3);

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
			Assert.Equal(4, File.ReadAllLines(path).Length);
		}

		private int AddPoint(string name, double n, double e)
		{
			var point = new DbCoordinate { CoordValue = new Coordinate(n, e), PointType = PointTypeT.ElementPoint };
			point.PointCtrl.PointName = name;
			point.AddToDB(m_Dc.DBConnection);
			return point.CoordID;
		}

		private static TblElementPnt ElementPnt(int coordID, double cumulativeDist)
		{
			var row = new TblElementPnt();
			row["HorizontalID"] = 1;
			row["CoordID"] = coordID;
			row["CumulativeDist"] = cumulativeDist;
			row["PointType"] = PointTypeT.ElementPoint;
			return row;
		}

		private static TblGmElement Element(LineElementType type, int start, int end, double cumulativeDist, double length, double radius)
		{
			var row = new TblGmElement();
			row["HorizontalID"] = 1;
			row["LineType"] = (int)type;
			row["StartPntID"] = start;
			row["EndPntID"] = end;
			row["CumulativeDist"] = cumulativeDist;
			row["Length"] = length;
			row["Direction"] = (int)DirectionType.CW;
			row["R1"] = radius;
			return row;
		}

		private void AddRows<T>(T kind, params T[] rows) where T : ColumnTable<T>, new()
		{
			Assert.True(ColumnTable<T>.AddToDB(m_Dc.DBConnection, new List<T>(rows)));
		}
	}
}
