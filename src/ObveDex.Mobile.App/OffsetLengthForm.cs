/*
 * Page of the offset COGO flow where the user enters an offset length, a width with a left or
 * right direction, the distance basis and the 3D options. On load it restores the combo box
 * histories and the settings saved by CogoOffsetPrmIO, and it enables or disables controls
 * according to the shared CogoData. Pressing OK copies the inputs into that CogoData, saves the
 * combo histories, runs CalcOffset and saves the settings. It then moves either to a
 * height-correction page, when 3D is checked, or to page 2 for the result.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	internal sealed class OffsetLengthForm : BaseFormNextPrevPicture
	{
    #region ========================== フィールド，定数 ==========================

    private System.ComponentModel.IContainer components;

    private Label label_RefPoint;

    private Label label_Length;

    private Label label_Width;

    private ComboBoxString comboBox_RefPoint;

    private ComboBoxDistance comboBox_Width;

    private ComboBoxDistance comboBox_Length;

    private BaseButton button_Width;

    private CheckBox checkBox_3D;

    private CheckBox checkBox_P1Const;

    /// <summary>
    /// The shared calculation data. It is filled on OK, drawn in OnPaintDraw and handed to
    /// OffsetPrmSelectForm.
    /// </summary>
    private CogoData m_Data;

    /// <summary>
    /// true shows the Right label and keeps the width positive; false shows Left and negates the
    /// width. OnPageLoad overwrites it with the saved value.
    /// </summary>
    private bool m_Direction = true;

    /// <summary>
    /// Created on first use and then reused, so repeated OK presses add only one page.
    /// </summary>
    private OffsetPrmSelectForm m_PrmSelectForm;

    #endregion

    #region ========================== プロパティ ==========================

    #endregion

    #region ========================== 生成／破棄 ==========================

    /// <summary>
    /// Unlike the public constructor, this one builds its own data set with CogoType set to Offset.
    /// </summary>
    private OffsetLengthForm ()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
      InitializeComponent ();

      m_Data = new CogoData ();
      m_Data.CogoType = CogoType.Offset;
    }

    /// <summary>
    /// Keeps the caller's CogoData, so the calculation results land in data the caller also holds.
    /// </summary>
    public OffsetLengthForm ( CogoData data )
    {
      m_Data = data;

      //
      // Windows フォーム デザイナ サポートに必要です。
      //
      InitializeComponent ();
    }

    // 使用中のリソースを解放
    protected override void Dispose ( bool disposing )
    {
      // Only the container of designer components is released here; the controls are left to the
      // base Dispose.
      if ( disposing && components != null )
      {
        components.Dispose ();
      }
      base.Dispose ( disposing );
    }

    #endregion

    #region ========================== Windows フォーム デザイナ ==========================

    private void InitializeComponent ()
    {
      components = new System.ComponentModel.Container ();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( OffsetLengthForm ) );
      label_RefPoint = new Label ();
      label_Length = new Label ();
      label_Width = new Label ();
      comboBox_RefPoint = new ComboBoxString ( components );
      comboBox_Length = new ComboBoxDistance ( components );
      comboBox_Width = new ComboBoxDistance ( components );
      button_Width = new BaseButton ();
      checkBox_3D = new CheckBox ();
      checkBox_P1Const = new CheckBox ();
      panel_Top.SuspendLayout ();
      panel_Bottom.SuspendLayout ();
      panel_Button.SuspendLayout ();
      SuspendLayout ();
      //
      // pictureBox_Mes
      //
      resources.ApplyResources ( pictureBox_Mes , "pictureBox_Mes" );
      //
      // textBox_Mes
      //
      resources.ApplyResources ( textBox_Mes , "textBox_Mes" );
      //
      // button_First
      //
      resources.ApplyResources ( button_First , "button_First" );
      //
      // button_Second
      //
      resources.ApplyResources ( button_Second , "button_Second" );
      //
      // button_Third
      //
      resources.ApplyResources ( button_Third , "button_Third" );
      //
      // button_Fourth
      //
      resources.ApplyResources ( button_Fourth , "button_Fourth" );
      //
      // panel_Top
      //
      panel_Top.Controls.Add ( checkBox_P1Const );
      panel_Top.Controls.Add ( checkBox_3D );
      panel_Top.Controls.Add ( button_Width );
      panel_Top.Controls.Add ( comboBox_Width );
      panel_Top.Controls.Add ( comboBox_Length );
      panel_Top.Controls.Add ( comboBox_RefPoint );
      panel_Top.Controls.Add ( label_Width );
      panel_Top.Controls.Add ( label_Length );
      panel_Top.Controls.Add ( label_RefPoint );
      //
      // label_RefPoint
      //
      resources.ApplyResources ( label_RefPoint , "label_RefPoint" );
      label_RefPoint.Name = "label_RefPoint";
      //
      // label_Length
      //
      resources.ApplyResources ( label_Length , "label_Length" );
      label_Length.Name = "label_Length";
      //
      // label_Width
      //
      resources.ApplyResources ( label_Width , "label_Width" );
      label_Width.Name = "label_Width";
      //
      // comboBox_RefPoint
      //
      comboBox_RefPoint.DropDownStyle = ComboBoxStyle.DropDownList;
      // Index 0 stands for the pile centre and index 1 for the reference point; every read of the
      // selection compares it with 1.
      comboBox_RefPoint.Items.AddRange ( new object[] {
        resources.GetString ( "comboBox_RefPoint.Items" ),
        resources.GetString ( "comboBox_RefPoint.Items1" ) } );
      resources.ApplyResources ( comboBox_RefPoint , "comboBox_RefPoint" );
      comboBox_RefPoint.Name = "comboBox_RefPoint";
      //
      // comboBox_Length
      //
      comboBox_Length.DropDownStyleEx = ComboBoxStyle.DropDown;
      resources.ApplyResources ( comboBox_Length , "comboBox_Length" );
      // Length may be negative, from -9999.99 to 9999.99.
      comboBox_Length.Max = 9999.99;
      comboBox_Length.Min = -9999.99;
      comboBox_Length.Name = "comboBox_Length";
      //
      // comboBox_Width
      //
      comboBox_Width.DropDownStyleEx = ComboBoxStyle.DropDown;
      resources.ApplyResources ( comboBox_Width , "comboBox_Width" );
      comboBox_Width.Max = 9999.99;
      // Width is entered without a sign. The direction button supplies the sign in
      // Event_ButtonOK_Click.
      comboBox_Width.Min = 0;
      comboBox_Width.Name = "comboBox_Width";
      //
      // button_Width
      //
      button_Width.ImagePosition = ImagePosition.None;
      resources.ApplyResources ( button_Width , "button_Width" );
      button_Width.Name = "button_Width";
      button_Width.Click += new EventHandler ( button_Width_Click );
      //
      // checkBox_3D
      //
      resources.ApplyResources ( checkBox_3D , "checkBox_3D" );
      checkBox_3D.Name = "checkBox_3D";
      // Lets the OK button switch between Next and Ok as 3D is toggled.
      checkBox_3D.CheckStateChanged += new EventHandler ( checkBox_3D_CheckStateChanged );
      //
      // checkBox_P1Const
      //
      resources.ApplyResources ( checkBox_P1Const , "checkBox_P1Const" );
      checkBox_P1Const.Name = "checkBox_P1Const";
      //
      // OffsetLengthForm
      //
      resources.ApplyResources ( this , "$this" );
      AutoScaleMode = AutoScaleMode.Dpi;
      ButtonCancelType = ButtonCancelType.Prev;
      ButtonOKType = ButtonOKType.Ok;
      HelpContents = "cogo_ofs";
      MenuItemEndVisible = true;
      Name = "OffsetLengthForm";
      PanelButton = false;
      // The base form's OK and Cancel events carry the calculate and previous-page actions.
      ButtonOKClick += new EventHandler ( button_Calc_Click );
      ButtonCancelClick += new EventHandler ( button_Prev_Click );
      panel_Top.ResumeLayout ( false );
      panel_Bottom.ResumeLayout ( false );
      panel_Bottom.PerformLayout ();
      panel_Button.ResumeLayout ( false );
      ResumeLayout ( false );
    }

    #endregion

    #region ========================== 関数 ==========================

    #region イベントハンドラ

    private void button_Width_Click ( object sender , EventArgs e )
    {
      Event_ButtonWidth_Click ( sender , e );
    }

    private void button_Calc_Click ( object sender , EventArgs e )
    {
      Event_ButtonOK_Click ( sender , e );
    }

    private void button_Prev_Click ( object sender , EventArgs e )
    {
      Event_ButtonPrev_Click ( sender , e );
    }

    private void checkBox_3D_CheckStateChanged ( object sender , EventArgs e )
    {
      Event_CheckBox3D_CheckStateChanged ( sender , e );
    }

    #endregion

    #region ボタンクリック

    // ボタンが押された時のイベント
    private void Event_ButtonWidth_Click ( object sender , EventArgs e )
    {
      try
      {
        // 方向を反転
        m_Direction = !m_Direction;

        // ボタンのテキスト変更
        SetButton_WithText ( m_Direction );
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    // ボタンのテキスト変更
    private void SetButton_WithText ( bool direction )
    {
      // The button label shows the current direction.
      button_Width.Text = ( direction ) ? AppResources.ButtonLabel_Right : AppResources.ButtonLabel_Left;
    }

    #endregion

    #region 計算

    // ボタンが押された時のイベント
    private void Event_ButtonOK_Click ( object sender , EventArgs e )
    {
      try
      {
        // 距離を設定
        m_Data.OffsetLength = comboBox_Length.Data;
        // Example: a width of 2.5 with the Left direction is stored as -2.5.
        m_Data.OffsetWidth = comboBox_Width.Data;
        if ( !m_Direction )
        {
          m_Data.OffsetWidth = ( (Distance) ( -1.0 ) ) * m_Data.OffsetWidth;
        }
        // Height is always cleared here; only the 3D page can fill it later.
        m_Data.OffsetHeight = Distance.DataEmpty;
        // This is true only when index 1, the reference point, is selected.
        m_Data.SelectWayRefPoint = ( comboBox_RefPoint.SelectedIndex == 1 );
        // A disabled check box always gives false, whatever its checked state.
        m_Data.P1HeightConst = ( checkBox_P1Const.Enabled ) ? checkBox_P1Const.Checked : false;

        // コンボボックスのスタック値を保存
        comboBox_Length.WriteStack ();
        // The histories are saved before the calculation, so entered values are kept even if
        // CalcOffset throws.
        comboBox_Width.WriteStack ();

        // 計算
        m_Data.CalcOffset ();

        // 保存
        WriteReg ();

        // 結果ページへ
        MoveToTheNext_ResultPage ();
      }
      catch ( BasicCalc2DException ex )
      {
        // A calculation error still moves on to the result page after the message. Any other
        // exception stays on this page.
        MesBox.Show ( ex.Message , MessageBoxIcon.Error );

        // 結果ページへ
        MoveToTheNext_ResultPage ();
      }      
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    #endregion

    #region ページ遷移

    // 次のページに移る（結果ページ）
    private void MoveToTheNext_ResultPage ()
    {
      // An unchecked or disabled 3D box goes straight to page 2.
      if ( checkBox_3D.Enabled && checkBox_3D.Checked )
      {
        // Z補正プロンプト
        MoveToTheSelectPage ();
      }
      else
      {
        // 結果出力
        MoveToThePage ( 2 );
      }
    }

    // 次のページに移る（選択ページ）
    private void MoveToTheSelectPage ()
    {
      // Z補正ページ
      if ( m_PrmSelectForm == null )
      {
        m_PrmSelectForm = new OffsetPrmSelectForm ( m_Data );
        Add ( m_PrmSelectForm );
      }
      MoveToThePage ( m_PrmSelectForm );
    }

    // 保存
    private void WriteReg ()
    {
      // 前回値をレジストリから読み込む
      CogoOffsetPrmIO input = new CogoOffsetPrmIO ();
      // Reading first keeps SelectWayHeight, which this page does not edit, at its stored value
      // when Write runs.
      input.Read ();

      // 変更
      input.Dimention = ( checkBox_3D.Checked ) ? Dimention.D3 : Dimention.D2;
      input.Direction = m_Direction;
      input.SelectWayRefPoint = ( comboBox_RefPoint.SelectedIndex == 1 );
      input.P1HeightConst = checkBox_P1Const.Checked;

      // レジストリに保存
      input.Write ();
    }

    #endregion

    #region ボタン（ベーシックページ用）

    // ボタンが押された時のイベント（戻る）
    private void Event_ButtonPrev_Click ( object sender , EventArgs e )
    {
      try
      {
        // ページを閉じる
        Close ();
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    // チェックボックスの状態が変わった
    private void Event_CheckBox3D_CheckStateChanged ( object sender , EventArgs e )
    {
      try
      {
        // With 3D checked, another page follows, so the button reads Next instead of Ok.
        ButtonOKType okType = ( checkBox_3D.Checked ) ? ButtonOKType.Next : ButtonOKType.Ok;        
        ButtonOKType = okType;
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    #endregion

    #region ココセコ

    // 業務終了メニュー
    protected override void OnMenuItemEndClick ( object sender , EventArgs e )
    {
      try
      {
        // The whole chain of pages closes only when the user confirms ending the module.
        if ( Cogo.AskEndModule () )
        {
          CloseAll ( true );
        }
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    #endregion

    #endregion

    #region ========================== 描画 ==========================

    // 描画
    protected override void OnPaintDraw ( DrawDraw draw )
    {
      try
      {
        // 描画
        CogoDraw.Draw ( draw , m_Data );
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    #endregion

    #region ========================== 初期化 ==========================

    // ページが呼び出された時のイベント
    protected override void OnPageLoad ()
    {
      // The order matters: the combo histories and the saved settings are loaded before the
      // controls that depend on them are set.
      try
      {
        // 基本クラスのイベント
        base.OnPageLoad ();

        // スタック値の読み込み
        ReadStack ();

        // ヘルプ設定
        SetBitmapAndMsg ();

        // 前回値の取得
        CogoOffsetPrmIO prm = new CogoOffsetPrmIO ();
        prm.Read ();

        // コンボボックスの設定
        SetComboBox_RefPoint ( prm );

        // チェックボックスの設定
        SetCheckBox_3D ( prm );

        // 方向ボタンの設定
        SetButton_Direction ( prm );
      }
      catch ( Exception ex )
      {
        ExceptionMessage.Show ( ex );
      }
    }

    // ComboBoxのスタック値を取得
    private void ReadStack ()
    {
      // These use the same history names that WriteStack saves to on OK.
      comboBox_Length.ReadStack ( Cogo.StackLength , (Distance) 5.0 ); 
      comboBox_Width.ReadStack ( Cogo.StackWidth , (Distance) 0.0 ); 
    }    

    // ヘルプのタイトルとヘルプ画像を設定
    private void SetBitmapAndMsg ()
    {
      // ヘルプのタイトル
      Text = Resources.View_Title_Offset;

      // ヘルプ文
      textBox_Mes.Text = Resources.Help_OffsetLength;
      // Puts the caret at the start, so the help text shows from its top.
      textBox_Mes.SelectionStart = 0;
    }

    // 現在の基準点から区分
    private void SetComboBox_RefPoint ( CogoOffsetPrmIO prm )
    {
      // スタック値の取得
      if ( comboBox_RefPoint.SelectedIndex == -1 )
      {
        // The saved basis applies only while nothing is selected, so a choice made earlier on this
        // page survives a reload.
        comboBox_RefPoint.SelectedIndex = ( prm.SelectWayRefPoint ) ? 1 : 0;
      }

      // 無効にできるか
      bool enabled = ( m_Data.CogoWay1 == CogoWay.Coordinate );
      if ( !enabled )
      {
        // Only data entered by coordinates allows a choice of basis. Any other entry way forces
        // index 0 and locks the combo.
        comboBox_RefPoint.SelectedIndex = 0;
      }
      comboBox_RefPoint.Enabled = enabled;
    }

    // 3次元計算のチェックボックスの状態設定
    private void SetCheckBox_3D ( CogoOffsetPrmIO prm )
    {
      // データが3次元であるか
      bool mode3d = IsExist3D ();

      // チェックボックスの設定
      SetCheckBox_3D ( prm , mode3d );
    }

    // データが3次元であるか
    private bool IsExist3D ()
    {
      if ( m_Data.CogoWay1 == CogoWay.Coordinate )
      {
        // Coordinate entry needs heights on both P1 and P2. Any other entry way needs a height on
        // P1 only.
        return m_Data.CoordP1.IsExist3D () && m_Data.CoordP2.IsExist3D ();
      }
      else
      {
        return m_Data.CoordP1.IsExist3D ();
      }
    }

    // チェックボックスの設定
    private void SetCheckBox_3D ( CogoOffsetPrmIO prm , bool mode )
    {
      // 前回値の取得
      prm.Read ();

      // 高さの情報がない場合
      if ( !mode )
      {
        // With no height data, both boxes are cleared and disabled. OK then goes to page 2, and
        // P1HeightConst becomes false.
        checkBox_3D.Checked = false;
        checkBox_3D.Enabled = false;

        checkBox_P1Const.Checked = false;
        checkBox_P1Const.Enabled = false;
      }
      else
      {        
        // When height data exists, the boxes take the saved dimension and P1 setting and can be
        // changed.
        checkBox_3D.Checked = ( prm.Dimention == Dimention.D3 );
        checkBox_3D.Enabled = true;

        checkBox_P1Const.Checked = prm.P1HeightConst;
        checkBox_P1Const.Enabled = true;
      }

      // 方向交会が入力上無効
      checkBox_P1Const.Visible = ( m_Data.AngleP2 == Angle.DataEmpty );     
    }

    // 方向ボタンの設定
    private void SetButton_Direction ( CogoOffsetPrmIO prm )
    {      
      // 前回値の取得
      m_Direction = prm.Direction;

      // ボタンのテキスト変更
      SetButton_WithText ( m_Direction );
    }

    #endregion
  }
}
