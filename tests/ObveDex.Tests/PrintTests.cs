using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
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
	public class PrintTests : TestBase
	{
		private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
		private readonly DataCenter m_Dc = new DataCenter();

		public PrintTests()
			: base("Print", key: "PrintTests")
		{
			m_Dc.DBConnection = CreateDB("job.moj");
		}

		public override void Dispose()
		{
			m_Dc.DBConnection.Close();
			base.Dispose();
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
			AddCurvedRoad(m_Dc);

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
			AddCurvedRoad(m_Dc);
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
			AddCurvedRoad(m_Dc);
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
		public void Preview_TakesMouseMovesOverThePage()
		{
			AddPoint(m_Dc.DBConnection, "P1", 1000.0, 2000.0);
			MesBox.IsTest = false;
			MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);

			// The moves from the message loop: an error box is a form no step expects.
			Run(() => new Printer().AppMenu[0].Do(new AppInstanceData(m_Dc, null) { PrinterNum = 0 }), new FormDriver().On<Form>(f => f.BeginInvoke((Action)(() =>
			{
				foreach (MouseButtons button in new[] { MouseButtons.None, MouseButtons.Left })
				{
					move.Invoke(Find<PrintPreviewControlEx>(f, "printPreviewControl"), new object[] { new MouseEventArgs(button, 0, 50, 50, 0) });
				}
				f.Close();
			}))));
		}

		[Fact]
		public void NoData_WarnsOnceAndOpensNoPrintForm()
		{
			MesBox.IsTest = false;
			var instanceData = new AppInstanceData(m_Dc, null) { PrinterNum = 0 };
			var shown = new List<string>();

			DialogResult result = Run(() => new Printer().AppMenu[0].Do(instanceData), new FormDriver().On<Form>(f => { shown.Add(f.GetType().Name); f.Close(); }));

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

			Run(() => new Printer().AppMenu[index].Do(instanceData), new FormDriver().On<Form>(f =>
			{
				Assert.Equal("PrintForm", f.GetType().Name);
				Find<ComboBox>(f, "comboBox_PrinterName").SelectedIndex = pdf;
				label = Find<Label>(f, "LabalPageNumber").Text;
				Find<Button>(f, "buttonPrint").PerformClick();
				f.Close();
			}));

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
	}
}
