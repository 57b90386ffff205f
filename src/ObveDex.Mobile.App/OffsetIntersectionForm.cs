namespace ObveDex.Mobile.App
{
    using System;

    using System.Windows.Forms;

    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Cad;
    using ObveDex.Mobile.RoadManager;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.BasicCalc;

    internal sealed class OffsetIntersectionForm : BaseFormNextPrevPicture
    {
        #region *** フィールド ***
        /// <summary>計算用の部品となるデータ</summary>
        private CogoData m_Data;
        #endregion

        #region *** コンストラクタ ***
        /// <summary>
        /// Builds its own CogoData fixed to the line–line type, so an instance made this way still
        /// has data for painting and for the title.
        /// </summary>
        private OffsetIntersectionForm() { this.InitializeComponent(); this.m_Data = new CogoData(); this.m_Data.CogoType = CogoType.CrossPoint_LineLine; this.SetBitmapAndMsg(); }

        /// <summary>
        /// Keeps the caller's CogoData rather than a new one, so the offsets entered here are read
        /// by the caller from that same object after the page closes.
        /// </summary>
        public OffsetIntersectionForm(CogoData data)
        {
            try
            {
                this.m_Data = data;
                this.InitializeComponent();

                //入力する位置を指定
                this.ActiveControl = this.comboBox_Angle;
            }
            catch (Exception e) { ExceptionMessage.Show(e); }
        }
        #endregion

        #region *** System.Windows.Forms.Form オーバーライド ***
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are pushed onto their stacks before the type check, so they are
                // remembered even for a CogoType the switch does not handle.
                this.comboBox_Angle.WriteStack();
                this.comboBox_Length.WriteStack();

                switch (this.m_Data.CogoType)
                {
                case CogoType.CrossPoint_LineLine:
                    // The line–line case uses this page once per line: Page 0 fills the first
                    // line's offsets, and any other page fills the second line's.
                    if (this.m_Data.Page == 0)
                    {
                        //１ページ目送り
                        this.m_Data.Line1OffsetAngle = this.comboBox_Angle.Data;
                        this.m_Data.Line1OffsetDist = this.comboBox_Length.Data;
                    }
                    else
                    {
                        this.m_Data.Line2OffsetAngle = this.comboBox_Angle.Data;
                        this.m_Data.Line2OffsetDist = this.comboBox_Length.Data;
                    }
                    this.Close();
                    break;

                case CogoType.CrossPoint_LineCircle:
                case CogoType.CrossPoint_Line_Perpendicurars:
                    this.m_Data.Line1OffsetAngle = this.comboBox_Angle.Data;
                    this.m_Data.Line1OffsetDist = this.comboBox_Length.Data;

                    this.Close();
                    break;
                // For any other type nothing is stored on the data and the page stays open.
                default:
                    break;
                }
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        /// <summary>
        /// （クリックイベント）
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                //自ページを閉じる
                this.Close();
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Order matters: ReadStack loads the last used values first, then
                // SetZeroToLineOffset assigns Data in both of its branches. The value shown
                // therefore comes from m_Data, or is zero, rather than from the stack.
                this.ReadStack();
                this.SetZeroToLineOffset();
                this.SetBitmapAndMsg();
            }
            catch (Exception e) { ExceptionMessage.Show(e); }
        }

        private void ReadStack()
        {
            //ComboBoxの小数点以下の桁をプログラムで指定
            this.comboBox_Angle.SetRoundDecimalMax();

            //スタック読込
            this.comboBox_Angle.ReadStack(Cogo.StackAngLineOffset, (Angle)0.0);
            // Both combos are given 0 as the value passed along with their stack keys.
            this.comboBox_Length.ReadStack(Cogo.StackLDistLineOffset, (Distance)0.0);
        }

        /// <summary>
        /// ０％のオフセット値をセットし直す（ラインオフセットメニューを２回以上実行した場合用）
        /// </summary>
        private void SetZeroToLineOffset()
        {
            // Page picks which line's offsets are shown. On Page 1, if Line2OffsetAngle is still
            // DataEmpty the combo shows 0; a value entered earlier, such as 15, is shown again.
            Angle angle
                = (this.m_Data.Page == 0 ? this.m_Data.Line1OffsetAngle : this.m_Data.Line2OffsetAngle);
            //オフセット値がセットされていない場合に、コンボ内の値をクリアする
            this.comboBox_Angle.Data
                = (angle != Angle.DataEmpty ? angle : (Angle)0.0);

            Distance length
                = (this.m_Data.Page == 0 ? this.m_Data.Line1OffsetDist : this.m_Data.Line2OffsetDist);
            //オフセット値がセットされていない場合に、コンボ内の値をクリアする
            this.comboBox_Length.Data
                = (length != Distance.DataEmpty ? length : (Distance)0.0);
        }

        /// <summary>
        /// ヘルプメッセージを設定する
        /// </summary>
        private void SetBitmapAndMsg()
        {
            //ヘルプメッセージの貼り付け
            this.textBox_Mes.Text = Properties.Resources.Help_IntersectionOffset;
            //選択して何か表示されている場合は、解除する
            this.textBox_Mes.SelectionStart = 0;
        }


        protected override void OnActivated()
        {
            try
            {
                // The title is set again on every activation, so it still matches CogoType when
                // the page comes back to the front.
                base.OnActivated();

                //画面のタイトル表示
                this.UpdateFormTitile();
            }
            catch (Exception e) { ExceptionMessage.Show(e); }
        }
        private void UpdateFormTitile()
        {
            // Types not listed in the switch leave the title empty.
            string title = string.Empty;
            switch (this.m_Data.CogoType)
            {
            case CogoType.CrossPoint_4Point:
                title = Properties.Resources.TitleIntersection4P;
                break;
            case CogoType.CrossPoint_LineLine:
                title = Properties.Resources.View_Title_2Line;
                break;
            case CogoType.CrossPoint_LineCircle:
                title = Properties.Resources.View_Title_LineCircle;
                break;
            case CogoType.CrossPoint_CircleCircle:
                title = Properties.Resources.View_Title_CircleCircle;
                break;
            case CogoType.CrossPoint_Line_Perpendicurars:
                title = Properties.Resources.View_Title_LinePerpendicurars;
                break;
            case CogoType.Offset:
                title = Properties.Resources.View_Title_Offset;
                break;
            }
            this.Text = title;
        }

        /// <summary>
        /// メニュー項目（終了）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll runs only when the user confirms ending the module.
                if (Cogo.AskEndModule())
                { this.CloseAll(true); }
            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }
        #endregion

        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                //作成中に抜ける
                if (this.m_Data == null)
                { return; }

                // The m_Data null guard above covers painting while the form is still being built.
                // perFlg is true only for the line–perpendicular type, and it selects which
                // variant Draw_Line_Offset draws.
                bool perFlg = (m_Data.CogoType == CogoType.CrossPoint_Line_Perpendicurars);

                //オフセット選択の線描画。
                CogoDraw.Draw_Line_Offset(draw, perFlg);

            }
            catch (Exception ex) { ExceptionMessage.Show(ex); }
        }

        #region *** Windows フォーム デザイナによって生成されたコード ***
        /// <summary>
        /// InitializeComponent wires the base ButtonOKClick and ButtonCancelClick events to these
        /// wrappers, which forward to the handlers above.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e) { this.Event_ButtonOK_Click(sender, e); }
        private void form_ButtonCancel_Click(object sender, EventArgs e) { this.Event_ButtonCancel_Click(sender, e); }

        /// <summary>
        /// 作成中のコンポーネントを使用するすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing && (this.components != null)) { this.components.Dispose(); } base.Dispose(disposing); }
        #endregion

        #region *** コンポーネント デザイナによって生成されたコード ***

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffsetIntersectionForm));
            this.label_Angle = new System.Windows.Forms.Label();
            this.label_Length = new System.Windows.Forms.Label();
            this.comboBox_Angle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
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
            this.panel_Top.Controls.Add(this.comboBox_Length);
            this.panel_Top.Controls.Add(this.comboBox_Angle);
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
            // comboBox_Angle
            // 
            this.comboBox_Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Angle, "comboBox_Angle");
            this.comboBox_Angle.Max = 180;
            this.comboBox_Angle.Min = -180;
            this.comboBox_Angle.Name = "comboBox_Angle";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_Length, "comboBox_Length");
            this.comboBox_Length.Max = 999.99;
            this.comboBox_Length.Min = -999.99;
            this.comboBox_Length.Name = "comboBox_Length";
            // 
            // OffsetIntersectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "cogo_int_ofs";
            this.MenuItemEndVisible = true;
            this.Name = "OffsetIntersectionForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region *** フィールド ***
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Angle;
        /// <summary>
        /// Accepts -999.99 to 999.99, as set in InitializeComponent.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
        /// <summary>
        /// Accepts -180 to 180, as set in InitializeComponent.
        /// </summary>
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_Angle;
        private System.Windows.Forms.Label label_Length;

        #endregion ***
    }
}
