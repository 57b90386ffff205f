namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// 出力形式（レジストリ Settings\IO\...\ExportFormat に数値で保存される）
	/// </summary>
	public enum ExportFormat
	{
		/// <summary>APA座標確定データ（.xyz）</summary>
		APA = 0,
		/// <summary>APA観測生データ（.apa）</summary>
		APARaw,
		/// <summary>APA対回データ（.apa）</summary>
		APATsuikai,
		/// <summary>CSV座標データ</summary>
		CSVCoordinate,
		/// <summary>CSV道路横断交点座標</summary>
		CSVCrossCoordinate,
		/// <summary>CSV格子点・メッシュ点データ</summary>
		CSVCoordinateGrid,
		/// <summary>SIMA座標データ</summary>
		SIMACoordinate,
		/// <summary>SIMA道路形式座標・水糸データ</summary>
		SIMACoordinateXSecMeasure,
		/// <summary>SIMA道路形式単断面データ（横断・水糸交点）</summary>
		SIMACrossRoadCoordinate,
		/// <summary>SIMA道路形式単断面データ（測量成果）</summary>
		SIMACrossRoadResult,
		/// <summary>SIMA形式単断面Ｄｅファイル（水糸実測点）</summary>
		SIMACrossRawData,
		/// <summary>SIMA形式単断面Ｄｅファイル（計算成果）</summary>
		SIMACrossResult,
		/// <summary>SIMA路線形データ</summary>
		SIMARoad,
		/// <summary>成果データ（XML）</summary>
		XSections,
		/// <summary>中間点データ（XML）</summary>
		RoadXML,
		/// <summary>ニコン観測生データ（.raw）</summary>
		NikonRaw,
		/// <summary>ＳＤＲ２Ｘ座標ファイル</summary>
		SDR2xCoordinate,
		/// <summary>ＳＤＲ２Ｘ生データ</summary>
		SDR2xRaw,
		/// <summary>ＳＤＲ３３座標ファイル</summary>
		SDR33Coordinate,
		/// <summary>ＳＤＲ３３生データ</summary>
		SDR33Raw,
		/// <summary>Ｈｔｍｌログ</summary>
		LogHTML,
		/// <summary>レールライズ路線データ（.rxl）</summary>
		RXLRoad,
		/// <summary>ＳＤＲ形式の一時ファイル（取消不可）</summary>
		SDR,
		/// <summary>一時ファイル（取消不可）</summary>
		TMP,
	}
}
