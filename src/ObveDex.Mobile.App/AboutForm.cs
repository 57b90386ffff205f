/*
 * A modal version-information dialog. On load it fills the version and build labels from the
 * executing assembly's version, and maps the package code from AppPackageTool to a resource
 * string. The OK button just closes the form. The passcode button first sets the flag exposed by
 * Confirmation, so a caller reads Confirmation after ShowDialog returns to learn which button
 * ended the dialog. Every handler catches exceptions and reports them through
 * ExceptionMessage.Show instead of letting them escape.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using AppCmn.RoadManager;
using AppUnit.DataCenter;
using AppUnit.Directories;

namespace ObveDex.Mobile.App {

	/// <summary>
	/// バージョン情報画面
	/// </summary>
	internal sealed class AboutForm : BaseSmallForm	{
		/// <summary>
		/// Set to false in the constructor and to true only in the passcode button handler, and
		/// never reset, so it records which button closed the form.
		/// </summary>
		private bool						m_Confirmation;     // true ：パスコード登録あり
		/// <summary>
		/// Package code read at load time and used only to choose the package label text.
		/// </summary>
		private uint						m_Package;			// パッケージ

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_AppName;
		private System.Windows.Forms.Label label_Type;
		private System.Windows.Forms.Label label_Package;
		private System.Windows.Forms.Label label_VersionTitle;
		private System.Windows.Forms.Label label_Version;
		private System.Windows.Forms.Label label_BuildTitle;
		private System.Windows.Forms.Label label_Build;
		private System.Windows.Forms.Label label_Copylight;
		private System.Windows.Forms.Label label_Copylight1;
		private System.Windows.Forms.Button Btn_PassCode;
		private System.Windows.Forms.Button OK_Btn;

		/// <summary>
		/// パスコード登録があるか
		/// </summary>
		public bool Confirmation {
			get{ return this.m_Confirmation; }
		}

		/// <summary>
		/// バージョン情報を表示する
		/// </summary>
		public AboutForm() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			//
			this.m_Confirmation = false;
			//
			this.SetSmallForm(this);
		}

		/// <summary>
		/// 画面ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_Load( object sender, System.EventArgs e ) {
			try {
				this.InitializeSize();

				// The four version parts are split across two labels: for version 2.5.3.1017 the
				// version label shows "2.5.3" and the build label shows "1017".
				Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
				label_Version.Text = myVersion.Major.ToString()+"."
										+myVersion.Minor.ToString()+"."
										+myVersion.Build.ToString();
				label_Build.Text = myVersion.Revision.ToString();

				// Must be stored before ShowPackageName runs, because that method reads the field
				// instead of taking a parameter.
				m_Package = AppPackageTool.PackageAprication;
				ShowPackageName();
			}catch(Exception ex){
				// A failure anywhere in loading is shown as a message, and the dialog stays open
				// with whatever labels had already been set.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click( object sender, System.EventArgs e ) {
			try{
				// 画面クローズ
				this.Close();
			}catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// パスコードボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonPassCode_Click( object sender, System.EventArgs e ) {
			// The flag is set before Close so it is already true when ShowDialog returns to the
			// caller.
			try{
				// パスコード登録あり
				this.m_Confirmation = true;
				// 画面クローズ
				this.Close();
			}catch(Exception ex){
				ExceptionMessage.Show(ex);
			}
		}

		/*------------------------------------------------------------------
		|    ◆ Private Event Method                                        |
		+-----------------------------------------------------------------*/

		/// <summary>
		/// Loadイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_Load( object sender, System.EventArgs e ) {
			// The designer wires events to these thin wrappers, which forward to the Event_
			// methods that hold the logic and the exception handling.
			Event_Load(sender,e);
		}

		/// <summary>
		/// OKボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click( object sender, System.EventArgs e ) {
			Event_ButtonOK_Click(sender,e);
		}

		/// <summary>
		/// パスコードボタンクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonPassCode_Click( object sender, System.EventArgs e ) {
			Event_ButtonPassCode_Click(sender,e);
		}

		// パッケージ名の表示
		private void ShowPackageName() {
			string str = string.Empty;
			// Only codes 1, 2, 3 and 11 have a name; any other code leaves str empty, so the
			// package label is blanked.
			switch(m_Package){
				case 2:{
					str = ObveDex.Mobile.App.Properties.Resources.PackageFormctrl;
					break;
				}
				case 1:{
					str = ObveDex.Mobile.App.Properties.Resources.PackageBasic;
					break;
				}
				case 3:{
					str = ObveDex.Mobile.App.Properties.Resources.PackageBasicFormctrl;
					break;
				}
				case 11: {
					str = ObveDex.Mobile.App.Properties.Resources.PackageBasicFormctrlV4;
					break;
				}
			}
			label_Package.Text = str;
		}

		///	<summary>
		///	画面のサイズを初期化する
		///	</summary>
		private void InitializeSize() {
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Designer components are released only on an explicit Dispose; the base form then
			// cleans up in both cases.
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.OK_Btn = new System.Windows.Forms.Button();
            this.Btn_PassCode = new System.Windows.Forms.Button();
            this.label_Copylight1 = new System.Windows.Forms.Label();
            this.label_Copylight = new System.Windows.Forms.Label();
            this.label_Build = new System.Windows.Forms.Label();
            this.label_BuildTitle = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_VersionTitle = new System.Windows.Forms.Label();
            this.label_Package = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label_AppName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // OK_Btn
            // 
            resources.ApplyResources(this.OK_Btn, "OK_Btn");
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // Btn_PassCode
            // 
            resources.ApplyResources(this.Btn_PassCode, "Btn_PassCode");
            this.Btn_PassCode.Name = "Btn_PassCode";
            this.Btn_PassCode.Click += new System.EventHandler(this.buttonPassCode_Click);
            // 
            // label_Copylight1
            // 
            resources.ApplyResources(this.label_Copylight1, "label_Copylight1");
            this.label_Copylight1.Name = "label_Copylight1";
            // 
            // label_Copylight
            // 
            resources.ApplyResources(this.label_Copylight, "label_Copylight");
            this.label_Copylight.Name = "label_Copylight";
            // 
            // label_Build
            // 
            resources.ApplyResources(this.label_Build, "label_Build");
            this.label_Build.Name = "label_Build";
            // 
            // label_BuildTitle
            // 
            resources.ApplyResources(this.label_BuildTitle, "label_BuildTitle");
            this.label_BuildTitle.Name = "label_BuildTitle";
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.Name = "label_Version";
            // 
            // label_VersionTitle
            // 
            resources.ApplyResources(this.label_VersionTitle, "label_VersionTitle");
            this.label_VersionTitle.Name = "label_VersionTitle";
            // 
            // label_Package
            // 
            resources.ApplyResources(this.label_Package, "label_Package");
            this.label_Package.Name = "label_Package";
            // 
            // label_Type
            // 
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // label_AppName
            // 
            resources.ApplyResources(this.label_AppName, "label_AppName");
            this.label_AppName.Name = "label_AppName";
            // 
            // AboutForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.None;
            this.Controls.Add(this.label_Copylight1);
            this.Controls.Add(this.Btn_PassCode);
            this.Controls.Add(this.label_Copylight);
            this.Controls.Add(this.label_Build);
            this.Controls.Add(this.OK_Btn);
            this.Controls.Add(this.label_BuildTitle);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_VersionTitle);
            this.Controls.Add(this.label_Package);
            this.Controls.Add(this.label_AppName);
            this.Controls.Add(this.label_Type);
            this.HelpButton = false;
            this.Name = "AboutForm";
            this.Load += new System.EventHandler(this.form_Load);
            this.Controls.SetChildIndex(this.label_Type, 0);
            this.Controls.SetChildIndex(this.label_AppName, 0);
            this.Controls.SetChildIndex(this.label_Package, 0);
            this.Controls.SetChildIndex(this.label_VersionTitle, 0);
            this.Controls.SetChildIndex(this.label_Version, 0);
            this.Controls.SetChildIndex(this.label_BuildTitle, 0);
            this.Controls.SetChildIndex(this.OK_Btn, 0);
            this.Controls.SetChildIndex(this.label_Build, 0);
            this.Controls.SetChildIndex(this.label_Copylight, 0);
            this.Controls.SetChildIndex(this.Btn_PassCode, 0);
            this.Controls.SetChildIndex(this.label_Copylight1, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
