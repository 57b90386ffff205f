/*
 * Collects everything one export or import needs: the file path or port, the job database, the
 * format settings and the data chosen for output. DataExchange and the format classes read these
 * settings. SetGlobalList fills the coordinate list that the coordinate formats write in order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// データ入出力の条件（入出力先、ジョブ、書式の設定、出力する座標）
	/// </summary>
	public class DataExchangeParam
	{
		#region 入出力先
		/// <summary>ファイルのパス（通信のときは空）</summary>
		public string FilePath { get; set; }
		/// <summary>通信ポート（無ければ null）</summary>
		public BaseSerialPort CommObject { get; set; }
		/// <summary>ZModem で転送するときのポート名（使わないときは null）</summary>
		public string ZModemPortName { get; set; }
		/// <summary>ジョブのデータベース</summary>
		public DBConnection Connection { get; set; }
		#endregion

		#region 書式
		/// <summary>
		/// CSV reading and writing use this unit; SIMA and APA lines use meters.
		/// </summary>
		public DistanceUnit UnitDistance { get; set; }
		/// <summary>
		/// Left maps X to N and Y to E, and Right does the reverse, in both output and SIMA/APA
		/// input.
		/// </summary>
		public CoordinateOrder CoordinateOrder { get; set; }
		public CoordinateDefinition Definition { get; set; }
		public int CoordinateDspLabel { get; set; }
		public int CoordinateAzimuth { get; set; }
		/// <summary>座標の丸め（例 "0.001"）</summary>
		public string CoordinateRoundMeter { get; set; } = "0.001";
		/// <summary>観測距離の丸め</summary>
		public string MeasureDistanceRoundMeter { get; set; } = "0.001";
		/// <summary>角度の丸め（秒）</summary>
		public string AngleRoundDms { get; set; } = "1";
		/// <summary>CSV の項目順（Pt,N,E,Z,Cd,note と空欄の "-"）</summary>
		public string IoOrder { get; set; } = "Pt,N,E,Z,Cd";
		/// <summary>SIMA の点番号を点名にする</summary>
		public CheckState PnToPt { get; set; }
		/// <summary>コードを出力する（0 以外）</summary>
		public int DspCode { get; set; } = 1;
		public string XmlCoordinateRoundMeter { get; set; }
		public string XmlDistanceRoundMeter { get; set; }
		public string XmlAngleDmsSepalateChar { get; set; }
		/// <summary>
		/// Both DXF flags go straight to the background-image import in DataExchange.Import.
		/// </summary>
		public bool DxfExpandBlocks { get; set; }
		public bool DxfImportText { get; set; }
		#endregion

		#region 出力するデータ
		public ExportFormat ExportFormat { get; set; }
		/// <summary>
		/// Written into the G00 header line of SIMA coordinate and cross-section output.
		/// </summary>
		public string JobName { get; set; }
		public string LogFilePath { get; set; }
		public int HolizontalID { get; set; }
		public int XSectTypeID { get; set; }
		public List<DbBuildFormTemplate> TemplateList { get; set; }
		/// <summary>出力する単断面（SIMA 単断面 De ファイル）</summary>
		public List<DeSIMACrossParam> XmeasureParamList { get; } = new List<DeSIMACrossParam>();
		public string SoftName { get; set; }
		public string SoftVersion { get; set; }
		public string Instrument { get; set; }
		public string EdmType { get; set; }
		public string SerialNumber { get; set; }
		public int CR { get; set; }
		public double CRConst { get; set; }
		public int Projection { get; set; }
		public int Meteorological { get; set; }
		public AngleH0Direction H0Direction { get; set; }
		public AngleV0Direction V0Direction { get; set; }

		/// <summary>出力する座標（座標ワークリストの種別ごと）</summary>
		internal List<DbCoordBase> GlobalList { get; } = new List<DbCoordBase>();

		/// <summary>
		/// 出力する座標を座標ワークリストから受け取る（この順に出力する）
		/// </summary>
		public void SetGlobalList(List<DbCoordinate> listCC, List<DbCoordinate> listSS, List<DbCoordinate> listUDF,
			List<DbControlPoint> listCP, List<DbBenchMark> listBM, List<DbIntermediatePnt> listMid,
			List<DbElementPnt> listEM, List<DbPI> listIP)
		{
			// Clearing first makes each call replace the previous list rather than add to it.
			GlobalList.Clear();
			// Output order is control points, benchmarks, then the CC, SS and UDF lists, element
			// points, intermediate points and IPs, not the parameter order. AddRange throws on a
			// null list, so every list must be non-null, even if empty.
			GlobalList.AddRange(listCP);
			GlobalList.AddRange(listBM);
			GlobalList.AddRange(listCC);
			GlobalList.AddRange(listSS);
			GlobalList.AddRange(listUDF);
			GlobalList.AddRange(listEM);
			GlobalList.AddRange(listMid);
			GlobalList.AddRange(listIP);
		}
		#endregion
	}
}
