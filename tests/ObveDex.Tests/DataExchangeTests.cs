/*
 * Moves job data through files and back: coordinates are written with DataExchange.Export and read
 * into a second job, and the J15 and J16 tests open the export and import dialogs through
 * DataExchangeClass or the job menu while a FormDriver sets each form's controls and presses OK.
 * Jobs come from two helpers: NewJob gives a bare database kept in m_Jobs, OpenJob creates a full
 * job through JobManagerTool kept in m_Opened, and Dispose closes or clears both lists. Each
 * dialog export first points the ExportPath setting at the test folder, where the written file is
 * then looked for. Road files are checked by the stored elements and by RoadCalc positions on
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ObveDex.Mobile.App;
using ObveDex.Mobile.AppCmn.RoadManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// Data export and import (J15, J16): each job through DataExchangeClass with its forms driven on
	/// Xvfb (a malformed line shown in the error list); coordinates out of a job and into a new one in
	/// each coordinate format and a road file giving the road model, through the engine calls
	/// ExportProgressForm and ImportProgressForm make.
	/// </summary>
	[Collection("WinForms")]
	public class DataExchangeTests : TestBase
	{
		/// <summary>
		/// Bare job databases from NewJob, closed in Dispose.
		/// </summary>
		private readonly List<DBConnection> m_Jobs = new List<DBConnection>();
		/// <summary>
		/// Jobs from OpenJob; Dispose passes each to JobManager.Clear, the same call OpenJob makes
		/// before creating the job.
		/// </summary>
		private readonly List<DataCenter> m_Opened = new List<DataCenter>();

		public DataExchangeTests()
			: base("Dx", key: "DataExchangeTests")
		{
		}

		public override void Dispose()
		{
			m_Jobs.ForEach(job => job.Close());
			m_Opened.ForEach(dc => JobManager.Clear(dc));
			base.Dispose();
		}

		/// <summary>
		/// Runs once for each export and import pair: CSV, SIMA coordinates and APA.
		/// </summary>
		[Theory]
		[InlineData(ExportFormat.CSVCoordinate, ImportFormat.CSV)]
		[InlineData(ExportFormat.SIMACoordinate, ImportFormat.SIMA_Coordinate)]
		[InlineData(ExportFormat.APA, ImportFormat.APA)]
		public void Coordinates_ExportedAndImportedIntoANewJob_KeepTheirValues(ExportFormat exportFormat, ImportFormat importFormat)
		{
			DataCenter dc = NewJob();
			AddCoordinate(dc.DBConnection, "P1", "K", 12345.678, -2345.5, 10.25);
			// P2 has no height, a north just below zero and an east of five digits with three
			// decimals, so the round trip covers an empty Z, a sign and a wide value.
			AddCoordinate(dc.DBConnection, "P2", "", -0.001, 99999.999, Distance.DataEmpty);
			dc.CoordinateControlList.InitialCoordinate(dc, true);

			// As ExportForm fills the parameters before ExportProgressForm runs the export.
			var param = new DataExchangeParam { FilePath = Path.Combine(m_Dir, "out." + exportFormat), Connection = dc.DBConnection, JobName = "JOB", CoordinateRoundMeter = "0.00001" };
			CoordinateControlList cc = dc.CoordinateControlList;
			// The parameters carry the job's coordinate lists, filled just above by
			// InitialCoordinate.
			param.SetGlobalList(cc.ListCC, cc.ListSS, cc.ListUDF, cc.ListCP, cc.ListBM, cc.ListMid, cc.ListEM, cc.ListIP);
			// The two callbacks take the places of the progress and enable hooks; empty lambdas
			// let the export run with no form shown.
			new DataExchange().Export(param, StreamType.File, exportFormat, (done, next) => { }, enable => { });

			DataCenter job2 = NewJob();
			List<ErrorInfo> errors = Import(job2, param.FilePath, importFormat);

			Assert.Empty(errors);
			List<DbCoordinate> read = DbCoordinate.GetListFromDB(job2.DBConnection);
			Assert.Equal(new[] { "P1", "P2" }, read.ConvertAll(c => c.PointCtrl.PointName));
			List<DbCoordinate> written = DbCoordinate.GetListFromDB(dc.DBConnection);
			for (int i = 0; i < 2; i++)
			{
				// Records are compared by position, which relies on both jobs listing P1 before
				// P2, as asserted just above.
				Assert.Equal(written[i].CoordValue, read[i].CoordValue);
				// A missing code may come back as null on one side and empty on the other, so both
				// are mapped to the empty string before comparing.
				Assert.Equal(written[i].PointCtrl.FCode ?? string.Empty, read[i].PointCtrl.FCode ?? string.Empty);
			}
		}

		[Fact]
		public void J15_DataOut_WritesTheFormatChosenInTheExportForm()
		{
			DataCenter dc = OpenJob("Exp");
			AddCoordinate(dc.DBConnection, "P1", "K", 1.5, 2.5, 3.5);
			dc.CoordinateControlList.InitialCoordinate(dc, false);
			RegistryMgr.SetValue("Project", "ExportPath", m_Dir);

			DialogResult result = Run(() => new DataExchangeClass().DataOut(dc), ExportCsv());

			Assert.Equal(DialogResult.OK, result);
			// The file name begins with the job name and an underscore; Assert.Single requires
			// exactly one match in the folder.
			string file = Assert.Single(Directory.GetFiles(m_Dir, "Exp_*.csv"));
			// Each coordinate becomes one line of name, N, E, Z and code, with five decimals.
			Assert.Equal(new[] { "P1,1.50000,2.50000,3.50000,K" }, File.ReadAllLines(file));
		}

		[Fact]
		public void J15_ExportFromTheMenu_OnAJobWithNoRoad_WritesTheFile()
		{
			DataCenter dc = OpenJob("NoRoad");
			AddCoordinate(dc.DBConnection, "P1", "K", 1.5, 2.5, 3.5);
			dc.CoordinateControlList.InitialCoordinate(dc, false);
			RegistryMgr.SetValue("Project", "ExportPath", m_Dir);

			// The job menu's export item is driven with the same ExportCsv steps, on a job that
			// has no road.
			DialogResult result = Run(() => new MainMenu_Job().AppMenu[5].ChildMenu[0].Do(new AppInstanceData(dc, new StationSetup())), ExportCsv());

			Assert.Equal(DialogResult.OK, result);
			Assert.Single(Directory.GetFiles(m_Dir, "NoRoad_*.csv"));
		}

		[Fact]
		public void J15_OrderEditedWithoutAChange_KeepsNAndEInPlace()
		{
			DataCenter dc = OpenJob("Order");
			AddCoordinate(dc.DBConnection, "P1", "K", 1.5, 2.5, 3.5);
			dc.CoordinateControlList.InitialCoordinate(dc, false);
			RegistryMgr.SetValue("Project", "ExportPath", m_Dir);

			Run(() => new DataExchangeClass().DataOut(dc), new FormDriver()
				.On<ExportForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_ExportType").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatTypeCoordinate;
					Find<ComboBox>(f, "comboBox_ExportFormat").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatCVSCoordinate;
					// Opening the order editor and accepting it unchanged must leave the columns
					// as they were, so the line checked below is the same as the plain CSV
					// export's.
					Click(Find<Button>(f, "button_Edit"));
				})
				.On<EditOrderForm>(f => Click(f.ButtonOK))
				.On<ExportForm>(f => Click(f.ButtonOK))
				.Let<ExportProgressForm>());

			Assert.Equal(new[] { "P1,1.50000,2.50000,3.50000,K" }, File.ReadAllLines(Assert.Single(Directory.GetFiles(m_Dir, "Order_*.csv"))));
		}

		[Fact]
		public void J15_CrossSectionResults_AreWrittenAsXml()
		{
			DataCenter dc = OpenJob("XSec");
			using (var command = dc.DBConnection.SqlConnection.CreateCommand())
			{
				command.CommandText = "UPDATE DefinitionList SET IntData = @Sub WHERE Term = 'JobType'";
				command.Parameters.Add(new System.Data.SqlServerCe.SqlCeParameter("@Sub", (int)JobType.Sub));
				command.ExecuteNonQuery();
			}
			var coord = new DbCoordinate { CoordValue = new Coordinate(1, 2, 3) };
			coord.PointCtrl.PointName = "A";
			coord.AddToDB(dc.DBConnection);
			var section = new TblXSection();
			section["XSectionName"] = "NO.1";
			section["CumulativeDist"] = 20.0;
			var pnts = new TblXMeasurePnts();
			pnts["XSectionID"] = 1;
			var raw = new TblTSRawData();
			raw["CoordID"] = coord.CoordID;
			var point = new TblXMeasurePnt();
			point["XMeasurePntsID"] = 1;
			point["TSRawID"] = 1;
			point["CLOffset"] = -3.5;
			point["H"] = 9.0;
			// The rows refer to one another by ID: the measured point to point set 1 and raw
			// record 1, the set to section 1 and the raw record to coordinate A; the IDs of 1 hold
			// because each row is the first in its table.
			AddRows(dc.DBConnection, section);
			AddRows(dc.DBConnection, pnts);
			AddRows(dc.DBConnection, raw);
			AddRows(dc.DBConnection, point);
			RegistryMgr.SetValue("Project", "ExportPath", m_Dir);

			Run(() => new DataExchangeClass().DataOut(dc), new FormDriver()
				.On<ExportForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_ExportType").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatTypeSurveyData;
					Find<ComboBox>(f, "comboBox_ExportFormat").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatFormMeasure;
					Click(f.ButtonOK);
				})
				.Let<ExportProgressForm>());

			XElement xml = XDocument.Load(Assert.Single(Directory.GetFiles(m_Dir, "XSec_*.xml"))).Root.Element("XSection");
			// Name and station come from the section row, the station written with five decimals.
			Assert.Equal("NO.1 20.00000", xml.Attribute("Name").Value + " " + xml.Attribute("CumulativeDist").Value);
			// Each point takes its name from coordinate A through the raw record, and its offset
			// and height from the measured point row.
			Assert.Equal(new[] { "A -3.50000 9.00000" }, xml.Elements("Point").Select(e => e.Attribute("Name").Value + " " + e.Attribute("Offset").Value + " " + e.Attribute("H").Value));
		}

		[Fact]
		public void J16_DataIn_ImportsTheFile_AndShowsWhyTheMalformedLineIsLeftOut()
		{
			DataCenter dc = OpenJob("Imp");
			// A2 has a north that is not a number and is the only line expected in the error list;
			// A3 has an empty height and is still imported.
			File.WriteAllLines(Path.Combine(m_Dir, "in.csv"), new[] { "A1,1.0,2.0,3.0,", "A2,north,2.0,3.0,", "A3,4.0,5.0,,C" });
			string shownCause = null;

			DialogResult result = Run(() => new DataExchangeClass().DataIn(dc), ImportFile("in.csv", ObveDex.Mobile.App.Properties.Resources.FormatCVSCoordinate)
				.On<ErrorInfoForm>(f => { shownCause = Assert.Single(Find<ListView>(f, "listView").Items.Cast<ListViewItem>()).SubItems[2].Text; f.Close(); }));

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(ObveDex.Mobile.App.Properties.Resources.Err_OverRange, shownCause);
			// Only A1 and A3 reach the job, in file order.
			Assert.Equal(new[] { "A1", "A3" }, dc.CoordinateControlList.ListUDF.ConvertAll(c => c.PointCtrl.PointName));
		}

		[Fact]
		public void J16_ImportFromTheMenu_OnANewJob_ReadsASimaRoadAndSimaCoordinates()
		{
			DataCenter dc = OpenJob("A");
			WriteSimaRoad(Path.Combine(m_Dir, "road.sim"));
			File.WriteAllLines(Path.Combine(m_Dir, "coord.sim"), new[] { "G00,01,JOB,", "A00,", "A01,1,P1,10.0,20.0,3.0,", "A99," });
			Func<DialogResult> import = () => new MainMenu_Job().AppMenu[5].ChildMenu[1].Do(new AppInstanceData(dc, new StationSetup()));

			// The road import asks for a road; choosing the first entry stores it as the alignment
			// read below through dc.Horizontal.
			Run(import, ImportFile("road.sim", ObveDex.Mobile.App.Properties.Resources.FormatSIMARoad)
				.On<RoadSelectForm>(f => { f.listView_Road.Items[0].Selected = true; Click(f.ButtonOK); }));
			// Both imports run through the same menu item, one after the other on the same open
			// job.
			Run(import, ImportFile("coord.sim", ObveDex.Mobile.App.Properties.Resources.FormatSIMACoordinate));

			Assert.Equal("R1", Assert.Single(DbAlignment.GetAlignmentListFromDB(dc.DBConnection)).Name);
			Assert.Equal(3, DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID).Count);
			DbCoordinate p1 = Assert.Single(DbCoordinate.GetListFromDB(dc.DBConnection), c => c.PointCtrl.PointName == "P1");
			// The single A01 line carries P1 at N 10, E 20 and Z 3.
			Assert.Equal(new Coordinate(10.0, 20.0, 3.0), p1.CoordValue);
		}

		[Fact]
		public void SimaRoad_Imported_GivesTheRoadModel()
		{
			DataCenter dc = NewJob();
			string path = Path.Combine(m_Dir, "road.sim");
			WriteSimaRoad(path);

			dc.Horizontal = ImportSimaRoad(dc, path);
			Assert.Equal(HorizontalMethod.IPCoord, dc.Horizontal.Method);
			List<DbGmElement> elements = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
			Assert.Equal(new List<LineElementType> { LineElementType.StraightLine, LineElementType.CurveLine, LineElementType.StraightLine }, elements.ConvertAll(e => e.LineType));
			Assert.Equal(DirectionType.CW, elements[1].Direction);
			// The arc runs from 50 to 50 + 25π, a quarter circle of radius 50, and the road ends
			// 50 m later at 100 + 25π.
			Assert.Equal(50.0 + Math.PI * 25.0, (double)elements[2].CumulativeDist, 6);
			Assert.Equal(100.0 + Math.PI * 25.0, (double)dc.Horizontal.Length, 6);

			dc.CoordinateControlList.InitialCoordinate(dc, false);
			// Half the arc, 12.5π, is 45 degrees round the radius of 50, giving N 50 + 50·sin 45°
			// ≈ 85.36 and E 50 − 50·cos 45° ≈ 14.64 on the centre line.
			RoadPosition onArc = RoadCalc.CalcCoordinate(dc, 50.0 + Math.PI * 12.5, 0.0);
			Assert.Equal(50.0 + 50.0 * Math.Sin(Math.PI / 4), (double)onArc.OffsetCoord.N, 3);
			Assert.Equal(50.0 - 50.0 * Math.Cos(Math.PI / 4), (double)onArc.OffsetCoord.E, 3);

			// With A1 = A2 = 40 at IP1 (R 80): a clothoid of 20 m before and after the arc (the shift 0.208).
			dc = NewJob();
			// For a clothoid A² = R·L, so 1600 / 80 gives L = 20 m on each side, and the shift L²
			// / 24R is 400 / 1920 ≈ 0.208.
			File.WriteAllLines(path, new[] { "G00,03,JOB,", "A00,", "A01,1,BP,1000.0,1000.0,,", "A01,2,IP1,1100.0,1050.0,,", "A01,3,EP,1150.0,1200.0,,", "A99,",
				"D00,1,R1,0.0,", "D01,1,BP,0,,,", "D01,2,IP1,80,40,40,", "D01,3,EP,0,,,", "D99," });
			dc.Horizontal = ImportSimaRoad(dc, path);
			dc.CoordinateControlList.InitialCoordinate(dc, false);
			// The main points: BP at 0, the first clothoid from 68.585 to 88.585 (20 m), the arc
			// to 131.417, the second clothoid to 151.417 (20 m), and EP at 266.313.
			Assert.Equal(new[] { 0.0, 68.585, 88.585, 131.417, 151.417, 266.313 }, dc.CoordinateControlList.ListEM.ConvertAll(p => Math.Round((double)p._CumulativeDist, 3)));
			Assert.Equal(new List<LineElementType> { LineElementType.StraightLine, LineElementType.Clothoid, LineElementType.CurveLine, LineElementType.Clothoid, LineElementType.StraightLine },
				dc.CoordinateControlList.ListGM.ConvertAll(e => e.LineType));
			// 10 m into the first clothoid, 5 m to the right, and back.
			RoadPosition onClothoid = RoadCalc.CalcCoordinate(dc, dc.CoordinateControlList.ListEM[1]._CumulativeDist + 10.0, 5.0);
			Assert.Equal(1067.867, (double)onClothoid.OffsetCoord.N, 3);
			Assert.Equal(1039.637, (double)onClothoid.OffsetCoord.E, 3);
			// Going back from the offset point must give the same station and the 5 m offset to
			// six decimals, so both RoadCalc directions agree on the clothoid.
			RoadPosition back = RoadCalc.CalcAsBuilt(dc, onClothoid.OffsetCoord, false);
			Assert.Equal((double)onClothoid.CumulativeDist, (double)back.CumulativeDist, 6);
			Assert.Equal(5.0, (double)back.OffsetDist, 6);
		}

		/// <summary>The export form set to coordinates in CSV, then OK (the progress form closes itself).</summary>
		private static FormDriver ExportCsv()
		{
			return new FormDriver()
				.On<ExportForm>(f =>
				{
					Find<ComboBox>(f, "comboBox_ExportType").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatTypeCoordinate;
					Find<ComboBox>(f, "comboBox_ExportFormat").SelectedItem = ObveDex.Mobile.App.Properties.Resources.FormatCVSCoordinate;
					Click(f.ButtonOK);
				})
				.Let<ExportProgressForm>();
		}

		/// <summary>The import form set to the file in the test folder and the format, then OK.</summary>
		private FormDriver ImportFile(string file, string format)
		{
			// A FormDriver is returned so that callers can chain further steps, as the error-list
			// and road-choice steps do.
			return new FormDriver()
				.On<ImportForm>(f =>
				{
					// What the file dialog sets: the folder and the file name.
					f.GetType().GetField("m_path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, m_Dir);
					Find<TextBox>(f, "textBox_FileName").Text = file;
					Find<ComboBox>(f, "comboBox_SelectData").SelectedItem = format;
					Click(f.ButtonOK);
				})
				.Let<ImportProgressForm>();
		}

		/// <summary>A job created and opened as the job manager does it.</summary>
		private DataCenter OpenJob(string name)
		{
			var dc = new DataCenter();
			// Jobs are created in the test folder; the DataCenter is cleared first, and CreateJob
			// must report success.
			JobInfoPrmIO.JobPath = m_Dir;
			JobManager.Clear(dc);
			Assert.True(new JobManagerTool(dc).CreateJob(name));
			m_Opened.Add(dc);
			return dc;
		}

		private DataCenter NewJob()
		{
			var dc = new DataCenter();
			// The file name counts the jobs made so far, job0.moj, job1.moj and so on, so two jobs
			// in one test never share a database.
			dc.DBConnection = CreateDB("job" + m_Jobs.Count + ".moj");
			m_Jobs.Add(dc.DBConnection);
			return dc;
		}

		private static void AddCoordinate(DBConnection job, string name, string code, Distance n, Distance e, Distance z)
		{
			// Taking Distance values lets callers pass Distance.DataEmpty for an empty height, as
			// P2 does.
			var coord = new DbCoordinate { CoordValue = new Coordinate(n, e, z) };
			coord.PointCtrl.PointName = name;
			coord.PointCtrl.FCode = code;
			coord.AddToDB(job);
		}
	}
}
