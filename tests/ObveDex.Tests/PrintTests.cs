using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The print menu (J18 to J21): each entry of the Printer module runs as MainWindow runs it,
	/// the print form is driven as a user would (a timer finds it, picks the printer and prints),
	/// and the pages come out of the CUPS PDF printer "PDF" (cups-pdf, into ~/PDF), read back with
	/// pdftotext.
	/// </summary>
	[Collection("WinForms")]
	public class PrintTests : IDisposable
	{
		private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "ObveDexPrint" + Guid.NewGuid().ToString("N"));
		private readonly DataCenter m_Dc = new DataCenter();
		private readonly bool m_IsTest = MesBox.IsTest;

		public PrintTests()
		{
			Directory.CreateDirectory(m_Dir);
			MesBox.IsTest = true;
			RegistryMgr.RegistryRoot = @"Software\ObveDex\PrintTests\";
			m_Dc.DBConnection = DBConverter.CreateDB(Path.Combine(m_Dir, "job.moj"), DBConnection.DataBaseType.SQLight);
		}

		public void Dispose()
		{
			MesBox.IsTest = m_IsTest;
			m_Dc.DBConnection.Close();
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObveDex\PrintTests", false);
			Directory.Delete(m_Dir, true);
		}

		[Fact]
		public void J18_Coordinates_ListedOverTwoPages()
		{
			for (int i = 1; i <= 70; i++)
			{
				var point = new DbCoordinate { CoordValue = new Coordinate(1000.0 + i, 2000.5, 10.25) };
				point.PointCtrl.PointName = "P" + i;
				point.AddToDB(m_Dc.DBConnection);
			}

			List<string> pages = Print(0, "1/2");

			Assert.Equal(2, pages.Count);
			Assert.Contains("P1 ", pages[0]);
			Assert.Contains("1001.000", pages[0]);
			Assert.Contains("2000.500", pages[0]);
			Assert.DoesNotContain("P70", pages[0]);
			Assert.Contains("P70", pages[1]);
		}

		[Fact]
		public void J19_Center_OnePlanWithTheElementPoints()
		{
			AddRoad();

			List<string> pages = Print(1, "1/1");

			Assert.Single(pages);
			Assert.Contains("R1", pages[0]);
			foreach (string name in new[] { "BP", "KA1", "KE1" })
			{
				Assert.Contains(name, pages[0]);
			}
		}

		[Fact]
		public void J20_Vertical_OneProfileWithThePlannedHeights()
		{
			AddRoad();
			m_Dc.Vertical = new DbVertical { VerticalID = 1, Name = "V1" };
			m_Dc.PVIPntList = new List<DbPVIPnt>
			{
				new DbPVIPnt { PVIPntID = 2, CumulativeDist = 100.0, Height = 12.0, VCL = 40.0 },
				new DbPVIPnt { PVIPntID = 1, CumulativeDist = 0.0, Height = 10.0, VCL = 0.0 },
				new DbPVIPnt { PVIPntID = 3, CumulativeDist = 250.0, Height = 11.0, VCL = 0.0 },
			};

			List<string> pages = Print(2, "1/1");

			Assert.Single(pages);
			Assert.Contains("H=10.000", pages[0]);
			Assert.Contains("H=12.000", pages[0]);
			Assert.Contains("H=11.000", pages[0]);
		}

		[Fact]
		public void J21_XSections_ThreeToAPage()
		{
			AddRoad();
			m_Dc.XSections = new DbXSections { XSectionsID = 1, HorizontalID = 1, Name = "S1" };
			for (int i = 0; i < 4; i++)
			{
				var xSection = new DbXSection { XSectionsID = 1, CumulativeDist = 20.0 * i, XSectionName = "X" + (i + 1) };
				xSection.AddToDB(m_Dc.DBConnection);
				var buildForm = new DbBuildForm { XSectionID = xSection.XSectionID, Name = "F" };
				buildForm.AddToDB(m_Dc.DBConnection);
				foreach (double offset in new[] { 5.0, -5.0, 0.0 })
				{
					new DbComposedPnt { BuildFormID = buildForm.BuildFormID, CPCode = "C" + offset, CLOffset = offset, H = offset == 0.0 ? 10.0 : 9.9 }
						.AddToDB(m_Dc.DBConnection);
				}
			}

			List<string> pages = Print(3, "1/2");

			Assert.Equal(2, pages.Count);
			Assert.Contains("X1", pages[0]);
			Assert.Contains("X3", pages[0]);
			Assert.Contains("40.000", pages[0]);
			Assert.DoesNotContain("X4", pages[0]);
			Assert.Contains("X4", pages[1]);
		}

		[Fact]
		public void NoData_WarnsOnceAndOpensNoPrintForm()
		{
			MesBox.IsTest = false;
			var instanceData = new AppInstanceData(m_Dc, null) { PrinterNum = 0 };
			var shown = new List<string>();

			DialogResult result = Drive(() => new Printer().AppMenu[0].Do(instanceData), f => { shown.Add(f.GetType().Name); f.Close(); });

			Assert.Equal(DialogResult.Cancel, result);
			Assert.Single(shown);
			Assert.DoesNotContain("PrintForm", shown[0]);
			Assert.Equal(0, instanceData.PrinterNum);
		}

		/// <summary>
		/// Runs the print entry with no printer chosen yet, picks the PDF printer in the print
		/// form, checks the page label, prints and closes; returns the text of the printed pages.
		/// </summary>
		private List<string> Print(int index, string pageLabel)
		{
			int pdf = PrinterSettings.InstalledPrinters.Cast<string>().ToList().IndexOf("PDF");
			Assert.True(pdf >= 0, "CUPS printer PDF (cups-pdf) is not set up");
			var before = new HashSet<string>(Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf") : new string[0]);
			var instanceData = new AppInstanceData(m_Dc, null) { PrinterNum = -1 };
			string label = null;

			Drive(() => new Printer().AppMenu[index].Do(instanceData), f =>
			{
				Assert.Equal("PrintForm", f.GetType().Name);
				Find<ComboBox>(f, "comboBox_PrinterName").SelectedIndex = pdf;
				label = Find<Label>(f, "LabalPageNumber").Text;
				Find<Button>(f, "buttonPrint").PerformClick();
				f.Close();
			});

			Assert.Equal(pageLabel, label);
			Assert.Equal(pdf, instanceData.PrinterNum);
			return ReadPdf(before, new Printer().AppMenu[index].Title);
		}

		/// <summary>
		/// Waits for a new PDF of cups-pdf with the title (other test runs may print at the same
		/// time) and splits its text into pages.
		/// </summary>
		private static List<string> ReadPdf(HashSet<string> before, string title)
		{
			DateTime limit = DateTime.Now.AddSeconds(60);
			while (DateTime.Now < limit)
			{
				foreach (string file in Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir, "*.pdf").Where(f => !before.Contains(f)) : new string[0])
				{
					var info = new ProcessStartInfo("pdftotext", "-raw \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
					using (Process process = Process.Start(info))
					{
						string text = process.StandardOutput.ReadToEnd();
						process.WaitForExit();
						if (process.ExitCode == 0 && text.Contains(title))
						{
							return text.Split('\f').Take(text.Split('\f').Length - 1).ToList();
						}
					}
				}
				System.Threading.Thread.Sleep(500);
			}
			throw new TimeoutException("No PDF of " + title + " from the CUPS printer PDF in " + PdfDir);
		}

		/// <summary>
		/// Runs the job while a timer of the test thread hands each form shown to the step; a step
		/// that fails, or 60 s gone, closes the forms and fails the test.
		/// </summary>
		private static DialogResult Drive(Func<DialogResult> job, Action<Form> step)
		{
			var seen = new HashSet<Form>();
			Exception error = null;
			DateTime limit = DateTime.Now.AddSeconds(60);
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					if (error == null && DateTime.Now > limit)
					{
						error = new TimeoutException("Forms still open");
					}
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						if (error != null)
						{
							form.Close();
						}
						else if (form.Visible && seen.Add(form))
						{
							try
							{
								step(form);
							}
							catch (Exception ex)
							{
								error = error ?? ex;
								form.Close();
							}
						}
					}
				};
				timer.Start();
				DialogResult result = job();
				if (error != null)
				{
					throw new Exception("Form step failed", error);
				}
				return result;
			}
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// The road R1: a straight of 100 m northwards, then a right-hand arc of radius 100 m over
		/// a quarter turn.
		/// </summary>
		private void AddRoad()
		{
			int a = AddPoint("BP", 0, 0), b = AddPoint("KA1", 100, 0), c = AddPoint("KE1", 200, 100);
			double arc = Math.PI / 2 * 100;
			AddRows(ElementPnt(a, 0), ElementPnt(b, 100), ElementPnt(c, 100 + arc));
			AddRows(Element(LineElementType.StraightLine, a, b, 0, 100, 0), Element(LineElementType.CurveLine, b, c, 100, arc, 100));
			m_Dc.Horizontal = new DbHorizontal { HorizontalID = 1, Name = "R1", CumulativeDist = 0.0, Length = 100 + arc };
			m_Dc.CoordinateControlList.InitialCoordinate(m_Dc, false);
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

		private void AddRows<T>(params T[] rows) where T : ColumnTable<T>, new()
		{
			Assert.True(ColumnTable<T>.AddToDB(m_Dc.DBConnection, new List<T>(rows)));
		}
	}
}
