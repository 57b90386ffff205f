/*
 * Splits a job's data into printed pages and draws them through one PrintDocument for both
 * printing and preview. Attach hooks BeginPrint and PrintPage and recounts TotalPageNumber from
 * the page settings, so it runs before each print or preview refresh. BeginPrint resets the page
 * counter; each PrintPage then draws the header, asks the subclass to draw one body page and sets
 * HasMorePages. Derived classes supply Title, CountPages and DrawPage, all in 1/100-inch units,
 * and can map drawing coordinates onto the body with PageScale. Printer settings are kept per
 * printer name as raw DEVMODE bytes in the registry.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 印刷データの基底クラス(BasePrintForm のデータ)
	/// ジョブのデータをページに割り付け、印刷とプレビューのページを描く。各ページの上端に
	/// 表題・ジョブ名・ページ番号の見出しを描き、その下を派生クラスが描く。
	/// 選択したプリンタ番号と、プリンタごとのプリンタ設定(DEVMODE、レジストリ)を保持する。
	/// </summary>
	public abstract class BasePrintData
	{
		/// <summary>プリンタ設定を保存するレジストリのキー</summary>
		private const string keyName = @"Settings\Printer";

		/// <summary>見出しの文字の大きさ(ポイント)</summary>
		protected const float HeaderFontSize = 11f;

		/// <summary>本文の文字の大きさ(ポイント)</summary>
		protected const float TextFontSize = 9f;

		/// <summary>描いているページ(0から)</summary>
		private int m_PrintPageNum;

		/// <summary>ページを描く印刷ドキュメント</summary>
		private PrintDocument m_Document;

		/// <summary>文字の倍率(DrawText)</summary>
		private float m_TextScale = 1f;

		/// <summary>
		/// DocumentPropertiesW from winspool is used here only to learn the DEVMODE size before
		/// saving.
		/// </summary>
		[DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "DocumentPropertiesW", ExactSpelling = true)]
		private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter,
			[MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		protected BasePrintData(DataCenter dataCenter)
		{
			DataCenter = dataCenter;
			// -1 means no printer has been chosen yet.
			PrinterNum = -1;
		}

		/// <summary>データセンター</summary>
		public DataCenter DataCenter { get; private set; }

		/// <summary>選択したプリンタの番号(InstalledPrinters の順、-1 は未選択)</summary>
		public int PrinterNum { get; set; }

		/// <summary>プレビュー中のページ(0から)</summary>
		public int PreviewCurrentPageNum { get; set; }

		/// <summary>総ページ数(UpdatePrintDocument・PrintStart で求める)</summary>
		public int TotalPageNumber { get; private set; }

		/// <summary>表題(見出しと印刷対象)</summary>
		public abstract string Title { get; }

		/// <summary>印刷するデータがあるか</summary>
		public abstract bool HasData { get; }

		/// <summary>
		/// 本文の範囲(1/100インチ)に入るページ数を求める
		/// </summary>
		protected abstract int CountPages(RectangleF area);

		/// <summary>
		/// 1ページの本文を描く
		/// </summary>
		/// <param name="g">ページのGraphics(1/100インチ)</param>
		/// <param name="area">本文の範囲</param>
		/// <param name="pageNum">ページ(0から)</param>
		protected abstract void DrawPage(Graphics g, RectangleF area, int pageNum);

		#region BasePrintForm から
		/// <summary>
		/// 印刷の前に、選択中のプリンタを印刷ドキュメントに設定する
		/// </summary>
		public void SetPrintDocumentParam(PrintDocument printDocument, ComboBoxString comboBoxPrinterName)
		{
			// The combo index is used as an InstalledPrinters index, so the combo must list
			// printers in that order; with no selection the document keeps its current printer.
			if (comboBoxPrinterName.SelectedIndex >= 0)
			{
				printDocument.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[comboBoxPrinterName.SelectedIndex];
			}
			printDocument.DocumentName = Title;
		}

		/// <summary>
		/// 全ページを印刷する
		/// </summary>
		public void PrintStart(PrintDocument printDocument)
		{
			// プレビューがドキュメントにプレビューの PrintController を残していれば(Mono の
			// PrintPreviewControl)、プリンタへ印刷するものに戻す
			if (printDocument.PrintController.IsPreview)
			{
				printDocument.PrintController = new StandardPrintController();
			}
			// Attach runs before Print so the page count matches this document's current paper.
			Attach(printDocument);
			printDocument.Print();
		}

		/// <summary>
		/// 用紙や向きが変わった印刷ドキュメントでページを割り付け直し、プレビューを描き直す
		/// </summary>
		public void UpdatePrintDocument(PrintPreviewControlEx printPreviewControl, PrintDocument printDocument)
		{
			Attach(printDocument);
			// Keeps the preview page in range after the count changes: with 3 pages and page 5
			// shown it moves to page 2, and with 0 pages to 0.
			if (PreviewCurrentPageNum >= TotalPageNumber)
			{
				PreviewCurrentPageNum = Math.Max(0, TotalPageNumber - 1);
			}
			printPreviewControl.InvalidatePreview();
		}

		/// <summary>
		/// 保存したプリンタ設定(DEVMODE)を返す。無ければ印刷ドキュメントの設定。
		/// 呼出し側が Marshal.FreeHGlobal で解放する。
		/// </summary>
		public IntPtr LoadPrinterSetting(string printerName, PrintDocument printDocument)
		{
			// Only a byte array stored under the printer name counts as a saved setting; no entry
			// falls back to the document's own settings.
			byte[] devMode = RegistryMgr.GetValue(keyName, printerName, null) as byte[];
			if (devMode == null)
			{
				return printDocument.PrinterSettings.GetHdevmode(printDocument.DefaultPageSettings);
			}
			// The saved bytes go into a new unmanaged buffer, which the caller owns.
			IntPtr buffer = Marshal.AllocHGlobal(devMode.Length);
			Marshal.Copy(devMode, 0, buffer, devMode.Length);
			return buffer;
		}

		/// <summary>
		/// プリンタ設定(DEVMODE)をプリンタ名で保存する
		/// </summary>
		public void SavePrinterSetting(IntPtr hwnd, IntPtr hPrinter, IntPtr devMode, string printerName)
		{
			// fMode 0 で DEVMODE の大きさが返る
			int size = DocumentProperties(hwnd, hPrinter, printerName, IntPtr.Zero, IntPtr.Zero, 0);
			// size is the DEVMODE size reported for this printer, and exactly that many bytes are
			// copied, so devMode must hold at least that many.
			byte[] bytes = new byte[size];
			Marshal.Copy(devMode, bytes, 0, size);
			RegistryMgr.SetValue(keyName, printerName, bytes);
		}
		#endregion

		#region ページ
		/// <summary>
		/// 印刷ドキュメントのページを描くようにし、その用紙でページ数を求める
		/// </summary>
		private void Attach(PrintDocument printDocument)
		{
			// Events are rehooked only when the document changes, so one document is never
			// subscribed twice and the previous one stops calling back.
			if (m_Document != printDocument)
			{
				if (m_Document != null)
				{
					m_Document.BeginPrint -= Document_BeginPrint;
					m_Document.PrintPage -= Document_PrintPage;
				}
				m_Document = printDocument;
				m_Document.BeginPrint += Document_BeginPrint;
				m_Document.PrintPage += Document_PrintPage;
			}
			// Recounted on every call because the paper, orientation or margins may have changed.
			TotalPageNumber = CountPages(BodyArea(PrintArea(printDocument.DefaultPageSettings)));
		}

		private void Document_BeginPrint(object sender, PrintEventArgs e)
		{
			// Each print or preview run starts again at the first page.
			m_PrintPageNum = 0;
		}

		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Mono の System.Drawing(libgdiplus)は、プリンタへの印刷で文字の位置と大きさだけを100/72倍に
			// 描く(線などは正しい)。その印刷では文字を 72/100 倍に縮めて合わせる。
			m_TextScale = (Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview) ? 0.72f : 1f;
			RectangleF area = PrintArea(e.PageSettings);
			using (Font font = new Font(FontFamily.GenericSansSerif, HeaderFontSize, FontStyle.Bold))
			{
				DrawText(e.Graphics, Title, font, Brushes.Black, area.Left, area.Top);
				// The right side of the header reads like "JobA  2/5" and is measured so its right
				// edge lands on the right margin.
				string right = JobInfoPrmIO.JobName + "  " + (m_PrintPageNum + 1).ToString() + "/" + TotalPageNumber.ToString();
				SizeF size = e.Graphics.MeasureString(right, font);
				DrawText(e.Graphics, right, font, Brushes.Black, area.Right - size.Width, area.Top);
				// The rule sits 2 units below one header line; GetHeight(100f) gives that height
				// in 1/100 inch, matching the page units.
				float line = area.Top + font.GetHeight(100f) + 2f;
				e.Graphics.DrawLine(Pens.Black, area.Left, line, area.Right, line);
			}
			DrawPage(e.Graphics, BodyArea(area), m_PrintPageNum);
			m_PrintPageNum++;
			// The subclass's page count alone decides how many pages there are: after page
			// TotalPageNumber - 1 no more PrintPage calls come.
			e.HasMorePages = m_PrintPageNum < TotalPageNumber;
		}

		/// <summary>
		/// 用紙の余白の内側(1/100インチ、横向きは縦横を入れ替える)
		/// </summary>
		private static RectangleF PrintArea(PageSettings pageSettings)
		{
			float width = pageSettings.PaperSize.Width;
			float height = pageSettings.PaperSize.Height;
			// Width and height are swapped for landscape before margins are taken off: 850 x 1100
			// with 100 margins gives 650 x 900, or 900 x 650 in landscape.
			if (pageSettings.Landscape)
			{
				float swap = width;
				width = height;
				height = swap;
			}
			Margins m = pageSettings.Margins;
			return new RectangleF(m.Left, m.Top, width - m.Left - m.Right, height - m.Top - m.Bottom);
		}

		/// <summary>
		/// 見出しの下の本文の範囲
		/// </summary>
		private static RectangleF BodyArea(RectangleF area)
		{
			float header;
			using (Font font = new Font(FontFamily.GenericSansSerif, HeaderFontSize, FontStyle.Bold))
			{
				// The header band is two header-font lines high, which leaves room for the title
				// line and the rule below it.
				header = font.GetHeight(100f) * 2f;
			}
			return new RectangleF(area.Left, area.Top + header, area.Width, area.Height - header);
		}
		#endregion

		#region 図
		/// <summary>
		/// 文字を書く(位置は1/100インチ)
		/// </summary>
		protected void DrawText(Graphics g, string text, Font font, Brush brush, float x, float y)
		{
			// Save and Restore confine the scale to this one string, so lines drawn later keep the
			// normal transform; the scale also moves the position, as the Mono correction needs.
			GraphicsState state = g.Save();
			g.ScaleTransform(m_TextScale, m_TextScale);
			g.DrawString(text, font, brush, x, y);
			g.Restore(state);
		}

		/// <summary>
		/// 図の座標(右へx、上へy)を本文の枠へ収める変換
		/// </summary>
		protected sealed class PageScale
		{
			private readonly RectangleF m_Frame;
			private readonly double m_MinX, m_MinY, m_ScaleX, m_ScaleY, m_OffsetX, m_OffsetY;

			/// <summary>
			/// 図の範囲を枠へ収める
			/// </summary>
			/// <param name="frame">枠(1/100インチ)</param>
			/// <param name="minX">図の左端</param>
			/// <param name="maxX">図の右端</param>
			/// <param name="minY">図の下端</param>
			/// <param name="maxY">図の上端</param>
			/// <param name="sameScale">縦横を同じ縮尺にする(平面図・横断図)。false は縦横それぞれ枠に合わせる(縦断図)</param>
			public PageScale(RectangleF frame, double minX, double maxX, double minY, double maxY, bool sameScale)
			{
				m_Frame = frame;
				m_MinX = minX;
				m_MinY = minY;
				// A minimum of 1e-6 keeps a single point or a flat extent from causing a division
				// by zero.
				double width = Math.Max(maxX - minX, 1e-6);
				double height = Math.Max(maxY - minY, 1e-6);
				m_ScaleX = frame.Width / width;
				m_ScaleY = frame.Height / height;
				if (sameScale)
				{
					// A shared scale takes the smaller one so the whole extent fits: a 600 x 400
					// frame and a 100 x 50 extent give 6 and 8, and both become 6.
					m_ScaleX = m_ScaleY = Math.Min(m_ScaleX, m_ScaleY);
				}
				// Leftover space is split evenly to centre the drawing; in that example the width
				// is filled and the height leaves (400 - 300) / 2 = 50 above and below.
				m_OffsetX = (frame.Width - width * m_ScaleX) / 2.0;
				m_OffsetY = (frame.Height - height * m_ScaleY) / 2.0;
			}

			/// <summary>図の座標の用紙上の位置</summary>
			public PointF ToPage(double x, double y)
			{
				// y is flipped because page y grows downward: minY lands at the frame bottom less
				// the offset, and minX at the left edge plus the offset.
				return new PointF(
					(float)(m_Frame.Left + m_OffsetX + (x - m_MinX) * m_ScaleX),
					(float)(m_Frame.Bottom - m_OffsetY - (y - m_MinY) * m_ScaleY));
			}
		}
		#endregion
	}
}
