/*
 * Lists every coordinate of the job and lets the user add, edit, delete or import points from the
 * known-point job, all on the current DataCenter. Each action sets or keeps the current
 * coordinate, SurveyCoordinate, and then calls ListViewSetItemForce to rebuild the list around it.
 * Edit and delete first go through GetEditableSelected, which only lets through rows whose list
 * category is coordinate, benchmark or control point. Import opens one ListSelectControlForm
 * sub-page that is created on first use and reused after that. Its OK event copies the chosen
 * point into SurveyCoordinate.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標データ一覧
	/// ジョブの全座標を一覧し、新規入力(InputManualCoordinateForm)、編集(InputEditCoordinateForm)、
	/// 削除、既知点ジョブからの取込み(ListSelectControlForm)を行う。
	/// 編集・削除できるのは観測点・水準点・制御点で、路線の点は一覧に表示するだけ。
	/// </summary>
	public sealed class ListViewCoordinate : BaseListForm
	{
		/// <summary>
		/// Sub-page for importing from the known-point job; null until the first click on the
		/// fourth button, then kept for the life of this form.
		/// </summary>
		private ListSelectControlForm m_ListSelectControl;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public ListViewCoordinate(DataCenter dc)
			: base(dc)
		{
			this.Text = Resources.TitleCoordinateData;
			this.HelpContents = "coord_list";
			// No cancel button on this list page.
			this.ButtonCancelType = ButtonCancelType.None;
			this.button_First.Text = Resources.CommonMenuItem_New;
			this.button_First.Click += new EventHandler(this.button_New_Click);
			this.button_Second.Text = Resources.CommonMenuItem_Edit;
			this.button_Second.Click += new EventHandler(this.button_Edit_Click);
			this.button_Third.Text = Resources.CommonMenuItem_Delete;
			this.button_Third.Click += new EventHandler(this.button_Delete_Click);
			this.button_Fourth.Text = Resources.CommonMenuItem_CoordSelectControlJob;
			this.button_Fourth.Click += new EventHandler(this.button_ControlJob_Click);
			// A double-click on a row runs the same handler as the Edit button, so both go through
			// the same selection checks.
			this.virtualListView.DoubleClick += new EventHandler(this.button_Edit_Click);
			InitListView();
		}

		/// <summary>
		/// 初期化(一覧を作る)
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Import is only possible when a known-point job path is set; with a null or empty
				// path the button stays disabled.
				this.button_Fourth.Enabled = !String.IsNullOrEmpty(DataCenter.ControlJobPath);
				// Rebuilds the list from the current coordinate, so a coordinate chosen before the
				// page opened stays the current one.
				ListViewSetItemForce(SurveyCoordinate);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 新規:座標を手入力して座標台帳へ登録する
		/// </summary>
		private void button_New_Click(object sender, EventArgs e)
		{
			try
			{
				using (InputManualCoordinateForm form = new InputManualCoordinateForm(DataCenter, false))
				{
					// The dialog result is not checked; a non-empty CoordinateList is what shows
					// that a point was registered.
					form.ShowDialog(this);
					if (form.CoordinateList.Count > 0)
					{
						// Only the first registered coordinate becomes the current one, even when
						// the form returns several.
						SurveyCoordinate = form.CoordinateList[0];
						ListViewSetItemForce(SurveyCoordinate);
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 編集:選んだ座標を編集する
		/// </summary>
		private void button_Edit_Click(object sender, EventArgs e)
		{
			try
			{
				CoordData data = GetEditableSelected();
				if (data == null)
				{
					return;
				}
				using (InputEditCoordinateForm form = new InputEditCoordinateForm(DataCenter, data.SurveyCoordinate))
				{
					// The current coordinate is replaced only on OK with at least one result.
					if (form.ShowDialog(this) == DialogResult.OK && form.CoordinateList.Count > 0)
					{
						SurveyCoordinate = form.CoordinateList[0];
					}
				}
				// The list is rebuilt even after a cancel, so a row changed inside the dialog
				// still shows its stored state.
				ListViewSetItemForce(SurveyCoordinate);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 削除:選んだ座標を確認して座標台帳から削除する
		/// </summary>
		private void button_Delete_Click(object sender, EventArgs e)
		{
			try
			{
				CoordData data = GetEditableSelected();
				if (data == null)
				{
					return;
				}
				// Anything but Yes leaves the database and the list as they were.
				if (MesBox.Show(Resources.CommonMessage_DeleteConfirm, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				DBConnection db = DataCenter.DBConnection;
				// Control points and benchmarks live in their own tables; the type decides which
				// table the row is searched for and deleted from, and any other type goes to the
				// general coordinate table.
				if (CoordinateControl.CheckPointTypeT(data.SurveyCoordinate.Type, PointTypeT.ControlPoint))
				{
					DbControlPoint.SearchDB(db, data.CoordID).DeleteFromDB(db);
				}
				else if (CoordinateControl.CheckPointTypeT(data.SurveyCoordinate.Type, PointTypeT.BenchMarkPoint))
				{
					DbBenchMark.SearchDB(db, data.CoordID).DeleteFromDB(db);
				}
				else
				{
					DbCoordinate.SearchDB(db, data.CoordID).DeleteFromDB(db);
				}
				// Also drops the point from the in-memory list in DataCenter, so the rebuilt list
				// matches the database.
				DataCenter.CoordinateControlList.Remove(data.CoordID);
				ListViewSetItemForce(SurveyCoordinate);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 既知点:既知点ジョブの座標を選んで取り込む
		/// </summary>
		private void button_ControlJob_Click(object sender, EventArgs e)
		{
			try
			{
				// Created and subscribed once; without this check each click would add another
				// page and another OK handler.
				if (m_ListSelectControl == null)
				{
					m_ListSelectControl = new ListSelectControlForm(DataCenter);
					m_ListSelectControl.ButtonOK_Click += new EventHandler(this.controlForm_ButtonOK_Click);
					Add(m_ListSelectControl);
				}
				MoveToThePage(m_ListSelectControl);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 既知点の取込み後:取り込んだ座標を選んで一覧を作り直す
		/// </summary>
		private void controlForm_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Copies the values into the existing SurveyCoordinate object instead of replacing
				// the reference.
				SurveyCoordinate.Copy(m_ListSelectControl.SurveyCoordinate);
				ListViewSetItemForce(SurveyCoordinate);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選んだ座標(観測点・水準点・制御点のみ、なければ警告して null)
		/// </summary>
		private CoordData GetEditableSelected()
		{
			// GetCoordDataFromIndex gives null when no row is selected; that case gets the same
			// warning as a row of the wrong category.
			int index = virtualListView.GetSelectedIndex();
			CoordData data = GetCoordDataFromIndex(index);
			if (data == null)
			{
				MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
				return null;
			}
			// The category comes from ListAll at the same index. Road points such as PI, element
			// or intermediate points fail this test and cannot be edited or deleted.
			int listType = ListAll[index].PointTypeT;
			if (listType != CoordinateAllList.PointTypeTCoordinate
				&& listType != CoordinateAllList.PointTypeTBenchMark
				&& listType != CoordinateAllList.PointTypeTControlPoint)
			{
				MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
				return null;
			}
			return data;
		}
	}
}
