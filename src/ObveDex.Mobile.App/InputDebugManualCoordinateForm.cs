/*
 * Form for typing a coordinate by hand in place of one received over a connection: a point name
 * and N/E/Z, and in StationSetup mode also an instrument height and a backsight azimuth. The
 * constructor swaps the N and E boxes' positions and tab order when the stored order is 1, loads
 * each box's history stack and sets the initial focus. OnPageLoad picks the help topic from
 * InputManualCoordWay, so the mode should be set before it runs. On OK, GetCurrentData copies the
 * entries into SurveyCoordinate, BSAngle and InstrumentHeight and saves the histories. ClickOK
 * subscribers then run and the form closes, after which callers read the results from the
 * properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 接続時の擬似手動入力
	/// </summary>
	public sealed class InputDebugManualCoordinateForm : UIParts.BaseFormNextPrev
	{
		/// <summary>
		/// 入力の種類
		/// </summary>
		public enum CoordWay : int
		{
			/// <summary>
			/// 座標のみを入力する
			/// </summary>
			Coordinate = 0,
			
			/// <summary>
			/// 座標と器械高・後視点方位角を入力する
			/// </summary>
			StationSetup = 1,
		}

		/// <summary>
		/// Read once in InitialComboBoxLocation; its Order value of 1 means the N and E boxes are
		/// swapped.
		/// </summary>
		private CoordinatePrmIO         m_CoordRegistry = new CoordinatePrmIO();
		/// <summary>
		/// Replaced by a new object on each OK; before that it is a default-constructed instance.
		/// </summary>
		private SurveyCoordinate        m_SvCoordinate  = new SurveyCoordinate();
		/// <summary>
		/// BSAngle and InstrumentHeight stay at DataEmpty unless OK is pressed in StationSetup
		/// mode, so after a Coordinate-mode OK callers get the empty value.
		/// </summary>
		private Angle                   m_BSAngle       = (Angle)Angle.DataEmpty;
		private Distance                m_InstrumentHeight = (Distance)Distance.DataEmpty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InputDebugManualCoordinateForm()
		{
			// Order matters: InitialComboBoxLocation calls m_CoordRegistry.Read, and
			// ActiveControlComboBoxCoord relies on the Order that read loads.
			InitializeComponent();
			InitialComboBoxLocation();
			InitComboBoxStack();
			ActiveControlComboBoxCoord();
		}

		/// <summary>
		///		SurveyCoordinate プロパティ
		/// </summary>
		public SurveyCoordinate SurveyCoordinate
		{
			get{ return m_SvCoordinate; }
		}
		
		/// <summary>
		///		どのように座標を入力するか
		/// </summary>
		public CoordWay InputManualCoordWay
		{
			// Until set, this is Coordinate, the enum's zero value.
			get{ return m_InputManualCoordWay; }
			set{ m_InputManualCoordWay = value; }
		}

		/// <summary>
		///		後視点方位角プロパティ
		/// </summary>
		public Angle BSAngle
		{
			get{ return m_BSAngle; }
		}

		/// <summary>
		///		器械高
		/// </summary>
		public Distance InstrumentHeight
		{
			get{ return m_InstrumentHeight; }
		}

		#region 能動的に OnPageLoad() 関数は呼び出されて設定する
		/// <summary>
		/// OnLoad の処理：初期化処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try {
				// Any value outside the two cases leaves HelpContents unchanged.
				switch( InputManualCoordWay )
				{
					case CoordWay.Coordinate:
						this.HelpContents = "sett_debug";
						break;

					case CoordWay.StationSetup:
						this.HelpContents = "sett_debug_stn";
						break;
				}
			}
			catch( Exception ex){
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}
		#endregion

		/// <summary>
		///		OK 時の処理
		/// </summary>
		public event EventHandler ClickOK = null;
		
		#region (P) イベントハンドラ
		/// <summary>
		///		OK 時の処理
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The input is read first, so ClickOK subscribers see the entered values.
				GetCurrentData();
				
				// Subscribers run before CloseOK; if one throws, the form stays open and the
				// exception is shown.
				if( ClickOK != null ) ClickOK( sender, e );
				
				this.CloseOK();
			}
			catch(Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}

		/// <summary>
		///		入力したデータを取得する
		/// </summary>
		private void GetCurrentData()
		{
			Coordinate coord = new Coordinate();
			coord.N = this.comboBox_N.Data;
			coord.E = this.comboBox_E.Data;
			coord.Z = this.comboBox_Z.Data;
			
			// Histories are written only on OK; Cancel leaves every stack as it was.
			this.comboBox_N.WriteStack();
			this.comboBox_E.WriteStack();
			this.comboBox_Z.WriteStack();
			
			// The name is taken straight from the box text, and the three Distance values are cast
			// to double.
			m_SvCoordinate = new SurveyCoordinate( (double)coord.N, (double)coord.E, (double)coord.Z, comboBox_Name.Text );
			
			// The height and backsight values and their histories are touched only in
			// StationSetup; in Coordinate mode their previous values stay.
			if( InputManualCoordWay == CoordWay.StationSetup)
			{
				m_InstrumentHeight = this.comboBox_HI.Data;
				m_BSAngle          = this.comboBox_BSAngle.Data;
				
				this.comboBox_HI.WriteStack();
				this.comboBox_BSAngle.WriteStack();
			}
		}

		/// <summary>
		///		Cancel 時の処理
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				ObveDex.Mobile.UIParts.ExceptionMessage.Show( ex );
			}
		}
		#endregion
		
		/// <summary>
		///		座標ラベルを設定し、設定に応じて座標コンボボックスの配置を入れ替える
		/// </summary>
		private void InitialComboBoxLocation()
		{
			this.label_CoordN.Text = AppResources.GetLabelFirst(true);
			this.label_CoordE.Text = AppResources.GetLabelSecond(true);
			this.label_CoordZ.Text = AppResources.GetLabelThird(true);
			
			m_CoordRegistry.Read();
			
			// With order 1, the N and E boxes trade screen positions and tab indexes, so E appears
			// first while each box keeps its own N or E value; m_ReLocation records the swap.
			if (m_CoordRegistry.Order == 1)
			{
				Point point = this.comboBox_N.Location;
				
				this.comboBox_N.Location = this.comboBox_E.Location;
				this.comboBox_E.Location = point;
				
				int num = this.comboBox_E.TabIndex;
				this.comboBox_E.TabIndex = this.comboBox_N.TabIndex;
				this.comboBox_N.TabIndex = num;
				
				m_ReLocation = true;
			}
		}
		
		/// <summary>
		///		スタックの初期化
		/// </summary>
		private void InitComboBoxStack()
		{
			this.comboBox_Name.ReadStack_PointName( "1" );
			
			// N, E and Z keep separate histories keyed by the m_RegInput constants below.
			this.comboBox_N.ReadStack( m_RegInputCoordN, (Distance)0.0);
			this.comboBox_E.ReadStack( m_RegInputCoordE, (Distance)0.0);
			
			// Z is set to accept an empty value before its stack loads, and its first history
			// entry is then selected.
			this.comboBox_Z.Null= true;
			this.comboBox_Z.ReadStack( m_RegInputCoordZ, (Distance)0.0);
			this.comboBox_Z.SelectFirstStackItem();
			
			this.comboBox_HI.ReadStack_Height	( (Distance)0.0);
			// The backsight history uses a literal key path rather than one of the constants.
			this.comboBox_BSAngle.ReadStack(   @"Debug\ManualCoord\BSAngle", (Angle)0.0);
		}
		
		/// <summary>
		///		コンボボックスのスタックのフォーカス
		/// </summary>
		private void ComboBoxCoordFirstFocus()
		{
			// Focuses whichever of N and E sits first on screen after InitialComboBoxLocation.
			if( !m_ReLocation )
			{
				comboBox_N.Focus();
			}
			else
			{
				comboBox_E.Focus();
			}
		}

		/// <summary>
		///		座標の初期フォーカスを設定する
		/// </summary>
		private void ActiveControlComboBoxCoord()
		{
			// This makes the same choice as ComboBoxCoordFirstFocus but uses the stored order
			// instead of m_ReLocation; the two agree because m_ReLocation is set exactly when
			// Order is 1.
			if (m_CoordRegistry.Order == 1)
				this.ActiveControl = this.comboBox_E;
			else 
				this.ActiveControl = this.comboBox_N;
		}


		#region スタックの保存文字列
		private const string m_RegInputCoordN = "InputCoordN";
		private const string m_RegInputCoordE = "InputCoordE";
		private const string m_RegInputCoordZ = "InputCoordZ";
		#endregion

		private bool m_ReLocation;                  // GUI上で位置が移転したかどうか
		private CoordWay m_InputManualCoordWay;     // どのように入力を行うか

		#region Windows フォーム デザイナで生成されたコード

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.Label label_CoordN;
		private System.Windows.Forms.Label label_CoordE;
		private System.Windows.Forms.Label label_CoordZ;
		private System.Windows.Forms.Label label_HI;
		private System.Windows.Forms.Label label_BSAngle;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Name;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_N;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_E;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Z;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HI;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_BSAngle;

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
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

		/// <summary>
		/// Besides the layout, this sets the entry limits: N and E accept -9999999.99 to
		/// 9999999.99, and HI accepts -9.99 to 99.99 as a Height type. Z and the angle box get no
		/// limits here, and the form asks for a numeric input panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDebugManualCoordinateForm));
			this.label_Name = new System.Windows.Forms.Label();
			this.label_CoordN = new System.Windows.Forms.Label();
			this.label_CoordE = new System.Windows.Forms.Label();
			this.label_CoordZ = new System.Windows.Forms.Label();
			this.label_HI = new System.Windows.Forms.Label();
			this.label_BSAngle = new System.Windows.Forms.Label();
			this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_N = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_E = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_Z = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_HI = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_BSAngle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.comboBox_BSAngle);
			this.panel_Top.Controls.Add(this.comboBox_HI);
			this.panel_Top.Controls.Add(this.comboBox_Z);
			this.panel_Top.Controls.Add(this.comboBox_E);
			this.panel_Top.Controls.Add(this.comboBox_N);
			this.panel_Top.Controls.Add(this.comboBox_Name);
			this.panel_Top.Controls.Add(this.label_BSAngle);
			this.panel_Top.Controls.Add(this.label_HI);
			this.panel_Top.Controls.Add(this.label_CoordZ);
			this.panel_Top.Controls.Add(this.label_CoordE);
			this.panel_Top.Controls.Add(this.label_CoordN);
			this.panel_Top.Controls.Add(this.label_Name);
			// 
			// label_Name
			// 
			resources.ApplyResources(this.label_Name, "label_Name");
			this.label_Name.Name = "label_Name";
			// 
			// label_CoordN
			// 
			resources.ApplyResources(this.label_CoordN, "label_CoordN");
			this.label_CoordN.Name = "label_CoordN";
			// 
			// label_CoordE
			// 
			resources.ApplyResources(this.label_CoordE, "label_CoordE");
			this.label_CoordE.Name = "label_CoordE";
			// 
			// label_CoordZ
			// 
			resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
			this.label_CoordZ.Name = "label_CoordZ";
			// 
			// label_HI
			// 
			resources.ApplyResources(this.label_HI, "label_HI");
			this.label_HI.Name = "label_HI";
			// 
			// label_BSAngle
			// 
			resources.ApplyResources(this.label_BSAngle, "label_BSAngle");
			this.label_BSAngle.Name = "label_BSAngle";
			// 
			// comboBox_Name
			// 
			this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
			this.comboBox_Name.Name = "comboBox_Name";
			// 
			// comboBox_N
			// 
			this.comboBox_N.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_N, "comboBox_N");
			this.comboBox_N.Max = 9999999.99D;
			this.comboBox_N.Min = -9999999.99D;
			this.comboBox_N.Name = "comboBox_N";
			// 
			// comboBox_E
			// 
			this.comboBox_E.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_E, "comboBox_E");
			this.comboBox_E.Max = 9999999.99D;
			this.comboBox_E.Min = -9999999.99D;
			this.comboBox_E.Name = "comboBox_E";
			// 
			// comboBox_Z
			// 
			this.comboBox_Z.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
			this.comboBox_Z.Name = "comboBox_Z";
			// 
			// comboBox_HI
			// 
			this.comboBox_HI.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
			this.comboBox_HI.Max = 99.99D;
			this.comboBox_HI.Min = -9.99D;
			this.comboBox_HI.Name = "comboBox_HI";
			this.comboBox_HI.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Height;
			// 
			// comboBox_BSAngle
			// 
			this.comboBox_BSAngle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_BSAngle, "comboBox_BSAngle");
			this.comboBox_BSAngle.Name = "comboBox_BSAngle";
			// 
			// InputDebugManualCoordinateForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "InputDebugManualCoordinateForm";
			this.PanelBottom = false;
			this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.Numeric;
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
