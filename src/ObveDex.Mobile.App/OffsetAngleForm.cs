/*
 * Takes an offset angle, an offset length and an optional height for a COGO calculation, stores
 * them in m_Data, runs CalcOffset and closes with OK. On page load, ReadStack fills each combo
 * from stack history and sets the angle range by m_Data.AngleWay. SetBitmapAndMsg picks the
 * matching angle label and help text, and SetVisibleHeight shows the height input only when the
 * first point has a Z value. History is written only after CalcOffset succeeds; a
 * BasicCalc2DException is shown as an error, but the form still closes with OK. The drawing area
 * is painted from m_Data through CogoDraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// <論点計算画面>距離方位角画面
	/// </summary>
    internal sealed class OffsetAngleForm : BaseFormNextPrevPicture
    {
        #region メンバー変数
        /// <summary>
        /// Holds the data given to the public constructor; OK writes the three offset values into
        /// this object and CalcOffset runs on it.
        /// </summary>
        private CogoData m_Data;
        #endregion
        // ----------------------------------
        // 子コントロールのイベント:OK
        // ----------------------------------
        #region form_ButtonOK_Click : OKをタップした時に実行
        /// <summary>
        /// OKボタンイベントの開始
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        #endregion


        // ----------------------------------
        // 子コントロールのイベント:Cancel
        // ----------------------------------
        #region form_ButtonCancel_Click : Cancelをタップした時に実行
        /// <summary>
        /// Cancelボタンイベントの開始
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        #endregion

        #region フォームデザイナによって生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_Angle;
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_Angle;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Label label_Length;
        /// <summary>
        /// The height combo allows a null entry (Null = true) and is limited to ±999.99, a narrower
        /// range than the ±9999.99 of the length combo.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Height;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。その他の場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetAngleForm));
            this.label_Angle = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.label_Height = new System.Windows.Forms.Label();
            this.comboBox_Angle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.comboBox_Height = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // panel_Top
            // 
			this.panel_Top.Controls.Add(this.comboBox_Height);
			this.panel_Top.Controls.Add(this.comboBox_Length);
			this.panel_Top.Controls.Add(this.comboBox_Angle);
			this.panel_Top.Controls.Add(this.label_Height);
			this.panel_Top.Controls.Add(this.label_Length);
			this.panel_Top.Controls.Add(this.label_Angle);
			resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // label_Angle
            // 
            resources.ApplyResources(this.label_Angle, "label_Angle");
            this.label_Angle.Name = "label_Angle";
            // 
            // label_Length
            // 
            resources.ApplyResources(this.label_Length, "label_Length");
            this.label_Length.Name = "label_Length";
            // 
            // label_Height
            // 
            resources.ApplyResources(this.label_Height, "label_Height");
            this.label_Height.Name = "label_Height";
            // 
            // comboBox_Angle
            // 
            this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Angle, "comboBox_Angle");
            this.comboBox_Angle.Name = "comboBox_Angle";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Max = 9999.99D;
            this.comboBox_Length.Min = -9999.99D;
            this.comboBox_Length.Name = "comboBox_Length";
            // 
            // comboBox_Height
            // 
            this.comboBox_Height.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Height, "comboBox_Height");
            this.comboBox_Height.Max = 999.99D;
            this.comboBox_Height.Min = -999.99D;
            this.comboBox_Height.Name = "comboBox_Height";
            this.comboBox_Height.Null = true;
            // 
            // OffsetAngleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.PageControl;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.RoundMeasure;
            this.HelpContents = "cogo_exchg_raw2coord";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetAngleForm";
            this.PanelButton = false;
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
		
        #region コンストラクタ

        /// <summary>
        /// The private parameterless constructor builds its own CogoData set to
        /// CrossPoint_LineLine. Only code inside this class can call it.
        /// </summary>
        private OffsetAngleForm()
        {
            InitializeComponent();
            m_Data = new CogoData();
            m_Data.CogoType = CogoType.CrossPoint_LineLine;
            SetBitmapAndMsg();
        }
        #region OffsetAngleForm : コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OffsetAngleForm(CogoData data)
        {
            try
            {
                // Errors here are shown rather than rethrown, so the caller still gets a form
                // object even if initialization fails.
                m_Data = data;
                InitializeComponent();
                // Puts the focus on the angle input, the first value the user enters.
                this.ActiveControl = comboBox_Angle;
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion
        #endregion

        #region ボタンイベント：OK
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_Data.OffsetAngle  = comboBox_Angle.Data;
                m_Data.OffsetLength = comboBox_Length.Data;
                m_Data.OffsetHeight = comboBox_Height.Data;

                // CalcOffset runs only after all three offset values are in m_Data.
                m_Data.CalcOffset();

                // History is written only when CalcOffset did not throw. In either exception path
                // the entered values are not added to the lists.
                comboBox_Angle.WriteStack();
                comboBox_Length.WriteStack();
                comboBox_Height.WriteStack();
                
                CloseOK();
            }
            catch (BasicCalc2DException e2)
            {
                MesBox.Show(e2.Message, MessageBoxIcon.Error);

                // After a calculation error, the form still closes with OK, so the caller proceeds
                // with m_Data in whatever state CalcOffset left it.
                CloseOK();
            }
            catch (Exception e2)
            {
                // Any other exception leaves the form open and does not call CloseOK.
                ExceptionMessage.Show(e2);
            }
        }
        #endregion

        #region ボタンイベント：キャンセル
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion

        #region OnPageLoad() : 呼出された時
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                ReadStack();
                SetBitmapAndMsg();
                SetVisibleHeight();
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion
        #region ReadStack()
        /// <summary>
        /// リードスタック
        /// </summary>
        private void ReadStack()
        {
            comboBox_Angle.SetRoundDecimalMax();

            // With AngleWay.HA, the input is an absolute horizontal angle from StackAngle limited
            // to 0..360. Otherwise it is a dHA value from StackdHA with a range of -180..360.
            if (m_Data.AngleWay == AngleWay.HA)
            {
                // Read Stack
                comboBox_Angle.ReadStack(Cogo.StackAngle, (Angle)0d);

                // Min Max
                comboBox_Angle.Min = 0;
                comboBox_Angle.Max = 360;
            }
            else
            {
                // Read Stack
                comboBox_Angle.ReadStack(Cogo.StackdHA, (Angle)0d);

                // Min Max
                comboBox_Angle.Min = -180;
                comboBox_Angle.Max = 360;
            }

            // The length defaults to 5 and the height to Distance.DataEmpty. SelectFirstStackItem
            // then selects the first entry in the height history list.
            comboBox_Length.ReadStack(Cogo.StackLength, (Distance)5d);
            comboBox_Height.ReadStack(Cogo.StackHeight, Distance.DataEmpty);
            comboBox_Height.SelectFirstStackItem();

        }
        #endregion
        #region SetBitmapAndMsg()
        /// <summary>
        /// 画面を開いたとき（１ページ目を開く）
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // Message : AngPoint
            if (m_Data.AngleWay == AngleWay.HA)
            {
                // The label text follows the same AngleWay test used in ReadStack, so the label
                // matches the angle range in force.
                label_Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngleHA);
            }
            else
            {
                label_Angle.Text = AppResources.ConvertColon(Properties.Resources.View_AngledHA);
            }

            // Message 
            textBox_Mes.Text = Properties.Resources.Help_OffsetLength;
            // Moves the caret to the start so the beginning of the help message is what shows.
            textBox_Mes.SelectionStart = 0;
        }
        #endregion
        #region SetVisibleHeight()
        private void SetVisibleHeight()
        {
            // A Z equal to DataEmpty means the first point has no elevation, so the height input
            // is hidden. Event_ButtonOK_Click still reads comboBox_Height.Data either way.
            bool bVisible = (m_Data.CoordP1.Coordinate.Z != Distance.DataEmpty) ? true : false;

            comboBox_Height.Visible = bVisible;
            label_Height.Visible    = bVisible;
            
        }
        #endregion

        #region OnMenuItemEndClick() : メニュー：終了をタップした時
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The module ends only if AskEndModule returns true; otherwise this form stays
                // open.
                if (Cogo.AskEndModule())
                {

                    CloseAll(true);
                }
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion
        #region OnPaintDraw(DrawDraw draw) : 描画時に呼出される
        /// <summary>
        /// 描画時に呼出される
        /// </summary>
        /// <param name="draw">DrawDrawインスタンス</param>
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The null check lets painting happen safely before m_Data is set.
                if (m_Data == null)
                {
                    return;
                }

                CogoDraw.Draw(draw, m_Data);
            }
            catch (Exception e2)
            {
                ExceptionMessage.Show(e2);
            }
        }
        #endregion

    }
}
