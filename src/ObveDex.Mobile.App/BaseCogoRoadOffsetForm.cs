/*
 * Computes a point offset sideways from a road center line, plus an optional height. The user
 * picks a center point by typed name, from a list or from a map, enters an unsigned width with a
 * left/right toggle, and, in 3D mode, a center height plus either a height difference or a
 * percentage slope. OnPageLoad clears the data, then restores the combo box history stacks and the
 * registry settings. The center combo events and the selection module resolve the center position.
 * They also lock the center-height box when the chosen coordinate already has a height.
 * ButtonOK_Click validates the input, copies it into m_Data and computes the result, and only on
 * success saves history and settings. The parameterless constructor leaves m_Data and
 * m_CoordSelect unset, so the page logic needs the data-taking constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.BaseData;
using ObveDex.Mobile.Job;
using ObveDex.Mobile.UIParts;
using AppResources = ObveDex.Mobile.App.Properties.Resources;

namespace ObveDex.Mobile.App
{	
	/// <summary>
	/// Base form for the road offset entry page. It is derived from the next/previous picture form,
	/// whose message picture and text box are filled in OnPageLoad.
	/// </summary>
	public class BaseCogoRoadOffsetForm : BaseFormNextPrevPicture
	{
		#region 変数
		/// <summary>
		/// Holds both the inputs and the results of the calculation: CLLength, the height values,
		/// CenterPosition and RoadOffsetCoord. It is protected so derived forms can read the
		/// computed offset after ButtonOK_Click returns true.
		/// </summary>
		protected CogoRoadOffsetData m_Data;

		//
		// センター位置情報の入力変数(for CoordSelectForm)
		//
		private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();

		//
		// 座標リスト選択ファンクション
		//
		protected CoordSelectModule m_CoordSelect;

		/// <summary>
		/// True means right and false means left. It sets the sign of ComboBox_Width, the width
		/// button label and the side label in the generated point name, and it is saved to the
		/// registry.
		/// </summary>
		private bool m_Direction;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private BaseButton button_Map1;
		private BaseButton button_List1;
		private ComboBoxString comboBox_Center;
		private System.Windows.Forms.Label label_Center;
		private System.Windows.Forms.Label label_Width;
		private ComboBoxString comboBox_Way;
		private System.Windows.Forms.Label label_CenterHeight;
		private System.Windows.Forms.Label label_Vertical;
		private System.Windows.Forms.Label label_Way;
		protected System.Windows.Forms.CheckBox checkBox_3D;
		private BaseButton button_Width;
		private ComboBoxDistance comboBox_CenterHeight;
		private ComboBoxDistance comboBox_Vertical;
		private ComboBoxDistance comboBox_Width;
		private System.Windows.Forms.Label label_Slope;
		private ComboBoxDistance comboBox_Slope;
		protected System.Windows.Forms.Panel panel_3D;

		#endregion

		#region 開始・終了処理

		/// <summary>
		/// 画面クラスの新規インスタンス化
		/// </summary>
		public BaseCogoRoadOffsetForm()
		{
			InitializeComponent();
			SetIconButton();
		}
		
		/// <summary>
		/// 画面クラスの新規インスタンス化
		/// </summary>
		public BaseCogoRoadOffsetForm(CogoRoadOffsetData data)
		{
			InitializeComponent();
			m_Data = data;
			// Must follow the assignment of m_Data, because the module is built from
			// m_Data.DataCenter. It must also follow InitializeComponent, because comboBox_Center
			// is handed to the module.
			InitializeSelectCoord();
			SetIconButton();
		}

		/// <summary>
		/// 座標選択初期化
		/// </summary>
		protected void InitializeSelectCoord()
		{
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOK_Click);
			m_CoordSelect.ComboBox = comboBox_Center;
		}

        /// <summary>
		/// <para>ボタンアイコン初期化</para>
		/// </summary>
		protected void SetIconButton()
		{
			button_List1.Icon = AppResources.LoadIcon(IconType.List);
			button_Map1.Icon = AppResources.LoadIcon(IconType.Map);
		}
		#endregion

		#region イベント

		/// <summary>
		/// ボタンクリックイベント処理(マップ) 
		/// </summary>
		private void Event_ButtonMap1_Click(object sender, EventArgs e)
		{
			try
			{
                // Restricts the search to center-line points before opening the selector. The
                // chosen coordinate comes back through coordSelect_ButtonOK_Click.
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterLine;
				m_CoordSelect.SelectMapCoord(this, CoordCenter);
			}
			catch(Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// ボタンクリックイベント処理(リスト) 
		/// </summary>
		private void Event_ButtonList1_Click(object sender, EventArgs e)
		{
			try
			{
                m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterLine;
				m_CoordSelect.SelectListCoord(this, CoordCenter);
			}
			catch(Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// コンボボックスセンターイベント
		/// </summary>
		void coordSelect_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Stores the selected coordinate and shows its name through AddPlus.
				// ButtonOK_Click later removes a trailing '+' with GetCenterName before the name
				// is used for calculation.
				CoordCenter = m_CoordSelect.SurveyCoordinate;
				comboBox_Center.Text = AppResources.AddPlus(CoordCenter.PointName);
                // Refreshes the center height lock, because the new coordinate may or may not
                // carry a Z value.
                InputCenterHeight();
            }
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 幅ボタンのEventを処理
		/// </summary>
		private void Event_ButtonWidth_Click(object sender, EventArgs e)
		{
			try
			{
				// Each click flips the side, and the label is set to the side now in effect.
				if (m_Direction)
				{//左から右
					button_Width.Text = AppResources.ButtonLabel_Left;
					m_Direction = false;
				}
				else
				{//右から左
					button_Width.Text = AppResources.ButtonLabel_Right;
					m_Direction = true;
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		
		/// <summary>
		/// 高さチェックボックスのチェック状態が変化
		/// </summary>
		protected virtual void Event_CheckBox3D_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				panel_3D_Visible();
			}
			catch(Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		private void panel_3D_Visible()
		{
			if (checkBox_3D.Checked)
				panel_3D.Visible = true;
			else
				panel_3D.Visible = false;
		}
		
		/// <summary>
		/// The values match the item indices of comboBox_Way: 0 is height difference and 1 is
		/// slope. An index of -1 (no selection) matches no case, so the visibility of the two
		/// inputs is left unchanged.
		/// </summary>
		private enum InputType
		{
			WidthHeight = 0,
			WidthSlope = 1
		}
		
		/// <summary>
		/// 高さ入力方法が変化
		/// </summary>
		private void Event_ComboBoxWay_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch ((InputType)comboBox_Way.SelectedIndex)
				{
					case InputType.WidthHeight:
						VisibleVertical = true;
						VisibleSlope = false;
						break;
					case InputType.WidthSlope:
						VisibleVertical = false;
						VisibleSlope = true;
						break;
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		
		private bool VisibleVertical
		{
			set
			{
				label_Vertical.Visible = value;
				comboBox_Vertical.Visible = value;
			}
		}
		
		private bool VisibleSlope
		{
			set
			{
				label_Slope.Visible = value;
				comboBox_Slope.Visible = value;
			}
		}
		
		/// <summary>
		/// センターコンボボックスイベント
		/// </summary>
		private void Event_ComboBoxCenter_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
                // Empty text skips the road calculation, but the height lock and CoordID are still
                // refreshed from the current CoordCenter. If the name cannot be resolved, the
                // method returns early and the combo box keeps its old CoordID.
                if (comboBox_Center.Text != string.Empty)
                {
                    if (!CalcCenterPosition())
				        return;

			        // Rebuilds CoordCenter from the computed center-line coordinate, so its Z
			        // comes from the road data rather than from any earlier selection.
			        CoordCenter = new SurveyCoordinate(m_Data.CenterPosition.CenterCoord.N,
						        					    m_Data.CenterPosition.CenterCoord.E,
													    m_Data.CenterPosition.CenterCoord.Z);
                }
                InputCenterHeight();
                comboBox_Center.CoordID = CoordCenter.CoordID;
            }
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// OKボタンが押されたときの処理
		/// </summary>
		protected bool ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                // The steps run in a fixed order: reject an empty name, strip the '+', copy the
                // inputs, then compute. Stacks and registry are written only after a successful
                // calculation, so rejected input never enters the history.
                if (comboBox_Center.Text.Length == 0)
				{
					MesBox.Show(AppResources.WarMes_NoCenterPoint, MessageBoxIcon.Exclamation);
					return false;
				}
				
				comboBox_Center.Text = GetCenterName(comboBox_Center.Text);

				SetPropertiesFromComboBox();

				if (!CalcRoadOffset())
					return false;

				WriteStack();
				Write();
			}
			catch (BasicCalc2DException err)
			{
				// Calculation errors of this type show their own message as an error box. Any
				// other exception goes through ExceptionMessage.
				MesBox.Show(err.Message, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Cancelボタンのイベント
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 画面ロード時処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The data and the center coordinate are cleared first, then the stacks and
				// registry values are loaded. InputCenterHeight and panel_3D_Visible run last
				// because they depend on the values just loaded.
				base.OnPageLoad();

				//データ初期化
				m_Data.Clear();
                m_CoordCenter.Empty();

				//データをスタックから読み込む
                ReadStack();

                //データをReg.から読み込んで表示
                Read();

                InputCenterHeight();
				panel_3D_Visible();

			    //画面初期化
				pictureBox_Mes.Image = (Image)AppResources.LoadBitMap(BitMapType.RoadOpVoffset);
                textBox_Mes.Text = AppResources.Mes_CogoRoadOffset;
            }
            catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// The designer wires thin wrappers like this one, and each forwards to the matching Event_
		/// handler.
		/// </summary>
		private void button_List1_Click(object sender, EventArgs e)
		{
			Event_ButtonList1_Click(sender, e);
		}

		private void button_Map1_Click(object sender, EventArgs e)
		{
			Event_ButtonMap1_Click(sender, e);
		}

		private void button_Width_Click(object sender, EventArgs e)
		{
			Event_ButtonWidth_Click(sender, e);
		}

		private void checkBox_3D_CheckStateChanged(object sender, EventArgs e)
		{
			Event_CheckBox3D_CheckStateChanged(sender, e);
		}

		private void comboBox_Way_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxWay_SelectedIndexChanged(sender, e);
		}

		private void comboBox_Center_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxCenter_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Reuses the selection handler, so that a name typed by hand is resolved when focus leaves
		/// the box.
		/// </summary>
		private void comboBox_Center_Validated(object sender, EventArgs e)
		{
			Event_ComboBoxCenter_SelectedIndexChanged(sender, e);
		}
		#endregion
		#region プロパティ

		/// <summary>
		/// 基点計算座標
		/// </summary>
		private SurveyCoordinate CoordCenter
		{
			get
			{
				return m_CoordCenter;
			}
			set
			{
				m_CoordCenter = value;
			}
		}

		#endregion

		#region　メソッド

		/// <summary>
		/// スタックからデータを読み込む(コンボボックスのみ)
		/// </summary>
		private void ReadStack()
		{
			// The center name defaults to an empty string and the distances default to 0 when a
			// stack has no entries.
			comboBox_Center.ReadStack(CogoRoadEditReg.StackCenterName, string.Empty);
			comboBox_Width.ReadStack(CogoRoadEditReg.StackWidth, 0);
			comboBox_Vertical.ReadStack(CogoRoadEditReg.StackVertical, 0);
			comboBox_Slope.ReadStack(CogoRoadEditReg.StackSlope, 0);
			comboBox_CenterHeight.ReadStack(CogoRoadEditReg.StackCenterHeight, 0);
		}

		/// <summary>
		/// コンボボックスのデータをスタックに書き込む
		/// </summary>
		private void WriteStack()
		{
			comboBox_Center.WriteStack_AsString();
			comboBox_Center.SelectFirstStackItem();
			comboBox_Width.WriteStack();
			comboBox_Vertical.WriteStack();
			comboBox_Slope.WriteStack();
			comboBox_CenterHeight.WriteStack();
		}

		/// <summary>
		/// レジストリからデータを読み込んで画面に表示
		/// </summary>
		private void Read()
		{
			//入力方法
			int wayFlag = (int)RegistryMgr.GetValue(
							CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadInputWay,
							1);
			// The registry default is 1, so the slope method is selected on first use. A stored
			// index outside the item range is ignored, and the current selection stays.
			if (0 <= wayFlag && wayFlag < comboBox_Way.Items.Count)
			{
				comboBox_Way.SelectedIndex = wayFlag;
			}

			//方向
			m_Direction = Convert.ToBoolean(
							RegistryMgr.GetValue(
							CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDirection,
                            0));

            // The registry default of 0 gives left. The 3D default of 1 starts with the checkbox
            // checked.
            if (m_Direction)
				button_Width.Text = AppResources.ButtonLabel_Right;
			else
				button_Width.Text = AppResources.ButtonLabel_Left;

			//3次元
			checkBox_3D.Checked = Convert.ToBoolean(
									RegistryMgr.GetValue(
									CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDimention,
									1));
		}
		
		/// <summary>
		/// intからboolへの変換
		/// </summary>
		private bool IntToBool(int input)
		{
			return input != 0;
		}

		/// <summary>
		/// レジストリへのデータ書き込み
		/// </summary>
		private void Write()
		{
			//入力方法
			RegistryMgr.SetValue(CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadInputWay,
				comboBox_Way.SelectedIndex);

			//方向
            RegistryMgr.SetValue(CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDirection,
				BoolToInt(m_Direction));

			//3次元
			RegistryMgr.SetValue(CogoRoadEditReg.RegRoot, CogoRoadEditReg.RegCogoRoadDimention,
                BoolToInt(checkBox_3D.Checked));
		}
		
		/// <summary>
		/// boolからintに変換
		/// </summary>
		private int BoolToInt(bool input)
		{
			return input ? 1 : 0;
		}

		/// <summary>
		/// コンボボックスからプロパティを設定する
		/// </summary>
		private void SetPropertiesFromComboBox()
		{
			//CL離れ
			m_Data.CLLength = ComboBox_Width;

			//2次元以外のとき
			if (checkBox_3D.Checked)
			{
				//高低差が入力されているとき
				if (comboBox_Way.SelectedIndex == (int)InputType.WidthHeight)
				{
					// Only the field for the active method is written. In 2D mode none of the
					// height fields are touched, so earlier values in m_Data remain.
					m_Data.VerticalDistance = comboBox_Vertical.Data;
				}
				//勾配が入力されているとき
				else
				{
					m_Data.Slope = comboBox_Slope.Data;
				}

				m_Data.CenterHeight = comboBox_CenterHeight.Data;
            }
		}

        /// <summary>
        /// 基点入力欄への高さ入力
        /// </summary>
        private void InputCenterHeight()
		{
            //基線座標設定(2次元中は基線座標指定不可とする)
			if (CoordCenter.Coordinate.Z != Distance.DataEmpty)
            {
                // A center coordinate with a known height fixes the center height: the value is
                // copied in and the box is made read-only. Otherwise the box is made editable and
                // enabled again.
                comboBox_CenterHeight.Data = CoordCenter.Coordinate.Z;
				comboBox_CenterHeight.ReadOnly = true;          //変更不可に設定
            }
			else
            {
				comboBox_CenterHeight.ReadOnly = false;			//変更可能に復帰
				comboBox_CenterHeight.Enabled = true;
			}
		}
		
		/// <summary>
		/// 基線位置を計算する
		/// </summary>
		private static bool CalcRoadPosition(DataCenter dc, string centerName, ref RoadPosition centerPosition)
		{
			// The wait cursor is shown during the road calculation and reset to the default on
			// both the success and the failure return.
			Cursor.Current = Cursors.WaitCursor;
            if (!ListMapSelectRoadForm.CalcRoadPosition(
                dc, ListMapSelectRoadForm.TypeSelect.Name, centerName,
                AppResources.WarningNoCalc, out centerPosition))
			{
				Cursor.Current = Cursors.Default;
				return false;
			}
			Cursor.Current = Cursors.Default;
			return true;
		}
		
		/// <summary>
		/// コンボボックスに入力したオフセット計算を行う
		/// </summary>
		private bool CalcRoadOffset()
		{
			// In 2D mode calcHeight stays DataEmpty, so the offset coordinate gets an empty Z. In
			// 3D mode a non-empty m_Data.Height takes precedence over the entered values.
			Distance calcHeight = Distance.DataEmpty;
			
			if (checkBox_3D.Checked)
			{
				if (m_Data.Height != Distance.DataEmpty)
				{
					calcHeight = m_Data.Height;
				}
				else
				{
					// A center height is required only when the height is derived from the entered
					// difference or slope.
					if (!comboBox_CenterHeight.Data.HasValue)
					{
						MesBox.Show(AppResources.WarMes_NoCenterHeight, MessageBoxIcon.Exclamation);
						return false;
					}
					
					//高低差によるときの計算
					if (comboBox_Way.SelectedIndex == (int)InputType.WidthHeight)
						calcHeight = CalcHeight_FromVertical();
					//勾配によるときの計算
					else
						calcHeight = CalcHeight_FromSlope();
				}
			}
			// The center position is always recomputed from the current combo text, even if a
			// selection event already computed it.
			if (!CalcCenterPosition()) return false;

			// The offset is taken at the center's cumulative distance, using the signed width.
			RoadPosition roadOffsetPosition = CalcRoadOffset(m_Data.CenterPosition);

			//道路オフセット座標
			m_Data.RoadOffsetCoord =
						new SurveyCoordinate(roadOffsetPosition.OffsetCoord.N,
											 roadOffsetPosition.OffsetCoord.E,
											 calcHeight);

			//道路オフセット座標の点名
			m_Data.RoadOffsetCoord.PointName =
				PntNameWlength(comboBox_Center.Text, m_Direction, comboBox_Width.Data);

			return true;
		}
		
		/// <summary>
		/// 道路オフセットの計算
		/// </summary>
		private RoadPosition CalcRoadOffset(RoadPosition centerPosition)
		{
			//CL離れ
			Distance CLLength = ComboBox_Width;

			//オフセット座標の計算
			return RoadCalc.CalcCoordinate(m_Data.DataCenter,
											centerPosition.CumulativeDist,
											CLLength);
		}
		
		/// <summary>
		/// センター位置の計算と入力チェック
		/// </summary>
		private bool CalcCenterPosition()
		{
			RoadPosition centerPosition = null;

			//基線情報計算
			if (!CalcRoadPosition(m_Data.DataCenter, comboBox_Center.Text,
								   ref centerPosition))
				return false;

			//基線情報保存
			m_Data.CenterPosition = centerPosition;

			return true;
		}
		
		/// <summary>
		/// 高低差から道路オフセットの計算を行う
		/// </summary>
		private Distance CalcHeight_FromVertical()
		{
			// Example: center height 12.5 and height difference -0.3 give an offset height of
			// 12.2.
			return comboBox_Vertical.Data + comboBox_CenterHeight.Data;
		}
		
		/// <summary>
		/// 勾配から道路オフセットの計算を行う
		/// </summary>
		private Distance  CalcHeight_FromSlope()
		{
			//CL離れ
			Distance CLLength = ComboBox_Width;

			// Example: width 5 to the left (signed -5), slope 2 and center height 12.5. CalcHeight
			// gives |-5| × 2 / 100 = 0.1, so the result is 12.6.
			return CalcHeight(CLLength, comboBox_Slope.Data) + comboBox_CenterHeight.Data;
		}
		
		/// <summary>
		/// 高低差を計算
		/// </summary>
		private Distance  CalcHeight(Distance CLLength, Distance slopeRate)
		{
			// The absolute width is used, so the side does not change the sign of the rise; only
			// the slope sign does. An empty or zero slope gives a height difference of 0.
			Distance height = 0;
			if (slopeRate.HasValue && slopeRate != 0)
				height = Math.Abs(CLLength) * slopeRate / 100;
				
			return height;
		}

        /// <summary>
        /// 幅プロパティ
        /// </summary>
        private Distance ComboBox_Width
		{
			get
			{
				// Turns the unsigned entry into a signed offset. Example: 3.5 entered with left
				// selected gives -3.5. The designer limits the box to 0–999.999, so the sign comes
				// only from m_Direction.
				if (!m_Direction)
					return -comboBox_Width.Data;
				else
					return comboBox_Width.Data;
			}
		}
		
		/// <summary>
		/// 点名から"+"を除去する
		/// </summary>
		private static string GetCenterName(string centerName)
		{
			// For an empty string lastIndex is -1 and the name is returned unchanged. Only one
			// trailing '+' is removed, so "A+" becomes "A".
			int lastIndex = (centerName.Length - 1);
			
			if (0 <= lastIndex
				&& lastIndex < centerName.Length
				&& centerName[lastIndex] == '+')
			{
				centerName = centerName.Remove(lastIndex, 1);
			}
			return centerName;
		}
		
		/// <summary>
		/// 道路オフセットの点名の生成
		/// </summary>
        private static string PntNameWlength(string centerName, bool lrFlag, Distance wLength)
		{
			string pntName = centerName;
			
			// A zero width returns the center name alone. Otherwise the side label and the width,
			// formatted by AppResources.ToString, are appended. The side comes from lrFlag because
			// the width passed in is the unsigned box value.
			if (wLength != 0)
			{
				string dir = lrFlag ? AppResources.RoadPoint_Right
								   : AppResources.RoadPoint_Left;

				pntName += dir + AppResources.ToString(wLength, 0.001, false);
			}
			
			return pntName;
		}
		#endregion

		#region デザイナ

		protected override void Dispose(bool disposing)
		{
			// components owns the designer-created components, such as the menu and the combo
			// boxes built with it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panel_3D contains every height input, so hiding the panel hides them all at once. The
		/// slope box is limited to ±100 percent, and the height boxes to ±9999.99.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.comboBox_Center = new ComboBoxString(this.components);
			this.comboBox_Width = new ComboBoxDistance(this.components);
			this.comboBox_Way = new ComboBoxString(this.components);
			this.comboBox_Vertical = new ComboBoxDistance(this.components);
			this.comboBox_Slope = new ComboBoxDistance(this.components);
			this.comboBox_CenterHeight = new ComboBoxDistance(this.components);
			this.button_Map1 = new BaseButton();
			this.button_List1 = new BaseButton();
			this.button_Width = new BaseButton();
			this.checkBox_3D = new System.Windows.Forms.CheckBox();
			this.label_Center = new System.Windows.Forms.Label();
			this.label_Width = new System.Windows.Forms.Label();
			this.label_Way = new System.Windows.Forms.Label();
			this.label_Vertical = new System.Windows.Forms.Label();
			this.label_CenterHeight = new System.Windows.Forms.Label();
			this.panel_3D = new System.Windows.Forms.Panel();
			this.label_Slope = new System.Windows.Forms.Label();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_3D.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox_Mes
			// 
			this.pictureBox_Mes.Location = new System.Drawing.Point(0, 2);
			// 
			// textBox_Mes
			// 
			this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 10F);
			this.textBox_Mes.Location = new System.Drawing.Point(121, 2);
			this.textBox_Mes.Size = new System.Drawing.Size(502, 80);
			// 
			// button_First
			// 
			this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Second
			// 
			this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Third
			// 
			this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// button_Fourth
			// 
			this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.panel_3D);
			this.panel_Top.Controls.Add(this.comboBox_Width);
			this.panel_Top.Controls.Add(this.comboBox_Center);
			this.panel_Top.Controls.Add(this.checkBox_3D);
			this.panel_Top.Controls.Add(this.button_Width);
			this.panel_Top.Controls.Add(this.button_Map1);
			this.panel_Top.Controls.Add(this.button_List1);
			this.panel_Top.Controls.Add(this.label_Width);
			this.panel_Top.Controls.Add(this.label_Center);
			this.panel_Top.Size = new System.Drawing.Size(630, 291);
			// 
			// comboBox_Center
			// 
			this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Center.JobDepend = true;
			this.comboBox_Center.Location = new System.Drawing.Point(93, 5);
			this.comboBox_Center.Name = "comboBox_Center";
			this.comboBox_Center.Null = true;
			this.comboBox_Center.Size = new System.Drawing.Size(139, 26);
			this.comboBox_Center.TabIndex = 9;
			this.comboBox_Center.Type = ComboBoxStringType.PointName;
			this.comboBox_Center.UseSIP_NTKeyPad = true;
			this.comboBox_Center.SelectedIndexChanged += new System.EventHandler(this.comboBox_Center_SelectedIndexChanged);
			this.comboBox_Center.Validated += new System.EventHandler(this.comboBox_Center_Validated);
			// 
			// comboBox_Width
			// 
			this.comboBox_Width.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Width.JobDepend = true;
			this.comboBox_Width.Location = new System.Drawing.Point(117, 38);
			this.comboBox_Width.Max = 999.999;
			this.comboBox_Width.Min = 0D;
			this.comboBox_Width.Name = "comboBox_Width";
			this.comboBox_Width.Size = new System.Drawing.Size(106, 26);
			this.comboBox_Width.TabIndex = 29;
			// 
			// comboBox_Way
			// 
			this.comboBox_Way.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Way.Items.AddRange(new object[] {
            "高低差",
            "勾配"});
			this.comboBox_Way.JobDepend = true;
			this.comboBox_Way.Location = new System.Drawing.Point(91, 12);
			this.comboBox_Way.Name = "comboBox_Way";
			this.comboBox_Way.Size = new System.Drawing.Size(146, 26);
			this.comboBox_Way.TabIndex = 20;
			this.comboBox_Way.SelectedIndexChanged += new System.EventHandler(this.comboBox_Way_SelectedIndexChanged);
			// 
			// comboBox_Vertical
			// 
			this.comboBox_Vertical.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Vertical.JobDepend = true;
			this.comboBox_Vertical.Location = new System.Drawing.Point(91, 48);
			this.comboBox_Vertical.Max = 9999.99;
			this.comboBox_Vertical.Min = -9999.99;
			this.comboBox_Vertical.Name = "comboBox_Vertical";
			this.comboBox_Vertical.Size = new System.Drawing.Size(130, 26);
			this.comboBox_Vertical.TabIndex = 30;
			// 
			// comboBox_Slope
			// 
			this.comboBox_Slope.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Slope.JobDepend = true;
			this.comboBox_Slope.Location = new System.Drawing.Point(91, 49);
			this.comboBox_Slope.Max = 100D;
			this.comboBox_Slope.Min = -100D;
			this.comboBox_Slope.Name = "comboBox_Slope";
			this.comboBox_Slope.Size = new System.Drawing.Size(146, 26);
			this.comboBox_Slope.TabIndex = 39;
			this.comboBox_Slope.Type = ComboBoxDistanceType.Percent;
			this.comboBox_Slope.Unit = false;
			this.comboBox_Slope.UnitString = "%";
			// 
			// comboBox_CenterHeight
			// 
			this.comboBox_CenterHeight.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_CenterHeight.JobDepend = true;
			this.comboBox_CenterHeight.Location = new System.Drawing.Point(91, 87);
			this.comboBox_CenterHeight.Max = 9999.99;
			this.comboBox_CenterHeight.Min = -9999.99;
			this.comboBox_CenterHeight.Name = "comboBox_CenterHeight";
			this.comboBox_CenterHeight.Size = new System.Drawing.Size(146, 26);
			this.comboBox_CenterHeight.TabIndex = 31;
			// 
			// button_Map1
			// 
			this.button_Map1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_Map1.ImagePosition = ImagePosition.Center;
			this.button_Map1.Location = new System.Drawing.Point(263, 2);
			this.button_Map1.Name = "button_Map1";
			this.button_Map1.Size = new System.Drawing.Size(30, 30);
			this.button_Map1.TabIndex = 8;
			this.button_Map1.Click += new System.EventHandler(this.button_Map1_Click);
			// 
			// button_List1
			// 
			this.button_List1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_List1.ImagePosition = ImagePosition.Center;
			this.button_List1.Location = new System.Drawing.Point(233, 2);
			this.button_List1.Name = "button_List1";
			this.button_List1.Size = new System.Drawing.Size(30, 30);
			this.button_List1.TabIndex = 7;
			this.button_List1.Click += new System.EventHandler(this.button_List1_Click);
			// 
			// button_Width
			// 
			this.button_Width.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_Width.ImagePosition = ImagePosition.Center;
			this.button_Width.Location = new System.Drawing.Point(93, 39);
			this.button_Width.Name = "button_Width";
			this.button_Width.Size = new System.Drawing.Size(24, 24);
			this.button_Width.TabIndex = 10;
			this.button_Width.Text = "右";
			this.button_Width.Click += new System.EventHandler(this.button_Width_Click);
			// 
			// checkBox_3D
			// 
			this.checkBox_3D.Font = new System.Drawing.Font("Tahoma", 11F);
			this.checkBox_3D.Location = new System.Drawing.Point(280, 90);
			this.checkBox_3D.Name = "checkBox_3D";
			this.checkBox_3D.Size = new System.Drawing.Size(70, 20);
			this.checkBox_3D.TabIndex = 23;
			this.checkBox_3D.Text = "3次元";
			this.checkBox_3D.CheckStateChanged += new System.EventHandler(this.checkBox_3D_CheckStateChanged);
			// 
			// label_Center
			// 
			this.label_Center.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Center.Location = new System.Drawing.Point(3, 7);
			this.label_Center.Name = "label_Center";
			this.label_Center.Size = new System.Drawing.Size(50, 20);
			this.label_Center.TabIndex = 31;
			this.label_Center.Text = "点名:";
			// 
			// label_Width
			// 
			this.label_Width.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Width.Location = new System.Drawing.Point(6, 39);
			this.label_Width.Name = "label_Width";
			this.label_Width.Size = new System.Drawing.Size(67, 20);
			this.label_Width.TabIndex = 30;
			this.label_Width.Text = "CL離れ:";
			// 
			// label_Way
			// 
			this.label_Way.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Way.Location = new System.Drawing.Point(3, 12);
			this.label_Way.Name = "label_Way";
			this.label_Way.Size = new System.Drawing.Size(82, 20);
			this.label_Way.TabIndex = 43;
			this.label_Way.Text = "入力方法:";
			// 
			// label_Vertical
			// 
			this.label_Vertical.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Vertical.Location = new System.Drawing.Point(3, 48);
			this.label_Vertical.Name = "label_Vertical";
			this.label_Vertical.Size = new System.Drawing.Size(67, 20);
			this.label_Vertical.TabIndex = 42;
			this.label_Vertical.Text = "高低差:";
			// 
			// label_CenterHeight
			// 
			this.label_CenterHeight.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_CenterHeight.Location = new System.Drawing.Point(3, 90);
			this.label_CenterHeight.Name = "label_CenterHeight";
			this.label_CenterHeight.Size = new System.Drawing.Size(82, 20);
			this.label_CenterHeight.TabIndex = 40;
			this.label_CenterHeight.Text = "センター高:";
			// 
			// panel_3D
			// 
			this.panel_3D.BackColor = System.Drawing.SystemColors.Control;
			this.panel_3D.Controls.Add(this.comboBox_CenterHeight);
			this.panel_3D.Controls.Add(this.comboBox_Slope);
			this.panel_3D.Controls.Add(this.comboBox_Vertical);
			this.panel_3D.Controls.Add(this.comboBox_Way);
			this.panel_3D.Controls.Add(this.label_CenterHeight);
			this.panel_3D.Controls.Add(this.label_Slope);
			this.panel_3D.Controls.Add(this.label_Vertical);
			this.panel_3D.Controls.Add(this.label_Way);
			this.panel_3D.Location = new System.Drawing.Point(26, 78);
			this.panel_3D.Name = "panel_3D";
			this.panel_3D.Size = new System.Drawing.Size(249, 210);
			this.panel_3D.TabIndex = 0;
			// 
			// label_Slope
			// 
			this.label_Slope.Font = new System.Drawing.Font("Tahoma", 11F);
			this.label_Slope.Location = new System.Drawing.Point(3, 51);
			this.label_Slope.Name = "label_Slope";
			this.label_Slope.Size = new System.Drawing.Size(65, 20);
			this.label_Slope.TabIndex = 41;
			this.label_Slope.Text = "勾配:";
			// 
			// BaseCogoRoadOffsetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.Name = "BaseCogoRoadOffsetForm";
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.panel_3D.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
