using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断の作成（構成点をデータベースへ書き込む）
	/// </summary>
	public class XSectionBuilder
	{
		/// <summary>
		/// 構成線の構成点をデータベースへ加える
		/// </summary>
		/// <param name="dbConnection">ジョブのデータベース接続</param>
		/// <param name="cumulativeDist">横断の累加距離</param>
		/// <param name="centerHeight">横断の中心の標高</param>
		/// <param name="composedPoints">構成点（中心からの距離と標高。標高の無い点は中心の標高）</param>
		/// <param name="buildForm">構成線</param>
		/// <param name="control">管理点として加える</param>
		public static void AddNewPnts(DBConnection dbConnection, Distance cumulativeDist, Distance centerHeight, List<ComposedPoint> composedPoints, DbBuildForm buildForm, bool control)
		{
			foreach (ComposedPoint cp in composedPoints)
			{
				DbComposedPnt pnt = cp.ComposedPnt;
				pnt.BuildFormID = buildForm.BuildFormID;
				pnt.CPCode = cp.Code;
				pnt.CLOffset = cp.CLLength;
				pnt.H = cp.Height.HasValue ? cp.Height : centerHeight;
				pnt.LocationType = cp.LocationType;
				pnt.Controled = control;
				pnt.AddToDB(dbConnection);
			}
		}
	}
}
