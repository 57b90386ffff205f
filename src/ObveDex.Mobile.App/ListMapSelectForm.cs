/*
 * Lets the user pick one survey coordinate from a list or a map. The constructor builds the list
 * view, a CadDraw over roadCadControl, the list and map tab buttons, and the map layers drawn from
 * DataCenter. The tab handlers show or hide panel_Bottom, the map panel. The event handlers
 * forward to the Event_ methods, where OK takes the selected coordinate and a map pick selects the
 * matching list row.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

using static ObveDex.Mobile.Cad.CadUtility;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 一覧地図選択
	/// </summary>
	public sealed partial class ListMapSelectForm : BaseListForm
	{
		/// <summary>
		/// DrawPoints and UnVisibleLayer use this layer. A map pick on a point from any other layer
		/// raises the no-point warning.
		/// </summary>
		const string m_LayerName = "ListMapSelect";

		/// <summary>
		/// Only initializes components, so it skips the list, CAD layers and tab buttons.
		/// </summary>
		private ListMapSelectForm()
		{
			InitializeComponent();
		}
		public ListMapSelectForm(DataCenter instance)
			: base(instance)
		{
			try
			{
				InitializeComponent();
				InitListView();

				// DrawPoints and DrawSelectIcon use m_CadDraw without a null check, so it must
				// exist before OnPageLoad.
				m_CadDraw = new CadDraw(roadCadControl);

				CreateTabButton();

				roadCadControl.DrawCoordinate(DataCenter);
				roadCadControl.DrawStation(DataCenter);

				// 横断図形レイヤーを追加
				roadCadControl.DrawXSectionAll(DataCenter);
				// 横断図形レイヤーの表示をoffにする
				roadCadControl.VisibleXSectionAll = false;
				// ユーザーメニューに追加
				roadCadControl.AddUserMenuItems_XSection(false);
				roadCadControl.AddUserMenuItems_Coordinate(true);
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}

		private CadDraw m_CadDraw;


		/// <summary>
		/// When non-null, OnActivated zooms to it and OnDeactivate overwrites it with the current
		/// view. A null value stays null.
		/// </summary>
		private ObveDex.Mobile.Common.Coordinate[] m_ViewPort;
		public ObveDex.Mobile.Common.Coordinate[] ViewPort { get { return m_ViewPort; } set { m_ViewPort = value; } }
		/// <summary>
		/// DrawPoints resets this to null, so the next selection draws a new icon instead of
		/// editing one in the deleted layer.
		/// </summary>
		ObveDex.Mobile.Cad.CadIconEntity m_Icon;


		#region Map
		TabButton m_TabButton;
		private void CreateTabButton()
		{
			m_TabButton = new TabButton(this.panel_Button);
			m_TabButton.Location = NewLocation(0, 0);	// 配置位置

			//一覧
			TabButtonItem item = new TabButtonItem();
			// 選択時のアイコン.
			item.Icon = AppResources.LoadIcon(IconType.ReferenceList);
			// ボタンに表示するヘルプのテキスト.
			item.Text = TabButton.TabList;
			// ボタンがクリックされた時に処理する.
			item.ButtonClick += tabButton_List_Click;
			m_TabButton.Add(item);
			// --新しいTABアイテム.
			item = new TabButtonItem();
			item.Icon = AppResources.LoadIcon(IconType.ShowMap);
			item.Text = TabButton.TabMap;
			item.ButtonClick += tabButton_Map_Click;
			m_TabButton.Add(item);
		}
		private void InitializeTabPage()
		{
			//一覧
			m_TabButton.InitialzePage();
		}
		private void tabButton_List_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Hiding the map panel leaves the list in view. The map tab shows the panel again
				// and brings it to the front.
				panel_Bottom.Visible = false;
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		private void tabButton_Map_Click(object sender, System.EventArgs e)
		{
			try
			{
				panel_Bottom.Visible = true;
				panel_Bottom.BringToFront();
			}
			catch (System.Exception ex)
			{
				UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region イベント
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		private void roadCadControl_SelectEntity(object sender, ObveDex.Mobile.Cad.CadControl.SelectEntityEventArgs e)
		{
			Event_RoadCadControl_SelectEntity(sender, e);
		}
		private void virtualListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Event_VirualListView_SelectedIndexChanged(sender, e);
		}
		#endregion
	}
}
