/*
 * Writes a job's cross sections either as SIMA cross-section lines or, for the XSections format,
 * as an XML document split into lines. Write takes the sections chosen in the parameters, or every
 * section in the database when none are chosen. It looks up each section's name and cumulative
 * distance in the list loaded at the start. Results reads a section's measured points from the
 * database in measurement order. The SIMA path checks for cancel and reports progress once per
 * section through the DataExchange it is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 単断面の出力（SIMA 単断面 De ファイル）
	/// G00 ヘッダに続き、単断面ごとに C00,番号,横断名,追加距離, と C01,番号,点名,離れ,高さ, の行、C99, で閉じる。
	/// 水糸実測点（SIMACrossRawData）は計測の順、その他は離れの順。選んだ単断面が無ければジョブの全ての単断面。
	/// <para>成果データ（XSections、.xml）：&lt;XSections&gt;&lt;XSection Name CumulativeDist&gt;&lt;Point Name Offset H/&gt;…&lt;/XSection&gt;&lt;/XSections&gt; の XML。</para>
	/// </summary>
	internal static class CrossFormats
	{
		internal static void Write(DataExchange dx, DataExchangeParam param, ExportFormat format, List<string> lines)
		{
			List<XMeasurePnts> all = XMeasurePnts.GetListFromDB(param.Connection);
			// The copy keeps the default sections added below out of param.XmeasureParamList.
			var sections = new List<DeSIMACrossParam>(param.XmeasureParamList);
			if (sections.Count == 0)
			{
				foreach (XMeasurePnts pnts in all)
				{
					sections.Add(new DeSIMACrossParam(pnts.XMeasurePntsID, Results(param.Connection, pnts.XMeasurePntsID)));
				}
			}

			if (format == ExportFormat.XSections)
			{
				var root = new XElement("XSections");
				foreach (DeSIMACrossParam section in sections)
				{
					// A section ID with no matching record still gets an element, with an empty
					// Name and CumulativeDist.
					XMeasurePnts pnts = all.Find(p => p.XMeasurePntsID == section.XMeasurePntsID);
					var element = new XElement("XSection", new XAttribute("Name", pnts == null ? string.Empty : pnts.XSectionName),
						new XAttribute("CumulativeDist", pnts == null ? string.Empty : ExchangeFormats.Meter(pnts.CumulativeDist, param)));
					foreach (XMsrResult result in section.Results)
					{
						element.Add(new XElement("Point", new XAttribute("Name", result.PointName), new XAttribute("Offset", ExchangeFormats.Meter(result.Offset, param)), new XAttribute("H", ExchangeFormats.Meter(result.Height, param))));
					}
					root.Add(element);
				}
				// Splitting on '\n' and trimming '\r' turns the formatted XML into lines without
				// line-end characters.
				lines.AddRange(new XDocument(root).ToString().Split('\n').Select(l => l.TrimEnd('\r')));
				return;
			}
			lines.Add("G00,04," + param.JobName + ",");
			lines.Add("Z00,単断面データ,");
			for (int i = 0; i < sections.Count; i++)
			{
				dx.CheckCancel(DataExchangeException.DeExceptionID.Cancel);
				XMeasurePnts pnts = all.Find(p => p.XMeasurePntsID == sections[i].XMeasurePntsID);
				// Sections are numbered from 1 in output order, so the second one starts "C00,2,";
				// a missing section record leaves the name and distance empty.
				lines.Add(string.Join(",", "C00", (i + 1).ToString(), pnts == null ? string.Empty : pnts.XSectionName, pnts == null ? string.Empty : ExchangeFormats.Meter(pnts.CumulativeDist, param)) + ",");
				// Raw-data output re-reads the points from the database in measurement order and
				// ignores the results held in the section.
				List<XMsrResult> results = format == ExportFormat.SIMACrossRawData ? Results(param.Connection, sections[i].XMeasurePntsID) : sections[i].Results;
				for (int j = 0; j < results.Count; j++)
				{
					lines.Add(string.Join(",", "C01", (j + 1).ToString(), results[j].PointName, ExchangeFormats.Meter(results[j].Offset, param), ExchangeFormats.Meter(results[j].Height, param)) + ",");
				}
				lines.Add("C99,");
				dx.Report(i + 1, sections.Count);
			}
		}

		/// <summary>単断面の計測点（計測の順）</summary>
		private static List<XMsrResult> Results(DBConnection connection, int xMeasurePntsID)
		{
			var list = new List<XMsrResult>();
			// A null search result is treated as no points.
			foreach (TblXMeasurePnt row in TblXMeasurePnt.SearchDB(connection, "XMeasurePntsID = @ID", xMeasurePntsID) ?? new List<TblXMeasurePnt>())
			{
				DbTSRawData raw = DbTSRawData.SearchDB(connection, DbRow.Int(row["TSRawID"]));
				// The point name stays empty when the raw record or its coordinate is missing.
				DbCoordinate coord = raw != null && raw.CoordID.HasValue ? DbCoordinate.SearchDB(connection, raw.CoordID.Value) : null;
				XMsrResult result = new XMsrResult();
				result.PointName = coord == null ? string.Empty : coord.PointCtrl.PointName;
				result.Offset = DbRow.Dist(row["CLOffset"]);
				result.Height = DbRow.Dist(row["H"]);
				list.Add(result);
			}
			return list;
		}
	}
}
