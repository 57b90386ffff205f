/*
 * Exercises the job database through its table classes. Rows written to a new SQL Server Compact
 * job are read back after the file is closed and reopened. A Compact job with a deleted row is
 * converted to SQLite, and its keys and progress reports are checked. DXF drawings are imported
 * into a job's background-image tables and read back as typed entities. Each test makes its job
 * file with CreateDB in m_Dir, the folder the reopen paths are built from, and closes the
 * connection at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The job database: a new job file, its table classes, transactions and the batch conversion
	/// of a SQL Server Compact job to SQLite (a .moj file is an SQLite file here).
	/// </summary>
	public class DatabaseTests : TestBase
	{
		public DatabaseTests()
			: base("Db", quiet: false)
		{
		}

		/// <summary>
		/// Builds a point-name row with no PointID, so any ID read back is one the database
		/// assigned.
		/// </summary>
		private static TblPointNameControl Point(string name, string code)
		{
			return new TblPointNameControl { PointName = name, FCode = code };
		}

		[Fact]
		public void NewJob_RowsWrittenAreReadBackAfterReopening()
		{
			// Two points are written, one with a null FCode, along with two job-info terms of
			// different types: a string and a double.
			DBConnection db = CreateDB("new.moj", DBConnection.DataBaseType.SqlCompact);
			Assert.True(TblPointNameControl.AddToDB(db, new List<TblPointNameControl> { Point("P1", "A"), Point("P2", null) }));
			var info = new List<TblJobInfo>();
			// UpdateItem takes the list by ref, and each call adds or updates one term in the list
			// that AddToDB then writes.
			TblJobInfo.UpdateItem(ref info, "JobName", "Road 1");
			TblJobInfo.UpdateItem(ref info, "Scale", 0.9996);
			TblJobInfo.AddToDB(db, info);
			// The connection is closed before reopening, so the reads below see only what reached
			// the file.
			db.Close();

			// This is the static OpenDB of DBConverter, which reopens the file with the type it
			// was created as.
			db = DBConverter.OpenDB(Path.Combine(m_Dir, "new.moj"), DBConnection.DataBaseType.SqlCompact);
			List<TblPointNameControl> points = TblPointNameControl.SearchDB(db);
			Assert.Equal(new[] { "P1", "P2" }, points.ConvertAll(p => p.PointName));
			// PointID was never set by Point, so 1 and 2 show that keys are given in the order the
			// rows were added.
			Assert.Equal(new[] { 1, 2 }, points.ConvertAll(p => p.PointID));
			Assert.Equal("A", points[0].FCode);

			List<TblJobInfo> read = null;
			using (var command = db.SqlConnection.CreateCommand())
			{
				// ReadData is driven by a command built by hand on the Compact connection, with
				// @Term declared as NVarChar of 32.
				command.CommandText = "SELECT * FROM DefinitionList WHERE Term = @Term";
				command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Term", System.Data.SqlDbType.NVarChar, 32));
				// ReadData is given each term with the type it is read as, and fills read through
				// ref.
				TblJobInfo.ReadData(command, new List<BaseJobInfoItem> { new BaseJobInfoItem("JobName", BaseJobInfoItem.DataType.String), new BaseJobInfoItem("Scale", BaseJobInfoItem.DataType.Float) }, ref read);
			}
			// Scale was asked for as Float, so its value comes back in FloatData, while JobName,
			// asked for as String, comes back in StrData.
			Assert.Equal(0.9996, read.Find(r => r.Term == "Scale").FloatData);
			Assert.Equal("Road 1", read.Find(r => r.Term == "JobName").StrData);
			db.Close();
		}

		[Fact]
		public void SqlCompactJob_ConvertsToSQLiteKeepingKeys()
		{
			// Three coordinates are added and the middle one is deleted, so the benchmark's key 3,
			// asserted below, comes after a gap. The conversion must copy keys rather than
			// renumber them.
			DBConnection db = CreateDB("old.moj", DBConnection.DataBaseType.SqlCompact);
			var first = new DbCoordinate { PointType = 1, CoordValue = new Coordinate(100.5, 200.25, 10.0) };
			first.PointCtrl.PointName = "A1";
			first.AddToDB(db);
			var gone = new DbCoordinate { CoordValue = new Coordinate(0.0, 0.0) };
			gone.AddToDB(db);
			var bm = new DbBenchMark { PointType = 2, ClassName = "Class 3", CoordValue = new Coordinate(1.0, 2.0, 3.0) };
			bm.PointCtrl.PointName = "BM1";
			bm.AddToDB(db);
			gone.DeleteFromDB(db);
			db.Close();

			var progress = new List<int>();
			// This converter is the one in DllLap, not the DBConverter whose static OpenDB reopens
			// files.
			var converter = new ObveDex.Mobile.DllLap.DBConverter();
			// Only the done count of each report is kept, and the last one is checked after the
			// conversion.
			converter.ProgressReport += (total, done) => progress.Add(done);
			Assert.True(converter.SqlCEToSQLiteConverter(Path.Combine(m_Dir, "old.moj"), Path.Combine(m_Dir, "new.db")));

			db = DBConverter.OpenDB(Path.Combine(m_Dir, "new.db"), DBConnection.DataBaseType.SQLight);
			Assert.Equal(420, db.GetDatabaseVersion());
			// The deleted coordinate is not carried over, so exactly one coordinate comes back
			// from GetListFromDB.
			DbCoordinate coordinate = Assert.Single(DbCoordinate.GetListFromDB(db));
			Assert.Equal(first.CoordID, coordinate.CoordID);
			Assert.Equal("A1", coordinate.PointCtrl.PointName);
			// The constructor's second argument comes back as E, and 200.25 is exact in binary, so
			// plain equality holds.
			Assert.Equal(200.25, (double)coordinate.CoordValue.E);
			DbBenchMark benchMark = DbBenchMark.SearchDB(db, bm.CoordID);
			Assert.Equal(3, benchMark.CoordID);
			Assert.Equal("Class 3", benchMark.ClassName);
			Assert.Equal("BM1", benchMark.PointCtrl.PointName);
			Assert.Equal(5, progress[progress.Count - 1]);
			db.Close();
		}

		[Fact]
		public void DxfFile_ImportsIntoTheBackGroundImageTables()
		{
			string dxf = Path.Combine(m_Dir, "site.dxf");
			// A minimal DXF written as group-code and value lines: a layer table holding Road with
			// colour 1, then a line and a point on Road and a circle on layer 0. The trailing
			// empty string ends the file with a newline.
			File.WriteAllText(dxf, string.Join("\n", new[]
			{
				"0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER",
				"0", "LAYER", "2", "Road", "70", "0", "62", "1", "6", "CONTINUOUS", "0", "ENDTAB", "0", "ENDSEC",
				"0", "SECTION", "2", "ENTITIES",
				"0", "LINE", "8", "Road", "10", "0.0", "20", "0.0", "30", "0.0", "11", "10.0", "21", "5.0", "31", "0.0",
				"0", "CIRCLE", "8", "0", "10", "5.0", "20", "6.0", "30", "0.0", "40", "2.5",
				"0", "POINT", "8", "Road", "10", "1.5", "20", "2.5", "30", "3.5",
				"0", "ENDSEC", "0", "EOF", "",
			}));
			DBConnection db = CreateDB("bgi.moj", DBConnection.DataBaseType.SqlCompact);
			var manager = new ObveDex.Mobile.BgiManager.BgiManager(db);
			// A new job starts with no background image.
			Assert.False(manager.HasBackGroundImage());

			Assert.True(manager.ImportFromDXF(dxf, false, true, null));

			Assert.True(manager.HasBackGroundImage());
			var bgi = manager.ReadBackGroundImage();
			// Two layers are expected: Road from the table and 0, the layer of the circle.
			Assert.Equal(2, bgi.Layers.Count);
			Assert.Equal(3, bgi.Entities.Count);
			var line = Assert.IsType<ObveDex.Mobile.BgiManager.BgiEntityLine>(bgi.Entities[0]);
			// DXF code 11 (X) lands in E and 21 (Y) in N, so the line's end at 10.0,5.0 reads back
			// as E=10, N=5.
			Assert.Equal(5.0, (double)line.P2.N);
			Assert.Equal(10.0, (double)line.P2.E);
			// The line's colour comes from its Road layer, whose code 62 value is 1.
			Assert.Equal(1, line.Layer.ColorCode);
			var circle = Assert.IsType<ObveDex.Mobile.BgiManager.BgiEntityCircle>(bgi.Entities[1]);
			Assert.Equal(2.5, circle.Radius);
			var point = Assert.IsType<ObveDex.Mobile.BgiManager.BgiEntityPoint>(bgi.Entities[2]);
			Assert.Equal(3.5, (double)point.P.Z);
			db.Close();
		}

		[Fact]
		public void DxfFile_MirroredBlockCircleKeepsAPositiveRadius()
		{
			string dxf = Path.Combine(m_Dir, "mirror.dxf");
			// Block B1 holds a circle at X=1 with radius 2. It is inserted at X=10 with X scale -1
			// (code 41) and Y scale 1 (code 42). The mirrored centre is at 10 + (-1)(1) = 9, and
			// the radius must stay 2, not -2.
			File.WriteAllText(dxf, string.Join("\n", new[]
			{
				"0", "SECTION", "2", "BLOCKS",
				"0", "BLOCK", "8", "0", "2", "B1", "70", "0", "10", "0.0", "20", "0.0", "30", "0.0",
				"0", "CIRCLE", "8", "0", "10", "1.0", "20", "0.0", "30", "0.0", "40", "2.0", "0", "ENDBLK", "8", "0", "0", "ENDSEC",
				"0", "SECTION", "2", "ENTITIES",
				"0", "INSERT", "8", "0", "2", "B1", "10", "10.0", "20", "0.0", "30", "0.0", "41", "-1.0", "42", "1.0",
				"0", "ENDSEC", "0", "EOF", "",
			}));
			DBConnection db = CreateDB("mirror.moj", DBConnection.DataBaseType.SqlCompact);
			var manager = new ObveDex.Mobile.BgiManager.BgiManager(db);

			Assert.True(manager.ImportFromDXF(dxf, true, true, null));

			// The insert is read back as its block's one circle, not as a separate entity.
			var circle = Assert.IsType<ObveDex.Mobile.BgiManager.BgiEntityCircle>(Assert.Single(manager.ReadBackGroundImage().Entities));
			Assert.Equal(9.0, (double)circle.Center.E);
			Assert.Equal(2.0, circle.Radius);
			db.Close();
		}

		[Fact]
		public void DxfFile_SplineEndingWithAnXYPointIsImported()
		{
			string dxf = Path.Combine(m_Dir, "spline.dxf");
			// A spline with flag 8, degree 1, four knots and two control points. The last control
			// point is given only by codes 10 and 20, with no 30 Z value.
			File.WriteAllText(dxf, string.Join("\n", new[]
			{
				"0", "SECTION", "2", "ENTITIES",
				"0", "SPLINE", "8", "0", "70", "8", "71", "1", "72", "4", "73", "2",
				"40", "0.0", "40", "0.0", "40", "1.0", "40", "1.0", "10", "0.0", "20", "0.0", "30", "0.0", "10", "10.0", "20", "5.0",
				"0", "ENDSEC", "0", "EOF", "",
			}));
			DBConnection db = CreateDB("spline.moj", DBConnection.DataBaseType.SqlCompact);
			var manager = new ObveDex.Mobile.BgiManager.BgiManager(db);

			Assert.True(manager.ImportFromDXF(dxf, false, true, null));

			// The spline is stored as a polyline, and its last vertex must take N=5 from the final
			// code 20, compared to six decimal places.
			var spline = Assert.IsType<ObveDex.Mobile.BgiManager.BgiEntityPolyline>(Assert.Single(manager.ReadBackGroundImage().Entities));
			Assert.Equal(5.0, (double)spline.Vertices[spline.Vertices.Count - 1].P.N, 6);
			db.Close();
		}
	}
}
