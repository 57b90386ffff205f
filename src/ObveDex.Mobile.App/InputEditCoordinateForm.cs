/*
 * Dialog for editing a stored coordinate, which can also move it between plain coordinate, control
 * point and benchmark through the class box. The public constructor takes the DataCenter and the
 * coordinate and fills the boxes. The class picker is shown only when CoordSelectModule.IsAddData
 * allows it, and for control points and benchmarks the stored class name is preloaded. Focus goes
 * to the first editable box. OK reloads the record by ID, overlays the typed values and runs the
 * input checks, then picks an update routine from the point's current type and the chosen class.
 * On success it records the coordinate in CoordinateList, saves the histories and closes. Cancel
 * asks before discarding changes, which IsEditData detects field by field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	///		座標の明示的なる編集
	/// </summary>
	public sealed class InputEditCoordinateForm : BaseInputCoordinateForm
	{
		/// <summary>
		/// Holds the class name loaded for control points and benchmarks; for other points it stays
		/// empty, and IsEditData then expects the "none" class entry instead.
		/// </summary>
		private string m_ClassNameOld = string.Empty;

		/// <summary>
		///		コンストラクタ
		/// </summary>
		private InputEditCoordinateForm()
		{
			// このメソッドは、フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		///		コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="coord">編集する座標</param>
		public InputEditCoordinateForm( DataCenter dc, SurveyCoordinate coord )
		{
			InitializeComponent();

			this.DataCenter  = dc;
			this.CoordInput = coord;
			
			InitializeComboBox();
			
			// When all three coordinate boxes are read-only, focus goes to the name; when only Z
			// is editable, it goes to Z; otherwise ActiveControlComboBoxCoord chooses.
			if (comboBox_N.ReadOnly && comboBox_E.ReadOnly && comboBox_Z.ReadOnly)
				this.ActiveControl = comboBox_Name;
			
			else if( comboBox_N.ReadOnly && comboBox_E.ReadOnly && !comboBox_Z.ReadOnly )
				this.ActiveControl = comboBox_Z;
			
			else 
				ActiveControlComboBoxCoord();
		}
		#region コンボボックスの初期化処理
		/// <summary>
		///		コンボボックスの初期化処理
		/// </summary>
		private void InitializeComboBox()
		{
			InitializeComboBoxInputData();
			
			bool bAdd = CoordSelectModule.IsAddData(this.DataCenter);
			label_Class.Visible = bAdd;
			comboBox_Class.Visible = bAdd;
			// Index 0 is selected first, so for a point that is neither type, this is the entry
			// the class box keeps.
			comboBox_Class.SelectedIndex = 0;
			
			if (CoordinateControl.CheckPointTypeT(CoordInput.Type,1))
			{
				// The class name is looked up by CoordID; it both fills the box and becomes the
				// baseline for detecting edits.
				DbControlPoint dbCP = DbControlPoint.SearchDB(this.DataCenter.DBConnection, CoordInput.CoordID);
				comboBox_Class.Text  = dbCP.ClassName;
				m_ClassNameOld = dbCP.ClassName;
			}
			if (CoordinateControl.CheckPointTypeT(CoordInput.Type,2))
			{
				DbBenchMark dbBM = DbBenchMark.SearchDB(this.DataCenter.DBConnection, CoordInput.CoordID);
				comboBox_Class.Text  = dbBM.ClassName;
				m_ClassNameOld = dbBM.ClassName;
			}
		}
		#endregion
		
		/// <summary>
		///		Cancel時の処理
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// CheckEditData returns true when the user declines to discard the changes, so the
				// form stays open.
				if (CheckEditData()) // 編集しているデータがある
					return;
				
				this.Close();
			}
			catch(Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}
		
		/// <summary>
		///		編集しているかどうか
		/// </summary>
		private bool CheckEditData()
		{
			if ( IsEditData())
			{
				// Yes means discard, and returning false lets Cancel close; any other answer keeps
				// the form open, with focus already moved by IsEditData to the first changed box.
				if (System.Windows.Forms.DialogResult.Yes == UIParts.MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question))
					return false;

				return true;
			}
			
			return false;
		}
		
		/// <summary>
		///		編集された項目があるかどうか（ある場合はその項目にフォーカスを設定する）
		/// </summary>
		private bool IsEditData()
		{
			// Fields are checked in a fixed order (name, coordinate, note, code, class), and the
			// first difference found stops the check and gets the focus.
			if (comboBox_Name.Text != CoordInput.PointName) // 測点名
			{
				comboBox_Name.Focus();
				return true;
			}
			
			// The coordinate is compared through RoundCalc.Equals on the three box values rather
			// than as exact doubles.
			if(!RoundCalc.Equals(
			   new Coordinate((double)comboBox_N.Data,
			                  (double)comboBox_E.Data,
			                  (double)comboBox_Z.Data),
			   CoordInput.Coordinate ))
			{
				ComboBoxCoordFirstFocus();
				return true;
			}
			if (comboBox_Note.Text != CoordInput.Note)	// 注記
			{
				comboBox_Note.Focus();
				return true;
			}
			if (comboBox_Code.Text != CoordInput.PointCode) // コード
			{
				comboBox_Code.Focus();
				return true;
			}
			// When no class name was loaded, any class other than the "none" entry counts as an
			// edit; otherwise any text different from the loaded name does.
			if (m_ClassNameOld == string.Empty)
			{
				if (comboBox_Class.Text != Properties.Resources.CoordinateClassificationNone) // クラス
				{
					comboBox_Class.Focus();
					return true;
				}
			}
			else
			{
				if (m_ClassNameOld != comboBox_Class.Text) // クラス
				{
					comboBox_Class.Focus();
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		///		OK時の処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				SurveyCoordinate coord = GetCoordinateInputData();
				
				// Edit returns false after a failed check or a refusal warning; nothing is
				// recorded and the form stays open for correction.
				if (!Edit(coord))
					return;

				UIParts.MesBoxTimerForm.ShowRecordedMessage();
				
				// The coordinate is added to CoordinateList only after the database update
				// succeeded and the recorded message was shown.
				CoordinateList.Add(coord);
				
				WriteStack();
				
				this.CloseOK();
			}
			catch(Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}
		
		/// <summary>
		///		入力したデータをデータセンターから取得する
		/// </summary>
		private SurveyCoordinate GetCoordinateInputData()
		{
			// Starting from the stored record keeps every field this form does not edit as it was;
			// only the coordinate, name, code and note are replaced.
			SurveyCoordinate returnData = CoordinateControl.SearchCoordinateByID(this.DataCenter, CoordInput.CoordID );
			
			returnData.Coordinate = new Coordinate((double)comboBox_N.Data, 
												   (double)comboBox_E.Data,  
												   (double)comboBox_Z.Data);
			
			returnData.PointName  = comboBox_Name.Text; 
			returnData.PointCode  = comboBox_Code.Text;
			returnData.Note       = comboBox_Note.Text;
			
			return returnData;
		}
		
		/// <summary>
		///		編集で編集を行い, DBに格納
		/// </summary>
		/// <param name="coord">座標</param>
		/// <returns>編集が成功したかどうか(true:成功  false:失敗)</returns>
		private bool Edit(SurveyCoordinate coord)
		{
			// Checks run in order and stop at the first failure: the coordinate values, then name
			// uniqueness, then the name among benchmarks and control points, then the
			// type-specific coordinate check.
			if (!CheckInputCoordData(coord.Coordinate))
				return false;
			
			// Uniqueness is checked only when the name changed, so keeping the same name does not
			// clash with the point itself.
			if (coord.PointName != CoordInput.PointName)
			{
				if(!CheckSameNameNotExist(coord))
					return false;
			}
			
			if (!CheckSameNameNotExistBM_CP(coord))
				return false;
			
			if (!CheckInputCoordDataWithPointType(coord.Coordinate)) 
				return false;
			
			// The update routine depends on the current type and the chosen class; for example, a
			// control point given class None becomes a plain coordinate through
			// UpdateToDB_ControlPointToCoordinate.
			if (CoordinateControl.CheckPointTypeT(CoordInput.Type,1))
				return EditFromControl(coord);
			
			if (CoordinateControl.CheckPointTypeT(CoordInput.Type,2))
				return EditFromBenchMark(coord);
			
			return this.EditFromNone(coord);
		}
		
		/// <summary>
		///		編集の開始
		/// </summary>
		/// <param name="coord">コンボボックスに入力したデータ</param>
		/// <returns>編集に成功したのかどうか</returns>
		private bool EditFromControl(SurveyCoordinate coord)
		{
			// GetPointType maps the class text to a type; a control point cannot become a
			// benchmark directly, so that case warns and fails.
			switch(GetPointType(comboBox_Class.Text))
			{
				case PointType.None:
					CoordinateControl.UpdateToDB_ControlPointToCoordinate(this.DataCenter, coord);
					break;

				case PointType.BenchMark:
					MesBox.Show(Properties.Resources.WarMes_NoChangeBM, MessageBoxIcon.Warning);
					return false;
				
				case PointType.Control:
					CoordinateControl.UpdateToDB_ControlPoint(this.DataCenter, coord, comboBox_Class.Text);
					break;
			}
			return true;
		}
		
		/// <summary>
		///		編集の開始
		/// </summary>
		/// <param name="coord">コンボボックスに入力したデータ</param>
		/// <returns>編集に成功したのかどうか</returns>
		private bool EditFromBenchMark(SurveyCoordinate coord)
		{
			// This mirrors EditFromControl: a benchmark cannot become a control point, while None
			// turns it into a plain coordinate.
			switch(GetPointType(comboBox_Class.Text))
			{
				case PointType.None:
					CoordinateControl.UpdateToDB_BenchMarkToCoordinate(this.DataCenter, coord);
					break;
				
				case PointType.BenchMark:
					CoordinateControl.UpdateToDB_BenchMark(this.DataCenter, coord, comboBox_Class.Text);
					break;

				case PointType.Control:
					MesBox.Show(Properties.Resources.WarMes_NoChangeControl, MessageBoxIcon.Warning);
					return false;
			}
			return true;
		}
		
		/// <summary>
		///		編集の開始
		/// </summary>
		/// <param name="coord">コンボボックスに入力したデータ</param>
		/// <returns>編集に成功したのかどうか</returns>
		private bool EditFromNone(SurveyCoordinate coord)
		{
			// A plain coordinate may take any of the three classes, so this path itself never
			// returns false.
			switch(GetPointType(comboBox_Class.Text))
			{
				case PointType.None:
					CoordinateControl.UpdateToDB_Coordinate(this.DataCenter, coord);
					break;

				case PointType.BenchMark:
					CoordinateControl.UpdateToDB_CoordinateToBenchMark(this.DataCenter, coord, comboBox_Class.Text);
					break;
				
				case PointType.Control:
					CoordinateControl.UpdateToDB_CoordinateToControlPoint(this.DataCenter, coord, comboBox_Class.Text);
					break;
			}
			return true;
		}
		
		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components = null;
		
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		/// <summary>
		///		片付けを行う
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEditCoordinateForm));
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Mes
			// 
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			// 
			// panel_Top
			// 
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// InputEditCoordinateForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "coord_edit";
			this.Name = "InputEditCoordinateForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
