/*
 * Dialog for adding or editing one code entry and its remark. The constructor fixes the mode and
 * the prompt text. In Edit mode the caller sets Code before the screen is shown, and OnPageLoad
 * copies its values into the text boxes. OK checks the input, asks for confirmation, writes the
 * values back into the object held by Code, and closes with CloseOK. Cancel closes without
 * touching Code, so the caller reads Code only after an OK close.
 */
using ObveDex.Mobile.UIParts;
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App{
	internal sealed class CodeListEditCodeForm : BaseFormNextPrev {
        #region 定義
        /// <summary>
        /// 画面起動モード
        /// </summary>
        public enum Mode {
            Add = 0,    // 新規登録
            Edit = 1,    // 編集
        }
        #endregion

        #region イベント
        /// <summary>
        /// The designer wires the base form's OK and Cancel events to these two forwarders, which
        /// pass control to the handlers further down.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e){
			Event_ButtonOK_Click(sender, e);
		}
		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion

		#region コンポーネントデザイナ生成変数
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_MessageTitle;
		private System.Windows.Forms.Label label_Code;
		private System.Windows.Forms.Label label_Message;
		private System.Windows.Forms.TextBox textBox_Remark;
		private System.Windows.Forms.TextBox textBox_Code;
		#endregion
		
		#region オーバーライドメソッド
		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing && (components != null) ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated methods
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeListEditCodeForm));
			this.label_Code = new System.Windows.Forms.Label();
			this.label_MessageTitle = new System.Windows.Forms.Label();
			this.label_Message = new System.Windows.Forms.Label();
			this.textBox_Code = new System.Windows.Forms.TextBox();
			this.textBox_Remark = new System.Windows.Forms.TextBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.textBox_Remark);
			this.panel_Top.Controls.Add(this.textBox_Code);
			this.panel_Top.Controls.Add(this.label_Message);
			this.panel_Top.Controls.Add(this.label_MessageTitle);
			this.panel_Top.Controls.Add(this.label_Code);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// label_Code
			// 
			resources.ApplyResources(this.label_Code, "label_Code");
			this.label_Code.Name = "label_Code";
			// 
			// label_MessageTitle
			// 
			resources.ApplyResources(this.label_MessageTitle, "label_MessageTitle");
			this.label_MessageTitle.Name = "label_MessageTitle";
			// 
			// label_Message
			// 
			resources.ApplyResources(this.label_Message, "label_Message");
			this.label_Message.Name = "label_Message";
			// 
			// textBox_Code
			// 
			resources.ApplyResources(this.textBox_Code, "textBox_Code");
			this.textBox_Code.Name = "textBox_Code";
			// 
			// textBox_Remark
			// 
			resources.ApplyResources(this.textBox_Remark, "textBox_Remark");
			this.textBox_Remark.Name = "textBox_Remark";
			// 
			// CodeListEditCodeForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "reg_code_edit";
            this.MapTsIcon = MapTsType.None;
            this.Name = "CodeListEditCodeForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region フィールド
		/// <summary>
		/// コードの最大文字数
		/// </summary>
		private const int MaxCodeLength   = 32;

		/// <summary>
		/// 備考の最大文字数
		/// </summary>
		private const int MaxRemarkLength = 32;


		/// <summary>
		/// 処理モード
		/// </summary>
		private Mode m_Mode;

		/// <summary>
		/// コードリスト情報
		/// </summary>
		private CodeAttribute m_Code = new CodeAttribute();
		#endregion

		#region シングルメソッド
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		private CodeListEditCodeForm() {InitializeComponent();}
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mode">画面起動モード</param>
		internal CodeListEditCodeForm(Mode mode){
			InitializeComponent();

			m_Mode = mode;
			// Any mode other than Add gets the edit prompt.
			if( m_Mode == Mode.Add ){
				label_Message.Text = Properties.Resources.MessageCodeAdd;
			} else {
				label_Message.Text = Properties.Resources.MessageCodeEdit;
			}
		}

		/// <summary>
		/// コードリスト情報
		/// </summary>
		public CodeAttribute Code{
			get { return m_Code; }
			set { m_Code = value; }
		}
		#endregion

		#region オーバーライドメソッド
		/// <summary>
		/// その画面が表示されたときに実行する処理を記述します。ほかのPageLoadMethodメソッドの処理が完了したあとに実行されます。
		/// </summary>
		protected override void OnPageLoad(){
			try{
				if( m_Mode == Mode.Edit ){
					// Add mode leaves both boxes at their designer defaults, so Code's values are
					// only loaded when editing.
					this.textBox_Code.Text = m_Code.Code;
					this.textBox_Remark.Text = m_Code.Remark;
				}
			} catch( System.Exception ex ){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region OKボタンイベント
		/// <summary>
		/// Checks run in a fixed order: code length, then remark length, then an empty code. An
		/// empty code with a 40-character remark therefore reports the remark error first.
		/// </summary>
		private void Event_ButtonOK_Click( object sender, EventArgs e ){
			try{
				// The code is trimmed before it is measured, so "  AB12  " counts as 4 characters
				// and is stored as "AB12".
				string code = this.textBox_Code.Text.Trim();
				if( code.Length > MaxCodeLength ){
					MesBox.Show( Properties.Resources.ErrorTooLongCode, MessageBoxIcon.Error );
					this.textBox_Code.Focus();
				} else if( this.textBox_Remark.Text.Length > MaxRemarkLength ){
					MesBox.Show( Properties.Resources.ErrorTooLongRemark, MessageBoxIcon.Error );
					this.textBox_Remark.Focus();
				} else {
					if( code.Length != 0 ){
						// Answering anything but Yes leaves Code unchanged and keeps the dialog
						// open for further edits.
						if( DialogResult.Yes == MesBox.Show( Properties.Resources.QuestionRegisterCode, MessageBoxIcon.Question ) ){
                            m_Code.Code = code;
							m_Code.Remark = this.textBox_Remark.Text.Trim();
							CloseOK();
						}
					} else {
						MesBox.Show( Properties.Resources.ErrorCodeNotInput, MessageBoxIcon.Error );
						this.textBox_Code.Focus();
					}
				}
			} catch( System.Exception ex ){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region Cancelボタンイベント
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try{
				// Close is used rather than CloseOK, so the caller can tell a cancel from a
				// confirmed edit.
				Close();
			}
			catch (System.Exception ex){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
	}
}
