/*
 * A road coordinate entry form for N, E and a point name, with three public constructors. Two
 * build a new-entry form or an edit form through Initialize, which hides the height field. The
 * third fills a road-setup form from a given record with read-only coordinates and a cumulative
 * distance shown in the Z field. An optional IsExistSameName callback decides duplicate names,
 * selects the cancel path, drops Z from the saved coordinate and relabels Z as cumulative. OK
 * validates the input, asks the callback about the name, appends one record, writes the stack and
 * closes with CloseOK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.AppCmn.Log;
using ObveDex.Mobile.UIParts;
using Res = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// (道路)座標入力画面
	/// </summary>
	public sealed partial class InputRoadCoordinateForm : BaseInputCoordinateForm
	{
		/// <summary>
		/// コンストラクタ。封鎖。
		/// </summary>
		private InputRoadCoordinateForm() { InitializeComponent(); }

		/// <summary>
		/// インスタンスIsExistSameNameDelegate無し版
		/// </summary>
		public InputRoadCoordinateForm(DataCenter instance, IsExistSameNameDelegate callback)
		{
			// Initialize runs before the callback is stored.
			Initialize(instance);

			if (callback != null)
			{ IsExistSameName = callback; }

			m_EditMode = false;

			HelpContents = "road_input_coordinate";
		}

		/// <summary>
		/// インスタンスIsExistSameNameDelegate無し版＋編集モード用
		/// </summary>
		public InputRoadCoordinateForm(DataCenter instance, SurveyCoordinate coord, IsExistSameNameDelegate callback)
		{
			// CoordInput must be set before Initialize, so that InitializeComboBox fills the
			// fields from it rather than taking the empty branch.
			CoordInput = coord;
			Initialize(instance);

			if (callback != null)
			{ IsExistSameName = callback; }

			m_EditMode = true;

			base.Text = Res.Title_Edit;
			HelpContents = "road_input_coordinate";
		}

		private void Initialize(DataCenter instance)
		{
			InitializeComponent();

			DataCenter = instance;

			// The height row is hidden, and Initialize passes an empty Z to InitializeComboBox.
			label_CoordZ.Visible = false;
			comboBox_Z.Visible = false;

			InitializeComboBox(Distance.DataEmpty);
			// ActiveControl is set to comboBox_Name last, so the name field is the one that ends
			// up active.
			ActiveControlComboBoxCoord();
			ActiveControl = comboBox_Name;
		}

		/// <summary>
		/// コンボボックス初期化
		/// </summary>
		private void InitializeComboBox(Distance coordZ)
		{
			// With a record, N and E come from it while Z comes from the parameter. A null name is
			// first normalized to empty, so the length test and the later comparisons in
			// IsEditData see a string.
			if (CoordInput != null)
			{
				comboBox_N.Data = CoordInput.Coordinate.N;
				comboBox_E.Data = CoordInput.Coordinate.E;
				comboBox_Z.Data = coordZ;

				// 点名あり
				if (CoordInput.PointName == null) CoordInput.PointName = string.Empty;
				if (CoordInput.PointName.Length > 0)
				{
					comboBox_Name.Text = CoordInput.PointName;
				}
				// 座標入力完了
				else
				{
					//点名インクリメント
					comboBox_Name.SelectFirstStackItem();
					// An empty name is replaced by the incremented first stacked name.
					comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
				}
			}
			else
			{
				// Without a record, N and E start empty and the coordZ parameter is not used.
				comboBox_N.Data = comboBox_E.Data = Distance.DataEmpty;

				//点名インクリメント
				comboBox_Name.SelectFirstStackItem();
				comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
			}

			// コード
			label_Note.Visible = false;
			// The note row is hidden on every path.
			comboBox_Note.Visible = false;
		}

		/// <summary>
		/// 道路設定用インスタンス
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="coord"></param>
		/// <param name="cumulative"></param>
		/// <param name="callback"></param>
		public InputRoadCoordinateForm(DataCenter instance, ref SurveyCoordinate coord, Distance cumulative, IsExistSameNameDelegate callback)
		{
			// This constructor does not call Initialize, so the Z field stays visible and holds
			// the cumulative distance.
			InitializeComponent();

			DataCenter = instance;

			// 座標設定
			CoordInput = coord;
			// Only the name can be edited in the road-setup form.
			comboBox_N.ReadOnly = true;
			comboBox_E.ReadOnly = true;
			comboBox_Z.ReadOnly = true;

			//インクリメントの為
			ActiveControl = comboBox_Name;

			// コンボボックス
			InitializeComboBox(cumulative);

			//最後にコールバックを設定しないとキーイベントが走る
			if (callback != null)
			{ IsExistSameName = callback; }

			// A record with an empty name opens as a new entry. Any other name switches to edit
			// mode and the edit title.
			if (CoordInput.PointName == string.Empty)
			{
				m_EditMode = false;
			}
			else
			{
				m_EditMode = true;
				base.Text = Res.Title_Edit;
			}
		}

		/// <summary>
		/// 点名が存在するか判定するメソッドの型
		/// </summary>
		/// <returns></returns>
		public delegate bool IsExistSameNameDelegate(SurveyCoordinate coord);
		/// <summary>
		/// The callback is kept in a private event and assigned with =, so it holds the last
		/// delegate passed in. Whether it is null decides several branches in this form.
		/// </summary>
		private event IsExistSameNameDelegate IsExistSameName;
		private bool m_EditMode;

		/// <summary>
		/// オンアクティブイベントハンドラ
		/// </summary>
		protected override void OnActivated()
		{
			// When a callback is present, each activation relabels the Z field as cumulative
			// distance and moves that label to x = 0, keeping its y position.
			base.OnActivated();

			if (IsExistSameName != null)
			{
				//ラベルに累加距離を表示する
				label_CoordZ.Text = Res.Title_Cumulative;
			    Point activePoint = label_CoordZ.Location;

			    label_CoordZ.Location = new Point(0,activePoint.Y);
			}
		}

		#region レジストリ記憶メソッド
		/// <summary>
		/// Registry keys from which this form's N, E and point name stacks are read.
		/// </summary>
		const string m_RegInputCoordN = "InputRoadCoordN";
		const string m_RegInputCoordE = "InputRoadCoordE";
		const string m_RegInputRoadName = "InputRoadPointName";

		/// <summary>
		/// レジストリ記憶のスタック読込
		/// </summary>
		protected override void InitComboBoxStack()
		{
			// スタック読込
			comboBox_N.ReadStack(m_RegInputCoordN, Distance.DataEmpty);
			comboBox_E.ReadStack(m_RegInputCoordE, Distance.DataEmpty);
			comboBox_Name.ReadStack(m_RegInputRoadName, string.Empty);
			// Code and note always start empty and the first class is selected; only N, E and the
			// name come from the stack.
			comboBox_Code.Text = string.Empty;
			comboBox_Note.Text = string.Empty;
			comboBox_Class.SelectedIndex = 0;
		}

		/// <summary>
		/// 点名ストック処理
		/// </summary>
		protected override void OnReadPointNameStack()
		{
		}

		/// <summary>
		/// コード欄の初期処理
		/// </summary>
		protected override void OnInitalCodeVisible()
		{
			// The code row and its list button are hidden.
			label_Code.Visible = false;
			comboBox_Code.Visible = false;
			button_CodeList.Visible = false;
		}
		#endregion

		#region シーケンス

		/// <summary>
		/// Cancelボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			// With a callback, or in edit mode, Cancel asks before discarding edits. A new entry
			// without a callback instead refocuses the coordinates when CheckExsitCoordData
			// reports data.
			try
			{
				//IsExistSameNameがデリゲートがあるのは条件分岐
				if (IsExistSameName != null)
				{
					//入力データ削除確認
					if (CheckEditData())
					{ return; }

					//終了
					Close();
				}
				else if (!m_EditMode)
				{
					if (CheckExsitCoordData())
					{ ComboBoxCoordFirstFocus(); }
					else
					{ Close(); }
				}
				else
				{
					//入力データ削除確認
					if (CheckEditData())
					{ return; }

					//終了
					Close();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}

		}

		/// <summary>
		/// 入力データ削除確認
		/// </summary>
		private bool CheckEditData()
		{
			// Returns true to keep the form open only when the data was edited and the discard
			// question is not answered Yes.
			if (IsEditData())
			{
				if (DialogResult.Yes ==
					 MesBox.Show(Res.QueMes_DeleteEditData, MessageBoxIcon.Question))
				{ return false; }

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 入力編集済みかどうか
		/// </summary>
		private bool IsEditData()
		{
			// A missing record is replaced by an empty SurveyCoordinate so the comparisons below
			// have something to compare against.
			if (CoordInput == null)
			{ CoordInput = new SurveyCoordinate(); }

			if (comboBox_Name.Text != CoordInput.PointName)
			{
				comboBox_Name.Focus();
				return true;
			}

			// The entered N and E, with Z forced empty, are compared through RoundCalc.Equals
			// against the stored coordinate. Any difference moves focus to the first coordinate
			// field.
			if (!RoundCalc.Equals(new Coordinate(
					  (Distance)comboBox_N.Data, (Distance)comboBox_E.Data, Distance.DataEmpty), // comboBox_Z.Dataが1.16 = 1.1599999999のため
					  CoordInput.Coordinate))
			{
				ComboBoxCoordFirstFocus();
				return true;
			}

			return false;
		}

		/// <summary>
		/// OKボタン押下イベントハンドラ
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Without a callback, Z is read from the combo. With a callback, Z is left empty,
				// so the cumulative distance shown there is not stored as a height.
				Coordinate cl_InputCoord;
				if (IsExistSameName == null)
				{ cl_InputCoord = new Coordinate((Distance)comboBox_N.Data, (Distance)comboBox_E.Data, (Distance)comboBox_Z.Data); }
				else
				{ cl_InputCoord=new Coordinate((Distance)comboBox_N.Data, (Distance)comboBox_E.Data, Distance.DataEmpty); }


				SurveyCoordinate cl_CoordinateInputData = this.GetCoordinateInputData(cl_InputCoord);

				//座標入力条件チェック
				if (!this.CheckInputCoordData(cl_InputCoord))
				{
					return;
				}

				//同名点判定
				if (IsExistSameName != null)
				{
					// A true result from the callback means the name already exists. Focus returns
					// to the name and nothing is listed.
					if (IsExistSameName(cl_CoordinateInputData))
					{
						comboBox_Name.Focus();
						return;
					}
				}

				// Each OK appends exactly one record and closes the form; this form performs no
				// database write.
				this.CoordinateList.Add(cl_CoordinateInputData);

				this.WriteStack();

				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion

		/// <summary>
		/// 座標入力値取得処理
		/// </summary>
		/// <returns>SurveyCoordinate</returns>
		private SurveyCoordinate GetCoordinateInputData(Coordinate coord)
		{
			SurveyCoordinate cl_Coordinate = new SurveyCoordinate();

			// A nonzero CoordID loads the stored record, keeping its other fields. DataSource,
			// Type, Coordinate and PointName are then overwritten from the input. For example,
			// CoordID 5 yields record 5 with the typed N, E and name.
			if ((CoordInput != null) && (CoordInput.CoordID != 0))
			{
				// 座標ID有り時はコンボボックスから取得した値を無視して台帳から取得
				cl_Coordinate = CoordinateControl.SearchCoordinateByID(DataCenter, CoordInput.CoordID);
			}

			// 座標取得
			cl_Coordinate.DataSource = SurveyCoordinate.DataSourceT.MANUAL;
			// Every result is marked as a road-type MANUAL record.
			cl_Coordinate.Type = (int)SurveyCoordinate.TypeT.ForRoad;
			cl_Coordinate.Coordinate = coord;
			cl_Coordinate.PointName = comboBox_Name.Text;

			return cl_Coordinate;
		}

		/// <summary>
		/// The designer wires ButtonCancelClick to this wrapper.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// The designer wires ButtonOKClick to this wrapper.
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
	}
}
