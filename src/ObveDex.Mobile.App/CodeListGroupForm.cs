/*
 * Dialog for adding or renaming a code-list group. The constructor fixes the mode and the prompt.
 * In Edit mode the caller sets Group before display, and OnPageLoad puts it in the text box. OK
 * trims the input, checks its length and that it is not empty, asks for confirmation, and only
 * then replaces Group and closes with CloseOK. Cancel closes and leaves Group as the caller set
 * it.
 */
using ObveDex.Mobile.UIParts;
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App {
	internal sealed class CodeListGroupForm : BaseFormNextPrev {
		#region 定義
		/// <summary>	処理モード	</summary>
		public enum Mode{
			Add,		// 新規登録
			Edit=1,	// 編集
		}
		#endregion

		#region イベント
		#region OKボタンイベント
		private void form_ButtonOK_Click( object sender, EventArgs e ){
			Event_ButtonOK_Click(sender, e);
		}
		#endregion

		#region Cancelボタンイベント
		private void form_ButtonCancel_Click(object sender, EventArgs e) {
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion
		#endregion

		#region コンポーネントデザイナ生成変数
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Group;
		private System.Windows.Forms.Label label_Message;
		private System.Windows.Forms.TextBox textBox_Group;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeListGroupForm));
			this.label_Group = new System.Windows.Forms.Label();
			this.label_Message = new System.Windows.Forms.Label();
			this.textBox_Group = new System.Windows.Forms.TextBox();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.textBox_Group);
			this.panel_Top.Controls.Add(this.label_Message);
			this.panel_Top.Controls.Add(this.label_Group);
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
			// label_Group
			// 
			resources.ApplyResources(this.label_Group, "label_Group");
			this.label_Group.Name = "label_Group";
			// 
			// label_Message
			// 
			resources.ApplyResources(this.label_Message, "label_Message");
			this.label_Message.Name = "label_Message";
			// 
			// textBox_Group
			// 
			resources.ApplyResources(this.textBox_Group, "textBox_Group");
			this.textBox_Group.Name = "textBox_Group";
			// 
			// CodeListGroupForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "reg_code_edit";
            this.MapTsIcon = MapTsType.None;
            this.Name = "CodeListGroupForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region フィールド
		/// <summary>	最大表示文字数	</summary>
		private const int MaxGroupLength = 16;

		/// <summary>	処理モード	</summary>
		private Mode m_Mode;

		/// <summary>	グループ名	</summary>
		private string  m_Group = string.Empty;
		#endregion
		#region シングルメソッド
		/// <summary>	デフォルトコンストラクタ	</summary>
		private CodeListGroupForm() {InitializeComponent();}
		#endregion
		#region パブリックメソッド
		/// <summary>	コンストラクタ	</summary>
		/// <param name="mode">画面起動モード</param>
		internal CodeListGroupForm(Mode mode){
			InitializeComponent();

			m_Mode = mode;

			// Any mode other than Add shows the edit prompt.
			if( m_Mode == Mode.Add ){
				label_Message.Text = Properties.Resources.MessageGroupAdd;
			}
			else{
				label_Message.Text = Properties.Resources.MessageGroupEdit;
			}
		}

		/// <summary>	コードリストグループ名	</summary>
		public string Group{
			get { return m_Group; }
			set { m_Group = value; }
		}
		#endregion
		#region オーバーライドメソッド
		/// <summary>	その画面が表示されたときに実行する処理を記述します。ほかのPageLoadMethodメソッドの処理が完了したあとに実行されます。	</summary>
		protected override void OnPageLoad(){
			try{
				// The base page-load work runs before the text box is filled, and inside the same
				// try, so its failures are shown through ExceptionMessage.
				base.OnPageLoad();
				if( m_Mode == Mode.Edit ){
					this.textBox_Group.Text = m_Group;
				}
			} catch( System.Exception ex ){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region OKボタンイベント
		private void Event_ButtonOK_Click( object sender, EventArgs e ){
			try{
				string group = this.textBox_Group.Text.Trim();
				// Length is tested on the trimmed text before emptiness. A 17-character name gets
				// the too-long error. Three spaces trim to length 0 and get the not-entered error.
				if( group.Length <= MaxGroupLength ){
					if( group.Length != 0 ){
						if( DialogResult.Yes == MesBox.Show( Properties.Resources.QuestionRegisterGroup, MessageBoxIcon.Question ) ){
							// Group is replaced only after a Yes answer. A No answer keeps the
							// dialog open with the old value still in Group.
							m_Group = group;
							CloseOK();
						}
					} else {
						MesBox.Show( Properties.Resources.ErrorGroupNotInput, MessageBoxIcon.Error );
						this.textBox_Group.Focus();
					}
				} else {
					MesBox.Show( Properties.Resources.ErrorTooLongGroup, MessageBoxIcon.Error );
					this.textBox_Group.Focus();
				}
			} catch( System.Exception ex ){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region Cancelボタンイベント
		private void Event_ButtonCancel_Click(object sender, EventArgs e) {
			try{
				// Plain Close, not CloseOK, so the caller can tell this path from a confirmed
				// entry.
				Close();
			}
			catch (System.Exception ex){
				ExceptionMessage.Show(ex);
			}
		}
		#endregion
	}
}
