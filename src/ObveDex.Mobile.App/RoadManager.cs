using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.AppCmn.RoadManager;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線(中心線)の管理
	/// ジョブの路線を選んで読み込み、座標ワークリストと道路CADを作り直す
	/// (RoadCadComponent.RoadDataSetuped で地図とタイトルが更新される)。
	/// </summary>
	public static class RoadManager
	{
		/// <summary>
		/// 路線の選択画面を開き、選んだ路線を読み込む
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <returns>路線を選べば OK</returns>
		public static DialogResult RoadManagerForm(DataCenter dc)
		{
			using (RoadSelectForm form = new RoadSelectForm(dc))
			{
				DialogResult result = form.ShowDialog();
				if (result == DialogResult.OK)
				{
					dc.Horizontal = DbHorizontal.SearchDB(dc.DBConnection, form.HorizontalID);
					RoadInfoPrmIO.SetRoadName(dc.Horizontal.Name);
					SetupCoordData(dc);
				}
				return result;
			}
		}

		/// <summary>
		/// 中心線の設計画面を開く(選択中の路線の IP と要素の表示、IP の R の修正)
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <returns>OK で閉じれば true</returns>
		public static bool RoadCenter(DataCenter dc)
		{
			using (CenterLineForm form = new CenterLineForm(dc))
			{
				return form.ShowDialog() == DialogResult.OK;
			}
		}

		/// <summary>
		/// ジョブのデータベースから座標と選択中の路線を読み直し、道路CADに設定する
		/// </summary>
		/// <param name="dc">データセンター</param>
		public static void SetupCoordData(DataCenter dc)
		{
			if (dc.Horizontal.HorizontalID != 0)
			{
				dc.Horizontal = DbHorizontal.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID);
				RoadPlan.SetupDesignData(dc);
			}
			dc.CoordinateControlList.InitialCoordinate(dc, false);
			SetupRoadData(dc);
		}

		/// <summary>
		/// 道路CADにデータセンターの路線を設定する(RoadDataSetuped が呼ばれる)
		/// </summary>
		/// <param name="dc">データセンター</param>
		internal static void SetupRoadData(DataCenter dc)
		{
			using (Container container = new Container())
			{
				new RoadCadComponent(container).SetupRoadData(dc);
			}
		}
	}
}
