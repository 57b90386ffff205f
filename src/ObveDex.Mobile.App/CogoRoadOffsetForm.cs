/*
 * Defines the input page for the road offset calculation on top of BaseCogoRoadOffsetForm. The
 * data constructor stores the CogoRoadOffsetData in the inherited m_Data before calling
 * InitializeSelectCoord, so that call can see the data. The designer wires ButtonOKClick and
 * ButtonCancelClick to thin handlers that forward to the Event_ methods. Those methods and the
 * menu and page-load overrides run inside try/catch and show any exception as a message instead of
 * letting it escape.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 幅杭入力画面
    /// </summary>
    internal sealed class CogoRoadOffsetForm : BaseCogoRoadOffsetForm
    {
        private IContainer components;
        private MainMenu mainMenu1;

        #region Constructors

        /// <summary>
        /// Leaves m_Data unset and skips InitializeSelectCoord; only the data constructor prepares
        /// coordinate selection.
        /// </summary>
        public CogoRoadOffsetForm() : base()
        {
            //
            // Windows フォーム デザイナー サポートに必要です。
            //
            InitializeComponent();
        }

        public CogoRoadOffsetForm(CogoRoadOffsetData data) : base()
        {
            //
            // Windows フォーム デザイナー サポートに必要です。
            //
            InitializeComponent();
            m_Data = data;
            InitializeSelectCoord();
        }

        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes with OK only when the base handler returns true; false keeps
                // this page open.
                if (ButtonOK_Click(sender, e) == false) return;
                CloseOK();
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // On the first page, cancel closes every page of the flow with false. On any later
                // page, only this page closes.
                if (Page == 0)
                {
                    CloseAll(false);
                }
                else
                {
                    Close();
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The survey ends only after the user answers Yes; any other answer leaves the
                // form open.
                if (MesBox.Show(Properties.Resources.QueMes_EndSurvey, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CloseAll(true);
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        #endregion

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // Set after base.OnPageLoad so these button types take effect over anything the
                // base assigns.
                ButtonOKType = ButtonOKType.AllAccept;
                ButtonCancelType = ButtonCancelType.End;
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }


        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also disposes mainMenu1, which was created inside
            // it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Size = new System.Drawing.Size(944, 291);
            // 
            // CogoRoadOffsetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "cogo_roadofs";
            this.MenuItemEndVisible = true;
            this.Name = "CogoRoadOffsetForm";
            this.Text = "幅杭計算";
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
