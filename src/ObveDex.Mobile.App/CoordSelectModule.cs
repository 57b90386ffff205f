/*
 * Lets a form pick a coordinate from a point-name combo box, a list dialog or a map dialog, and
 * keeps the latest choice in SurveyCoordinate. A choice by name runs through SelectedIndexChanged,
 * which looks the name up in the job. For the new-point entry it instead gets a coordinate from
 * the SelectedIndexChangedSecond handler or a manual-input dialog. List and map choices come back
 * through OnSelected and raise ButtonOKClick. Filling the combo box sets the static
 * SelectedIndexChangeBlock flag, which is shared by every instance, so the selection change that
 * follows returns the stored coordinate instead of searching again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標の選択
	/// 座標の点名のコンボボックス、座標一覧、地図から座標を選ぶ。コンボボックスの「新点」では
	/// 座標を取得する（SelectedIndexChangedSecond）。
	/// </summary>
	public class CoordSelectModule
	{
		/// <summary>選べる点の種類</summary>
		public enum Type
		{
			Unknown,
			All,
			AllPoint,
			AllPointControl,
			CenterPoint,
			CenterLine,
			ControlAndBMPoint,
			ExceptionRoadPoint,
			DeleatablePoint,
			StakeoutList,
			OfficePrint
		}

		/// <summary>点名で座標が選ばれたときの処理（false で選択を取り消す）</summary>
		public delegate bool SelectedIndexChangedFirstDelegete(ref SurveyCoordinate coord);

		/// <summary>「新点」で座標を取得する処理（取得できれば true）</summary>
		public delegate bool SelectedIndexChangedSecondDelegete(ref SurveyCoordinate coord);

		/// <summary>器械点の設置情報を返す（未設置は null）</summary>
		public delegate Station StationSetupDelegete();

		private readonly DataCenter m_DataCenter;
		private ComboBoxString m_ComboBox;
		/// <summary>
		/// Starts as an empty coordinate, so SurveyCoordinate is not null before the first choice.
		/// </summary>
		private SurveyCoordinate m_SurveyCoordinate = new SurveyCoordinate();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataCenter">データセンター</param>
		public CoordSelectModule(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
			// A new module offers all points until the caller narrows SearchPointType.
			SearchPointType = Type.AllPoint;
		}

		/// <summary>コンボボックスの選択を処理中（選択変更の処理を止める）</summary>
		public static bool SelectedIndexChangeBlock { get; private set; }

		/// <summary>点名のコンボボックス（一覧から選ぶだけの箱には点名も入力できるようにする）</summary>
		public ComboBoxString ComboBox
		{
			get { return m_ComboBox; }
			set
			{
				m_ComboBox = value;
				// A list-only box is made editable so a name can be typed. CheckText rejects names
				// not in the job, and Validated selects a typed name. Setting the same box again
				// adds no second handler, because it is already DropDown.
				if (value.DropDownStyle == ComboBoxStyle.DropDownList)
				{
					value.DropDownStyle = ComboBoxStyle.DropDown;
					value.CheckText = new Predicate<string>(IsJobPoint);
					value.Validated += new EventHandler(ComboBox_Validated);
				}
			}
		}

		/// <summary>選べる点の種類</summary>
		public Type SearchPointType { get; set; }

		/// <summary>選んだ座標</summary>
		public SurveyCoordinate SurveyCoordinate
		{
			get { return m_SurveyCoordinate; }
		}

		/// <summary>一覧・地図で座標を選んだ</summary>
		public event EventHandler ButtonOKClick;

		/// <summary>点名で座標を選んだ</summary>
		public event SelectedIndexChangedFirstDelegete SelectedIndexChangedFirstCompleted;

		/// <summary>「新点」で座標を取得する</summary>
		public event SelectedIndexChangedSecondDelegete SelectedIndexChangedSecond;

		/// <summary>器械点の設置情報を求める</summary>
		public event StationSetupDelegete StationSetup;

		/// <summary>地図選択画面が表示された</summary>
		public event MapSelectForm.OnFormActivatedEventHandler MapSelectForm_Activated;

		/// <summary>地図選択画面で図形が選ばれた</summary>
		public event MapSelectForm.OnCadControlSelectEntityEventHandler MapSelectForm_CadDraw_SelectEntity;

		/// <summary>
		/// 座標を座標台帳へ追加する入力か（ジョブを開いていれば true）
		/// </summary>
		public static bool IsAddData(DataCenter dataCenter)
		{
			return dataCenter.DBConnection != null;
		}

		/// <summary>
		/// 求めた座標を記録したことを知らせる
		/// </summary>
		public static void RealTimeMessage(SurveyCoordinate coord, Form owner)
		{
			MesBoxTimerForm.ShowRecordedMessage();
		}

		/// <summary>
		/// コンボボックスの選択から座標を求める
		/// </summary>
		/// <returns>選んだ座標（求まらなければ空の座標）</returns>
		public SurveyCoordinate SelectedIndexChanged()
		{
			// While SetComboBoxItems fills the box, the change it causes must not start another
			// lookup or acquisition.
			if (SelectedIndexChangeBlock)
			{
				return m_SurveyCoordinate;
			}
			SurveyCoordinate coord = new SurveyCoordinate();
			string text = ComboBox.Text;
			if (text == AppResources.ComboBox_NewPoint)
			{
				// A SelectedIndexChangedSecond subscriber takes precedence. Otherwise MsrForm runs
				// only when StationSetup has a subscriber. With neither, the entry gives an empty
				// coordinate.
				bool acquired = SelectedIndexChangedSecond != null
					? SelectedIndexChangedSecond(ref coord)
					: (StationSetup != null && MsrForm(StationSetup, out coord));
				if (acquired)
				{
					// The acquired point's name is added to the box and selected while the block
					// flag is set.
					SetComboBoxItems(coord);
				}
				else
				{
					coord = new SurveyCoordinate();
				}
			}
			else if (!string.IsNullOrEmpty(text))
			{
				// 同名の点が複数あれば、地図や一覧で選んだ点（コンボボックスの CoordID）を選ぶ
				List<SurveyCoordinate> list = new CoordinateControl(m_DataCenter).SearchCoordinateByName(text);
				// Example: two points named P1 with IDs 5 and 8, and the box holding CoordID 8,
				// give ID 8. If the box's ID matches neither, the first point found is used.
				SurveyCoordinate found = list.Find(c => c.CoordID == ComboBox.CoordID) ?? (list.Count > 0 ? list[0] : null);
				if (found != null)
				{
					coord = found;
					// The handler may change coord through ref, or veto it by returning false,
					// which leaves an empty coordinate.
					if (SelectedIndexChangedFirstCompleted != null && !SelectedIndexChangedFirstCompleted(ref coord))
					{
						coord = new SurveyCoordinate();
					}
				}
			}
			// An empty or unknown name also reaches here and stores an empty coordinate.
			m_SurveyCoordinate = coord;
			return coord;
		}

		/// <summary>
		/// 入力した点名がジョブにある点か（ない点名は受け付けず、箱は前の点名に戻る）
		/// </summary>
		private bool IsJobPoint(string pointName)
		{
			return new CoordinateControl(m_DataCenter).SearchCoordinateByName(pointName).Count > 0;
		}

		/// <summary>
		/// 入力した点名（ジョブにある点）を選ぶ（選択変更の処理をする）
		/// </summary>
		private void ComboBox_Validated(object sender, EventArgs e)
		{
			ComboBoxString box = (ComboBoxString)sender;
			List<SurveyCoordinate> list = new CoordinateControl(m_DataCenter).SearchCoordinateByName(box.Text);
			// The box is refilled only when the typed text is not already the selected item. It
			// takes the first point with that name.
			if (list.Count > 0 && !(box.SelectedIndex >= 0 && box.Text == (string)box.SelectedItem))
			{
				box.SetComboBoxItems(box.Text, list[0].CoordID);
			}
		}

		/// <summary>
		/// 座標の点名をコンボボックスに加えて選ぶ（選択変更の処理はしない）
		/// </summary>
		public void SetComboBoxItems(SurveyCoordinate coord)
		{
			// 面積計算のようにコンボボックスを持たない選択もある
			if (ComboBox == null)
			{
				return;
			}
			// finally clears the flag even if filling throws; otherwise every later selection
			// change would return the stale coordinate.
			SelectedIndexChangeBlock = true;
			try
			{
				ComboBox.SetComboBoxItems(coord.PointName, coord.CoordID);
			}
			finally
			{
				SelectedIndexChangeBlock = false;
			}
		}

		/// <summary>
		/// 座標一覧から座標を選ぶ
		/// </summary>
		public void SelectListCoord(Form owner, SurveyCoordinate coord)
		{
			using (ListSelectForm form = new ListSelectForm(m_DataCenter))
			{
				form.SearchPointType = SearchPointType;
				// This dialog's coordinate is filled with Copy, while the map dialog below gets a
				// new SurveyCoordinate built from the caller's.
				form.SurveyCoordinate.Copy(coord);
				// OnSelected stores a new SurveyCoordinate built from the dialog's, not the
				// dialog's own object, before the using block disposes the form.
				form.ButtonOK_Click += (sender, e) => OnSelected(form.SurveyCoordinate, e);
				form.ShowDialog(owner);
			}
		}

		/// <summary>
		/// 地図から座標を選ぶ
		/// </summary>
		public void SelectMapCoord(Form owner, SurveyCoordinate coord)
		{
			using (MapSelectForm form = new MapSelectForm(m_DataCenter))
			{
				form.SearchPointType = SearchPointType;
				form.SurveyCoordinate = new SurveyCoordinate(coord);
				// The subscriber check runs when the dialog raises the event, so handlers added
				// while it is open are still called.
				form.form_OnActivated += e => { if (MapSelectForm_Activated != null) MapSelectForm_Activated(e); };
				form.CadControl_SelectEntity += e => { if (MapSelectForm_CadDraw_SelectEntity != null) MapSelectForm_CadDraw_SelectEntity(e); };
				form.ButtonOK_Click += (sender, e) => OnSelected(form.SurveyCoordinate, e);
				form.ShowDialog(owner);
			}
		}

		private void OnSelected(SurveyCoordinate coord, EventArgs e)
		{
			m_SurveyCoordinate = new SurveyCoordinate(coord);
			if (ButtonOKClick != null)
			{
				ButtonOKClick(this, e);
			}
		}

		/// <summary>
		/// 器械点から新点の座標を取得する。事務所には測器がつながらないので、座標は手入力で取得する。
		/// </summary>
		/// <param name="station">器械点（未設置は null）</param>
		/// <param name="coord">取得した座標</param>
		/// <returns>取得できれば true</returns>
		public bool MsrForm(Station station, ref SurveyCoordinate coord)
		{
			using (InputManualCoordinateForm form = new InputManualCoordinateForm(m_DataCenter, 1))
			{
				// Cancel or an empty result list counts as failure and leaves coord as it was
				// passed in.
				if (form.ShowDialog() != DialogResult.OK || form.CoordinateList.Count == 0)
				{
					return false;
				}
				coord = form.CoordinateList[0];
				return true;
			}
		}

		/// <summary>
		/// 器械点の設置情報を求めて、新点の座標を取得する
		/// </summary>
		public bool MsrForm(StationSetupDelegete stationSetup, out SurveyCoordinate coord)
		{
			// coord must be assigned before it can be passed by ref; on failure it stays this
			// empty coordinate. stationSetup is called directly, so it must not be null.
			coord = new SurveyCoordinate();
			return MsrForm(stationSetup(), ref coord);
		}
	}
}
